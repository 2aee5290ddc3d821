// Stand-in only: the seam between the Android stand-in (stubs/Android) and the phone that runs it
// (stubs/Device). Android itself has no such class; the device sets and calls these members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public static class Phone
    {
        /// <summary>The app's main thread, set by the device before it launches anything.</summary>
        public static SynchronizationContext MainThread { get; set; }

        /// <summary>Raised (on the main thread) with the page AndroidActivity.SetPage hands over.</summary>
        public static event Action<Xamarin.Forms.Page> PageShown;

        /// <summary>Raised with what the app hands to the phone: tel:, mailto:, http(s):.</summary>
        public static event Action<Uri> UriOpened;

        /// <summary>Raised when the last activity is finished: the app is closed.</summary>
        public static event Action AppClosed;

        /// <summary>The device's network switch, read by ConnectivityManager.ActiveNetworkInfo.</summary>
        public static bool NetworkOn { get; set; } = true;

        /// <summary>The file the next camera / gallery request returns, then cleared; null = the user cancels.</summary>
        public static string CameraFile { get; set; }
        public static string GalleryFile { get; set; }

        /// <summary>The Android dialog (AlertDialog.Builder.Show) now open: its message, and its button captions in order.</summary>
        public static string DialogMessage => dialog?.Message;
        public static IReadOnlyList<string> DialogButtons => dialog?.Buttons.Select(b => b.Text).ToList();

        /// <summary>Closes the open dialog and runs that button's handler. Called on the main thread.</summary>
        public static void AnswerDialog(string button)
        {
            var open = dialog ?? throw new InvalidOperationException("No dialog is open.");
            int i = open.Buttons.FindIndex(b => b.Text == button);
            if (i < 0) throw new ArgumentException("The dialog has no button " + button);
            var chosen = open.Buttons[i];
            dialog = null;
            chosen.Handler?.Invoke(open, new Android.Content.DialogClickEventArgs(chosen.Which));
        }

        /// <summary>The activity on top of the stack, or null once the app is closed.</summary>
        public static Activity Top { get { lock (stack) return stack.LastOrDefault(); } }

        /// <summary>Starts an activity as the launcher does: creates it and queues its OnCreate(null) on the main thread.</summary>
        public static void Launch(Type activityType)
        {
            AppAssembly = activityType.Assembly;
            // The app's own files folder (Personal) exists on a phone from the start.
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            Start(activityType);
        }

        /// <summary>The hardware back key: the top activity's OnBackPressed. Called on the main thread.</summary>
        public static void Back()
        {
            // An open dialog takes the key first and is cancelled by it, as on Android.
            if (dialog != null) { dialog = null; return; }
            Top?.OnBackPressed();
        }

        /// <summary>
        /// Creates the renderer exported ([assembly: ExportRenderer]) for the element's type or its
        /// nearest base type, sets its element (OnElementChanged runs) and lays it out; null when
        /// none is exported. Called on the main thread.
        /// </summary>
        public static object CreateRenderer(Xamarin.Forms.VisualElement element)
        {
            var type = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerType(element.GetType());
            if (type == null || !typeof(IElementRenderer).IsAssignableFrom(type)) return null;
            var renderer = (IElementRenderer)Activator.CreateInstance(type);
            renderer.SetElement(element);
            // Laid out at the element's size, else its requested size, else the screen's width (and as high).
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            double w = element.Width > 0 ? element.Width : element.WidthRequest > 0 ? element.WidthRequest : metrics.WidthPixels / metrics.Density;
            double h = element.Height > 0 ? element.Height : element.HeightRequest > 0 ? element.HeightRequest : w;
            ((View)renderer).Layout(0, 0, (int)(w * metrics.Density), (int)(h * metrics.Density));
            return renderer;
        }

        /// <summary>
        /// A finger on a renderer made by CreateRenderer: action 0 down, 1 up, 2 move (MotionEventActions),
        /// x and y in pixels within it. The touch goes to the renderer's native view tree as Android
        /// dispatches it (Touch listeners, then OnTouchEvent); GestureDetector timing follows real time.
        /// Called on the main thread.
        /// </summary>
        public static void Touch(object renderer, int action, float x, float y)
        {
            var view = (View)renderer;
            var e = new MotionEvent((MotionEventActions)action, x, y);
            if (e.Action == MotionEventActions.Down) touchTaken = view.DispatchTouchEvent(e) ? view : null;
            // A view that did not take the down gets nothing more of that gesture.
            else if (touchTaken == view) view.DispatchTouchEvent(e);
        }

        static readonly List<Activity> stack = new List<Activity>();
        static AlertDialog dialog;
        static View touchTaken;

        /// <summary>The assembly of the launched app: its manifest and resources lie beside it.</summary>
        internal static Assembly AppAssembly { get; private set; } = Assembly.GetEntryAssembly();

        internal static void Post(Action action) => MainThread.Post(_ => action(), null);

        internal static void Start(Type activityType)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            Post(() =>
            {
                lock (stack)
                {
                    // An activity marked NoHistory is dropped as soon as another one starts over it.
                    var below = stack.LastOrDefault();
                    if (below != null && below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                        stack.Remove(below);
                    stack.Add(activity);
                }
                activity.OnCreate(null);
            });
        }

        internal static void Finish(Activity activity)
        {
            bool closed;
            lock (stack) closed = stack.Remove(activity) && stack.Count == 0;
            if (closed) RaiseAppClosed();
        }

        internal static void ShowDialog(AlertDialog open) => dialog = open;

        internal static void RaisePageShown(Xamarin.Forms.Page page) => PageShown?.Invoke(page);
        internal static void RaiseUriOpened(Uri uri) => UriOpened?.Invoke(uri);
        internal static void RaiseAppClosed() => AppClosed?.Invoke();
    }
}
