// Stand-in for Android.OS, Android.Provider, Android.Net, Android.Runtime, Android.Webkit,
// Java.Lang and Java.IO (Mono.Android): the phone's external storage lies under $HOME/sdcard,
// and its network follows the device's network switch (Phone.NetworkOn).
using System;
using System.IO;

namespace Java.Lang
{
    public class Object { }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => Path = path;
        public File(File parent, string child) => Path = System.IO.Path.Combine(parent.Path, child);

        public string Path { get; }

        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);

        public bool Mkdirs()
        {
            if (Exists()) return false;
            // A directory that cannot be made throws here (IOException or
            // UnauthorizedAccessException from Directory.CreateDirectory), while Java's mkdirs
            // returns false instead.
            Directory.CreateDirectory(Path);
            return true;
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "sdcard", type));
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The network in use, null when the phone has none.</summary>
        public NetworkInfo ActiveNetworkInfo => Android.App.Phone.NetworkOn ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Always true here, so any network that exists counts as connected, while Android's
        /// NetworkInfo reports the real state of the connection.
        /// </summary>
        public bool IsConnected => true;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>Has the app's Resource class hand its ids on to the libraries' Resource classes.</summary>
        public static void UpdateIdValues()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (Attribute.GetCustomAttribute(assembly, typeof(ResourceDesignerAttribute)) is ResourceDesignerAttribute { IsApplication: true } a)
                    assembly.GetType(a.FullName)?.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Android.Content.Context context) : base(context) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
