/*
 * Builds a page for one car's damage photos: a headline with two info texts, a two-column,
 * three-row grid of six placeholder tiles, and buttons to take a photo or go back. The car is
 * chosen by the constructor argument and written to the global isMyCarSelected, which the photo
 * button, OnPageAppearing, DeletePicture and reloadPics read to pick YourCarFotos or OtherCarFotos
 * from the shared report GlobaleVariablen.dr. The constructor fills the tiles through
 * OnPageAppearing, and the take-photo button hands off to a platform ITakePictures service while
 * the list holds fewer than six photos. DeletePicture removes one photo after confirmation and
 * calls reloadPics, which redraws all six tiles and restores the placeholder in empty slots.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using PortableApp.Resources;

namespace PortableApp
{
    /// <summary>
    /// The photos themselves live in the global report, so this page only mirrors that list in its
    /// six tiles and keeps a copy of the car choice.
    /// </summary>
    public class TakePictures : ContentPage
    {
        Grid grid;

        /// <summary>
        /// Each tile carries an ImageId equal to its index in the photo list (0 to 5), and the grid
        /// places them row by row, so tile order and list order stay aligned.
        /// </summary>
        LongTapImage image1;
        LongTapImage image2;
        LongTapImage image3;
        LongTapImage image4;
        LongTapImage image5;
        LongTapImage image6;
        double imageWidth = 0;
        double imageHeight = 0;
        /// <summary>
        /// Copy of the constructor argument, kept so the take-photo button can write the car choice
        /// back to the global flag when tapped.
        /// </summary>
        private bool yourCarBool;

        public TakePictures(bool yourcarbool)
        {

            // Centered horizontally, with 5-unit gaps between its two columns and three rows.
            grid = new Grid
                {
					HorizontalOptions = LayoutOptions.CenterAndExpand,
                    RowSpacing = 5,
                    ColumnSpacing = 5
            };

            // Every tile starts with the placeholder source; OnPageAppearing replaces those whose
            // list slot already holds a photo.
            image1 = new LongTapImage
            {
                ImageId = 0,
                Source = "pictureBackground",
            };
            image2 = new LongTapImage
            {
                ImageId = 1,
                Source = "pictureBackground",
            };
            image3 = new LongTapImage
            {
                ImageId = 2,
                Source = "pictureBackground",
            };
            image4 = new LongTapImage
            {
                ImageId = 3,
                Source = "pictureBackground",
            };
            image5 = new LongTapImage
            {
                ImageId = 4,
                Source = "pictureBackground",
            };
            image6 = new LongTapImage
            {
                ImageId = 5,
                Source = "pictureBackground",
            };
            // One third of the global screen size per tile, e.g. a width of 360 gives 120.
            imageWidth = GlobaleVariablen.screensizeWidth / 3;
            imageHeight = GlobaleVariablen.screensizeHeigh / 3;

			yourCarBool = true;
			// Every construction of this page adds one to the global damageReportClose counter.
			GlobaleVariablen.damageReportClose++;

            NavigationPage.SetHasNavigationBar(this, false);

            imageWidth = image1.Width;
            imageHeight = image1.Height;

			// True selects YourCarFotos and false selects OtherCarFotos. The global is written
			// here because OnPageAppearing, DeletePicture and reloadPics read only the global
			// flag, not this field.
			yourCarBool = yourcarbool;
			GlobaleVariablen.isMyCarSelected = yourCarBool;

			// The background is set on the UI thread once the constructor is done.
			Device.BeginInvokeOnMainThread (() => {
                BackgroundImage = "back2.png";
            });

            // Both headlines are built, but only one is added to the info stack below, chosen by
            // yourcarbool.
            Label labelheadyourcar = new Label
            {
                Text = AppResources._dallelix_DamageReport_Page3_TakeFoto_Headline + " - " + AppResources._dallelix_DamageReport_Page3_Option_YourCar,
                TextColor = Color.Black,
                Font = Font.SystemFontOfSize(20),
            };

			Label labelheadothercar = new Label
			{
				Text = AppResources._dallelix_DamageReport_Page3_TakeFoto_Headline + " - " + AppResources._dallelix_DamageReport_Page3_Option_OtherCar,
				TextColor = Color.Black,
				Font = Font.SystemFontOfSize(20),
			};

            Label labelinfo1 = new Label
            {
                Text = AppResources._dallelix_DamageReport_Page3_TakeFoto_Info1,
                TextColor = Color.Black,
                Font = Font.SystemFontOfSize(15),
                Opacity = 1
            };
            Label labelinfo2 = new Label
            {
                Text = AppResources._dallelix_DamageReport_Page3_TakeFoto_Info2,
                TextColor = Color.Black,
                Font = Font.SystemFontOfSize(15)
            };

            Button ButtonDamage = new Button
            {
                Text = AppResources._dallelix_DamageReport_Page3_TakeFoto,
                BackgroundColor = Color.FromHex("BDBDBD"),
                TextColor = Color.Black,
            };
					
            // The same recognizer object is attached to all six tiles.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
            };
            image1.GestureRecognizers.Add(tapGestureRecognizer);
            image2.GestureRecognizers.Add(tapGestureRecognizer);
            image3.GestureRecognizers.Add(tapGestureRecognizer);
            image4.GestureRecognizers.Add(tapGestureRecognizer);
            image5.GestureRecognizers.Add(tapGestureRecognizer);
            image6.GestureRecognizers.Add(tapGestureRecognizer);

            // Takes a photo only while the selected car has fewer than six; otherwise the
            // FotoDelete alert is shown and nothing is captured.
            ButtonDamage.Clicked += (e, f) =>
            {

                try
                {
                    // Writes this page's car choice back to the global before checking, since
                    // constructing another TakePictures page overwrites the shared flag.
                    GlobaleVariablen.isMyCarSelected = yourCarBool;

                    if(GlobaleVariablen.isMyCarSelected == true)
                    {
                        // The limit matches the six tiles: with five photos, Count 5 < 6 allows
                        // one more, which fills tile six; with six, the alert is shown instead.
                        if(GlobaleVariablen.dr.YourCarFotos.Count < 6)
                            DependencyService.Get<ITakePictures>().takePicture();
                        else
                            DisplayAlert(AppResources.Error, AppResources._dallelix_DamageReport_FotoDelete, AppResources.OK);
                    }
                    else
                    {
                        if(GlobaleVariablen.dr.OtherCarFotos.Count < 6)
                            DependencyService.Get<ITakePictures>().takePicture();
                        else
                            DisplayAlert(AppResources.Error, AppResources._dallelix_DamageReport_FotoDelete, AppResources.OK);
                    }
              
                }
                catch(Exception ex)
                {
                    DisplayAlert(AppResources.Error, ex.Message, AppResources.OK);
                }

            };

            Button ButtonOKPicture = new Button
            {
                Text = AppResources.OK,
                BackgroundColor = Color.FromHex("BDBDBD"),
                TextColor = Color.Black,
            };
            // Pops this page from its own navigation stack; the photos stay in the global report.
            ButtonOKPicture.Clicked += (e, f) =>
            {
                Navigation.PopAsync();

            };

            // Opacity 0.6 applies to the whole info stack, so its labels fade together with the
            // white background.
            var info = new StackLayout
			{
				BackgroundColor = Color.White,
				Opacity = 0.6,
			};

			// Stacks, top to bottom, the info block, the tile grid and the button row.
			var outerStack = new StackLayout
			{
				Padding = 10,
                Spacing = 20,
			};

            // A horizontal row at the end side holding the take-photo button and then the OK
            // button.
            var bottomStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Spacing = 20
            };

            // The headline matches the car chosen by the constructor argument.
            if (yourcarbool == true)
                info.Children.Add(labelheadyourcar);
            else
                info.Children.Add(labelheadothercar);
            
            info.Children.Add(labelinfo1);
            info.Children.Add(labelinfo2);

            // Arguments are column then row, so tiles run left to right, top to bottom: image3
            // (index 2) sits at column 0, row 1.
            grid.Children.Add(image1, 0, 0);
            grid.Children.Add(image2, 1, 0);
            grid.Children.Add(image3, 0, 1);
            grid.Children.Add(image4, 1, 1);
            grid.Children.Add(image5, 0, 2);
            grid.Children.Add(image6, 1, 2);

            bottomStack.Children.Add(ButtonDamage);
            bottomStack.Children.Add(ButtonOKPicture);
		
            outerStack.Children.Add(info);
            outerStack.Children.Add(grid);
            outerStack.Children.Add(bottomStack);

            // Runs before Content is set, so tiles already show stored photos when the page is
            // first laid out.
            OnPageAppearing();

            Content = outerStack;
        }

        /// <summary>
        /// Fills each tile whose list slot exists and is non-null with that photo's source and a
        /// size of one third of the screen width. It never sets a tile back to the placeholder, so
        /// after a removal only reloadPics clears the slots left behind.
        /// </summary>
        public void OnPageAppearing()
        {
            base.OnAppearing();

            // Both requests come from the screen width, so a filled tile is square: a width of 360
            // gives 120 by 120.
            var faktor = GlobaleVariablen.screensizeWidth / 3;
            var faktorheigh = GlobaleVariablen.screensizeWidth / 3;

            // The global flag, not the yourCarBool field, picks which car's list is shown.
            if (GlobaleVariablen.isMyCarSelected == true)
            {
                // Count is checked before indexing, so a list shorter than six leaves the
                // remaining tiles untouched; a null entry is skipped the same way.
                if (GlobaleVariablen.dr.YourCarFotos.Count > 0)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[0] != null)
                    {
                        image1.Source = GlobaleVariablen.dr.YourCarFotos[0].Source;
                        image1.HeightRequest = faktorheigh;
                        image1.WidthRequest = faktor;
                    }
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 1)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[1] != null)
                    {
                        image2.Source = GlobaleVariablen.dr.YourCarFotos[1].Source;
                        image2.HeightRequest = faktorheigh;
                        image2.WidthRequest = faktor;
                    }
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 2)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[2] != null)
                    {
                        image3.Source = GlobaleVariablen.dr.YourCarFotos[2].Source;
                        image3.HeightRequest = faktorheigh;
                        image3.WidthRequest = faktor;
                    }
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 3)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[3] != null)
                    {
                        image4.Source = GlobaleVariablen.dr.YourCarFotos[3].Source;
                        image4.HeightRequest = faktorheigh;
                        image4.WidthRequest = faktor;
                    }
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 4)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[4] != null)
                    {
                        image5.Source = GlobaleVariablen.dr.YourCarFotos[4].Source;
                        image5.HeightRequest = faktorheigh;
                        image5.WidthRequest = faktor;
                    }
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 5)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[5] != null)
                    {
                        image6.Source = GlobaleVariablen.dr.YourCarFotos[5].Source;
                        image6.HeightRequest = faktorheigh;
                        image6.WidthRequest = faktor;
                    }
                }
            }
            else
			{
				// Same per-slot rule, applied to the other car's list.
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 0)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[0] != null)
					{
						image1.Source = GlobaleVariablen.dr.OtherCarFotos[0].Source;
						image1.HeightRequest = faktorheigh;
						image1.WidthRequest = faktor;
					}
				}
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 1)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[1] != null)
					{
						image2.Source = GlobaleVariablen.dr.OtherCarFotos[1].Source;
						image2.HeightRequest = faktorheigh;
						image2.WidthRequest = faktor;
					}
				}
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 2)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[2] != null)
					{
						image3.Source = GlobaleVariablen.dr.OtherCarFotos[2].Source;
						image3.HeightRequest = faktorheigh;
						image3.WidthRequest = faktor;
					}
				}
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 3)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[3] != null)
					{
						image4.Source = GlobaleVariablen.dr.OtherCarFotos[3].Source;
						image4.HeightRequest = faktorheigh;
						image4.WidthRequest = faktor;
					}
				}
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 4)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[4] != null)
					{
						image5.Source = GlobaleVariablen.dr.OtherCarFotos[4].Source;
						image5.HeightRequest = faktorheigh;
						image5.WidthRequest = faktor;
					}
				}
				if (GlobaleVariablen.dr.OtherCarFotos.Count > 5)
				{
					if (GlobaleVariablen.dr.OtherCarFotos[5] != null)
					{
						image6.Source = GlobaleVariablen.dr.OtherCarFotos[5].Source;
						image6.HeightRequest = faktorheigh;
						image6.WidthRequest = faktor;
					}
				}
			}
        }
      

        /// <summary>
        /// Asks for confirmation and, on OK, removes the photo at imageId from the list of the car
        /// in the global flag, then redraws. imageId must be below that list's Count or RemoveAt
        /// throws ArgumentOutOfRangeException, and sender must be a LongTapImage or the cast throws
        /// InvalidCastException.
        /// </summary>
        public async void DeletePicture(object sender, int imageId)
        {
            var image = (LongTapImage)sender;

            // Awaiting the dialog keeps the removal behind the user's answer; Cancel yields false
            // and leaves the list unchanged.
            if (await DisplayAlert(AppResources._dallelix_DamageReport_FotoDelete, AppResources._dallelix_DamageReport_FotoDeleteQuestion, AppResources.OK, AppResources.Cancel))
            {

                if (GlobaleVariablen.isMyCarSelected == true)
                {
                    // RemoveAt shifts every later photo down one index, which is why all tiles are
                    // redrawn rather than only the tapped one.
                    GlobaleVariablen.dr.YourCarFotos.RemoveAt(imageId);
                    reloadPics();
                }
                else
                {
                    GlobaleVariablen.dr.OtherCarFotos.RemoveAt(imageId);
                    reloadPics();
                }

            }

            // Cleared whether the user confirmed or cancelled, so the global questionTriggerd is
            // false after every dialog.
            GlobaleVariablen.questionTriggerd = false;

        }

        /// <summary>
        /// Redraws all six tiles from the selected car's list: slot i shows photo i if it exists
        /// and is non-null, otherwise the placeholder. With four photos, deleting index 1 leaves
        /// Count 3, so tiles 1 and 2 show the former photos 2 and 3, and tile 3 returns to the
        /// placeholder because Count is no longer above 3.
        /// </summary>
        public void reloadPics()
        {            

            var faktor = GlobaleVariablen.screensizeWidth / 3;
            // Both sizes again come from the screen width, giving square tiles as in
            // OnPageAppearing.
            var faktorheigh = GlobaleVariablen.screensizeWidth / 3;

            if (GlobaleVariablen.isMyCarSelected == true)
            {
                if (GlobaleVariablen.dr.YourCarFotos.Count > 0)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[0] != null)
                    {
                        image1.Source = GlobaleVariablen.dr.YourCarFotos[0].Source;
                        image1.HeightRequest = faktorheigh;
                        image1.WidthRequest = faktor;
                    }
                    else
                    {
                        // A null entry still counts toward Count but shows the placeholder.
                        image1.Source = "pictureBackground";
                    }
                }
                else
                {
                    // Slots at or beyond Count get the placeholder, clearing a photo drawn before
                    // a removal.
                    image1.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 1)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[1] != null)
                    {
                        image2.Source = GlobaleVariablen.dr.YourCarFotos[1].Source;
                        image2.HeightRequest = faktorheigh;
                        image2.WidthRequest = faktor;
                    }
                    else
                    {
                        image2.Source = "pictureBackground";
                    }
                }
                else
                {
                    image2.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 2)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[2] != null)
                    {
                        image3.Source = GlobaleVariablen.dr.YourCarFotos[2].Source;
                        image3.HeightRequest = faktorheigh;
                        image3.WidthRequest = faktor;
                    }
                    else
                    {
                        image3.Source = "pictureBackground";
                    }
                }
                else
                {
                    image3.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 3)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[3] != null)
                    {
                        image4.Source = GlobaleVariablen.dr.YourCarFotos[3].Source;
                        image4.HeightRequest = faktorheigh;
                        image4.WidthRequest = faktor;
                    }
                    else
                    {
                        image4.Source = "pictureBackground";
                    }
                }
                else
                {
                    image4.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.YourCarFotos.Count > 4)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[4] != null)
                    {
                        image5.Source = GlobaleVariablen.dr.YourCarFotos[4].Source;
                        image5.HeightRequest = faktorheigh;
                        image5.WidthRequest = faktor;
                    }
                    else
                    {
                        image5.Source = "pictureBackground";
                    }
                }
                else
                {
                    image5.Source = "pictureBackground";
                }
                // The sixth slot is the last; the list is capped at six by the take-photo button,
                // so no photo beyond index 5 is drawn.
                if (GlobaleVariablen.dr.YourCarFotos.Count > 5)
                {
                    if (GlobaleVariablen.dr.YourCarFotos[5] != null)
                    {
                        image6.Source = GlobaleVariablen.dr.YourCarFotos[5].Source;
                        image6.HeightRequest = faktorheigh;
                        image6.WidthRequest = faktor;
                    }
                    else
                    {
                        image6.Source = "pictureBackground";
                    }
                }
                else
                {
                    image6.Source = "pictureBackground";
                }
            }
            else
            {
                // Same per-slot rule for the other car's list, including the placeholder for null
                // or missing entries.
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 0)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[0] != null)
                    {
                        image1.Source = GlobaleVariablen.dr.OtherCarFotos[0].Source;
                        image1.HeightRequest = faktorheigh;
                        image1.WidthRequest = faktor;
                    }
                    else
                    {
                        image1.Source = "pictureBackground";
                    }
                }
                else
                {
                    image1.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 1)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[1] != null)
                    {
                        image2.Source = GlobaleVariablen.dr.OtherCarFotos[1].Source;
                        image2.HeightRequest = faktorheigh;
                        image2.WidthRequest = faktor;
                    }
                    else
                    {
                        image2.Source = "pictureBackground";
                    }
                }
                else
                {
                    image2.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 2)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[2] != null)
                    {
                        image3.Source = GlobaleVariablen.dr.OtherCarFotos[2].Source;
                        image3.HeightRequest = faktorheigh;
                        image3.WidthRequest = faktor;
                    }
                    else
                    {
                        image3.Source = "pictureBackground";
                    }
                }
                else
                {
                    image3.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 3)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[3] != null)
                    {
                        image4.Source = GlobaleVariablen.dr.OtherCarFotos[3].Source;
                        image4.HeightRequest = faktorheigh;
                        image4.WidthRequest = faktor;
                    }
                    else
                    {
                        image4.Source = "pictureBackground";
                    }
                }
                else
                {
                    image4.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 4)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[4] != null)
                    {
                        image5.Source = GlobaleVariablen.dr.OtherCarFotos[4].Source;
                        image5.HeightRequest = faktorheigh;
                        image5.WidthRequest = faktor;
                    }
                    else
                    {
                        image5.Source = "pictureBackground";
                    }
                }
                else
                {
                    image5.Source = "pictureBackground";
                }
                if (GlobaleVariablen.dr.OtherCarFotos.Count > 5)
                {
                    if (GlobaleVariablen.dr.OtherCarFotos[5] != null)
                    {
                        image6.Source = GlobaleVariablen.dr.OtherCarFotos[5].Source;
                        image6.HeightRequest = faktorheigh;
                        image6.WidthRequest = faktor;
                    }
                    else
                    {
                        image6.Source = "pictureBackground";
                    }
                }
                else
                {
                    image6.Source = "pictureBackground";
                }
            }
        }




    }
}
