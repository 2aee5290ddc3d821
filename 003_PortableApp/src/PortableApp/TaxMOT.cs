/*
 * Builds a tax and MOT page from the shared App.ViewModel, which is also set as the binding
 * context. The constructor does shared setup first and then builds the content. The content is a
 * header grid, title labels, a blue divider and a list of tax items. Building the content selects
 * a default vehicle when none is chosen and clears the busy flag on the shared activity page.
 */
using Xamarin.Forms;


namespace PortableApp
{
	public class TaxMOT : ContentPage
	{
		// Inside a page, Resources is VisualElement.Resources; this names the strings class again.
		new class Resources { internal class AppResources : PortableApp.Resources.AppResources { } }
		public TaxMOT ()
		{
			// Bumps a shared counter, so every construction of this page adds one.
			GlobaleVariablen.onBackClose++;
			BindingContext = App.ViewModel; 

			// Tapping this item pushes the page held in GlobaleVariablen.qm onto App.Navigation.
			ToolbarItems.Add (new ToolbarItem ("name", "Icon.png", () => {
				App.Navigation.PushAsync(GlobaleVariablen.qm); 
			}));			
			Content = InitializeContent ();

		}


		/// <summary>
		/// Sets page-level properties as side effects as well as returning the view.
		/// </summary>
		View InitializeContent()
		{
			BackgroundImage = "back2.png";


		NavigationPage.SetHasNavigationBar(this, false); 

			var white = new Label {
				Text = "FL Mobility Control",  
				TextColor = Color.Black
			};

			var _dallelix__PageTitle_TAXMOT = new Label {
				Text = Resources.AppResources._dallelix__PageTitle_TAXMOT, 
				TextColor = Color.White,
				Font = Font.SystemFontOfSize(25), 
				LineBreakMode = LineBreakMode.WordWrap,
				 
			};

			_dallelix__PageTitle_TAXMOT.LineBreakMode = LineBreakMode.WordWrap; 

			var _MOT_TaxMOT = new Label {
				Text = Resources.AppResources._dallelix__PageTitle_TAXMOT, 
				TextColor = Color.Black,
				Font = Font.SystemFontOfSize(15)

			};

			var topImage = new Image { 
				Source = "MOT_small_small.png", 
			};
			topImage.Scale = 0.8;


			var topHeader = new StackLayout {
				Orientation = StackOrientation.Vertical,
				Padding = 5d,
				WidthRequest = GlobaleVariablen.screensizeWidth/2,
				Spacing = 30,
			};
			var spaceItem = new StackLayout {
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Orientation = StackOrientation.Horizontal
			};

			var slLine = new StackLayout {
				HeightRequest = 1,
				BackgroundColor = Color.Blue,


			};

			// Picks the first vehicle only when none is selected; on an empty list CurrentVehicle
			// stays null.
			if (App.ViewModel.CurrentVehicle == null && App.ViewModel.ListOfVehicles.Count > 0) {
				App.ViewModel.CurrentVehicle = App.ViewModel.ListOfVehicles[0];
			}

			var MyContent = new StackLayout { 
				Padding = 10,

				Children = {
					new StackLayout{
						Orientation = StackOrientation.Vertical,
						Children = {
							new StackLayout{
								Orientation = StackOrientation.Vertical,
								VerticalOptions = LayoutOptions.Start,
								Children = {
									new Grid{
										VerticalOptions = LayoutOptions.Start,
										RowDefinitions = {new RowDefinition{Height=new GridLength(60)}},
										ColumnDefinitions = { 
											new ColumnDefinition{ Width = new GridLength (3, GridUnitType.Star) }, 
											new ColumnDefinition{ Width = new GridLength (1, GridUnitType.Star) },
										},
										Children = {
											{white,    0, 0},
											{topImage, 1, 0},
										}
									}
								}
							},
							_dallelix__PageTitle_TAXMOT
						}
					},

					_MOT_TaxMOT,
					
					slLine,

					new StackLayout{
						Children = {
							new ListView() {
								// Each TextCell shows an item's Header as its text and its
								// Information as its detail.
								ItemsSource = App.ViewModel.TaxItems,
								ItemTemplate = new DataTemplate(typeof(TextCell)) { 
									Bindings = {
										{ TextCell.TextProperty, new Binding("Header") },
										{ TextCell.DetailProperty, new Binding("Information") }
									}
								}
							}
						}
					},

				}

			};

			Page activityPage = GlobaleVariablen.activityPage;

			// Clears the activity page's busy flag once the content is built.
			activityPage.IsBusy = false;
			return MyContent; 

		}

		void MainPage_Loaded(object sender)
		{
			// If the driver is not yet loaded, starts loading it and returns without navigating;
			// otherwise it pops the current page.
			if ( App.ViewModel.Driver.IsDriverLoaded == false)
			{
				App.ViewModel.Driver.LoadDriver ();
				return ;
			}

			App.Navigation.PopAsync();
		}

		/// <summary>
		/// Loads the XAML tied to the TaxMOT type into this instance.
		/// </summary>
		private void InitializeComponent()
		{
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(TaxMOT));
		}



	}
}
