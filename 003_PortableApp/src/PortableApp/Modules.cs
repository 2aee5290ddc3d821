/*
 * Builds a full-screen menu page with a two-line title and a bottom row of three tiles that open
 * the vehicle, contract and tax/MOT section pages. Each tile is a vertical stack of an icon and a
 * label button, with an invisible button laid over it in the same grid cell to take the tap. The
 * visibility flags on App.ViewModel are read once, when the page is built, and decide whether each
 * overlay is enabled and which icon is shown. A tap sets IsBusy on the shared
 * GlobaleVariablen.activityPage, which is also this page's BindingContext, and then pushes the
 * section page wrapped in its own NavigationPage.
 */
using System;

using Xamarin.Forms;

namespace PortableApp
{
	public class Modules: ContentPage
	{
		public Modules() 
		{		
			// Raises the shared onBackClose counter by one for every Modules page built; this page
			// never lowers it.
			GlobaleVariablen.onBackClose = GlobaleVariablen.onBackClose + 1;
			var colorBlue = Color.FromHex ("0072CE");
			// Only the BackgroundImage assignment waits for the main thread; the rest of the
			// constructor builds the layout straight away.
			Device.BeginInvokeOnMainThread (() => BackgroundImage = "QuickMenuBackground.png");
			// Hides this page's navigation bar, so the title label and background image fill the
			// screen.
			NavigationPage.SetHasNavigationBar (this, false);
			BindingContext = GlobaleVariablen.activityPage;

			// The title's first line is fixed text; the second line is the localized modules title
			// from the resources.
			var textAwaiting = String.Concat ("FL Mobility Control","\n", PortableApp.Resources.AppResources._fliapp__MoreMenu_ModulesButtonTitle);
			var titleLabel = new Label{ Text = textAwaiting, TextColor = Color.White, Font = Font.SystemFontOfSize(38)};

			var titleStackLayout = new StackLayout {VerticalOptions = LayoutOptions.EndAndExpand,Spacing = 40};
			var contentStackLayout = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, Padding = new Thickness(0,50,0,0) };
			var titlecontentStackLayout = new StackLayout ();
 			var secTitleStackLayout = new StackLayout { Padding = 5,	Spacing = 0 , VerticalOptions = LayoutOptions.Center};

			// This fully transparent button is the tile's real tap target. It spans the column,
			// and because it is added to the grid after the tile's stack, it sits on top of the
			// icon and label.
			var stackBtnVehicle = new Button { HorizontalOptions=LayoutOptions.Fill, Opacity=0, BackgroundColor = Color.Transparent, Scale = 1 };
			var innerStackVehicle = new StackLayout {Orientation = StackOrientation.Vertical , HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Color.Transparent,Spacing=0,Padding=0, Scale = 0.9};
			// The visible label button has no Clicked handler of its own; taps on the tile are
			// handled by the overlay.
			var btnVehicle = new Button{Text = PortableApp.Resources.AppResources.VehiclePage, Font = Font.SystemFontOfSize(13), BackgroundColor = Color.Transparent,TextColor = Color.Black,BorderRadius = 0};
			var imageVehicle = new Image{Source = ImageSource.FromFile("Vehicle_small_small2.png")};
			var imageVehicleDisable = new Image{Source = ImageSource.FromFile("Vehicle_small_small2_off.png")};
			// When the flag is false, the overlay is disabled and the "_off" icon is used instead.
			// Only one of the two images is ever added, and it goes in before the label so it sits
			// above it.
			if (!App.ViewModel.SectionVehicleDetailsVisibility) {
				stackBtnVehicle.IsEnabled = false;
				innerStackVehicle.Children.Add(imageVehicleDisable);
			} else {
				stackBtnVehicle.IsEnabled = true;
				innerStackVehicle.Children.Add (imageVehicle);
			}
			innerStackVehicle.Children.Add (btnVehicle);
			// PushAsync is not awaited, so IsBusy is already set when the handler returns, before
			// the new page appears.
			stackBtnVehicle.Clicked += (sender, e) => 
				{
					GlobaleVariablen.activityPage.IsBusy=true;					
					App.Navigation.PushAsync(new NavigationPage(new VehicleDataModul()));
				};

			var stacBtnContract = new Button {BackgroundColor = Color.Transparent,Opacity=0, HorizontalOptions=LayoutOptions.Fill, Scale = 1, BorderRadius = 0};
			var innerStackContract = new StackLayout {Orientation = StackOrientation.Vertical, HorizontalOptions =LayoutOptions.Fill, BackgroundColor = Color.Transparent, Spacing = 0,Padding=0, Scale = 0.9};
			var btnContract = new Button { Text = PortableApp.Resources.AppResources._fliapp__MenuItem_Contract, Font = Font.SystemFontOfSize(13), BackgroundColor = Color.Transparent,TextColor = Color.Black,BorderRadius = 0};
			var imageContract = new Image{Source = ImageSource.FromFile("Contract_small_small2.png")};
			var imageContractDisable = new Image{Source = ImageSource.FromFile("Contract_small_small2_off.png")};
			// Same rule as the vehicle tile, driven by the contract visibility flag.
			if (!App.ViewModel.SectionContractDetailsVisibility) {
				stacBtnContract.IsEnabled = false;
				innerStackContract.Children.Add (imageContractDisable);
			} else {
				stacBtnContract.IsEnabled =  true;
				innerStackContract.Children.Add (imageContract);
			}
			innerStackContract.Children.Add (btnContract);
			stacBtnContract.Clicked += (sender, e) => 
				{
					GlobaleVariablen.activityPage.IsBusy=true;		
					App.Navigation.PushAsync(new NavigationPage(new ContractDataModul()));
				};
				

			var stackBtnTaxMot = new Button { BackgroundColor = Color.Transparent,Opacity=0, HorizontalOptions=LayoutOptions.Fill, TextColor = Color.Black, Scale = 1 , BorderRadius = 0};
			var innerStackTaxMot = new StackLayout {Orientation = StackOrientation.Vertical, HorizontalOptions =LayoutOptions.Fill,BackgroundColor = Color.Transparent ,Spacing = 0,Padding = 0, Scale = 0.9};
			var btnTaxMot = new Button {Text =  PortableApp.Resources.AppResources._fliapp__MenuItem_TAXMOT, Font = Font.SystemFontOfSize(13), BackgroundColor = Color.Transparent,TextColor = Color.Black,BorderRadius = 0};
			var imageTaxMot =new Image {Source = ImageSource.FromFile("MOT_small_small2.png")};
			var imageTaxMotDisable =new Image {Source = ImageSource.FromFile("MOT_small_small2_off.png")};
			// Same rule again, driven by the tax visibility flag.
			if (!App.ViewModel.SectionTaxDetailsVisibility) {
				stackBtnTaxMot.IsEnabled = false;
				innerStackTaxMot.Children.Add (imageTaxMotDisable);
			} else {
				stackBtnTaxMot.IsEnabled = true;
				innerStackTaxMot.Children.Add (imageTaxMot);
			}
			innerStackTaxMot.Children.Add (btnTaxMot);
			stackBtnTaxMot.Clicked += (e, f) => 
									{
										GlobaleVariablen.activityPage.IsBusy=true;		
									App.Navigation.PushAsync(new NavigationPage(new TaxMOT()));
									};
			// One star row with three equal star columns, so each tile gets a third of the width.
			// Column 0 holds the vehicle tile, column 1 the contract tile and column 2 the tax/MOT
			// tile.
			var mainwhitestack = new Grid{ VerticalOptions = LayoutOptions.End};
			mainwhitestack.RowDefinitions = new RowDefinitionCollection{new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } };
			mainwhitestack.ColumnDefinitions = new ColumnDefinitionCollection {
				new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
				new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
				new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
			};
			// In every cell the stack is added first and the overlay second; swapping this order
			// would leave the overlay underneath the tile.
			mainwhitestack.Children.Add (innerStackVehicle, 0, 0);
			mainwhitestack.Children.Add (stackBtnVehicle, 0,0);

			mainwhitestack.Children.Add (innerStackContract, 1, 0);
			mainwhitestack.Children.Add (stacBtnContract,1,0);

			mainwhitestack.Children.Add (innerStackTaxMot, 2, 0);
			mainwhitestack.Children.Add (stackBtnTaxMot, 2, 0);

			contentStackLayout.Children.Add (titleLabel);
			secTitleStackLayout.Children.Add (mainwhitestack);
			// titleStackLayout uses EndAndExpand, so it takes the leftover height and pushes the
			// tile row toward the bottom, below the padded title.
			titleStackLayout.Children.Add (secTitleStackLayout);
			// The ScrollView lets the title and tiles still be reached by scrolling when the
			// screen is too short to show them all.
			Content = new ScrollView{
				Content = new StackLayout{
					Children={contentStackLayout,titleStackLayout
					}
			}};
		}
			
	}
}
