/*
 * Holds app-wide static state shared by the pages: server and login data, back-button counters,
 * damage-report and sketch values, navigation flags, references to pages and the view model,
 * screen size, and one service client. It also keeps a string-keyed settings dictionary. Reads
 * come from memory, and every save writes the whole dictionary to the UserDB in db, so db must be
 * assigned before settings are loaded or saved.
 */
using DriverDS;
using PortableApp.ViewModels;
using System.Collections.Generic;
using System.ServiceModel;
using Xamarin.Forms;
namespace PortableApp
{
    public static class GlobaleVariablen
    {
        // global Variables

        // Server adress
        public static string server = string.Empty;

        // Other Server adress 
        public static string BetaServer = "Test";

        // username
        public static string username = string.Empty;

        // password
        public static string password = string.Empty;

        // password saved status
        public static bool savePassword = false;

        // cultureCode
        public static string cultureCode = System.Globalization.CultureInfo.CurrentCulture.Name;

        // back button counter
        public static int onBackClose = 0;

        // storing DR back counter
        public static int damageReportClose = 0;

        // Get Serveice client adress 
        private static BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
        private static EndpointAddress endpointAdr = AbstractWCFViewModel.EndPoint;
        /// <summary>
        /// Static field initialisers run in the order they are written, so binding (transport
        /// security, i.e. HTTPS) and endpointAdr are already set when this client is created.
        /// Moving this line above them would pass nulls.
        /// </summary>
        public static MultiMobilityControlClient client = new MultiMobilityControlClient(binding, endpointAdr);

        // Point coordinates of touch
        public static int damagePointX = 0;
        public static int damagePointY = 0;

        // Text for SketchImage
        public static string yourCarText = "";
        public static string otherCarText = "";

        // Sketch Image
        public static Image sketchImage = null;

        // model active variable
        public static bool modalActive = false;

        // private status check 
        public static bool involvedPersons = false;
        public static bool witnessesBool = false;
        public static string tapEvent=string.Empty;

        // Question triggered
        public static bool questionTriggerd=false;

        // Store pages content
        public static bool mainMenuActive = false;
        public static bool messagesAreSelected = false;

        // if user forgot password
        public static bool forgotPW = false;

        // if need additional person page
        public static bool needInvolvePersonPage = false;

        // adding offline database
        public static UserDB db = null;

        /// <summary>
        /// In-memory copy of the user settings. LoadAllSettings replaces it entirely, so values set
        /// before a load are dropped from memory.
        /// </summary>
        private static Dictionary<string, string> userSettings = new Dictionary<string, string>();

        public static void SaveLocalSetting(string key, string value)
        {
            // Assigning through the indexer adds a new key or overwrites an existing one. The
            // whole dictionary is then written to db on every call.
            userSettings[key] = value;

            SaveAllSettings();
        }


        public static string GetLocalSetting(string key)
        {
            // A missing key returns an empty string instead of throwing, so callers cannot tell an
            // unset key from one saved as "".
            if (userSettings == null || !userSettings.ContainsKey(key))
            {
                return "";
            }

            return userSettings[key];
        }

        public static void SaveAllSettings()
        {
            db.saveUserSettings(userSettings);
        }
        public static void LoadAllSettings()
        {
            // Requires db to be set; the dictionary it returns becomes the new in-memory copy.
            userSettings = db.loadUserSettings();
        }


        public static object longTapS;

        public static int deletedPics;

        public static DamageReportData dr;

        public static bool isMyCarSelected;
        public static TakePictures tp;

        public static NewTicket nt;

        public static Login login;

        public static OtherPages op;

        public static QuickMenu qm;

        public static MainViewModel m;

        public static Attachments attachments;

        public static List<byte[]> attachmentBytes;

        public static ContentPage currentContentPage;

        public static bool isConnected;

        public static ContentPage activityPage;

        public static int countScroll = 0;

        public static string AppVersion;

        /// <summary>
        /// ChangePW reads this to size its entries, so it must be set before that page is built.
        /// </summary>
        public static int screensizeWidth;

        public static int screensizeHeigh;

        public static ListView MessagesListView;

        public static view_update vu;

        public static LoadingDeletedPic delpics;

        public static FileUploadOverlay overlay;
		



    }
}
