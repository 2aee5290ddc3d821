/*
 * Builds a page of four yes/no questions (police, injured, drivers, witnesses) and writes each
 * answer into static state on GlobaleVariablen, which later pages read. The constructor creates
 * every control, nests them into one scrolling layout, resets the shared report fields and wires a
 * Clicked lambda to each button. In each yes/no pair the chosen button gets opacity 1 and the
 * other 0.3, so opacity shows the current answer. Together, the drivers and witnesses answers set
 * needInvolvePersonPage and switch circleImage between "Kreise31.png" and "Kreise41.png". Tapping
 * the forward image pushes InvolvedPersons when that flag is set, and DamageDetails otherwise.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Xml.Serialization;
using PortableApp;
using Xamarin.Forms.Xaml;
using PortableApp.Resources;

namespace PortableApp
{
	// 2. Seite ----- Wichtige Entscheidungen ----- Polizei, Verletzte etc
	public class BasicInformation : ContentPage
	{
		/// <summary>
		/// Set true by the first drivers "yes" and cleared by drivers "no", so repeated "yes"
		/// clicks skip the block that sets the image and needInvolvePersonPage.
		/// </summary>
		public bool involvedIsSelected = false;
		/// <summary>
		/// Works the same way as involvedIsSelected, but for the witnesses pair.
		/// </summary>
		public bool witnessIsSelected = false;

		Label damageRe;
		Label title, 
				text,
       		   	police, 
        		injured, 
		  		drivers, 
          		witnesses;
		/// <summary>
		/// Every "yes" button starts at opacity 0.3 and every "no" button at full opacity, so "no"
		/// looks chosen at first. This matches the false values the constructor writes to the
		/// shared state.
		/// </summary>
		public Button police_yes_btn,
					  police_no_btn,
					  injured_yes_btn,
					  injured_no_btn,
					  drivers_yes_btn,
					  drivers_no_btn,
					  witnesses_yes_btn,
					  witnesses_no_btn;
		/// <summary>
		/// Each grid holds its "yes" button in column 0 and its "no" button in column 1 of row 0.
		/// </summary>
		Grid police_grid,
			 injured_grid,
		     drivers_grid,
		     witnesses_grid;	

		/// <summary>
		/// Nesting: underground holds imageLayout, the two heading labels and ground. ground holds
		/// choice and the disclaimer text. choice alternates a question header with its button
		/// grid.
		/// </summary>
		StackLayout underground,
					choice,
					header1,
					header2,
					header3,
					header4,
					ground,
					imageLayout;	
		/// <summary>
		/// imageButtonBackward is added with opacity 0, so it takes its place in the horizontal row
		/// but cannot be seen.
		/// </summary>
		Image circleImage,
		      buttonImage,
		      imageButtonBackward;

		/// <summary>
		/// The shared DamageReportData is created before any handler is attached. Every police or
		/// injured click writes into GlobaleVariablen.dr, so it must exist first.
		/// </summary>
		public BasicInformation()
		{
			// ---------- init
			damageRe = new Label {Text = AppResources._dallelix__MenuItem_DamageReport , TextColor = Color.Black};
			title = new Label { Text = AppResources._dallelix_DamageReport_Page1_Headline, TextColor = Color.White, Font = Font.SystemFontOfSize (25) };
			text = new Label {Text = AppResources._dallelix__Damagedisclaimer, 
							  TextColor = Color.Black, 
				              Scale = 0.8
			}; 
			police = new Label {Text = AppResources._dallelix_DamageReport_Page1_Question1 , TextColor = Color.Black};
			injured = new Label {Text = AppResources._dallelix_DamageReport_Page1_Question2 , TextColor = Color.Black};
			drivers = new Label {Text = AppResources._dallelix_DamageReport_Page1_Question3 , TextColor = Color.Black};
			witnesses = new Label {Text = AppResources._dallelix_DamageReport_Page1_Question4 , TextColor = Color.Black};

			police_yes_btn = new Button {
				Text = AppResources.Yes,
				TextColor = Color.Black, 
				BackgroundColor = Color.Gray,
				Opacity = 0.3,
				Scale = 0.8
			};
			police_no_btn = new Button {
				Text = AppResources.No,
				TextColor = Color.Black, 
				Scale = 0.8,
				BackgroundColor = Color.Gray,
			};

			injured_yes_btn = new Button {
				Text = AppResources.Yes,
				TextColor = Color.Black,			
				BackgroundColor = Color.Gray,
				Opacity = 0.3,
				Scale = 0.8
			};
			injured_no_btn = new Button {
				Text = AppResources.No,
				TextColor = Color.Black, 
				Scale = 0.8,
				BackgroundColor = Color.Gray,
			};

			drivers_yes_btn = new Button {
				Text = AppResources.Yes,
				TextColor = Color.Black, 
				BackgroundColor = Color.Gray,
				Opacity = 0.3,
				Scale = 0.8
			};
			drivers_no_btn = new Button {
				Text = AppResources.No,
				TextColor = Color.Black, 
				Scale = 0.8,
				BackgroundColor = Color.Gray,
			};

			witnesses_yes_btn = new Button {
				Text = AppResources.Yes,
				TextColor = Color.Black, 
				Scale = 0.8,	
				BackgroundColor = Color.Gray,
				Opacity = 0.3
			};
			witnesses_no_btn = new Button {
				Text = AppResources.No,
				TextColor = Color.Black, 
				Scale = 0.8,	
				BackgroundColor = Color.Gray	
			};

			police_grid = new Grid {
								   HorizontalOptions = LayoutOptions.CenterAndExpand
				
			};
			injured_grid = new Grid {
					HorizontalOptions = LayoutOptions.CenterAndExpand
				
			};
			drivers_grid = new Grid {
					HorizontalOptions = LayoutOptions.CenterAndExpand
				
			};
			witnesses_grid = new Grid {
					HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			underground = new StackLayout () {
				Spacing = 10,
				Padding = 25,
				HorizontalOptions = LayoutOptions.Center
			};
			choice = new StackLayout () {
				Padding = 20
			};

			header1 = new StackLayout () {
				HorizontalOptions = LayoutOptions.Center
			};
			header2 = new StackLayout () {
				HorizontalOptions = LayoutOptions.Center
			};
			header3 = new StackLayout () {
				HorizontalOptions = LayoutOptions.Center
			};
			header4 = new StackLayout () {
				HorizontalOptions = LayoutOptions.Center
			};

			ground = new StackLayout () {
				BackgroundColor = Color.White,
				Padding = 10,
				Spacing = 20,
				Opacity = 0.6
			};

			imageLayout = new StackLayout () {
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 25
			};
			circleImage = new Image () {
				Source = "Kreise31.png"
			};
			buttonImage = new Image () {
				Source = "ForwardButton_small.png"
			};
			imageButtonBackward = new Image () {
				Source = "BackButton_small.png",
				Opacity = 0
			};
			// Each time this page is constructed, the shared counter goes up by one; no code in
			// this file reads it or lowers it.
			GlobaleVariablen.onBackClose += 1;
			// The tap reads needInvolvePersonPage when the tap happens, so it follows the latest
			// drivers and witnesses answers, not the values present at construction.
			var tgrec = new TapGestureRecognizer();
			tgrec.Tapped += (object sender, EventArgs e) => {
				if (GlobaleVariablen.needInvolvePersonPage)
				{
					// Passes the current drivers and witnesses answers to the next page as
					// constructor arguments.
					Navigation.PushAsync (new InvolvedPersons (GlobaleVariablen.involvedPersons, GlobaleVariablen.witnessesBool));
				}
				else
				{
					// This branch is taken only when needInvolvePersonPage is false, so the
					// argument passed here is always false.
					Navigation.PushAsync(new DamageDetails(GlobaleVariablen.needInvolvePersonPage)); 
				}
			};
			buttonImage.GestureRecognizers.Add(tgrec);

			// Starts a fresh report and sets the two report answers and the two shared flags to
			// false. needInvolvePersonPage is not set here and keeps whatever value it already
			// had.
			GlobaleVariablen.dr = new DamageReportData();
			GlobaleVariablen.dr.AnyInjuredPersons = false;
			GlobaleVariablen.dr.CalledThePolice = false;
			GlobaleVariablen.involvedPersons = false;
			GlobaleVariablen.witnessesBool = false;

			// ---------------------------------------------------- background ---------------------------------------------
			Device.BeginInvokeOnMainThread(() => {BackgroundImage = "back2.png"; });


			// With the bar hidden, the tappable images in imageLayout are the page's way forward.
			NavigationPage.SetHasNavigationBar (this, false);
			police_grid.Children.Add(police_yes_btn, 0, 0);
			police_grid.Children.Add(police_no_btn, 1, 0);
			injured_grid.Children.Add(injured_yes_btn, 0, 0);
			injured_grid.Children.Add(injured_no_btn, 1, 0);

			drivers_grid.Children.Add(drivers_yes_btn, 0, 0);
			drivers_grid.Children.Add(drivers_no_btn, 1, 0);
			witnesses_grid.Children.Add(witnesses_yes_btn, 0, 0);
			witnesses_grid.Children.Add(witnesses_no_btn, 1, 0);

			header1.Children.Add (police);
			header2.Children.Add (injured);
			header3.Children.Add (drivers);
			header4.Children.Add (witnesses);

			// Left to right the row reads: hidden back image, circle image, forward image.
			imageLayout.Children.Add (imageButtonBackward);
			imageLayout.Children.Add (circleImage);
			imageLayout.Children.Add (buttonImage);

			underground.Children.Add (imageLayout);
			underground.Children.Add (damageRe);
			underground.Children.Add (title);
			underground.Children.Add (ground);

			choice.Children.Add (header1);
			choice.Children.Add (police_grid);
			choice.Children.Add (header2);
			choice.Children.Add (injured_grid);
			choice.Children.Add (header3);
			choice.Children.Add (drivers_grid);
			choice.Children.Add (header4);
			choice.Children.Add (witnesses_grid);

			ground.Children.Add (choice);
			ground.Children.Add (text);

			 // Police pair: the clicked button becomes opaque, its partner fades to 0.3, and
			 // CalledThePolice stores the answer.
			 police_yes_btn.Clicked += (e, f) => {
				police_yes_btn.Opacity = 1;
				police_no_btn.Opacity = 0.3;	
				GlobaleVariablen.dr.CalledThePolice = true;
			};
			 police_no_btn.Clicked += (e, f) => { 
				police_no_btn.Opacity = 1;
				police_yes_btn.Opacity = 0.3;
				GlobaleVariablen.dr.CalledThePolice = false;
			};

			// Injured pair: same opacity swap, with the answer stored in AnyInjuredPersons.
			injured_yes_btn.Clicked += (e, f) => {
				injured_yes_btn.Opacity = 1;
				injured_no_btn.Opacity = 0.3;
				GlobaleVariablen.dr.AnyInjuredPersons = true;
			};
			injured_no_btn.Clicked += (e, f) => {
				injured_no_btn.Opacity = 1;
				injured_yes_btn.Opacity = 0.3;
				GlobaleVariablen.dr.AnyInjuredPersons = false;
			};

			// Both inner branches set the same values, so the first "yes" always sets
			// needInvolvePersonPage true and shows Kreise41, whatever witnessesBool holds. For
			// example, drivers yes with witnesses no gives true and Kreise41.
			drivers_yes_btn.Clicked += (e, f) => {
				drivers_yes_btn.Opacity = 1;
				drivers_no_btn.Opacity = 0.3;
				GlobaleVariablen.involvedPersons = true;
				if (!involvedIsSelected) {
					if (!GlobaleVariablen.witnessesBool)
					{
						circleImage.Source = "Kreise41.png";
						GlobaleVariablen.needInvolvePersonPage = true;
					}
					if (GlobaleVariablen.witnessesBool)
					{
						circleImage.Source = "Kreise41.png";
						GlobaleVariablen.needInvolvePersonPage = true;
					}
					involvedIsSelected = true;
				}
			};
			// The end result is needInvolvePersonPage equal to witnessesBool. Drivers no with
			// witnesses yes keeps true and Kreise41, while both answered no gives false and
			// Kreise31. Clearing involvedIsSelected lets the next "yes" run its block again.
			drivers_no_btn.Clicked += (e, f) => {
				drivers_no_btn.Opacity = 1;
				drivers_yes_btn.Opacity = 0.3;
				GlobaleVariablen.involvedPersons = false;
				if (!GlobaleVariablen.witnessesBool)
				{					
						circleImage.Source = "Kreise31.png";
						GlobaleVariablen.needInvolvePersonPage = false;						
				}
				if (GlobaleVariablen.witnessesBool)
				{
					circleImage.Source = "Kreise41.png";
					GlobaleVariablen.needInvolvePersonPage = true;
				}
				involvedIsSelected = false;
			};

			// Mirrors the drivers "yes" handler with the roles swapped: the first "yes" always
			// sets needInvolvePersonPage true and shows Kreise41.
			witnesses_yes_btn.Clicked += (e, f) => {
				witnesses_yes_btn.Opacity = 1;
				witnesses_no_btn.Opacity = 0.3;
				GlobaleVariablen.witnessesBool = true;
				if (!witnessIsSelected) {
					if (!GlobaleVariablen.involvedPersons)
					{
						GlobaleVariablen.needInvolvePersonPage = true;
						circleImage.Source = "Kreise41.png";						
					}
					if (GlobaleVariablen.involvedPersons)
					{
						circleImage.Source = "Kreise41.png";
						GlobaleVariablen.needInvolvePersonPage = true;
					}
					witnessIsSelected = true;
				}
			};
			// The end result is needInvolvePersonPage equal to involvedPersons. Kreise31 appears
			// only when drivers is also answered no.
			witnesses_no_btn.Clicked += (e, f) => {
				witnesses_no_btn.Opacity = 1;
				witnesses_yes_btn.Opacity = 0.3;
				GlobaleVariablen.witnessesBool = false;					
				if (!GlobaleVariablen.involvedPersons)
				{
					GlobaleVariablen.needInvolvePersonPage = false;
					circleImage.Source = "Kreise31.png";					
				}
				if (GlobaleVariablen.involvedPersons)
				{
					circleImage.Source = "Kreise41.png";
					GlobaleVariablen.needInvolvePersonPage = true;
				}
				witnessIsSelected = false;
			};
			// The ScrollView lets the full question list scroll when it is taller than the screen.
			Content = new ScrollView {Content = underground} ;

		}

		/// <summary>
		/// Uses the same branching as the forward tap lambda in the constructor: InvolvedPersons
		/// when needInvolvePersonPage is set, DamageDetails with false otherwise.
		/// </summary>
		private void OnForwardTapped (object sender, EventArgs e)        {        
			if (GlobaleVariablen.needInvolvePersonPage)
			{
				Navigation.PushAsync(new InvolvedPersons(GlobaleVariablen.involvedPersons, GlobaleVariablen.witnessesBool));
			}
			else
			{
				Navigation.PushAsync(new DamageDetails(GlobaleVariablen.needInvolvePersonPage));
			}          
		}

		/// <summary>
		/// Sets the same background as the constructor, but directly on the calling thread rather
		/// than through BeginInvokeOnMainThread.
		/// </summary>
		private void SetBackgroundImage ()
		{
	
			BackgroundImage = "back2.png";
		}




		/// <summary>
		/// The named handlers below repeat the constructor's lambdas line for line: they do the
		/// same opacity swap and write the same shared fields.
		/// </summary>
		private void OnPoliceYesClicked(object e, EventArgs f){
			police_yes_btn.Opacity = 1;
			police_no_btn.Opacity = 0.3;	
			GlobaleVariablen.dr.CalledThePolice = true;
		}
		private void OnPoliceNoClicked(object e, EventArgs f){ 
			police_no_btn.Opacity = 1;
			police_yes_btn.Opacity = 0.3;
			GlobaleVariablen.dr.CalledThePolice = false;
		}
		private void OnInjuredYesClicked(object e, EventArgs f){
			injured_yes_btn.Opacity = 1;
			injured_no_btn.Opacity = 0.3;
			GlobaleVariablen.dr.AnyInjuredPersons = true;
		}
		private void OnInjuredNoClicked(object e, EventArgs f){
			injured_no_btn.Opacity = 1;
			injured_yes_btn.Opacity = 0.3;
			GlobaleVariablen.dr.AnyInjuredPersons = false;
		}
		/// <summary>
		/// Like the lambda, both branches give the same result, so the first "yes" sets
		/// needInvolvePersonPage true no matter what witnessesBool holds.
		/// </summary>
		private void OnDriversYesClicked(object e, EventArgs f){
			drivers_yes_btn.Opacity = 1;
			drivers_no_btn.Opacity = 0.3;
			GlobaleVariablen.involvedPersons = true;
			if (!involvedIsSelected) {
				if (!GlobaleVariablen.witnessesBool)
				{
					circleImage.Source = "Kreise41.png";
					GlobaleVariablen.needInvolvePersonPage = true;
				}
				if (GlobaleVariablen.witnessesBool)
				{
					circleImage.Source = "Kreise41.png";
					GlobaleVariablen.needInvolvePersonPage = true;
				}
				involvedIsSelected = true;
			}
		}
		/// <summary>
		/// Leaves needInvolvePersonPage equal to witnessesBool and picks Kreise31 only when
		/// witnesses is also no.
		/// </summary>
		private void OnDriversNoClicked (object e, EventArgs f){
			drivers_no_btn.Opacity = 1;
			drivers_yes_btn.Opacity = 0.3;
			GlobaleVariablen.involvedPersons = false;
			if (!GlobaleVariablen.witnessesBool)
			{					
				circleImage.Source = "Kreise31.png";
				GlobaleVariablen.needInvolvePersonPage = false;						
			}
			if (GlobaleVariablen.witnessesBool)
			{
				circleImage.Source = "Kreise41.png";
				GlobaleVariablen.needInvolvePersonPage = true;
			}
			involvedIsSelected = false;
		}
		/// <summary>
		/// The first "yes" since the last "no" sets needInvolvePersonPage true and shows Kreise41;
		/// later clicks only redo the opacity swap and the witnessesBool write.
		/// </summary>
		private void OnWitnessesYesClicked (object e, EventArgs f){
			witnesses_yes_btn.Opacity = 1;
			witnesses_no_btn.Opacity = 0.3;
			GlobaleVariablen.witnessesBool = true;
			if (!witnessIsSelected) {
				if (!GlobaleVariablen.involvedPersons)
				{
					GlobaleVariablen.needInvolvePersonPage = true;
					circleImage.Source = "Kreise41.png";						
				}
				if (GlobaleVariablen.involvedPersons)
				{
					circleImage.Source = "Kreise41.png";
					GlobaleVariablen.needInvolvePersonPage = true;
				}
				witnessIsSelected = true;
			}
		}
		/// <summary>
		/// Leaves needInvolvePersonPage equal to involvedPersons, then clears witnessIsSelected so
		/// a later "yes" runs its block again.
		/// </summary>
		private void OnWitnessesNoClicked (object e, EventArgs f){
			witnesses_no_btn.Opacity = 1;
			witnesses_yes_btn.Opacity = 0.3;
			GlobaleVariablen.witnessesBool = false;					
			if (!GlobaleVariablen.involvedPersons)
			{
				GlobaleVariablen.needInvolvePersonPage = false;
				circleImage.Source = "Kreise31.png";					
			}
			if (GlobaleVariablen.involvedPersons)
			{
				circleImage.Source = "Kreise41.png";
				GlobaleVariablen.needInvolvePersonPage = true;
			}
			witnessIsSelected = false;
		}
	}
}
