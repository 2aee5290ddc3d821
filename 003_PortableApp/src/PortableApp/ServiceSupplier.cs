/*
 * Shows a list of wallet-card services for the first vehicle in the app's vehicle list. The
 * constructor calls LoadServices first, which fetches an XML string from the shared client with
 * the stored server and credentials, deserializes it into wc_services, and ignores any failure.
 * Only after that does it set the list as the ListView's items source. The rest of the constructor
 * builds a vertical stack holding a back button (Android only), a header, the list and an empty
 * spacer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DriverDS;
using Xamarin.Forms;
using Binding = Xamarin.Forms.Binding;
using System.Xml;
using System.Globalization;

namespace PortableApp
{
	public class ServiceSupplier: ContentView
	{
		/// <summary>
		/// Starts empty, so the list shows no rows if LoadServices fails before assigning it.
		/// </summary>
		List<WalletCardService> wc_services=new List<WalletCardService>(); 
		public ServiceSupplier()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			// Must run before ItemsSource is set below, because LoadServices replaces the
			// wc_services reference rather than filling the existing list.
			LoadServices();

			var brand = new Label { Text="FL Mobility Control" };
			var title = new Label { Text="My Service\nSupplier", TextColor=Color.White };
			var logout = new Image {Source = "ImportantContacts_small_small.png"};

			var backbutton = new Button { Text = "<" };
			var wholePage = new AbsoluteLayout {HorizontalOptions = LayoutOptions.CenterAndExpand ,BackgroundColor = Color.Black,Opacity = 0.2};

			var backbuttonStack = new Grid ();
			var topsidestack = new StackLayout {Orientation = StackOrientation.Vertical, Padding = 5};
			var stack = new StackLayout {Orientation = StackOrientation.Vertical, Padding = 5};
			var topgrid = new Grid();
			var centerGrid = new Grid();
            var toplayout = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 5 };

			// The back button is only added to the visible layout on Android, though its click
			// handler is attached on every platform.
			if(Device.OS == TargetPlatform.Android)
			{
				backbutton.Text="<A";
				backbuttonStack.Children.Add(backbutton);

			}
			backbutton.Clicked +=(e,f)=>
			{
				Navigation.PopModalAsync();
			};




			ListView lview = new ListView();
			lview.RowHeight=40;
			// Groups come from the WalletCardService items themselves, with no header template.
			lview.ItemsSource=wc_services;
			lview.IsGroupingEnabled=true;
			lview.GroupDisplayBinding=new Binding("WalletCardService.ServiceDescription");
			lview.GroupHeaderTemplate=null;
			lview.ItemSelected+=(object sender, SelectedItemChangedEventArgs e) => {
			};
			wholePage.Children.Add(backbuttonStack);


			brand.TextColor=Color.Black;
			title.TextColor=Color.White;

			toplayout.Children.Add (brand);
			toplayout.Children.Add (title);

			// Adding to column 15 makes the grid create columns up to that index, which pushes the
			// image to the right.
			centerGrid.Children.Add(logout,15,0);

			topgrid.Children.Add(toplayout,0,0);
			topgrid.Children.Add(centerGrid,1,0);


			stack.Children.Add(wholePage);
			stack.Children.Add(topgrid);
			stack.Children.Add(lview);
			stack.Children.Add(topsidestack);
		

			this.Content = stack;
		}
		public void LoadServices()
		{
			// The vehicle ID always comes from the first entry in the vehicle list; an empty list
			// throws and is swallowed below.
			string vehicleID;
			try
			{
           		 vehicleID = ((VehicleShortInfo) (App.ViewModel.ListOfVehicles [0])).VehicleId;
				 var serviceC = new XmlSerializer (typeof(List<WalletCardService>));
				var reader = XmlReader.Create(new StringReader(GlobaleVariablen.client.GetWalletCardServices(GlobaleVariablen.server, GlobaleVariablen.username, GlobaleVariablen.password, CultureInfo.CurrentCulture.Name, "FL", vehicleID, "Android")));

			    // Moves the reader onto its first node before deserializing.
			    reader.Read ();
			    wc_services = (List<WalletCardService>)serviceC.Deserialize(reader);
				// Throws when the server returns an empty list, but wc_services has already been
				// assigned by then, so the empty list is kept.
				var s = wc_services[0].ServiceDescription;
			}
		    catch (Exception)
		    {
		       
		    }
		}

	}
}
