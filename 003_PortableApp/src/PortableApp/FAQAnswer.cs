/*
 * Builds an FAQ answer page entirely in code and lets the caller fill in its category, headline
 * and HTML answer afterwards. The constructor hides the navigation bar, bumps a shared counter and
 * stacks the widgets vertically: a header grid with app name and logo, then the category label,
 * then the headline, then a scroll view around a web view. The three setters only change the
 * labels and web view that the constructor has already placed. This means they can be called any
 * time after construction.
 */
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortableApp
{
    public partial class FAQAnswer : ContentPage
    {
        /// <summary>
        /// These three controls are fields created before the constructor body runs, so the
        /// constructor can lay them out and the setters can fill them later.
        /// </summary>
        private MyWebView FaqContentView = new MyWebView();
        Label headline = new Label();
        Label category = new Label();

        public FAQAnswer()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Each page created adds one to the shared GlobaleVariablen.onBackClose counter.
            GlobaleVariablen.onBackClose += 1;
            // The background image is assigned through a main-thread dispatch rather than directly
            // in the constructor.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.BackgroundImage = "back2.png";
            });
            Label appname = new Label
            {
                Text = "FL Mobility Control",
                TextColor = Color.Black
            };

            category.TextColor = Color.White;
            category.Font = Font.SystemFontOfSize(25);

            Image Logo = new Image
            {
                Source = "FAQ_small_small.png"
            };

            category.TextColor = Color.White;
            category.Font = Font.SystemFontOfSize(25);

            StackLayout faqAnswer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 5,
                Spacing = 30,
            };

            StackLayout fill_Oben = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,

                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            StackLayout fill_Unten = new StackLayout
            { Orientation = StackOrientation.Horizontal, HeightRequest = ((double)(GlobaleVariablen.screensizeHeigh / 4)) };

            StackLayout bottomStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 10,
                Spacing = 40,
            };

            StackLayout LogoStackVertical = new StackLayout { Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Start };

            StackLayout nameStackVertical = new StackLayout { Orientation = StackOrientation.Vertical };

            Grid appstackGrid = new Grid { VerticalOptions = LayoutOptions.Start };
            // The header has one row, 60 units high, and two star columns in a 3:1 ratio. For
            // example, 400 units of width give 300 to the app name and 100 to the logo.
            appstackGrid.RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = new GridLength(60) } };
            appstackGrid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = new GridLength(3,GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                };

            appstackGrid.Children.Add(appname, 0, 0);
            appstackGrid.Children.Add(Logo, 1, 0);

            LogoStackVertical.Children.Add(appstackGrid);
            nameStackVertical.Children.Add(LogoStackVertical);
            nameStackVertical.Children.Add(category);

            bottomStack.Children.Add(nameStackVertical);

            headline.TextColor = Color.Black;
            headline.Font = Font.SystemFontOfSize(20);
            bottomStack.Children.Add(headline);

            //ScrollView für den HTML content
            ScrollView scrollHTML = new ScrollView();
            // The web view is wrapped in a scroll view so content taller than the page can be
            // scrolled.
            scrollHTML.Content = FaqContentView;
            bottomStack.Children.Add(scrollHTML);

            this.Content = bottomStack;
        }

        public void setWebViewContent(string html)
        {
            HtmlWebViewSource source = new HtmlWebViewSource();
            // The text arrives HTML-encoded, so it is decoded first to let the web view render the
            // markup instead of showing it as text, e.g. "&lt;b&gt;Hi&lt;/b&gt;" becomes
            // "<b>Hi</b>".
            source.Html = System.Net.WebUtility.HtmlDecode(html);

            FaqContentView.WidthRequest = ((double)GlobaleVariablen.screensizeWidth);
            // The web view is sized to the screen width and twice the stored screen height. For
            // example, a height of 800 gives 1600, so the surrounding scroll view is what makes
            // the lower half reachable.
            FaqContentView.HeightRequest = ((double)(GlobaleVariablen.screensizeHeigh*2));

            FaqContentView.Source = source;
        }

        public void setWebViewTitle(string headline)
        {
            // The this qualifier is needed because the parameter hides the headline field.
            this.headline.Text = headline;
        }

        public void setWebViewCategory(string category)
        {
            this.category.Text = category;
        }
    }
}
