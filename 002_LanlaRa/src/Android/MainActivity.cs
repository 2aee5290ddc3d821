/*
 * Hosts the Xamarin.Forms UI on Android. On creation it initializes Forms, stores the app's
 * version name and the screen size in dp in static fields of GlobaleVariablen, and then shows the
 * page from PortableApp.App.GetMainPage. The back button reads flags and counters in
 * GlobaleVariablen that other code sets. Depending on them, it pops the modal or navigation stack,
 * pushes a new QuickMenu, or asks before finishing the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using PortableApp;
using Android.Util;
using Android.Content;

namespace LanlaRa.Android
{
    /// <summary>
    /// Screen size and orientation changes are declared as handled, so rotating the device does not
    /// recreate the activity or rerun OnCreate. Nosensor keeps the orientation fixed whatever the
    /// sensor reports.
    /// </summary>
    [Activity(Label = "LanlaRa.Android.Android", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Nosensor)]
    public class MainActivity : AndroidActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Forms must be initialized before any Forms page is created and set below.
            Xamarin.Forms.Forms.Init(this, bundle);
            var context = ApplicationContext;
            GlobaleVariablen.AppVersion = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;

            var displayMetrics = Resources.DisplayMetrics;
            GlobaleVariablen.screensizeWidth = ConvertPixelsToDp(displayMetrics.WidthPixels);
            GlobaleVariablen.screensizeHeigh = ConvertPixelsToDp(displayMetrics.HeightPixels);

            SetPage(PortableApp.App.GetMainPage());
        }
        private int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the density and truncates. For example, 1080 px at density 3.0 gives 360
            // dp, and 1081 px also gives 360.
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }
        public override void OnBackPressed()
        {
            // The base method is not called, so the default back behaviour is replaced. An open
            // modal is checked first and takes precedence over every other state.
            if (!GlobaleVariablen.modalActive)
            {
                if (GlobaleVariablen.mainMenuActive)
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetMessage(PortableApp.Resources.AppResources._fliapp__QuickMenu_LogOut);
                    alert.SetPositiveButton(PortableApp.Resources.AppResources.OK, (senderAlert, EventArgs) =>
                    {
                        this.Finish();
                    });
                    alert.SetNegativeButton(PortableApp.Resources.AppResources._fliapp_DamageReport_Page2_Button_Cancel, (senderAlert, EventArgs) =>
                    {
                        this.CloseContextMenu();
                    });
                    alert.Show();

                }
                else
                {
                    if (GlobaleVariablen.messagesAreSelected)
                    {
                        GlobaleVariablen.qm = new QuickMenu();
                        GlobaleVariablen.messagesAreSelected = false;
                        PortableApp.App.Navigation.PushAsync(GlobaleVariablen.qm);
                    }
                    else
                    {
                        // Each press while damageReportClose is positive uses up one count and
                        // pops one page. Once it reaches zero, presses fall through to
                        // decrementing onBackClose.
                        if (GlobaleVariablen.damageReportClose > 0)
                        {
                            GlobaleVariablen.damageReportClose--;
                            PortableApp.App.Navigation.PopAsync();
                        }
                        else
                        {
                            GlobaleVariablen.onBackClose--;
                            PortableApp.App.Navigation.PopAsync();
                        }
                    }
                }
            }
            else
            {
                GlobaleVariablen.modalActive = false;
                PortableApp.App.Navigation.PopModalAsync();
            }
        }
    }
}
