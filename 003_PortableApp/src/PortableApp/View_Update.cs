/*
 * Implements the page for viewing and updating a vehicle's mileage. The constructor creates the
 * shared controls and then calls initializeComponent, which lays out a header, the current plate,
 * a hidden vehicle picker, a mileage entry with an OK button, and the mileage history. Tapping the
 * plate reveals the picker, and choosing a plate switches App.ViewModel.CurrentVehicle. OK saves
 * the entered mileage through the view model when the device is connected. reloadList rebuilds the
 * history rows from App.ViewModel.MileageInformation and clears the busy flag on
 * GlobaleVariablen.activityPage.
 */
using System;

using System.Threading.Tasks;

using System.ServiceModel;
using System.ServiceModel.Channels;
using Xamarin.Forms;
using DriverDS;
using PortableApp.Resources;

namespace PortableApp
{
	public class view_update:ContentPage
	{
		/// <summary>
		/// These controls are created in the constructor before initializeComponent runs, because
		/// it adds handlers to them and places them in the layout. reloadList can rebuild list
		/// later.
		/// </summary>
		Picker p;
		StackLayout list;
		StackLayout commandBar;
		ActivityIndicator activity;
		StackLayout ground;
		ScrollView sv;
		public view_update()
		{

			p = new Picker {BackgroundColor=Color.Gray,Opacity=0.6};
			list = new StackLayout { Padding = new Thickness(0,30,0,0), Orientation = StackOrientation.Vertical, Spacing = 5};
		    commandBar = new StackLayout();
			activity= new ActivityIndicator { IsEnabled = true,Color=Color.White,MinimumHeightRequest=200,MinimumWidthRequest=200 };
			ground = new StackLayout {Padding=10, Orientation = StackOrientation.Vertical,Spacing=20 };           
			sv = new ScrollView();
			// Increments a shared counter each time the page is constructed.
			GlobaleVariablen.onBackClose++;
			Device.BeginInvokeOnMainThread(()=>BackgroundImage="back2.png");           
			this.initializeComponent();
		}

		async void initializeComponent()
		{
	        // Binds the page to the shared activity page object, whose IsBusy flag the handlers
	        // below raise and clear.
	        BindingContext = GlobaleVariablen.activityPage;
	        NavigationPage.SetHasNavigationBar(this, false);

			// Creating DesignElements
			Label brand = new Label {Text="FL Mobility Control", TextColor=Color.Black,Font=Font.SystemFontOfSize(15)};
			Label title = new Label {Text=PortableApp.Resources.AppResources.ViewUpdateMileage, TextColor=Color.White,Font=Font.SystemFontOfSize(25)};
			Label plate = new Label {Text=PortableApp.Resources.AppResources.License_Plate_Nav_Header,TextColor=Color.FromHex("2D79BA")};
			LinkLabel labelPlate = new LinkLabel {Text=((VehicleShortInfo)App.ViewModel.CurrentVehicle).LicensePlateNumber,TextColor=Color.Black};
            Label mile = new Label {Text=PortableApp.Resources.AppResources.EnterNewMileage,TextColor=Color.FromHex("2D79BA")};

			// The picker stays hidden until the plate label is tapped.
			p.IsEnabled = false;
			p.IsVisible = false;

			var tapGestiusRecognizer = new TapGestureRecognizer();
			tapGestiusRecognizer.Tapped += (object sender, EventArgs e)=>{
					p.IsEnabled=true;
					p.IsVisible=true;
			}; 
			labelPlate.GestureRecognizers.Add(tapGestiusRecognizer);
			
			// Index 0 is a prompt entry, so vehicle plates start at picker index 1.
			p.Items.Add(PortableApp.Resources.AppResources._fliapp_PleaseChooseYourVehicle);
			for(int i=0;App.ViewModel.ListOfVehicles.Count > i ;i++)
			{
				p.Items.Add(((VehicleShortInfo)App.ViewModel.ListOfVehicles[i]).LicensePlateNumber);
			}
			// Set before the SelectedIndexChanged handler is attached, so this initial selection
			// does not switch the vehicle.
			p.SelectedIndex = 0;

			// The match is by plate text, so with duplicate plates the last matching vehicle wins.
			// IsBusy is set while the chosen vehicle's data loads and cleared when the handler ends.
			p.SelectedIndexChanged += (object senderO, EventArgs e)=>
			{
			    GlobaleVariablen.activityPage.IsBusy = true;
			    Picker sener = (Picker)senderO;
				for(int i =0;i < App.ViewModel.ListOfVehicles.Count;i++)
			    {
					if (sener.Items[sener.SelectedIndex] == ((VehicleShortInfo)App.ViewModel.ListOfVehicles[i]).LicensePlateNumber)
					{
						App.ViewModel.CurrentVehicle = App.ViewModel.ListOfVehicles[i];
						labelPlate.Text = ((VehicleShortInfo)App.ViewModel.CurrentVehicle).LicensePlateNumber;

						p.IsEnabled = false;
						p.IsVisible = false;
					}
				}
				GlobaleVariablen.activityPage.IsBusy = false;
			};		
			Entry mileEnt = new Entry {TextColor=Color.Black, BackgroundColor=Color.FromHex("D8D8D8")};
			Button ok= new Button { Text="OK",TextColor = Color.White,BackgroundColor = Color.FromHex("005eac"),Scale=0.8,Font =Font.SystemFontOfSize(12)};

			Image reloadimage = new Image { Source = "UpdateMileage_small_small.png"};

			// Nearly transparent and stacked over backImage in the same cell, so the tap lands on
			// the button while the image shows through.
			Button backbutton = new Button { Opacity = 0.1};
			Image backImage = new Image {Source = "BackButton_small.png",Scale=0.7};

			BackgroundColor = Color.Transparent;
			commandBar.HorizontalOptions=LayoutOptions.Start;
			commandBar.BackgroundColor = Color.Transparent;
			commandBar.VerticalOptions=LayoutOptions.Start;
			commandBar.Padding = 0;
			var backbuttonForImage = new Grid
			{
				BackgroundColor = Color.Transparent,
				Padding = new Thickness(0, 0, 0, 10),
				HorizontalOptions=LayoutOptions.Start,
				RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
				ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
			};
			// Only iOS gets the back image and button; elsewhere the grid stays empty.
			if(Device.OS == TargetPlatform.iOS)
			{
				backbuttonForImage.Children.Add(backImage,0,0);
				backbuttonForImage.Children.Add(backbutton,0,0);
			}
			backbutton.Clicked +=(e,f)=>
			{
				App.Navigation.PopAsync();
			};

			commandBar.Children.Add(backbuttonForImage);

			StackLayout topCenter = new StackLayout {Orientation = StackOrientation.Vertical,VerticalOptions=LayoutOptions.Start};
			var topCenterGrid = new Grid
			{
				
				VerticalOptions=LayoutOptions.Start,
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(60, GridUnitType.Absolute) },
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},

				}
			};
			topCenterGrid.Children.Add(brand,0,0);
			topCenterGrid.Children.Add(reloadimage,1,0);
			topCenter.Children.Add(topCenterGrid);
			topCenter.Children.Add(title);
     		var leftCenter = new Grid {Padding = new Thickness(0, 20, 0, 0)};
			var rightCenter= new Grid();

            ok.Clicked +=(e,f)=>
            {
                // Calls the platform connectivity check, then reads GlobaleVariablen.isConnected
                // for the decision.
                DependencyService.Get<ITakePictures>().isConnected();
                if (GlobaleVariablen.isConnected)
                {
                    // Raised here; reloadList is where it is cleared.
                    GlobaleVariablen.activityPage.IsBusy = true;
                    // A null entry is replaced by a single space before saving, and the entry is
                    // reset to a space afterwards.
                    if (mileEnt.Text == null)
                    {
                        mileEnt.Text = " ";
                    }
                    App.ViewModel.SaveMileage(mileEnt.Text);
                    mileEnt.Text = " ";
                    return;
                }
                this.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, PortableApp.Resources.AppResources.OK);
            };
            

			// Explicit column indexes make the grid create columns up to that index, so plate sits
			// in column 5 and labelPlate in column 10.
			leftCenter.Children.Add(plate,5,0);
			leftCenter.Children.Add(labelPlate,10,0);

			rightCenter.Children.Add(mile,0,0);
			rightCenter.Children.Add(mileEnt,1,0);
			rightCenter.Children.Add(ok,20,0);

			// Spanning 18 columns from column 1 covers columns 1 to 18, which leaves column 20 to
			// the OK button.
			Grid.SetColumnSpan(mileEnt,18);
			ground.Children.Add(topCenter);
			ground.Children.Add(activity);
			ground.Children.Add(leftCenter);
			ground.Children.Add(p);
			ground.Children.Add(rightCenter);
            // Get data and build page
            try
            {
                // Any exception while building the history is shown as an alert rather than
                // stopping page setup.
                reloadList();
            }
            catch (Exception e)
            {
                this.DisplayAlert("", e.Message, PortableApp.Resources.AppResources.Cancel);
            }
			list.BackgroundColor = Color.Transparent;

			ground.Children.Add(list);
			try
			{
				Content = ground;
			}catch(Exception e){
				this.DisplayAlert("", e.Message, PortableApp.Resources.AppResources.Cancel);
			}
		}
		// Builds List View with all data
		public void reloadList ()
		{
				// Clears the old rows so that a repeat call does not duplicate the history.
				if (list.Children.Count > 0)
				{
					list.Children.Clear ();
				}
				foreach (MileageData item in App.ViewModel.MileageInformation)
				{
					// Parts are not zero-padded, so day 5 of month 3 becomes "5/3/" followed by
					// the year.
					var registrationDate = 	item.RegistrationDate.Value.Day + "/" +  item.RegistrationDate.Value.Month + "/" + item.RegistrationDate.Value.Year;
					var layout = new StackLayout {Orientation = StackOrientation.Horizontal, Spacing=60};
					var date = new Label {Text = registrationDate,TextColor=Color.FromHex("2D79BA")};
					// A missing value shows as an empty label.
					var mileage = new Label{Text =  item.MileageValueAndUnit ?? ""	,TextColor=Color.Black};
					// A one-unit-high colored strip acts as a divider after each row.
					var space = new StackLayout { BackgroundColor= Color.FromHex("2D79BA"), HeightRequest=1 };
					layout.Children.Add(date);
					layout.Children.Add(mileage);
					list.Children.Add(layout);
					list.Children.Add(space);

				}
				// Busy is cleared after the loop, so also when there are no mileage entries.
				GlobaleVariablen.activityPage.IsBusy = false;

		}
		/// <summary>
		/// Sets the same background image as the constructor, but directly rather than through
		/// BeginInvokeOnMainThread.
		/// </summary>
		void ic()
		{
			BackgroundImage = "back2.png";
		}


	}

	/// <summary>
	/// An Entry subclass whose constructor adds nothing.
	/// </summary>
	public class MyEntry: Entry
	{
		public MyEntry()
		{
		
		}
	}
}
