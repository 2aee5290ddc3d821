// Stand-in only: the phone's display. Shows the app's current page as numbered text lines, as the
// platform would: it makes each shown page and element platform-enabled, creates their exported
// renderers, realizes list cells from their templates and holds the open alerts and action sheets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceStub
{
    /// <summary>One numbered line of the screen.</summary>
    sealed class Item
    {
        public string Kind, Text;
        public Element Element;
        public ListView List;
        public Cell Cell;
        public int Group = -1, Index;
        public object Renderer;
        public override string ToString() => Kind + ": " + Text;
    }

    sealed class Screen
    {
        public Page Root;
        public volatile bool Closed;
        public readonly ConcurrentQueue<Uri> Opened = new ConcurrentQueue<Uri>();
        public List<Item> Items = new List<Item>();
        /// <summary>Open alerts (AlertArguments) and action sheets (ActionSheetArguments), newest last.</summary>
        public readonly List<object> Popups = new List<object>();
        readonly ConditionalWeakTable<VisualElement, object[]> renderers = new ConditionalWeakTable<VisualElement, object[]>();
        Page shownTop, shownPage;

        public Screen()
        {
            // Alerts and action sheets are only collected here and wait in Popups until back or
            // answer gives their result, unlike Xamarin.Forms on Android, which opens a dialog for
            // each one.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => { lock (Popups) Popups.Add(a); });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => { lock (Popups) Popups.Add(a); });
        }

        /// <summary>The page the user sees: the top modal, else the root, down through navigation and carousel pages.</summary>
        public Page Current(out Page top)
        {
            top = Root?.Navigation.ModalStack.LastOrDefault() ?? Root;
            var page = top;
            while (true)
            {
                if (page is NavigationPage nav && nav.CurrentPage != null) page = nav.CurrentPage;
                else if (page is CarouselPage carousel && (carousel.CurrentPage ?? carousel.Children.FirstOrDefault()) is Page shown) page = shown;
                else return page;
            }
        }

        public object Renderer(VisualElement e)
        {
            return renderers.GetValue(e, x => new[] { Phone.CreateRenderer(x) })[0];
        }

        /// <summary>Shows the current page (on the main thread): appearing, platform-enabled, renderers made; collects its items.</summary>
        public void Render()
        {
            // Appearing and disappearing are sent only when a render finds a different page than
            // the last render did, so a page that is pushed and popped between two renders gets
            // neither event, unlike Xamarin.Forms, which sends them on each navigation.
            var page = Current(out var top);
            // As the platform does: the page left disappears, the page now shown (and the top page holding it) appears.
            if (page != shownPage)
            {
                if (shownTop != null && top != shownTop) ((IPageController)shownTop).SendDisappearing();
                if (shownPage != null) ((IPageController)shownPage).SendDisappearing();
                shownTop = top;
                shownPage = page;
                if (top != null) ((IPageController)top).SendAppearing();
                if (page != null) ((IPageController)page).SendAppearing();
            }
            var items = new List<Item>();
            if (page != null)
            {
                for (Element e = page; e is VisualElement v; e = e.Parent) v.IsPlatformEnabled = true;
                Walk(page, items, true, new HashSet<Element>());
                foreach (var t in page.ToolbarItems.Concat(page.Parent is NavigationPage np ? np.ToolbarItems : Enumerable.Empty<ToolbarItem>()))
                    items.Add(new Item { Kind = "toolbar", Text = t.Text, Element = t });
            }
            Items = items;
        }

        void Walk(Element e, List<Item> items, bool shown, HashSet<Element> seen)
        {
            if (!seen.Add(e)) return;
            object renderer = null;
            if (e is VisualElement v)
            {
                // A hidden element and everything under it is skipped here, so it gets no renderer
                // and is not made platform-enabled, unlike Xamarin.Forms on Android, which creates
                // renderers for hidden views too and only sets their visibility.
                if (!v.IsVisible) return;
                v.IsPlatformEnabled = true;
                renderer = Renderer(v);
                shown &= v.Opacity > 0;
            }
            string kind = null, text = null;
            switch (e)
            {
                case Label l: kind = "label"; text = LabelText(l); if (string.IsNullOrEmpty(text)) kind = null; break;
                case Button b: kind = "button"; text = string.IsNullOrEmpty(b.Text) ? (b.ImageSource as FileImageSource)?.File : b.Text; break;
                case Entry en: kind = "entry"; text = Shown(en.IsPassword && en.Text != null ? new string('*', en.Text.Length) : en.Text, en.Placeholder); break;
                case Editor ed: kind = "editor"; text = ed.Text ?? ""; break;
                case Switch s: kind = "switch"; text = s.IsToggled ? "on" : "off"; break;
                case Picker p:
                    kind = "picker";
                    text = Shown(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : null, p.Title) + " {" + string.Join(" | ", p.Items) + "}";
                    break;
                case DatePicker d: kind = "date"; text = d.Date.ToString(d.Format); break;
                case TimePicker t: kind = "time"; text = DateTime.Today.Add(t.Time).ToString(t.Format); break;
                case WebView w: kind = "web"; text = w.Source is HtmlWebViewSource h ? HtmlText(h.Html) : (w.Source as UrlWebViewSource)?.Url; break;
                case Image i when renderer != null || i.GestureRecognizers.Count > 0:
                    kind = "image"; text = (i.Source as FileImageSource)?.File ?? (i.Source is StreamImageSource ? "(picture)" : ""); break;
                case ListView lv:
                    if (shown) Rows(lv, items);
                    return;
            }
            if (kind != null && shown)
                items.Add(new Item { Kind = kind, Text = OneLine(text) + (e is VisualElement ve && !ve.IsEnabled ? " [disabled]" : ""), Element = e, Renderer = renderer });
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child, items, shown, seen);
        }

        void Rows(ListView lv, List<Item> items)
        {
            // Every templated item is read and its cell realized at once, unlike an Android
            // ListView, which creates cells only as rows come into view.
            var templated = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            if (!lv.IsGroupingEnabled)
            {
                for (int i = 0; i < templated.Count; i++)
                    items.Add(new Item { Kind = "row", Text = CellText(templated[i]), List = lv, Cell = templated[i], Index = i });
                return;
            }
            for (int g = 0; g < templated.Count; g++)
            {
                var group = templated.GetGroup(g);
                if (group.HeaderContent != null)
                    items.Add(new Item { Kind = "header", Text = CellText(group.HeaderContent), List = lv, Cell = group.HeaderContent });
                for (int i = 0; i < group.Count; i++)
                    items.Add(new Item { Kind = "row", Text = CellText(group[i]), List = lv, Cell = group[i], Group = g, Index = i });
            }
        }

        /// <summary>The texts a cell shows, joined by " | " (an image's file when it shows no text).</summary>
        string CellText(Cell cell)
        {
            var parts = new List<string>();
            switch (cell)
            {
                case TextCell t: parts.Add(t.Text); parts.Add(t.Detail); break;
                case SwitchCell s: parts.Add(s.Text); parts.Add(s.On ? "on" : "off"); break;
                case EntryCell en: parts.Add(en.Label); parts.Add(en.Text); break;
                case ViewCell vc when vc.View != null:
                    var inner = new List<Item>();
                    Walk(vc.View, inner, true, new HashSet<Element>());
                    parts.AddRange(inner.Select(x => x.Text));
                    if (parts.All(string.IsNullOrEmpty))
                        parts.AddRange(vc.View.Descendants().OfType<Image>().Where(i => i.IsVisible && IsShown(i, vc.View)).Select(i => (i.Source as FileImageSource)?.File));
                    break;
            }
            return OneLine(string.Join(" | ", parts.Where(x => !string.IsNullOrEmpty(x))));
        }

        static bool IsShown(Element e, Element top)
        {
            for (; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !v.IsVisible) return false;
                if (e == top) break;
            }
            return true;
        }

        static string LabelText(Label l) => l.Text ?? (l.FormattedText == null ? null : string.Concat(l.FormattedText.Spans.Select(s => s.Text)));

        static string Shown(string text, string placeholder) =>
            string.IsNullOrEmpty(placeholder) ? text ?? "" : (text ?? "") + " (" + placeholder + ")";

        static string OneLine(string s) => Regex.Replace(s ?? "", @"\s+", " ").Trim();

        static string HtmlText(string html)
        {
            html = Regex.Replace(html ?? "", @"<(script|style|head)\b.*?</\1\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</li>|</h\d>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " "));
        }

        /// <summary>Writes the screen: the page, its items, the open alerts and dialog, what was handed to the phone.</summary>
        public void Print(TextWriter w, IEnumerable<string> notes)
        {
            foreach (var note in notes) w.WriteLine(note);
            if (Closed) { w.WriteLine("== closed =="); w.WriteLine(); return; }
            var page = Current(out _);
            w.WriteLine(page == null ? "== (no page) ==" : $"== {page.Title} [{page.GetType().Name}] ==".Replace("==  [", "== ["));
            for (int i = 0; i < Items.Count; i++) w.WriteLine($"{i + 1} {Items[i]}");
            lock (Popups)
                foreach (var p in Popups)
                {
                    if (p is AlertArguments a)
                        w.WriteLine("alert: " + OneLine(string.Join(" | ", new[] { a.Title, a.Message }.Where(x => !string.IsNullOrEmpty(x)))) + Buttons(a.Accept, a.Cancel));
                    else if (p is ActionSheetArguments s)
                        w.WriteLine("sheet: " + OneLine(s.Title) + Buttons(new[] { s.Destruction }.Concat(s.Buttons ?? Enumerable.Empty<string>()).Append(s.Cancel).ToArray()));
                }
            if (Phone.DialogMessage != null) w.WriteLine("dialog: " + OneLine(Phone.DialogMessage) + Buttons(Phone.DialogButtons.ToArray()));
            while (Opened.TryDequeue(out var uri)) w.WriteLine("OPEN " + uri.OriginalString);
            w.WriteLine();
        }

        static string Buttons(params string[] buttons) => string.Concat(buttons.Where(b => !string.IsNullOrEmpty(b)).Select(b => " [" + b + "]"));
    }
}
