/*
 * Fetches wallet card services and their suppliers, caches or reloads them, and pushes a page that
 * lists them as collapsible sections. LoadServices gathers the credentials and culture and hands
 * them to SendServiceRequests. That method fills WalletCardServices from the web service and saves
 * it to the local database, or reloads it from that database when offline. AddServiceItems then
 * derives the bindable WalletCardServiceItems from the same list, but the page itself is built
 * straight from WalletCardServices. Click handlers share per-section open states and list heights,
 * and cell taps go through ExecuteCellTapAction.
 */
namespace LanlaRa.ViewModels
{
    using global::PortableApp;
    using global::PortableApp.Resources;
    using global::PortableApp.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using DriverDS;
    using Xamarin.Forms;
    using ServiceSupplier = global::PortableApp.ServiceSupplier;
    using System.Collections.ObjectModel;


    public class WalletCardViewModel :AbstractWCFViewModel
    {
        public WalletCardViewModel()
        {
            WalletCardServices = new List<WalletCardService>();
            WalletCardServiceItems = new ObservableCollection<WalletCardService>();
        }

        public List<WalletCardService> WalletCardServices { get; private set; }

        public ObservableCollection<WalletCardService> WalletCardServiceItems { get; private set; }

        public bool IsServicesLoaded { get; private set; }

        /// <summary>
        /// Lets callers outside the class raise the change notification that bindings to
        /// WalletCardServiceItems listen for.
        /// </summary>
        public void Notify()
        {
			
            this.NotifyPropertyChanged("WalletCardServiceItems");
        }

        /// <summary>
        /// The culture passed on is the current UI culture's name, for example "de-DE".
        /// </summary>
        internal void LoadServices()
        {
            String username = AbstractWCFViewModel.GetUsername();
            String password = AbstractWCFViewModel.GetPassword();
            String cultureCode = CultureInfo.CurrentCulture.Name;
            this.SendServiceRequests(username, password, cultureCode);
        }

        protected override void AddWebServiceEventListener()
        {
        } 
        	
        /// <summary>
        /// Acts on only the first non-empty field, in this order: email, phone, link. An email that
        /// fails CheckValidEmail does nothing. A malformed phone or link makes new Uri or OpenUri
        /// throw, and that is caught, so the tap has no effect. The selection is cleared only for
        /// cells without email, phone or link, such as name or contact text.
        /// </summary>
        private static void ExecuteCellTapAction(CustomListView listView)
        {
            // Reads the list's selected item rather than the tapped item from the event arguments,
            // so it relies on SelectedItem being set by the time ItemTapped fires.
            var item = (ActiveCellData)listView.SelectedItem;

            if (!string.IsNullOrEmpty(item.EmailValue))
            {
                if (App.ViewModel.CheckValidEmail(item.EmailValue))
                {
                    Device.OpenUri(new Uri("mailto:" + item.EmailValue));
                }
            }
            else if (!string.IsNullOrEmpty(item.FonValue))
            {
                try
                {
                    Device.OpenUri(new Uri("tel:" + item.FonValue));
                }
                catch (Exception)
                {
                }
            }
            else if (!string.IsNullOrEmpty(item.WeblinkValue))
            {
                try
                {
                    Device.OpenUri(new Uri(item.WeblinkValue));
                }
                catch (Exception)
                {
                }
            }
            else
            {
                listView.SelectedItem = null;
            }
        }
        
        /// <summary>
        /// Loads the data, then builds the whole page in code and pushes it, so each call creates
        /// and navigates to a new page instance.
        /// </summary>
        private void SendServiceRequests(string username, string password, String cultureCode)
        {
            GlobaleVariablen.onBackClose += 1;            
            // The client is created only on the first call, while Client is null; later calls
            // reuse it.
            if (Client == null)
            {
                this.CreateDriverWCFClient(username, password);
            }
            this.WalletCardServices.Clear();

            VehicleInfo vi = App.ViewModel.CurrentVehicle;
            String sysId = String.Empty;
            String ServerVehicleId = "0";
            // Without a current vehicle, the request is sent with vehicle id "0".
            if (vi != null)
            {
                sysId = vi.System;
                ServerVehicleId = vi.VehicleId;
            }
	       	ITakePictures foto = DependencyService.Get<ITakePictures>();
			foto.isConnected();
            // The online or offline branch is chosen by GlobaleVariablen.isConnected, which is
            // read right after foto.isConnected() is called.
            if (GlobaleVariablen.isConnected)
            {

                XmlSerializer deserializer;
                deserializer = new XmlSerializer(typeof(List<WalletCardService>));
                // The request goes through GlobaleVariablen.client with the globally stored
                // credentials; the username and password parameters are used only by
                // CreateDriverWCFClient.
                StringReader sr = new StringReader(GlobaleVariablen.client.GetWalletCardServices(GlobaleVariablen.server, GlobaleVariablen.username, GlobaleVariablen.password, CultureInfo.CurrentCulture.Name, "FL", ServerVehicleId, "Android"));
                var z = XmlReader.Create(sr);
                // Read() moves the reader onto the first node of the XML before Deserialize is
                // handed the reader.
                z.Read();

                this.WalletCardServices.AddRange((List<WalletCardService>)deserializer.Deserialize(z));
                // The fresh list is saved so the offline branch can reload it later.
                GlobaleVariablen.db.saveWalletCardService(WalletCardServices);
            }
            else {


                // Offline, the list object is replaced by the cached copy rather than filled. When
                // nothing was cached, an alert is queued on the UI thread, and execution still
                // continues with whatever was loaded.
                this.WalletCardServices = GlobaleVariablen.db.loadWalletCardService();
                if (this.WalletCardServices != null && this.WalletCardServices.Count > 0)
                {
                    //Do nothing
                }
                else {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async() =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                        return;
                    });
                }
            }
            // AddServiceItems filters out services with no suppliers, but the sections below come
            // from the unfiltered WalletCardServices. Those services still get a header with an
            // empty list.
            this.AddServiceItems(this.WalletCardServices);            
            this.IsServicesLoaded = true;

            ServiceSupplier content = new ServiceSupplier();

        

            // These sizes drive both the initial scroll-content height and its recalculation on
            // every toggle. sectionExtraSpace equals the 1-unit separator that initializeLine adds
            // after each section.
            double sectionHeaderHeight = 36;
			
            double sectionExtraSpace = 1;
            int ListViewRowHeight = 24;

		
            Label iCon = new Label () { Text = "Contoso Fleet Portal", TextColor=Color.Black };
            Label serviceSupplierText = new Label () { Text = AppResources.MyServiceSupplierHeading, TextColor = Color.White,Font=Font.SystemFontOfSize(25) };

            Image contactIcon = new Image () { Source = "ImportantContacts_small_small" };
            // The header stack is sized to the stored screen height.
            StackLayout mainHeader = new StackLayout () { Orientation = StackOrientation.Vertical, HeightRequest= GlobaleVariablen.screensizeHeigh };
            StackLayout iconHeader = new StackLayout () { Orientation = StackOrientation.Vertical , VerticalOptions=LayoutOptions.Start};
            StackLayout header = new StackLayout () { Orientation = StackOrientation.Vertical };
            // One fixed 60-unit row, with columns weighted 3:1, so the title text gets three
            // quarters of the width and the icon one quarter.
            Grid iconGrid = new Grid () {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
					new RowDefinition { Height = new GridLength (60, GridUnitType.Absolute)  },

                },
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength (3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                },

               
            };
            iconGrid.Children.Add (iCon, 0, 0);
            iconGrid.Children.Add (contactIcon, 1, 0);
            iconHeader.Children.Add (iconGrid);
            header.Children.Add(iconHeader);
            header.Children.Add (serviceSupplierText);


            mainHeader.Children.Add (header);


             

            // Its HeightRequest is set explicitly and recomputed on every header click, so the
            // scrollable height follows which sections are open.
            StackLayout mainArea = new StackLayout() {
                Padding = new Thickness(0,0,0,0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
            };


            // Spacing 0 adds no gaps between headers, lists and separators. Each section then
            // takes exactly header + separator + list height.
            StackLayout Tweaked = new StackLayout()
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
            };

            ScrollView scrollView = new ScrollView {
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsClippedToBounds = true,
            };


            StackLayout contentAreaOfScroll = new StackLayout() {
                Padding = new Thickness(0,0,0,0),
            };

            Dictionary<string, bool> sectionIsOpen = new Dictionary<string, bool>();
            Dictionary<string, double> sectionDetailHeights = new Dictionary<string, double>();
            List<String> IDs = new List<string>();

           
            // IDs are built in a first pass so every section key exists in sectionIsOpen before
            // any click handler reads it. The two leading spaces are part of the key and the
            // button text; the section's index leads the key, so two services with the same
            // description keep their own keys.
            for (int i=0; i< WalletCardServices.Count;i++)
            {
                string currentClickableId = "  "+WalletCardServices[i].ServiceDescription;
                IDs.Add(currentClickableId);
                sectionIsOpen[i + currentClickableId] = false;
            }

            for (int i=0; i< WalletCardServices.Count;i++)
            {
                // The same string is the button text, and with the index in front it becomes the
                // dictionary key.
                string id = IDs[i];
                string headerText = id;
                string key = i + id;

                var headerButton = new Button()
                {
                    Image = new FileImageSource { File = "Cross.png" },
                    Text = headerText,
                    Font = Font.SystemFontOfSize(16, FontAttributes.Bold),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.Black,
                    BackgroundColor = Color.Transparent,
                    BorderRadius = 2,
                    HeightRequest = sectionHeaderHeight,
                };

				// The list starts hidden and disabled, so every section begins collapsed.
				var listView = new CustomListView
					{
					
					    IsEnabled= false,
					    IsVisible = false,
                        BackgroundColor = Color.Transparent,
                        RowHeight = ListViewRowHeight,
					};

                
				// Toggles this section's open state, shows or hides its list, and swaps the icon
				// between minus and cross. It then recomputes the total height over every section.
				// Example with three sections, one open with 4 cells: 3 × (36 + 1) + 4 × 24 = 111
				// + 96 = 207.
				headerButton.Clicked += (sender, e) =>
					{
						bool open = !sectionIsOpen[key];
                        sectionIsOpen[key]=open;

						listView.IsEnabled = listView.IsVisible = open;

						headerButton.Image = new FileImageSource { File = open ? "minus.png" : "Cross.png" };

						double totalHeight = 0;
						// By the time a click can happen, the second loop has filled
						// sectionDetailHeights for every section, so every section is counted.
						foreach (var key in sectionDetailHeights.Keys)
						{
                            totalHeight += sectionHeaderHeight + sectionExtraSpace + (sectionIsOpen[key] ? sectionDetailHeights[key] : 0);
                        }
                        mainArea.HeightRequest = totalHeight;
					};

				Tweaked.Children.Add(headerButton);
                List<ActiveCellData> supplierCells = new List<ActiveCellData>();
                // Each supplier yields up to seven cells, always in this order: name (as a link if
                // a URL is present), contact name, phone, after-hours phone, abroad phone, email,
                // reference info. Each cell is added only when its field is non-empty.
                for (int j = 0; j < WalletCardServices[i].ServiceSuppliers.Count; j++)
                {
                    bool hasUrl = WalletCardServices[i].ServiceSuppliers[j].SupplierURL!=null &&  WalletCardServices[i].ServiceSuppliers[j].SupplierURL != String.Empty;
                    bool hasName= (WalletCardServices[i].ServiceSuppliers[j].SupplierName != null && WalletCardServices[i].ServiceSuppliers[j].SupplierName != String.Empty);
                    // A URL without a name produces no cell at all; a name without a URL becomes a
                    // plain headline.
                    if (hasUrl && hasName) {
                        ActiveCellData SupplierLink = new ActiveCellData();
                        SupplierLink.ActiveHeadlineValue = WalletCardServices[i].ServiceSuppliers[j].SupplierName;
                        SupplierLink.WeblinkValue = WalletCardServices[i].ServiceSuppliers[j].SupplierURL;
                        supplierCells.Add(SupplierLink);
                    } else if (hasName) {
                        supplierCells.Add(new ActiveCellData() { HeadlineValue = WalletCardServices[i].ServiceSuppliers[j].SupplierName });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].SupplierContactName != null && WalletCardServices[i].ServiceSuppliers[j].SupplierContactName != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() { TextValue = WalletCardServices[i].ServiceSuppliers[j].SupplierContactName });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].PhoneNumber != null && WalletCardServices[i].ServiceSuppliers[j].PhoneNumber != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() { FonValue = (WalletCardServices[i].ServiceSuppliers[j].PhoneNumber) });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].AfterHourPhoneNumber != null && WalletCardServices[i].ServiceSuppliers[j].AfterHourPhoneNumber != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() { FonValue = (WalletCardServices[i].ServiceSuppliers[j].AfterHourPhoneNumber) });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].AbroadPhoneNumber != null && WalletCardServices[i].ServiceSuppliers[j].AbroadPhoneNumber != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() { FonValue = (WalletCardServices[i].ServiceSuppliers[j].AbroadPhoneNumber) });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].EMail != null && WalletCardServices[i].ServiceSuppliers[j].EMail != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() { EmailValue = WalletCardServices[i].ServiceSuppliers[j].EMail });
                    }
                    if (WalletCardServices[i].ServiceSuppliers[j].SupplierReferenceInfo != null && WalletCardServices[i].ServiceSuppliers[j].SupplierReferenceInfo != String.Empty)
                    {
                        supplierCells.Add(new ActiveCellData() {  TextValue = WalletCardServices[i].ServiceSuppliers[j].SupplierReferenceInfo });
                    }
                }

                // The list height is its row count times the fixed row height; for example, 5
                // cells give 5 × 24 = 120. It is stored under the same key that the click handler
                // uses.
                double Ssheight = supplierCells.Count * ListViewRowHeight;
                sectionDetailHeights[key] = Ssheight;
                listView.ItemTemplate = new DataTemplate(typeof(CustomViewCell));
                listView.ItemTapped += (object sender, ItemTappedEventArgs e) =>
                {
                    ExecuteCellTapAction(listView);
                };
                listView.ItemsSource = supplierCells;
                Tweaked.Children.Add(listView);
                Tweaked.Children.Add(initializeLine());

                }
            mainArea.Children.Add(Tweaked);
            // All sections start collapsed, so only headers and separators count: for example, 4
            // services give 4 × 37 = 148.
            mainArea.HeightRequest = WalletCardServices.Count * (sectionHeaderHeight + sectionExtraSpace);
            scrollView.Content = mainArea;
            scrollView.IsClippedToBounds = true;
            contentAreaOfScroll.Children.Add(scrollView);
            
            mainHeader.Children.Add(contentAreaOfScroll);

            content.Content = mainHeader;
            ContentPage tinyPage = new ContentPage();
            NavigationPage.SetHasNavigationBar(tinyPage, false);
            tinyPage.BackgroundImage = "back2.png";
            tinyPage.Content = content;
            // The busy indicator is cleared before the push, and PushAsync is not awaited.
            GlobaleVariablen.activityPage.IsBusy = false;
            App.Navigation.PushAsync(tinyPage);
        }
        
        /// <summary>
        /// The filtered and sorted items replace the collection instance set in the constructor.
        /// Bindings only see the new instance through the notification at the end.
        /// </summary>
        private void AddServiceItems(List<WalletCardService> services)
        {
            this.WalletCardServiceItems.Clear();

            foreach (WalletCardService service in services)
            {
                // Only services with at least one supplier are kept.
                if (service.ServiceSuppliers.Count > 0)
                {
                    this.WalletCardServiceItems.Add(service);
                }
            }

            // Ordering is by ServiceTypeID, highest first.
            WalletCardServiceItems = new ObservableCollection<WalletCardService>(WalletCardServiceItems.OrderByDescending(X => X.ServiceTypeID));

           

            this.NotifyPropertyChanged("WalletCardServiceItems");
        }

        /// <summary>
        /// Each call returns a new 1-unit-high coloured strip that sits under one section as its
        /// separator.
        /// </summary>
        public View initializeLine()
        {
            var l2 = new StackLayout() {
                HeightRequest = 1,
                BackgroundColor = Color.FromHex("2D79BA")
            };
            return l2;
        }
    }
}
