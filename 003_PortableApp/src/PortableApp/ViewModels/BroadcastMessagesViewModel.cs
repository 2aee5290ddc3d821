/*
 * Fetches broadcast messages for the current user from the driver web service and parses the XML
 * into a list. It then shows the messages one page at a time before moving on to the password
 * change page or the quick menu. The request runs on the calling thread. LoadBroadcastMessages
 * creates the client if it is missing, calls the ITakePictures isConnected service, reads the
 * shared GlobaleVariablen.isConnected flag, and passes the response (or an empty string when
 * offline) to the completion handler. ShowBroadcastMessages takes the list apart by removing its
 * first entry on each call, and the Next button calls it again. A message is reported as read to
 * the server only when the user turned the switch on.
 */
using System.Collections.Generic;
using System.Linq;
using DriverDS;
using System.Xml.Serialization;
using System.IO;
using Xamarin.Forms;
using System.Xml;
using PortableApp.Resources;
using System.Net;

namespace PortableApp.ViewModels
{
    /// <summary>
    /// Derives from AbstractWCFViewModel, whose Client, CreateDriverWCFClient, GetUsername,
    /// GetPassword and GetServer supply the service connection and credentials.
    /// </summary>
    public class BroadcastMessagesViewModel : AbstractWCFViewModel
    {


        /// <summary>
        /// Set from the parsed response and then used up: ShowBroadcastMessages removes each
        /// message as it shows it, so after the user pages through, the list is empty.
        /// </summary>
        public List<BroadcastMessage> BroadcastMessages { get; private set; }
        /// <summary>
        /// Becomes true only after a non-empty response has been parsed and the first display step
        /// has run; nothing here sets it back to false.
        /// </summary>
        public bool IsBroadcastMessagesLoaded { get; private set; }


        /// <summary>
        /// Reads the credentials and the shared culture code, then runs the whole request, parse
        /// and navigation chain on the calling thread.
        /// </summary>
        internal void LoadBroadcastMessages()
        {
            string username = GetUsername();
            string password = GetPassword();
          
            SendBroadcastMessagesRequest(username, password, GlobaleVariablen.cultureCode);
        }

        /// <summary>
        /// Reports one message type id as read to the server, using the current credentials.
        /// </summary>
        internal void SetBroadcastMessageAsRead(int broadcastMessageTypeId)
        {
            string username = GetUsername();
            string password = GetPassword();

            SendBroadCastMarkAsRead(username, password, broadcastMessageTypeId);
        }

        /// <summary>
        /// Empty: no service events are subscribed, because the client calls here return their
        /// results directly.
        /// </summary>
        protected override void AddWebServiceEventListener()
        {
        }

        private void SendBroadCastMarkAsRead(string username, string password, int broadcastMessageTypeId)
        {
            // The client is created lazily with the credentials of the first call; later calls
            // reuse it even if the credentials differ.
            if (Client == null)
            {
                CreateDriverWCFClient(username, password);

            }

            Client.SetBroadcastMessageAsRead(GetServer(),username, password, broadcastMessageTypeId, "Android");
        }

        private void SendBroadcastMessagesRequest(string username, string password, string cultureCode)
        {

            if (Client == null)
            {
               CreateDriverWCFClient(username, password);                
            }

            // The return value is discarded; the branch below reads the shared
            // GlobaleVariablen.isConnected flag instead.
            Xamarin.Forms.DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {            
                BroadcastMessagesRequestCompleted(Client.GetBroadcastMessages(GetServer(), username, password, cultureCode, "Android"));
            }
            else
            {

                // Offline path: an empty string makes the handler skip the messages and navigate
                // straight on.
                BroadcastMessagesRequestCompleted("");
            }
        }

        /// <summary>
        /// A non-empty XML string is parsed and shown. Null or empty goes straight to ChangePW when
        /// forgotPW is set, otherwise to QuickMenu. In both cases the shared activity page's busy
        /// indicator is cleared at the end.
        /// </summary>
        void BroadcastMessagesRequestCompleted(string s)
        {
            if (s != null && s != string.Empty)
            {
                XmlSerializer broadcastMessagesSer = new XmlSerializer(typeof(List<BroadcastMessage>));
                XmlReader reader = XmlReader.Create((TextReader)new StringReader(s));
                // Moves the reader onto its first node before it is handed to the serializer.
                reader.Read();

                BroadcastMessages = (List<BroadcastMessage>)broadcastMessagesSer.Deserialize(reader);
                NotifyPropertyChanged("BroadcastMessages");
                ShowBroadcastMessages();
                // Set after ShowBroadcastMessages, so by this point the list may already have lost
                // its first entry.
                IsBroadcastMessagesLoaded = true;
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    App.Navigation.PushAsync(GlobaleVariablen.forgotPW == true ? (Page)new ChangePW() : new QuickMenu());
                });
            }
            GlobaleVariablen.activityPage.IsBusy = false;
        }
        /// <summary>
        /// Shows the first remaining message and removes it from the list, when there is one and
        /// the BroadcastMessagesVisibility feature is not hidden; otherwise it navigates on to
        /// ChangePW or QuickMenu. With three messages, Next appears on the first two pages and is
        /// hidden on the third, where only OK leads on.
        /// </summary>
        private void ShowBroadcastMessages()
        {
            if ((BroadcastMessages.Count > 0) && CommonViewManagementFunctions.GetVisibilty4Feature("BroadcastMessagesVisibility"))
            {
                var message = BroadcastMessages.FirstOrDefault();
                BroadcastMessages.Remove(message);
                // Created before the handlers so that both OK and Next read its IsToggled state at
                // tap time.
                var checkBox = new Switch();
                // Script that reports the wrapper div's height through window.external.Notify when
                // the body loads.
                string headString = "<script>function getDocHeight() { return document.getElementById('pageWrapper').offsetHeight;}function SendDataToPhoneApp() {window.external.Notify('' + getDocHeight());}</script>";

                // Placeholders: {0} head script, {1} HTML-decoded message content, {2} text
                // colour, {3} background colour, {4} wrapper width.
                string htmlString = string.Format("<html><head>{0}</head><body style=\"margin:0px;padding:0px;background-color:{3};\" onLoad=\"SendDataToPhoneApp()\"><div id=\"pageWrapper\" style=\"width:{4}; color:{2}; background-color:{3}\">{1}</div></body></html>", headString, WebUtility.HtmlDecode(message.Content), "#000;","#fff;", "100%");
                var webView = new WebView
                {
                    Source = new HtmlWebViewSource { Html = htmlString },
                    HeightRequest = 250,
                    WidthRequest = 250
                };

                var message11 = new Label
                {
                    Text = AppResources.BroadcastMessages,
                    TextColor = Color.White,
                    Font = Font.SystemFontOfSize(40)
                };

                var stack = new StackLayout
                {
                    BackgroundColor = Color.Black,
                };
                stack.Children.Add(message11);
                stack.Children.Add(webView);

                var OkButton = new Button
                {
                    Text = AppResources.OK,
                    TextColor = Color.White
                };
                // OK marks the message read only if the switch is on, then leaves the sequence
                // even if messages remain in the list.
                OkButton.Clicked += (s, e) =>
                {
                    markAsRead(message.BroadcastMessageTypeId, checkBox.IsToggled);
                    if (GlobaleVariablen.forgotPW == true)
                    {
                        App.Navigation.PushAsync(new ChangePW());
                    }
                    else
                    {
                        App.Navigation.PushAsync(new QuickMenu());
                    }
                };

                var nextButton = new Button
                {
                    Text = AppResources.Next,
                    TextColor = Color.White
                };

                // Checked after the Remove above, so Next is hidden on the last message.
                if (BroadcastMessages.Count == 0)
                {
                    nextButton.IsVisible = false;
                }


                nextButton.Clicked += (s, e) =>
                {
                    // If the "do not show again" switch is on, store this info on the server
                    markAsRead(message.BroadcastMessageTypeId, checkBox.IsToggled);
                    ShowBroadcastMessages();
                };

                var grid = new Grid
                {
                    ColumnDefinitions = {	
					        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
					        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
					    },
                    Children = { OkButton, nextButton }
                };

                var label = new Label
                {
                    Text = AppResources.DoNotDisplayMessage,
                    TextColor = Color.White,
                    WidthRequest = 220,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Font = Font.SystemFontOfSize(12)
                };

                // Row 0 holds the do-not-display label and the switch, row 1 the OK and Next
                // buttons, each in one of the two equal-width columns.
                grid.Children.Add(label, 0, 0);
                grid.Children.Add(checkBox, 1, 0);
                grid.Children.Add(OkButton, 0, 1);
                grid.Children.Add(nextButton, 1, 1);

                stack.Children.Add(grid);

                var scrollView = new ScrollView
                {
                    Content = stack
                };
                // The page is pushed on the main thread, as on the other navigation branches.
                BroadcastMessageDispl messageBox = new BroadcastMessageDispl { Title = AppResources.BroadcastMessages, Content = scrollView };
                Device.BeginInvokeOnMainThread (()=>{
                    App.Navigation.PushAsync(messageBox);
                });
            }
            else {
                if (GlobaleVariablen.forgotPW == true)
                {
                    Device.BeginInvokeOnMainThread (()=>{
                        App.Navigation.PushAsync(new ChangePW());
                    });
                }
                else {
                    Device.BeginInvokeOnMainThread (()=>{
                        App.Navigation.PushAsync(new QuickMenu());
                    });
                }
            }
        }


        /// <summary>
        /// Calls the server only when dontShowAgain is true; otherwise the message is just closed
        /// on the device.
        /// </summary>
        private void markAsRead(int BroadcastMessageTypeId, bool dontShowAgain)
        {
            if (dontShowAgain)
            {
                // User does not want to see the message hereafter
                SetBroadcastMessageAsRead(BroadcastMessageTypeId);
            }
        }
    }
}
