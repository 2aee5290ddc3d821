/*
 * Builds a damage-report page where the user switches between their own car and the other car,
 * draws damage marks on a touch image, takes photos and writes notes. The car buttons swap the
 * editor text through static fields in GlobaleVariablen, so each car keeps its own note. Saving
 * copies the current point, note, sketch and photo list into GlobaleVariablen.dr for the selected
 * car. Clearing rebuilds the drawing grid and re-adds every layout child in the constructor's
 * order. Forward and back taps push the send page or pop this one, adjusting a shared page
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableApp.Resources;

namespace PortableApp
{
	public class DamageDetails : ContentPage
	{

		/// <summary>
		/// Touch-drawing surface; BuildDrawingFrame replaces it with a fresh instance on each call,
		/// so it refers to the one currently shown.
		/// </summary>
		private ImageWithTouch DrawingImage;
		private Grid markDamages = new Grid ();
		/// <summary>
		/// Which car the page currently shows; the car handlers only swap notes when this flips, so
		/// repeated taps on the same button change nothing.
		/// </summary>
		private bool isMyCarSelected = true;
		/// <summary>
		/// Set by the car buttons on every tap, before their handlers run, and passed to
		/// TakePictures, so it follows the button tapped last.
		/// </summary>
		public bool yourcarbool = true;
		/// <summary>
		/// On save, every entry of the list for the selected car is appended to the matching list
		/// in GlobaleVariablen.dr.
		/// </summary>
		public List<Image> YourCarFotos = new List<Image> ();
		public List<Image> OtherCarFotos = new List<Image> ();

		Label damageRe = new Label(){ Text = AppResources._fliapp__MenuItem_DamageReport, TextColor = Color.Black};
		Label title = new Label () { Text = AppResources._fliapp_DamageReport_Page3_Headline, TextColor = Color.White, Font = Font.SystemFontOfSize((double)25) };
		Label selectCar = new Label () { Text = AppResources._fliapp_DamageReport_Page3_SelectCar, TextColor = Color.White };
		Label takePhoto = new Label () { Text = AppResources._fliapp_DamageReport_Page3_TakeFoto, TextColor = Color.Black };
		Label notes = new Label () { Text = AppResources._fliapp_DamageReport_Page3_MakeAdditionalNotes, TextColor = Color.Black };
		Label areas = new Label () { Text = AppResources._fliapp_DamageReport_Page3_MarkDamages, TextColor = Color.Black, Font = Xamarin.Forms.Font.SystemFontOfSize((double)10)};

		Button youCar_btn = new Button () { Text = AppResources._fliapp_DamageReport_Page3_Option_YourCar, TextColor = Color.Black};
		/// <summary>
		/// Starts dimmed because the page opens with your car selected.
		/// </summary>
		Button otherCar_btn = new Button () { Text = AppResources._fliapp_DamageReport_Page3_Option_OtherCar, TextColor = Color.Black, Opacity = 0.3};
		Button photo_btn = new Button () { Image = new FileImageSource{ File = "Camera_small_small.png"}, BackgroundColor = Color.FromHex("005eac"), Scale = 0.5};

		Button clear_btn = new Button () { Text = AppResources._fliapp_DamageReport_Page2_Button_Clear, BackgroundColor = Color.FromHex ("BDBDBD") };
		Button save_btn = new Button () { Text = AppResources._fliapp_DamageReport_Page3_Button_Save, BackgroundColor = Color.FromHex ("BDBDBD")  };

		StackLayout underground = new StackLayout(){ Padding = 25 , Spacing = 20, HorizontalOptions = LayoutOptions.Center};
		StackLayout ground = new StackLayout (){ Padding = 10 , Spacing = 20 , BackgroundColor = Color.White, Opacity = 0.6};
		StackLayout left = new StackLayout (){ Spacing = 5 , HorizontalOptions = LayoutOptions.Start};
		StackLayout right = new StackLayout (){ Spacing = 10, HorizontalOptions = LayoutOptions.EndAndExpand, Orientation = StackOrientation.Vertical };
		StackLayout imageLayout = new StackLayout (){HorizontalOptions = LayoutOptions.Center, BackgroundColor = Color.FromHex("005eac") };
		StackLayout toplayout = new StackLayout () { Orientation = StackOrientation.Horizontal, Spacing = 10 };
		StackLayout buttonLayout = new StackLayout () { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
		StackLayout navigationLayout = new StackLayout () { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Spacing = 25 };

		Editor editor = new Editor ();
		Image image = new Image ();
		Image imageButtonBackward = new Image () {Source = "BackButton_small.png"};
		Image imageButtonForward = new Image () {Source = "ForwardButton_small.png" };

		/// <summary>
		/// fourCirclesNeeded only picks the progress-circle image shown between the back and
		/// forward arrows.
		/// </summary>
		public DamageDetails (bool fourCirclesNeeded)
		{
			NavigationPage.SetHasNavigationBar (this, false);
			// Counts open report pages; the back tap decrements it again before popping.
			GlobaleVariablen.damageReportClose++;
			// These property sets run on the UI thread once the constructor is done.
			Device.BeginInvokeOnMainThread(() =>
				{
					BackgroundImage = "back2.png";
					if (fourCirclesNeeded)
						image.Source = "Kreise43.png";
					else
						image.Source = "Kreise32.png";
				});

			editor.BackgroundColor = Color.FromHex ("BDBDBD");
			editor.VerticalOptions = LayoutOptions.FillAndExpand;
			editor.HeightRequest = 50;

			// Built before the layout so imageLayout can receive the grid holding the drawing
			// frame.
			markDamages = BuildGrid ();


			#region Clicked-Events

			clear_btn.Clicked += (e, f) => clearClicked ();
			save_btn.Clicked += (e,f) => saveClicked ();
			youCar_btn.Clicked += (e, f) => {
				yourcarbool = true;
				yourCarClicked();
			};
			otherCar_btn.Clicked += (e, f) => {
				yourcarbool = false;
				otherCarClicked();
			};
			photo_btn.Clicked += (e, f) => {
				// The picture page is kept in GlobaleVariablen.tp, built with the car chosen last,
				// and has OnPageAppearing called before it is pushed.
				GlobaleVariablen.tp = new TakePictures(yourcarbool);
				GlobaleVariablen.tp.OnPageAppearing();
				App.Navigation.PushAsync(GlobaleVariablen.tp);
			};
			var forwardGestureRecognizer = new TapGestureRecognizer ();
			forwardGestureRecognizer.Tapped += (sender, e) => {
				// Passes the shared flag that tells SendReport whether the involved-person page is
				// needed.
				App.Navigation.PushAsync (new SendReport(GlobaleVariablen.needInvolvePersonPage));
			};
			imageButtonForward.GestureRecognizers.Add (forwardGestureRecognizer);

			var backwardGestureRecognizer = new TapGestureRecognizer ();
			backwardGestureRecognizer.Tapped += (sender, e) => {
				// Undoes this page's increment of the shared counter before leaving.
				GlobaleVariablen.damageReportClose--;
				App.Navigation.PopAsync();
			};
			imageButtonBackward.GestureRecognizers.Add (backwardGestureRecognizer);

			#endregion Clicked-Events

			#region Layout build

			left.Children.Add (youCar_btn);
			left.Children.Add (otherCar_btn);

			right.Children.Add (takePhoto);
			right.Children.Add(photo_btn);
			right.Children.Add (areas);

			toplayout.Children.Add (left);
			toplayout.Children.Add (right);

			buttonLayout.Children.Add (clear_btn);
			buttonLayout.Children.Add (save_btn);

			imageLayout.Children.Add (markDamages);

			navigationLayout.Children.Add (imageButtonBackward);
			navigationLayout.Children.Add (image);
			navigationLayout.Children.Add (imageButtonForward);

			// This order sets the vertical order on screen; clearDrawingArea repeats it exactly.
			underground.Children.Add (navigationLayout);
			underground.Children.Add (damageRe);
			underground.Children.Add (title);
			underground.Children.Add (ground);

			ground.Children.Add (toplayout);
			ground.Children.Add (imageLayout);
			ground.Children.Add (buttonLayout);
			ground.Children.Add (notes);
			ground.Children.Add (editor);

			#endregion Layout build

			#region Selection-Opacity

			//youcar ausgewählt -> color  100% otherCar 30%
			//othercar ausgewählt -> color  100% yourcar 30%
			youCar_btn.Clicked += (e, f) => {
				// Runs after the selection handler attached earlier, since Clicked calls handlers
				// in subscription order; the chosen button gets full opacity and the other 0.3.
				youCar_btn.Opacity = 1;
				otherCar_btn.Opacity = 0.3;
			};
			otherCar_btn.Clicked += (e, f) => {
				otherCar_btn.Opacity = 1;
				youCar_btn.Opacity = 0.3;
			};
			#endregion Selection-Opacity

			// Wrapping in a ScrollView lets the tall stack scroll when it exceeds the screen.
			Content = new ScrollView () {	Content = underground };

		}//end constructor

		#region Button-Action Methods

		private async void photoClicked()
		{		
			await Navigation.PushAsync (new TakePictures (yourcarbool));
		}

		/// <summary>
		/// Only acts when switching away from the other car. Example: "dent" is typed for the other
		/// car and your car is tapped, so otherCarText becomes "dent" and the editor shows
		/// yourCarText.
		/// </summary>
		private void yourCarClicked(){
			if (!isMyCarSelected) {
				clearDrawingArea ();
				GlobaleVariablen.otherCarText = editor.Text;
				editor.Text = GlobaleVariablen.yourCarText;
				isMyCarSelected = true;
				GlobaleVariablen.isMyCarSelected = true;
			} 
		}

		/// <summary>
		/// Mirror of yourCarClicked: stores the editor text as your car's note, then loads the
		/// other car's note.
		/// </summary>
		private void otherCarClicked(){
			if (isMyCarSelected) {
				clearDrawingArea ();
				GlobaleVariablen.yourCarText = editor.Text;
				editor.Text = GlobaleVariablen.otherCarText;
				isMyCarSelected = false;
				GlobaleVariablen.isMyCarSelected = false;
			} 
		}


		/// <summary>
		/// Adds one damage point from the global coordinates, overwrites the note and sketch, and
		/// appends the photos for the selected car. It then clears the drawing, which resets the
		/// point to (0,0) but leaves the editor text in place.
		/// </summary>
		private void saveClicked()
		{

			GlobaleVariablen.isMyCarSelected = isMyCarSelected;


			if(isMyCarSelected)
			{
				
				GlobaleVariablen.dr.DamagePointsYourCar.Add (new Point(GlobaleVariablen.damagePointX, GlobaleVariablen.damagePointY));
				GlobaleVariablen.dr.DamagesNoteYourCar = editor.Text;
				GlobaleVariablen.dr.YourCarDamageSketchImage = GlobaleVariablen.sketchImage;

				for (int i = 0; i < YourCarFotos.Count; i++) {
					GlobaleVariablen.dr.YourCarFotos.Add (YourCarFotos [i]);
				}
			}
			else
			{
				GlobaleVariablen.dr.DamagePointsOtherCar.Add (new Point(GlobaleVariablen.damagePointX, GlobaleVariablen.damagePointY));
				GlobaleVariablen.dr.DamagesNoteOtherCar = editor.Text;
				GlobaleVariablen.dr.OtherCarDamageSketchImage = GlobaleVariablen.sketchImage;

				for (int i = 0; i < OtherCarFotos.Count; i++) {
					GlobaleVariablen.dr.OtherCarFotos.Add (OtherCarFotos [i]);
				}
			}
			clearDrawingArea ();
		}

		/// <summary>
		/// Empties the editor and the selected car's points and sketch in the report; the other
		/// car's data and both photo lists are kept.
		/// </summary>
		private void clearClicked()
		{		
			clearDrawingArea ();
			editor.Text = "";


			if (isMyCarSelected) {
				GlobaleVariablen.dr.DamagePointsYourCar.Clear ();
				GlobaleVariablen.dr.YourCarDamageSketchImage = null;
			}
			else
			{
				GlobaleVariablen.dr.DamagePointsOtherCar.Clear ();
				GlobaleVariablen.dr.OtherCarDamageSketchImage = null;

			}
		}
		/// <summary>
		/// A fresh grid means a fresh ImageWithTouch, so all drawn marks vanish; the shared damage
		/// point is also reset.
		/// </summary>
		private void clearDrawingArea()
		{
			markDamages = BuildGrid ();
			imageLayout.Children.Clear ();
			imageLayout.Children.Add (markDamages);

			// underground and ground are emptied and refilled with the same children; the order
			// must match the constructor's, or the layout changes after a clear.
			underground.Children.Clear ();
			underground.Children.Add (navigationLayout);
			underground.Children.Add (damageRe);
			underground.Children.Add (title);
			underground.Children.Add (ground);

			ground.Children.Clear ();
			ground.Children.Add (toplayout);
			ground.Children.Add (imageLayout);
			ground.Children.Add (buttonLayout);
			ground.Children.Add (notes);
			ground.Children.Add (editor);

			GlobaleVariablen.damagePointX = 0;
			GlobaleVariablen.damagePointY = 0;

		}

		#endregion Button-Action Methods

		#region Methods

		/// <summary>
		/// Single-cell grid with one auto row and one auto column holding a left-padded ContentView
		/// around the drawing frame.
		/// </summary>
		private Grid BuildGrid()
		{
			var result = new Grid() {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromHex("005eac")
			};

			result.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			result.ColumnDefinitions.Add (new ColumnDefinition() { Width = GridLength.Auto });

			result.Children.Add (
				new ContentView() {
					Content = this.BuildDrawingFrame(),
					BackgroundColor = Color.FromHex("005eac"),
					Padding = new Thickness(10,0,0,0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				}, 0, 0);

			return result;

		}//end BuildGrid

		private Frame BuildDrawingFrame()
		{
						
			DrawingImage = new ImageWithTouch {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromHex("005eac"),
				CurrentLineColor = Color.Black
			};
			// Binds the line color to a CurrentLineColor property on the page's binding context.
			DrawingImage.SetBinding (ImageWithTouch.CurrentLineColorProperty, "CurrentLineColor");

			return new Frame () {
				BackgroundColor = Color.FromHex("005eac"),
				Padding = 5,
				HasShadow = false,
				OutlineColor = Color.Black,
				Content = DrawingImage,
			};

		}//end BuildDrawingFrame

		#endregion Methods
	}
}
