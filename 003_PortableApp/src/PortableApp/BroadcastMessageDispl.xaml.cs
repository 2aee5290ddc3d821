/*
 * Shows the first broadcast message's HTML in a 500 by 500 web view on a red page. The
 * parameterless constructor only hides the navigation bar and sets no content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PortableApp.Resources;
using PortableApp.ViewModels;
using DriverDS;
using System.Collections.Generic;

namespace PortableApp
{
    public class BroadcastMessageDispl : ContentPage
    {
        private Button nextBtn = new Button { };

        public BroadcastMessageDispl()
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public BroadcastMessageDispl(List<BroadcastMessage> messages)
        {
            BackgroundColor = Color.Red;

            HtmlWebViewSource wv = new HtmlWebViewSource();
            // Only the first message is used. An empty list makes this index throw
            // ArgumentOutOfRangeException.
            wv.Html = messages[0].Content;

            WebView webView = new WebView
            {
                HeightRequest = 500, WidthRequest = 500,
                BackgroundColor = Color.Red,
                Source = wv
            };

            StackLayout StackSid = new StackLayout();
            StackSid.BackgroundColor = Color.Green;
            // Opacity on the layout also applies to the web view it contains, so the whole message
            // is drawn half transparent over the red page.
            StackSid.Opacity = 0.5;                        
            StackSid.Children.Add(webView);

            // build the page            
            this.Content = StackSid;
        }
    }
}
