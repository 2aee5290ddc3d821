/*
 * Shows a searchable FAQ list: a header, a keyword entry, a category picker filled from
 * App.ViewModel.FAQ.Categories, and a ListView bound to App.ViewModel.FAQ.FAQItems. Typing or
 * picking writes the search string or category into the FAQ view model and then reassigns
 * ItemsSource, so the list reads FAQItems again. Tapping an item pulls the msg value out of its
 * NavigateToURL, finds the FAQQuestion whose FaqId matches it, and pushes an FAQAnswer page filled
 * with that question's answer, title and category.
 */
using System;
using System.Linq;
using DriverDS;
using Xamarin.Forms;
using PortableApp.ViewModels.ListItems;

namespace PortableApp
{
	public class FAQs : ContentPage
	{
		// Inside a page, Resources is VisualElement.Resources; this names the strings class again.
		new class Resources { internal class AppResources : PortableApp.Resources.AppResources { } }
		/// <summary>
		/// Static and initialised with an empty delegate, so raising it needs no null check; this
		/// class neither raises nor subscribes to it.
		/// </summary>
		public static event EventHandler RowClicked = delegate {};
		private Label title = new Label {
            Text = "FL Mobility Control",
            TextColor = Color.Black
		};
		/// <summary>
		/// Field initialisers run before the constructor body, so these controls already exist when
		/// the constructor places them.
		/// </summary>
		private Label faq = new Label{
			Text = Resources.AppResources.FAQPage,
			TextColor = Color.White,
			Font = Font.SystemFontOfSize(25)
		};

		private Label search = new Label{
			Text = Resources.AppResources.SearchByKeyword,
            TextColor = Color.Black
		
		};
			
		private Label filter = new Label{
			Text = Resources.AppResources.CategoryFilter,
            TextColor = Color.Black
	
		};

		private Entry keyword_ent = new Entry {
            BackgroundColor = Color.FromHex("A4A4A4")
		};
		private Picker p = new Picker {
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Color.FromHex("A4A4A4")
		};
		private Image image = new Image { Source = "Search_small_small.png" };

		// Constructor
		public FAQs()
		{
            GlobaleVariablen.onBackClose++;

            // Clears the busy state of the shared activity page; GlobaleVariablen.activityPage
            // must already be assigned or this line throws.
            GlobaleVariablen.activityPage.IsBusy = false;

            NavigationPage.SetHasNavigationBar(this, false);
            this.BackgroundImage = "back2.png";
            foreach (string category in App.ViewModel.FAQ.Categories)
            {
                p.Items.Add(category);
            }
            // The first category is selected before SelectedIndexChanged is subscribed below, so
            // this selection does not write CurrentCategory.
            p.SelectedIndex = 0;

            StackLayout stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 10,
                Spacing = 30,
            };

            StackLayout innerStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            StackLayout vertStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal

            };

            StackLayout searchSL = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            StackLayout lineSeperater = new StackLayout
            {
                HeightRequest = 1,
                BackgroundColor = Color.Blue
            };

            StackLayout headerImage2 = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start


            };

            Grid imageGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
                    new RowDefinition {
                        Height = new GridLength (60, GridUnitType.Absolute)
                    }
                },
                ColumnDefinitions = {
                    new ColumnDefinition { 
                        Width = new GridLength (3, GridUnitType.Star)

                    },
                    new ColumnDefinition{ 
                        Width = new GridLength(1, GridUnitType.Star)
                    }
                }
            };
            imageGrid.Children.Add(title, 0, 0); 
            imageGrid.Children.Add(image, 1, 0); 

            headerImage2.Children.Add(imageGrid);
            innerStack.Children.Add(headerImage2);
            innerStack.Children.Add(faq);

            stackLayout.Children.Add(innerStack);

            searchSL.Children.Add(search);
            searchSL.Children.Add(keyword_ent);
            searchSL.Children.Add(filter);
            searchSL.Children.Add(p);

			stackLayout.Children.Add(vertStack);
			stackLayout.Children.Add(lineSeperater);
			stackLayout.Children.Add(searchSL);

            var lv = new ListView();

			lv.ItemsSource = App.ViewModel.FAQ.FAQItems; 

				// Each row is an ActiveTextCell, and HasUnevenRows lets each row take the height
				// of its content.
				var datatemp = new DataTemplate(typeof(ActiveTextCell));

            lv.ItemTemplate = datatemp; 
			lv.HasUnevenRows = true;

			lv.ItemTapped += (sender, e) => {

				FAQAnswer fa = new FAQAnswer();
				string desiredValue = String.Empty;
				// The query is read from an encoded %3F inside the path, which is turned back into
				// '?'. Everything after the last '?' is kept, e.g. the path /faq%3Fmsg=12&lang=en
				// gives msg=12&lang=en. With no '?', LastIndexOf is -1 and the whole path is used.
				string uri = new Uri(((NavigateListItem)e.Item).NavigateToURL).AbsolutePath.Replace("%3F", "?");
                string b = uri.Substring(uri.LastIndexOf("?") + 1, uri.Length - (uri.LastIndexOf("?") + 1));
                string[] queryparameters2 = b.Split('&');
                foreach (string s in queryparameters2)
                {
                    // Each pair is split on '=' and the first msg key wins; desiredValue stays
                    // empty when no msg key is present.
                    string[] querypair = s.Split('=');
                    if (querypair[0] == "msg")
                    {
                        desiredValue = querypair[1];
                        break;

                    }

                }
             // FaqId is compared as text, so "12" matches FaqId 12 but "012" does not.
             FAQQuestion question = App.ViewModel.FAQ.FAQQuestions.Where(x => x.FaqId.ToString().Equals(desiredValue)).FirstOrDefault();

                fa.setWebViewContent(question.Answer.Answer);
                fa.setWebViewTitle(question.Answer.Question);
                fa.setWebViewCategory(question.Answer.Category);
                Navigation.PushAsync(fa);

            };

            keyword_ent.TextChanged += (sender, e) => {
                // Only a real change updates the search string and rebinds the list.
                if (e.OldTextValue != e.NewTextValue)
                {
                    
                    App.ViewModel.FAQ.CurrentSearchString = e.NewTextValue;
                    lv.ItemsSource = App.ViewModel.FAQ.FAQItems;
                }
                  
            };

            p.SelectedIndexChanged += (sender, e) => {
                var picker = (Picker)sender;
                // Stores the selected category's text, then rebinds the list so it reads FAQItems
                // again.
                App.ViewModel.FAQ.CurrentCategory = picker.Items[picker.SelectedIndex];
                lv.ItemsSource = App.ViewModel.FAQ.FAQItems;
            };
			stackLayout.Children.Add(lv);
			
			Grid.SetColumnSpan(lv, 2);

            Content=stackLayout;
           }


		/// <summary>
		/// Does the same msg lookup and FAQAnswer navigation as the ItemTapped handler in the
		/// constructor, for the same tap arguments.
		/// </summary>
		private void hw(object sender, ItemTappedEventArgs e){

			FAQAnswer fa = new FAQAnswer();
			string desiredValue = String.Empty;
			string uri = new Uri(((NavigateListItem)e.Item).NavigateToURL).AbsolutePath.Replace("%3F", "?");
            string b = uri.Substring(uri.LastIndexOf("?") + 1, uri.Length - (uri.LastIndexOf("?") + 1));
            string[] queryparameters2 = b.Split('&');
            foreach (string s in queryparameters2)
            {
                string[] querypair = s.Split('=');
                if (querypair[0] == "msg")
                {
                    desiredValue = querypair[1];
                    break;

                }

            }
			FAQQuestion question = App.ViewModel.FAQ.FAQQuestions.Where(x => x.FaqId.ToString().Equals(desiredValue)).FirstOrDefault();

            fa.setWebViewContent(question.Answer.Answer);
            fa.setWebViewTitle(question.Answer.Question);
            fa.setWebViewCategory(question.Answer.Category);
            Navigation.PushAsync(fa);

        }   
       

	}
}
