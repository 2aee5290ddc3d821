// Stand-in only: the user's hands on the phone. Reads one command a line, turns it into what a finger,
// the keyboard or the hardware keys would do, waits until the main thread is quiet and shows the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceStub
{
    sealed class Commands
    {
        const int LongPressMs = 1000;
        readonly MainThread main;
        readonly Screen screen;
        readonly TextWriter output;
        readonly List<string> notes = new List<string>();

        public Commands(MainThread main, Screen screen, TextWriter output)
        {
            this.main = main;
            this.screen = screen;
            this.output = output;
        }

        /// <summary>Shows the first screen, then runs commands from input until quit, its end or the app's close.</summary>
        public void Run(TextReader input)
        {
            Show();
            string line;
            while (!screen.Closed && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit") break;
                if (line.Length == 0) continue;
                try { Do(line); }
                catch (Exception e) { notes.Add("ERROR " + e.GetBaseException().Message); }
                Show();
            }
        }

        void Show()
        {
            for (int i = 0; i < 5; i++)
            {
                main.WaitQuiet();
                var before = (main.Run(() => screen.Current(out _)), screen.Popups.Count);
                main.Run(() => { screen.Render(); return 0; });
                // Showing a page can release held-back alerts or start its appearing work: show again once that settles.
                if (before == (main.Run(() => screen.Current(out _)), screen.Popups.Count) && !main.Busy) break;
            }
            while (main.Errors.TryDequeue(out var e)) notes.Add("ERROR " + e.GetBaseException().Message);
            main.Run(() => { screen.Print(output, notes); return 0; });
            notes.Clear();
        }

        void Do(string line)
        {
            var m = Regex.Match(line, @"^(\S+)\s*(?:""([^""]*)""|(\S+))?\s*(.*)$");
            string verb = m.Groups[1].Value, arg = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            string rest = Unquote(m.Groups[4].Value.Trim()), whole = Unquote(line.Substring(verb.Length).Trim());
            bool open;
            lock (screen.Popups) open = screen.Popups.Count > 0 || Phone.DialogMessage != null;
            if (open && Regex.IsMatch(verb, "^(tap|type|pick|toggle|touch|longpress)$"))
                throw new InvalidOperationException("an alert or dialog covers the page");
            switch (verb)
            {
                case "show": break;
                case "wait": Thread.Sleep(int.Parse(arg)); break;
                case "network": Phone.NetworkOn = arg == "on"; break;
                case "camera": Phone.CameraFile = whole.Length == 0 ? null : Path.GetFullPath(whole); break;
                case "gallery": Phone.GalleryFile = whole.Length == 0 ? null : Path.GetFullPath(whole); break;
                case "back": OnMain(Back); break;
                case "answer": OnMain(() => Answer(whole)); break;
                case "tap": OnMain(() => Tap(Find(arg, m.Groups[2].Success))); break;
                case "type": OnMain(() => Type(Find(arg, m.Groups[2].Success), rest)); break;
                case "pick": OnMain(() => Pick(Find(arg, m.Groups[2].Success), rest)); break;
                case "toggle": OnMain(() => { var s = (Switch)Find(arg, m.Groups[2].Success).Element; s.IsToggled = !s.IsToggled; }); break;
                case "touch": Touch(Find(arg, m.Groups[2].Success), rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray()); break;
                case "longpress":
                    var item = Find(arg, m.Groups[2].Success);
                    OnMain(() => Phone.Touch(item.Renderer, 0, 10, 10));
                    Thread.Sleep(LongPressMs);
                    OnMain(() => Phone.Touch(item.Renderer, 1, 10, 10));
                    break;
                default: throw new InvalidOperationException("unknown command " + verb);
            }
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s[1..^1] : s;

        void OnMain(Action a) => main.Run(() => { a(); return 0; });

        /// <summary>A number from the last screen, or a text an element shows (whole, one part of a row, then a part of it).</summary>
        Item Find(string target, bool quoted)
        {
            var items = screen.Items;
            if (!quoted && int.TryParse(target, out int n))
                return n >= 1 && n <= items.Count ? items[n - 1] : throw new InvalidOperationException("no element " + n);
            bool Whole(Item i) => i.Text == target || i.Text.Split(" | ").Contains(target) || i.Text.StartsWith(target + " (");
            return items.FirstOrDefault(Whole)
                ?? items.FirstOrDefault(i => i.Text.Contains(target, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"no element \"{target}\"");
        }

        void Touch(Item item, float[] points)
        {
            for (int i = 0; i + 1 < points.Length; i += 2)
            {
                int action = i == 0 ? 0 : 2;
                float x = points[i], y = points[i + 1];
                OnMain(() => Phone.Touch(item.Renderer, action, x, y));
            }
            OnMain(() => Phone.Touch(item.Renderer, 1, points[^2], points[^1]));
        }

        void Type(Item item, string text)
        {
            if (item.Element is InputView input) input.Text = text;
            else throw new InvalidOperationException("cannot type into " + item);
        }

        void Pick(Item item, string choice)
        {
            switch (item.Element)
            {
                case Picker p:
                    int index = p.Items.IndexOf(choice);
                    if (index < 0) index = p.Items.ToList().FindIndex(x => string.Equals(x, choice, StringComparison.OrdinalIgnoreCase));
                    p.SelectedIndex = index >= 0 ? index : throw new InvalidOperationException($"no item \"{choice}\"");
                    break;
                case DatePicker d: d.Date = DateTime.Parse(choice); break;
                case TimePicker t: t.Time = TimeSpan.Parse(choice); break;
                default: throw new InvalidOperationException("cannot pick in " + item);
            }
        }

        /// <summary>The back key cancels the newest open alert (false) or action sheet (null), else goes to the app.</summary>
        void Back()
        {
            object top;
            lock (screen.Popups)
            {
                top = screen.Popups.LastOrDefault();
                if (top != null) screen.Popups.Remove(top);
            }
            if (top is AlertArguments a) a.SetResult(false);
            else if (top is ActionSheetArguments s) s.SetResult(null);
            else Phone.Back();
        }

        /// <summary>Answers the newest open alert, action sheet or Android dialog that has this button.</summary>
        void Answer(string button)
        {
            lock (screen.Popups)
                for (int i = screen.Popups.Count - 1; i >= 0; i--)
                {
                    var popup = screen.Popups[i];
                    if (popup is AlertArguments a && (a.Accept == button || a.Cancel == button))
                    {
                        screen.Popups.RemoveAt(i);
                        a.SetResult(a.Accept == button);
                        return;
                    }
                    if (popup is ActionSheetArguments s && (s.Cancel == button || s.Destruction == button || (s.Buttons?.Contains(button) ?? false)))
                    {
                        screen.Popups.RemoveAt(i);
                        s.SetResult(button);
                        return;
                    }
                }
            if (Phone.DialogButtons?.Contains(button) ?? false) Phone.AnswerDialog(button);
            else throw new InvalidOperationException($"no button \"{button}\"");
        }

        /// <summary>A finger on the item: the row, else what lies on top where it lands (see Dispatch).</summary>
        void Tap(Item item)
        {
            if (item.Cell != null)
            {
                if (item.Kind != "row" || !item.Cell.IsEnabled) return;
                if (item.Group >= 0) item.List.NotifyRowTapped(item.Group, item.Index, item.Cell);
                else item.List.NotifyRowTapped(item.Index, item.Cell);
                return;
            }
            if (item.Element is ToolbarItem t) { ((IMenuItemController)t).Activate(); return; }
            var chain = new List<Element>();
            for (Element e = item.Element; e != null && !(e is Page); e = e.Parent) chain.Add(e);
            Dispatch(chain, chain.Count - 1);
        }

        /// <summary>
        /// Offers the touch as Android dispatches it, from the page down to the item: at each level the
        /// views over the item's spot (in a Grid, the children sharing its cell, the last added on top)
        /// come first, then the item's own branch, then the views below it; the first view that takes
        /// touches gets the tap.
        /// </summary>
        bool Dispatch(List<Element> chain, int level)
        {
            var e = chain[level];
            if (level > 0)
            {
                var child = (View)chain[level - 1];
                var kids = e is Grid g ? g.Children.ToList() : new List<View>();
                int at = kids.LastIndexOf(child);
                var over = kids.Where(s => s != child && s.IsVisible && !s.InputTransparent && SameCell(s, child)).Distinct().ToList();
                foreach (var s in over.Where(s => kids.LastIndexOf(s) > at).Reverse())
                    if (Take(s)) return true;
                if (Dispatch(chain, level - 1)) return true;
                foreach (var s in over.Where(s => kids.LastIndexOf(s) < at).Reverse())
                    if (Take(s)) return true;
            }
            return Take(e);
        }

        static bool SameCell(View a, View b) =>
            Grid.GetRow(a) < Grid.GetRow(b) + Grid.GetRowSpan(b) && Grid.GetRow(b) < Grid.GetRow(a) + Grid.GetRowSpan(a) &&
            Grid.GetColumn(a) < Grid.GetColumn(b) + Grid.GetColumnSpan(b) && Grid.GetColumn(b) < Grid.GetColumn(a) + Grid.GetColumnSpan(a);

        /// <summary>If the view takes touches, it gets the tap (a disabled one swallows it) and true is returned.</summary>
        bool Take(Element e)
        {
            var v = e as View;
            if (v == null) return false;
            var renderer = v is Image ? screen.Renderer(v) : null;
            var taps = v.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (!(v is Button) && renderer == null && taps.Count == 0) return false;
            if (!v.IsEnabled) return true;
            if (v is Button b) ((IButtonController)b).SendClicked();
            else if (renderer != null)
            {
                Phone.Touch(renderer, 0, 10, 10);
                Phone.Touch(renderer, 1, 10, 10);
            }
            else foreach (var t in taps) t.SendTapped(v);
            return true;
        }
    }
}
