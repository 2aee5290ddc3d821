// Stand-in only: the seam between the Android stand-in (stubs/Android) and the phone that runs it
// (stubs/Device). Android itself has no such class; the device sets and calls these members.
using System;
using System.Collections.Generic;
using System.Threading;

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
        public static string DialogMessage { get; }
        public static IReadOnlyList<string> DialogButtons { get; }

        /// <summary>Closes the open dialog and runs that button's handler. Called on the main thread.</summary>
        public static void AnswerDialog(string button) => throw new NotImplementedException();

        /// <summary>The activity on top of the stack, or null once the app is closed.</summary>
        public static Activity Top { get; }

        /// <summary>Starts an activity as the launcher does: creates it and queues its OnCreate(null) on the main thread.</summary>
        public static void Launch(Type activityType) => throw new NotImplementedException();

        /// <summary>The hardware back key: the top activity's OnBackPressed. Called on the main thread.</summary>
        public static void Back() => throw new NotImplementedException();

        /// <summary>
        /// Creates the renderer exported ([assembly: ExportRenderer]) for the element's type or its
        /// nearest base type, sets its element (OnElementChanged runs) and lays it out; null when
        /// none is exported. Called on the main thread.
        /// </summary>
        public static object CreateRenderer(Xamarin.Forms.VisualElement element) => throw new NotImplementedException();

        /// <summary>
        /// A finger on a renderer made by CreateRenderer: action 0 down, 1 up, 2 move (MotionEventActions),
        /// x and y in pixels within it. The touch goes to the renderer's native view tree as Android
        /// dispatches it (Touch listeners, then OnTouchEvent); GestureDetector timing follows real time.
        /// Called on the main thread.
        /// </summary>
        public static void Touch(object renderer, int action, float x, float y) => throw new NotImplementedException();

        internal static void RaisePageShown(Xamarin.Forms.Page page) => PageShown?.Invoke(page);
        internal static void RaiseUriOpened(Uri uri) => UriOpened?.Invoke(uri);
        internal static void RaiseAppClosed() => AppClosed?.Invoke();
    }
}
