/*
 * Launcher splash screen, also bound to http VIEW links for one host, that opens the settings
 * database, applies any saved culture to the current thread, waits two seconds, then starts
 * MainActivity; NoHistory keeps it off the back stack.
 */
using System;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.OS;
using PortableApp;

namespace LanlaRa.Android
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    [IntentFilter(new[] { "android.intent.action.VIEW" },
        Categories =
            new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" },
        DataScheme = "http",
        DataHost = "www.driverportal.example")]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The database is assigned first so LoadAllSettings and GetLocalSetting run with it in
            // place.
            GlobaleVariablen.db = new databaseAndroid();
            GlobaleVariablen.LoadAllSettings();
            
            String appC = GlobaleVariablen.GetLocalSetting("AppCulture");

            // An empty setting keeps the device culture; a name such as "de-DE" sets both
            // formatting and UI culture, and an unknown name makes CultureInfo throw.
            if (appC != "")
            {
                GlobaleVariablen.cultureCode = appC;

                CultureInfo cult = new CultureInfo(appC);
                Thread.CurrentThread.CurrentCulture = cult;
                Thread.CurrentThread.CurrentUICulture = cult;

            }
            
            
            
            base.OnCreate(bundle);
            Thread.Sleep(2000);

            StartActivity(typeof(MainActivity));
        }
    }
}
