/*
 * Loads the driver's contact and work details and shows them as a tappable list on a newly built
 * page. LoadDriver makes sure a WCF client exists and runs a connectivity check. It then either
 * asks the service for the driver info XML synchronously or passes an empty string on.
 * DriverInfoCompleted deserializes and caches a fresh answer, or falls back to the locally saved
 * copy. AddDriverData then fills the shared row collection, and loadContent builds and pushes the
 * page. IsDriverLoaded becomes true only on that success path, and UpdateVehicle clears it again.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DriverDS;
using PortableApp.Resources;
using Xamarin.Forms;

namespace PortableApp.ViewModels
{
    /// <summary>
    /// The driver's contact and work data, shown as rows on the My details page.
    /// </summary>
    public class DriverViewModel : AbstractWCFViewModel
    {
        /// <summary>
        /// Every page that loadContent builds binds this same collection, so refilling it on a
        /// later load also changes the rows of pages pushed earlier.
        /// </summary>
        private ObservableCollection<ListItem> driverItems = new ObservableCollection<ListItem>();

        /// <summary>
        /// Nothing in this class reads the flag, so callers decide from it whether to call
        /// LoadDriver again.
        /// </summary>
        public bool IsDriverLoaded { get; private set; }

        internal void LoadDriver()
        {
            string username = GetUsername();
            string password = GetPassword();

            // The client is created once, with the credentials current at that time, and an
            // existing client is reused as it is.
            if (Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            // The connectivity check runs just before GlobaleVariablen.isConnected is read on the
            // next line.
            Xamarin.Forms.DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                // The call blocks until the service answers, and the returned XML goes straight to
                // DriverInfoCompleted on the same thread; the last argument names the platform.
                DriverInfoCompleted(Client.GetDriverInfo(GetServer(), username, password, GlobaleVariablen.cultureCode, "Android"));
            }
            else
            {
                // An empty string makes DriverInfoCompleted use the driver info saved by the last
                // successful online load.
                DriverInfoCompleted("");
            }
        }

        /// <summary>
        /// Called on every vehicle change: like the contract services and fuel cards, the driver
        /// data is loaded again when next asked for.
        /// </summary>
        internal void UpdateVehicle()
        {
            IsDriverLoaded = false;
        }

        protected override void AddWebServiceEventListener()
        {
        }

        private void DriverInfoCompleted(string s)
        {
            DriverInfo driver;
            // A null answer and an empty answer both count as no answer and lead to the local
            // copy.
            if (s != null && s != string.Empty)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DriverInfo));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                // Read moves the reader onto the first node of the document before the serializer
                // takes over.
                reader.Read();
                driver = (DriverInfo)serializer.Deserialize(reader);

                // Each fresh answer is stored so that a later offline load can still show it.
                GlobaleVariablen.db.saveDriverInfo(driver);
            }
            else
            {
                driver = GlobaleVariablen.db.loadDriverInfo();
            }

            // This is null when neither the service nor the local store gave a driver.
            if (driver != null)
            {
                AddDriverData(driver);
                loadContent();
                IsDriverLoaded = true;
            }
            else
            {
                // The alert is posted to the main thread; in this branch no page is pushed and
                // IsDriverLoaded keeps its current value.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.activityPage.DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                    return;
                });
            }
        }

        private void AddDriverData(DriverInfo driver)
        {
            // Clearing first keeps a repeated load from adding every row a second time.
            driverItems.Clear();

            // The row type passed here decides what a tap does in ExecuteCellTapAction; rows given
            // no type have no tap action.
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "EmployeeEmail", driver.EmployeeEmail, typeof(MailListItem));
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "EmployeeOfficePhone", driver.EmployeeOfficePhone, typeof(PhoneListItemViewModel));
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "EmployeeMobilePhone", driver.EmployeeMobilePhone, typeof(PhoneListItemViewModel));
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "StaffNumber", driver.StaffNumber);
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "Department", driver.Department);
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "CostCenter", driver.CostCenterName);
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "WorkLocationName", driver.WorkLocationName);
            // The service sends the headings of the two manager rows with the data.
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "Mgr1email", driver.Mgr1email, typeof(MailListItem), driver.Manager1Heading);
            CommonViewManagementFunctions.AddVisibleListItem(driverItems, "Mgr2email", driver.Mgr2email, typeof(MailListItem), driver.Manager2Heading);
        }

        /// <summary>
        /// A mail row opens mailto: when the address is valid, a phone row tel:, as the contact
        /// rows of the service suppliers do.
        /// </summary>
        private static void ExecuteCellTapAction(ListItem item)
        {
            // A row that is neither a mail row nor a phone row does nothing when tapped.
            if (item is MailListItem)
            {
                string address = ((MailListItem)item).ToAddress;
                // An address that fails the check is dropped without any message.
                if (App.ViewModel.CheckValidEmail(address))
                {
                    Device.OpenUri(new Uri("mailto:" + address));
                }
            }
            else if (item is PhoneListItemViewModel)
            {
                // Any exception from building the tel: Uri or opening it is swallowed, so a
                // malformed number simply does nothing.
                try
                {
                    Device.OpenUri(new Uri("tel:" + ((PhoneListItemViewModel)item).PhoneNumber));
                }
                catch (Exception)
                {
                }
            }
        }

        private void loadContent()
        {
            // Each page built here adds one to the counter, and nothing in this class counts it
            // down.
            GlobaleVariablen.onBackClose = GlobaleVariablen.onBackClose + 1;

            ListView listView = new ListView
            {
                ItemsSource = driverItems,
                ItemTemplate = new DataTemplate(typeof(ActiveTextCell)),
                HasUnevenRows = true
            };
            // The cast holds because driverItems only contains ListItem rows.
            listView.ItemTapped += (sender, e) =>
            {
                ExecuteCellTapAction((ListItem)e.Item);
            };

            Label flTitel = new Label { Text = "FL Mobility Control", TextColor = Color.Black };
            Label driverTitel = new Label { Text = AppResources._fliapp__MenuItem_Driver, TextColor = Color.White, Font = Font.SystemFontOfSize(25) };
            var driverImg = new Image { Source = new FileImageSource { File = "Driver_small_small.png" } };

            // A StackLayout one unit high with a blue background, which draws a thin divider line.
            StackLayout line = new StackLayout
            {
                HeightRequest = 1,
                BackgroundColor = Color.Blue
            };

            // The star widths split the single 60-unit row about 3 to 1, so on a width of 400 the
            // title gets roughly 300 and the image roughly 100.
            Grid titelGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
					new RowDefinition { Height = new GridLength(60) }
				},
                ColumnDefinitions = { 
                new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }, 
				new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } 
				}
            };
            titelGrid.Children.Add(flTitel, 0, 0);
            titelGrid.Children.Add(driverImg, 1, 0);

            // Build the page around the details view.
            MyDetails details = new MyDetails();
            var mainLayout = new StackLayout { Padding = 10, Spacing = 20 };
            mainLayout.Children.Add(titelGrid);
            mainLayout.Children.Add(driverTitel);
            mainLayout.Children.Add(line);
            mainLayout.Children.Add(listView);
            details.Content = mainLayout;

            ContentPage driverPage = new ContentPage { BackgroundImage = "back2.png", Content = details };
            NavigationPage.SetHasNavigationBar(driverPage, false);

            // Busy is cleared on the page that started the load, just before the new page is
            // pushed.
            GlobaleVariablen.activityPage.IsBusy = false;
            // PushAsync is not awaited, so loadContent returns before the page is shown.
            App.Navigation.PushAsync(driverPage);
        }
    }
}
