// Stand-in for Android.App (Mono.Android): activities on the phone's stack, the application
// context, the activity attributes and AlertDialog. The stack itself is kept by Phone.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        View content;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        /// <summary>Closes the activity; the one below it comes back.</summary>
        public void Finish() => Phone.Finish(this);

        public virtual void OnBackPressed() => Finish();

        /// <summary>No context menu is ever open here, so there is none to close.</summary>
        public void CloseContextMenu() { }

        public void SetContentView(View view)
        {
            content = view;
            // Lays the view out at once to the full display size, unlike Android, which measures
            // and lays out views later in its own layout pass.
            view.Layout(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // No prompt appears and nothing new is granted: each result is the current permission
            // state, unlike Android, which asks the user first.
            var results = Array.ConvertAll(permissions, CheckSelfPermission);
            Phone.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
    }

    public class Application : Context
    {
        internal static readonly Application Instance = new Application();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
    }

    public class AlertDialog : Java.Lang.Object
    {
        internal string Message;
        internal readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons = new();

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            string positive, negative;
            EventHandler<DialogClickEventArgs> onPositive, onNegative;

            public Builder(Context context) { }

            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { positive = text; onPositive = handler; return this; }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { negative = text; onNegative = handler; return this; }

            /// <summary>Opens the dialog on the phone, its buttons in Android's order: negative, then positive.</summary>
            public AlertDialog Show()
            {
                if (negative != null) dialog.Buttons.Add((negative, DialogClickEventArgs.ButtonNegative, onNegative));
                if (positive != null) dialog.Buttons.Add((positive, DialogClickEventArgs.ButtonPositive, onPositive));
                Phone.ShowDialog(dialog);
                return dialog;
            }
        }
    }
}
