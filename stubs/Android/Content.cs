// Stand-in for Android.Content, Android.Content.PM, Android.Content.Res, Android.Util and
// Android.Manifest (Mono.Android): contexts and intents, the package manager reading the app's
// AndroidManifest.xml, and the metrics of a 1080 x 1920 phone at density 2.75.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        public Context ApplicationContext => Application.Instance;
        public PackageManager PackageManager => PackageManager.Instance;
        public string PackageName => PackageManager.Manifest.Root.Attribute("package")?.Value;
        public Resources Resources => Resources.System;

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public void StartActivity(Intent intent)
        {
            // Every intent made from an action has no Component and throws here, even image
            // capture, which QueryIntentActivities reports as handled; Android resolves such
            // intents and throws ActivityNotFoundException only when no activity matches.
            if (intent.Component == null) throw new InvalidOperationException("No activity found to handle " + intent.Action);
            Phone.Start(intent.Component);
        }

        /// <summary>Granted when the manifest asks for the permission, as the phone's user allows them all.</summary>
        public Permission CheckSelfPermission(string permission) =>
            PackageManager.Permissions.Contains(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>
        /// Any service name other than connectivity gives null in this stub, unlike Android, which
        /// returns a manager for each of its standard service names.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) =>
            name == ConnectivityService ? new Android.Net.ConnectivityManager() : null;
    }

    public class Intent : Java.Lang.Object
    {
        internal readonly Type Component;
        internal readonly string Action;

        public Intent(Context packageContext, Type type) => Component = type;
        public Intent(string action) => Action = action;
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal const int ButtonPositive = -1, ButtonNegative = -2;
        public DialogClickEventArgs(int which) => Which = which;
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
    public enum ScreenOrientation { Nosensor = 5 }
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags] public enum PackageInfoFlags { MatchDefaultOnly = 65536 }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static XDocument manifest;

        /// <summary>The app's Properties/AndroidManifest.xml, copied beside its assembly.</summary>
        internal static XDocument Manifest => manifest ??= XDocument.Load(
            Path.Combine(Path.GetDirectoryName(Phone.AppAssembly.Location), "Properties", "AndroidManifest.xml"));

        internal static IEnumerable<string> Permissions =>
            Manifest.Root.Elements("uses-permission").Select(p => (string)p.Attribute(android + "name"));

        /// <summary>
        /// The package name is only copied and the flags are ignored, so an unknown package still
        /// gets this app's version name, where Android throws NameNotFoundException.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { PackageName = packageName, VersionName = (string)Manifest.Root.Attribute(android + "versionName") };

        /// <summary>The phone's one app besides this one is its camera, which takes image-capture intents.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) =>
            intent.Action == Android.Provider.MediaStore.ActionImageCapture ? new List<ResolveInfo> { new ResolveInfo() } : new List<ResolveInfo>();
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object { }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        /// <summary>
        /// The file of a drawable, by its id in the app's generated Resource class (named by its
        /// ResourceDesignerAttribute) or by its name: Resources/drawable/NAME.png beside the app's assembly.
        /// </summary>
        internal static string DrawablePath(int id)
        {
            var attribute = (Android.Runtime.ResourceDesignerAttribute)Attribute.GetCustomAttribute(Phone.AppAssembly, typeof(Android.Runtime.ResourceDesignerAttribute));
            var drawables = Phone.AppAssembly.GetType(attribute.FullName + "+Drawable");
            var field = drawables.GetFields().First(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            return DrawablePath(field.Name);
        }

        internal static string DrawablePath(string name) =>
            Path.Combine(Path.GetDirectoryName(Phone.AppAssembly.Location), "Resources", "drawable", Path.GetFileNameWithoutExtension(name) + ".png");
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; } = 1080;
        public int HeightPixels { get; } = 1920;
        public float Density { get; } = 2.75f;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
