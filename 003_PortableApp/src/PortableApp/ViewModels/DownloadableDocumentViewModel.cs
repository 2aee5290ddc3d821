/*
 * Fetches the user's downloadable documents from the web service and saves them through
 * GlobaleVariablen.db. It then builds a page that lists them grouped by category, with a picker
 * that filters on one category. LoadDownloadableDocuments sends the request with the device's
 * current culture. The completion handler either parses and saves the XML or, when offline, clears
 * the list, calls loadDocuments and shows the page if documents are present, or an error alert if
 * not. loadContent builds the page in code, numbers the groups in the order their CategoryId first
 * appears, and pushes the page on App.Navigation; tapping a document opens its download link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DriverDS;
using System.Xml.Serialization;
using System.IO;
using Xamarin.Forms;
using System.Xml;
using System.Collections.ObjectModel;


namespace PortableApp.ViewModels
{
    public class DownloadableDocumentViewModel : AbstractWCFViewModel
    {
        /// <summary>
        /// Starts with empty collections, so the offline branch can call Clear and loadContent can
        /// iterate without null checks.
        /// </summary>
        public DownloadableDocumentViewModel()
        {
            this.DownloadableDocuments = new List<Document>();
            this.DownloadableDocumentItems = new ObservableCollection<ListItem>();
            this.Categories = new ObservableCollection<string>();
        }

        // The downloadable documents (Result of web service request)
        public List<Document> DownloadableDocuments { get; private set; }

        public ObservableCollection<ListItem> DownloadableDocumentItems { get; private set; }
        public ObservableCollection<string> Categories { get; private set; }

        private string currentCategory;
        public string CurrentCategory
        {
            get { return currentCategory; }
            set
            {
                currentCategory = value;
            }
        }
        public bool IsDownloadableDocumentsLoaded { get; private set; }

        internal void LoadDownloadableDocuments()
        {
            String username = GetUsername();
            String password = GetPassword();
            // The culture is the device's current culture name, such as "de-DE".
            String cultureCode = System.Globalization.CultureInfo.CurrentCulture.Name;
              
            SendDownloadableDocumentsRequest(username, password, cultureCode);
        }

        protected override void AddWebServiceEventListener()
        {
        }

        private void SendDownloadableDocumentsRequest(String username, String password, String cultureCode)
        {
            // The client is created lazily with the credentials of the first call and reused
            // afterwards.
            if (Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            // The return value is discarded; the branch below reads the shared
            // GlobaleVariablen.isConnected flag.
            Xamarin.Forms.DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                // "en" and "Android" are passed as fixed arguments after the culture code.
                DownloadableDocumentsRequestCompleted(Client.GetDownloadableDocuments(GetServer(), username, password, cultureCode, "en", "Android"));
            }
            else
            {
                DownloadableDocumentsRequestCompleted("");
            }
        }

        /// <summary>
        /// Builds and pushes the documents page. Group positions follow first appearance: for
        /// documents in categories 7, 3, 7, category 7 gets index 0 and category 3 gets index 1, so
        /// the list shows the two documents of category 7 first, then the one of category 3.
        /// </summary>
        private void loadContent()
        {
            GlobaleVariablen.onBackClose = GlobaleVariablen.onBackClose + 1;
            ObservableCollection<Group> source = new ObservableCollection<Group>();
            Dictionary<String, int> groupIds = new Dictionary<String, int>();

            // Next free group index; the picker handler captures this variable and resets it.
            int t = 0;

            // Picker with one entry per category in group order, followed by a "----" entry
            // meaning all categories, which starts selected.
            var test = new Picker
            {
                BackgroundColor = Color.Gray,
                Opacity = 0.5
            };

            foreach (Document doc in this.DownloadableDocuments)
            {
                if (!(groupIds.ContainsKey(doc.CategoryId.ToString())))
                {
                    groupIds.Add(doc.CategoryId.ToString(), t);
                    t++;
                }

                // ElementAtOrDefault returns null past the end, so a new category's Group is
                // inserted at its index, which equals the current count because indices are handed
                // out in order.
                if (source.ElementAtOrDefault(groupIds[doc.CategoryId.ToString()]) == null)
                {
                    source.Insert(groupIds[doc.CategoryId.ToString()], new Group(doc.Category));
                    test.Items.Add(doc.Category);
                }
                source[groupIds[doc.CategoryId.ToString()]].Add(doc);
            }

            test.Items.Add("----");
            // The handler is attached only later, so this selection runs no filter, and the list
            // already shows every group.
            test.SelectedIndex = test.Items.Count - 1;

            Documents d = new Documents();

            ListView listView = new ListView
            {
                ItemsSource = source,
                ItemTemplate = new DataTemplate(typeof(TextCell)),
                IsGroupingEnabled = true
            };

            //grouping up
            
            listView.GroupDisplayBinding = new Binding { Path = "GroupName" };
            listView.GroupHeaderTemplate = new DataTemplate(typeof(HeaderCell));
			listView.HasUnevenRows = true;
            
            // Each row's text is bound to the Document's DocumentName.
            listView.ItemTemplate.SetBinding(TextCell.TextProperty, "DocumentName");

           listView.ItemTapped += (sender, e) =>
            {
                // Builds the download link from the tapped document's DownloadDocumentId and opens
                // it on the device.
                Device.OpenUri(new Uri(
                    "https://files.example/FileHandler.ashx?documentID=" + 
                    ((Document)e.Item).DownloadDocumentId + "&documentSource=dd"));
            };

            d.ListView = listView;

            var mainLayout = new StackLayout { Padding = 10, Spacing = 20 };

            // Rebuilds the list on each selection. "----" resets the index map and regroups
            // everything as above. Any other choice keeps only the documents whose CategoryId
            // equals the groupIds key at the picker's position, all in one group. Picker entries
            // and groupIds keys were both filled in first-seen category order.
            test.SelectedIndexChanged += (senderO, e) =>
            {
                Picker picker = (Picker)senderO;
                source = new ObservableCollection<Group>();

                if (picker.Items[picker.SelectedIndex] == "----")
                {
                    // The map is rebuilt from scratch, so its keys stay in document order for
                    // later filtering.
                    groupIds = new Dictionary<string, int> { };
                }
                t = 0;
                foreach (Document doc in this.DownloadableDocuments)
                {
                    if (picker.Items[picker.SelectedIndex] == "----")
                    {
                        if (!(groupIds.ContainsKey(doc.CategoryId.ToString())))
                        {
                            groupIds.Add(doc.CategoryId.ToString(), t);
                            t++;
                        }

                        if (source.ElementAtOrDefault(groupIds[doc.CategoryId.ToString()]) == null)
                        {
                            source.Insert(groupIds[doc.CategoryId.ToString()], new Group(doc.Category));
                        }

                        source[groupIds[doc.CategoryId.ToString()]].Add(doc);
                    }
                    else if (doc.CategoryId.ToString() == groupIds.Keys.ElementAt(picker.SelectedIndex))
                    {

                        if (!(groupIds.ContainsKey(doc.CategoryId.ToString())))
                        {
                            groupIds.Add(doc.CategoryId.ToString(), t);
                            t++;
                        }


                        // All matches go into the single group at index 0, named after the
                        // Category of the first matching document.
                        if (source.ElementAtOrDefault(0) == null)
                        {
                            source.Add(new Group(doc.Category));
                        }
                        source[0].Add(doc);

                        listView.ItemsSource = source;
                    }
                }
                // Assigning the new collection replaces what the list shows.
                listView.ItemsSource = source;
            };

            Label flTitel = new Label { Text = "Mobility Control", TextColor = Color.Black };

            Label documentsTitel = new Label { Text =  PortableApp.Resources.AppResources._dallelix__PageTitle_Documents, TextColor = Color.White, Font = Font.SystemFontOfSize(25) };
            var page0Img1 = new Image { Source=new FileImageSource { File = "Documents_small_small.png" } };

            StackLayout line = new StackLayout
            {
                HeightRequest = 1,
                BackgroundColor = Color.Blue
            };

            StackLayout page0Image1StackLayout = new StackLayout { Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Start };
            StackLayout page0Image3StackLayout = new StackLayout { Orientation = StackOrientation.Vertical };

            // Title row: the "Mobility Control" label takes three quarters of the 60-unit row and
            // the icon takes the remaining quarter.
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
            titelGrid.Children.Add(page0Img1, 1, 0);
            page0Image1StackLayout.Children.Add(titelGrid);
            page0Image3StackLayout.Children.Add(page0Image1StackLayout);
            page0Image3StackLayout.Children.Add(documentsTitel);

            // Build the page.
            mainLayout.Children.Add(page0Image3StackLayout);
            mainLayout.Children.Add(line);
            mainLayout.Children.Add(test);
            mainLayout.Children.Add(listView);
            d.Content = mainLayout;

            // Clears the shared busy indicator, wraps the page in a NavigationPage and pushes it;
            // the loaded flag is set only on this path.
            GlobaleVariablen.activityPage.IsBusy = false;
            App.Navigation.PushAsync(new NavigationPage(d));
            IsDownloadableDocumentsLoaded = true;
        }

        /// <summary>
        /// Any result other than String.Empty is parsed as a List&lt;Document&gt; and saved through
        /// GlobaleVariablen.db before the page is built.
        /// </summary>
        private void DownloadableDocumentsRequestCompleted(string result)
        {
            if (result != String.Empty)
            {
                // Deserialize the document list           
                XmlSerializer fleetsSerializer = new XmlSerializer(typeof(List<Document>));
                XmlReader reader = XmlReader.Create(new StringReader(result));
                reader.Read();
                this.DownloadableDocuments = (List<Document>)fleetsSerializer.Deserialize(reader);

                GlobaleVariablen.db.saveDocuments(this.DownloadableDocuments);

                this.loadContent();
            }
            else
            {
                // Clears the list, calls loadDocuments, then checks the list again: the page is
                // built only if it now holds documents.
                this.DownloadableDocuments.Clear();
                GlobaleVariablen.db.loadDocuments();
                if (this.DownloadableDocuments != null && this.DownloadableDocuments.Count > 0)
                {
                    this.loadContent();
                }
                else
                {
                    // With nothing to show, an error alert appears on the main thread over the
                    // shared login page, and no navigation happens.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources._dallelix_ServerIsNotReachablePleaseCheckYourInternet, PortableApp.Resources.AppResources.OK);
                        return;
                    });
                }
            }
        }
    }
}
