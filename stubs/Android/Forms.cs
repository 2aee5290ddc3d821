// Stand-in for the Xamarin.Forms.Platform.Android start-up (Xamarin.Forms 5 platform assembly):
// Forms.Init with the platform services of the phone, ExportRendererAttribute, AndroidActivity
// and ToAndroid.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        /// <summary>
        /// Hands Xamarin.Forms the phone's services, then registers the renderers exported with
        /// [assembly: ExportRenderer] and the implementations named by [assembly: Dependency] in
        /// the loaded assemblies (Registrar.RegisterAll gives the latter to DependencyService).
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidActivity : Activity
    {
        /// <summary>Shows the page on the phone, as the MainPage of an application (as Xamarin.Forms does, so modal pages get their navigation).</summary>
        public void SetPage(Page page) => Phone.Post(() => Phone.RaisePageShown(new Xamarin.Forms.Application { MainPage = page }.MainPage));
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            new global::Android.Graphics.Color((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
    }

    /// <summary>The app uses no Device.Styles, and the phone offers no system resources.</summary>
    class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();

        public bool IsInvokeRequired => SynchronizationContext.Current != Phone.MainThread;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Phone.Post(action);

        /// <summary>Calls back on the main thread every interval until the callback answers false.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Phone.Post(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }));
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>Android's text sizes, in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Subtitle => 16,
            NamedSize.Title => 24,
            _ => typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) ? 18 : 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

        /// <summary>Only image caching of UriImageSource asks for it, and the image handlers here load without the cache.</summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => Phone.RaiseUriOpened(uri);

        public void QuitApplication()
        {
            while (Phone.Top != null) Phone.Top.Finish();
        }

        /// <summary>What a native view would ask for: the requested size, else about the size of its text.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            double fontSize = view is Label l ? l.FontSize : view is Button b ? b.FontSize : view is Entry e ? e.FontSize : 14;
            string text = view is Label tl ? tl.Text : view is Button tb ? tb.Text : view is Entry te ? te.Text ?? te.Placeholder : null;
            double width = view.WidthRequest >= 0 ? view.WidthRequest : Math.Min(widthConstraint, (text?.Length ?? 3) * fontSize * 0.55);
            double height = view.HeightRequest >= 0 ? view.HeightRequest : fontSize * 1.3 * (view is Button || view is Entry ? 2 : 1);
            return new SizeRequest(new Size(width, height));
        }

        /// <summary>Animation frames: SendSignals on the main thread about 60 times a second while enabled.</summary>
        class PhoneTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer() =>
                timer = new Timer(_ => Phone.Post(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
