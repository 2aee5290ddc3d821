/*
 * Shows up to six attachment images from the shared GlobaleVariablen.attachmentBytes list as 50x50
 * thumbnails in a three-by-two grid, and lets the user delete one by tapping it or add another
 * through the platform picture service. Each tap handler removes its fixed list index, then
 * rebuilds the grid with reloadGrid and tells GlobaleVariablen.nt to lower its count and reload
 * its own attachments. The list is global, so deletions here also change what nt sees. OK closes
 * this modal page, and Add opens the picker only while fewer than six attachments exist.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace PortableApp
{
	public class Attachments :ContentPage
	{
		Grid grid;
		/// <summary>
		/// One image per slot, reused across reloads; slot k always shows list index k.
		/// </summary>
		Image image1, image2, image3, image4, image5, image6;
		double imageWidth = 1, imageHeight = 1;

		public Attachments ()
		{
			grid=new Grid {
				HorizontalOptions =LayoutOptions.CenterAndExpand,
				RowSpacing=20,
				ColumnSpacing=20
			};
			image1 = new Image {Source="pictureBackground"};
			image2 = new Image {Source="pictureBackground"};
			image3 = new Image {Source="pictureBackground"};
			image4 = new Image {Source="pictureBackground"};
			image5 = new Image {Source="pictureBackground"};
			image6 = new Image{Source="pictureBackground"};
			// Counted on each construction of the page.
			GlobaleVariablen.damageReportClose++;
			NavigationPage.SetHasNavigationBar(this, false);

			imageWidth = image1.Width;
			imageHeight = image1.Height;
			this.BackgroundColor = Color.Transparent;
			var label = new Label {Text="Please choose an attachment to delete or add another attachment", Font =Font.SystemFontOfSize (20, FontAttributes.Bold) };
			var tap1 = new TapGestureRecognizer();
			// Slot handlers remove by position, so surviving entries shift left. With three
			// attachments, tapping image2 removes index 1, and reloadGrid then shows the former
			// index 2 in image2 while image3 drops out.
			tap1.Tapped += (s, e) => {
				try {
					var img = (Image)s;
					// If the index no longer exists, RemoveAt throws, the catch swallows it, and
					// neither the grid nor nt.count changes.
					GlobaleVariablen.attachmentBytes.RemoveAt (0);

					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();

				} catch (Exception er) {
					var bv = er.Message;
				}
			
			};

			var tap2 = new TapGestureRecognizer();
			tap2.Tapped += (s, e) => {
				try {
					var img = (Image)s;
					GlobaleVariablen.attachmentBytes.RemoveAt (1);

					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();
				
				} catch (Exception er) {
					var bv = er.Message;
				}

			};

			var tap3 = new TapGestureRecognizer();
			tap3.Tapped += (s, e) => {
				try {
					var img = (Image)s;
					GlobaleVariablen.attachmentBytes.RemoveAt (2);

					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();

				} catch (Exception er) {
					var bv = er.Message;
				}

			};

			var tap4 = new TapGestureRecognizer();
			tap4.Tapped += (s, e) => {
				try {
					var img = (Image)s;
					GlobaleVariablen.attachmentBytes.RemoveAt (3);

					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();

				} catch (Exception er) {
					var bv = er.Message;
				}

			};

			var tap5 = new TapGestureRecognizer();
			tap5.Tapped += (s, e) => {
				try {
					// Unlike the first four handlers, this removes before the cast, but the cast
					// still runs before reloadGrid.
					GlobaleVariablen.attachmentBytes.RemoveAt (4);
					var img = (Image)s;
					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();

				} catch (Exception er) {
					var bv = er.Message;
				}
			};

			var tap6 = new TapGestureRecognizer();
			tap6.Tapped +=(s, e) => {
				try {

					GlobaleVariablen.attachmentBytes.RemoveAt (5);
					var img = (Image)s;
					reloadGrid ();
					GlobaleVariablen.nt.count--;
					GlobaleVariablen.nt.reloadAttachments ();

				} catch (Exception er) {
					var bv = er.Message;
				}

			};
			// Fills the grid before the page is shown, so existing attachments appear at once.
			reloadGrid ();
			image1.GestureRecognizers.Add (tap1);
			image2.GestureRecognizers.Add (tap2);
			image3.GestureRecognizers.Add (tap3);
			image4.GestureRecognizers.Add (tap4);
			image5.GestureRecognizers.Add (tap5);
			image6.GestureRecognizers.Add (tap6);
			var ok = new Button{Text=PortableApp.Resources.AppResources.OK,TextColor=Color.Black};
			ok.BackgroundColor = Color.FromHex("BDBDBD");
			ok.Font = Font.SystemFontOfSize (14, FontAttributes.Bold);
			ok.HeightRequest = 40;
			ok.Clicked += (object e, EventArgs f) => {
				Navigation.PopModalAsync();
			};
			var add = new Button{Text=PortableApp.Resources.AppResources.Add,TextColor=Color.Black};
			add.BackgroundColor = Color.FromHex("BDBDBD");
			add.Font = Font.SystemFontOfSize (14, FontAttributes.Bold);
			add.HeightRequest = 40;
			add.Clicked += (object e, EventArgs f) => {
				try{
					// A null list counts as empty, so the picker still opens.
					if(GlobaleVariablen.attachmentBytes==null || GlobaleVariablen.attachmentBytes.Count < 6){
						DependencyService.Get<ITakePictures>().selectPicture();
					} else {
						DisplayAlert("", PortableApp.Resources.AppResources._fliapp_DamageReport_FotoDelete, PortableApp.Resources.AppResources.OK);
					}

				} catch (Exception r){
					// On failure only the page's own modal is popped, and the App-level pop below
					// is skipped.
					Navigation.PopModalAsync ();
					return;
				}
				// Runs after either branch, including after the alert; the catch pops and returns instead.
				App.Navigation.PopModalAsync ();
			};
			// The panel is a third of the stored screen height tall, holding the label, the
			// thumbnail grid, and a centred row with OK and Add.
			var stack = new StackLayout{Padding=10, BackgroundColor=Color.Gray, HeightRequest= Convert.ToDouble(GlobaleVariablen.screensizeHeigh/3), VerticalOptions=LayoutOptions.Start, Children ={label,grid, new StackLayout{Orientation = StackOrientation.Horizontal, BackgroundColor=Color.Gray, HorizontalOptions=LayoutOptions.Center, VerticalOptions=LayoutOptions.End, Children={ok,add}}} };

			Content = stack;
		}

		/// <summary>
		/// Clears the grid and re-adds image k at column k % 3, row k / 3 for each existing index k
		/// below six, so slots past Count are left out of the grid.
		/// </summary>
		public void reloadGrid(){
			var width = 50.0;
			var height = 50.0;
			grid.Children.Clear ();
			// With a null list the grid simply stays empty.
			if (GlobaleVariablen.attachmentBytes != null) {
				if (GlobaleVariablen.attachmentBytes.Count > 0) {
					// The stream factory reads attachmentBytes[0] when the image is loaded, not
					// when Source is set, so it uses whatever sits at that index at that time.
					image1.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [0]);
					});
					grid.Children.Add (image1, 0, 0);
					image1.HeightRequest = height;
					image1.WidthRequest = width;
				}

				if (GlobaleVariablen.attachmentBytes.Count > 1) {
					image2.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [1]);
					});
					grid.Children.Add (image2, 1, 0);
					image2.HeightRequest = height;
					image2.WidthRequest = width;
				}

				if (GlobaleVariablen.attachmentBytes.Count > 2) {
					image3.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [2]);
					});
					grid.Children.Add (image3, 2, 0);
					image3.HeightRequest = height;
					image3.WidthRequest = width;
				}

				if (GlobaleVariablen.attachmentBytes.Count > 3) {
					image4.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [3]);
					});
					grid.Children.Add (image4, 0, 1);
					image4.HeightRequest = height;
					image4.WidthRequest = width;
				}

				if (GlobaleVariablen.attachmentBytes.Count > 4) {
					image5.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [4]);
					});
					grid.Children.Add (image5, 1, 1);
					image5.HeightRequest = height;
					image5.WidthRequest = width;
				}	

				if (GlobaleVariablen.attachmentBytes.Count > 5) {
					image6.Source = ImageSource.FromStream (() => {
						return new MemoryStream (GlobaleVariablen.attachmentBytes [5]);
					});

					grid.Children.Add (image6, 2, 1);
					image6.HeightRequest = height;
					image6.WidthRequest = width;
				}
			}
		}
	}
}
