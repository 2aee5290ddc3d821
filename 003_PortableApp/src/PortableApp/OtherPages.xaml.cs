/*
 * Builds a "More" menu page in code: a header with two labels above a two-row, three-column grid
 * of six tiles. Each tile is an icon-and-caption row with an invisible button over it in the same
 * cell, and that button catches the taps. Icons and captions are inserted later on the main
 * thread. For the modules, fuel card and damage tiles, the state of App.ViewModel at that moment
 * decides whether the tile shows an "off" icon and has its button disabled. Each tap handler
 * either pushes a page on App.Navigation or starts loading data in a view model.
 */
using DriverDS;
using PortableApp.Resources;
using PortableApp.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortableApp
{
    public class OtherPages : ContentPage
    {
        public OtherPages(string CallerTitle)
        {
            // Each construction raises this shared counter, and nothing in this class lowers it.
            GlobaleVariablen.onBackClose++;

            NavigationPage.SetHasNavigationBar(this, false);
            Color fontColor = Color.FromHex("0072CE");

            // Queued rather than set directly, so the background is applied on the main thread
            // after the constructor has returned.
            Device.BeginInvokeOnMainThread(() =>
            {
                BackgroundImage = "QuickMenuBackground.png";
            });

            // This is the same shared object that the fuel card handler marks IsBusy, so bindings
            // on this page see that busy state.
            BindingContext = GlobaleVariablen.activityPage;

            Label FLMobileControl = new Label
            {
                Text = "FL Mobility Control",
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(38)
            };

            Label MoreTitle = new Label
            {
                Text = AppResources._fliapp__QuickMenu_MoreButtonTitle,
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(38)
            };

            // EndAndExpand asks for the remaining height and places the button block at its end,
            // below the header.
            StackLayout mainStackLayout = new StackLayout
            {
                Padding = 2, VerticalOptions = LayoutOptions.EndAndExpand
            };

            StackLayout mainStackLayoutTextToLogin = new StackLayout
            {
                Padding = 2,
                Spacing = 0,
                VerticalOptions = LayoutOptions.End
            };

            // The top padding of 50 moves the title labels down from the top edge.
            StackLayout headerlayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 50, 0, 0),
            };

            #region MainBtnGrid
            StackLayout mainLayout = new StackLayout();

            Grid MainBtnGrid = new Grid { VerticalOptions = LayoutOptions.End };
            // Star sizing gives two equal rows here and three equal columns below, so each of the
            // six tiles gets one sixth of the grid.
            MainBtnGrid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition
                {
                    Height = new GridLength(1, GridUnitType.Star)
                },
                new RowDefinition
                {
                    Height = new GridLength(1, GridUnitType.Star)
                }
            };
            MainBtnGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                }
            };

            #region ModulesBtn
            // Invisible tap target. At Opacity 0 it draws nothing but still takes taps, because it
            // is added to the cell after ModuleStackLayout and therefore lies on top of it. The
            // other five tiles follow the same pattern.
            Button ModulesBtn = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            // Holds the icon and caption side by side. Scale 0.9 draws the row slightly smaller
            // than its cell.
            StackLayout ModuleStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };

            // The caption is a button of its own but has no Clicked handler. The tile's action is
            // on ModulesBtn.
            Button ModuleBtnText = new Button
            {
                Text = AppResources._fliapp__MoreMenu_ModulesButtonTitle,
                Font = Font.SystemFontOfSize(13),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            // The icon and caption are added on the main thread once the constructor is done, so
            // they appear after the page has been built.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The normal icon is created first and replaced when the tile is off, so only one
                // image is ever added to the row.
                Image buttonImage = new Image
                {
                    Source = "VehicleData_small_small2.png"
                };

                // The vehicle count is read when the queued action runs. With no vehicles, the off
                // icon is shown and ModulesBtn is disabled, so tapping the tile pushes no Modules
                // page.
                if (App.ViewModel.ListOfVehicles.Count < 1)
                {
                    buttonImage = new Image
                    {
                        Source = "VehicleData_small_small2_off.png"
                    };
                    ModulesBtn.IsEnabled = false;
                }

                ModuleStackLayout.Children.Add(buttonImage);
                ModuleStackLayout.Children.Add(ModuleBtnText);
            });
            #endregion

            #region FuelcardBtn
            Button FuelcardBtn = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            StackLayout FuelCardStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };

            Button FuelCardBtnText = new Button
            {
                Text = AppResources._fliapp__MenuItem_FuelCards,
                Font = Font.SystemFontOfSize(13),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            Device.BeginInvokeOnMainThread(() =>
            { 
                Image buttonImage = new Image
                {
                    Source = "FuelCards_small_small2.png"
                };

                // The tile goes off if there are no fuel cards or if the fuel card section is
                // hidden. Either condition alone disables FuelcardBtn.
                if (App.ViewModel.FuelCards.Fuelcards.Count == 0 || App.ViewModel.FuelCards.SectionFuelCardsVisibility == false)
                {
                    buttonImage = new Image
                    {
                        Source = "FuelCards_small_small2_off.png"
                    };
                    FuelcardBtn.IsEnabled = false;
                }

                FuelCardStackLayout.Children.Add(buttonImage);
                FuelCardStackLayout.Children.Add(FuelCardBtnText);
            });
            #endregion

            #region DamageBtn
            Button DamageBtn = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            StackLayout DamageStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };

            Button DamageBtnText = new Button
            {
                Text = AppResources._fliapp__MenuItem_DamageReport,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            Device.BeginInvokeOnMainThread(() =>
            { 
                Image buttonImage = new Image
                {
                    Source = "DamageReport_small_small2.png"
                };

                // Uses the same vehicle-count rule as the modules tile, so the two tiles switch
                // off together.
                if (App.ViewModel.ListOfVehicles.Count < 1)
                {
                    buttonImage = new Image
                    {
                        Source = "DamageReport_small_small2_off.png"
                    };
                    DamageBtn.IsEnabled = false;
                }

                DamageStackLayout.Children.Add(buttonImage);
                DamageStackLayout.Children.Add(DamageBtnText);
            });
            #endregion

            #region documentBtn
            Button docBtn = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            StackLayout DocStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };

            Button DocBtnText = new Button
            {
                Text = AppResources._fliapp__MenuItem_Documents,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            // The documents, driver and password tiles have no off state. Their icon is always the
            // plain one, and their buttons stay enabled.
            Device.BeginInvokeOnMainThread(() =>
            { 
                Image buttonImage = new Image
                {
                    Source = "Documents_small_small2.png"
                };
                DocStackLayout.Children.Add(buttonImage);
                DocStackLayout.Children.Add(DocBtnText);
            });
            #endregion

            #region driverBtn
            // Unlike the first four buttons, this one also sets an Image. At Opacity 0 it is not
            // seen, so the visible icon is the Image added to driverStackLayout.
            Button db = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                Image = new FileImageSource { File = "Driver_small_small2.png" },
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            StackLayout driverStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9,
                BackgroundColor = Color.Transparent
            };

            Button driverTextBtn = new Button
            {
                Text = AppResources._fliapp__MenuItem_Driver,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            Device.BeginInvokeOnMainThread(() =>
            { 
                Image buttonImage = new Image
                {
                    Source = "Driver_small_small2.png"
                };
                driverStackLayout.Children.Add(buttonImage);
                driverStackLayout.Children.Add(driverTextBtn);
            });
            #endregion

            #region PasswordBtn
            // As with the driver button, this Image is hidden by Opacity 0, and the icon shown
            // comes from pwStackLayout.
            Button pwPages = new Button
            {
                Scale = 1,
                BackgroundColor = Color.Transparent,
                Image = new FileImageSource { File = "Password_small_small2.png" },
                HorizontalOptions = LayoutOptions.Fill,
                BorderRadius = 0,
                Opacity = 0
            };

            StackLayout pwStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9,
                BackgroundColor = Color.Transparent
            };

            Button pwTextBtn = new Button
            {
                Text = AppResources.Password,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };
            Device.BeginInvokeOnMainThread(() =>
            { 
                Image buttonImage = new Image
                {
                    Source = "Password_small_small2.png"
                };

                pwStackLayout.Children.Add(buttonImage);
                pwStackLayout.Children.Add(pwTextBtn);
            });

            #endregion

            ModulesBtn.Clicked += (sender, e) =>
            {
                // Pushes onto the app-wide App.Navigation, not onto this page's own Navigation
                // property.
                App.Navigation.PushAsync(new Modules());
            };

            FuelcardBtn.Clicked += (sender, e) =>
            {
                // Sets the shared busy flag before loading. This handler never clears it and
                // pushes no page itself.
                GlobaleVariablen.activityPage.IsBusy = true;
                // Fuel cards are fetched only while the view model reports them unloaded, but
                // loadContent runs on every tap.
                if (App.ViewModel.FuelCards.IsFuelcardsLoaded == false)
                {
                    App.ViewModel.FuelCards.LoadFuelcards();
                }
                App.ViewModel.FuelCards.loadContent();
            };

            pwPages.Clicked += (sender, e) =>
            {
                // Wraps ChangePW in its own NavigationPage before pushing it.
                App.Navigation.PushAsync(new NavigationPage(new ChangePW()));
            };

            docBtn.Clicked += (sender, e) =>
            {
                // The app's own view model, which db.loadDocuments fills offline; this handler
                // pushes no page itself.
                DownloadableDocumentViewModel dl = App.ViewModel.DownloadableDocuments;
                dl.LoadDownloadableDocuments();
            };
            
            db.Clicked += (sender, e) =>
            {             
                // Creates a new DriverViewModel on each tap, unlike the other handlers, which use
                // members of App.ViewModel. Nothing here keeps the instance after LoadDriver is
                // called.
                DriverViewModel tmp = new DriverViewModel();
                tmp.LoadDriver();
            };

            DamageBtn.Clicked += (sender, e) =>
            {              
                // Resets the shared flag to false before BasicInformation is created and pushed.
                GlobaleVariablen.needInvolvePersonPage = false;
                App.Navigation.PushAsync(new BasicInformation());
            };

            // In each cell the tile layout is added first and its button second. The later child
            // is drawn on top, which is what lets the invisible button catch taps. Row 0 holds
            // modules, fuel cards and damage, and row 1 holds documents, driver and password.
            MainBtnGrid.Children.Add(ModuleStackLayout, 0, 0);
            MainBtnGrid.Children.Add(ModulesBtn, 0, 0);

            MainBtnGrid.Children.Add(FuelCardStackLayout, 1, 0);
            MainBtnGrid.Children.Add(FuelcardBtn, 1, 0);

            MainBtnGrid.Children.Add(DamageStackLayout, 2, 0);
            MainBtnGrid.Children.Add(DamageBtn, 2, 0);

            MainBtnGrid.Children.Add(DocStackLayout, 0, 1);
            MainBtnGrid.Children.Add(docBtn, 0, 1);

            MainBtnGrid.Children.Add(driverStackLayout, 1, 1);
            MainBtnGrid.Children.Add(db, 1, 1);

            MainBtnGrid.Children.Add(pwStackLayout, 2, 1);
            MainBtnGrid.Children.Add(pwPages, 2, 1);

            MainBtnGrid.Scale = 1;
            mainLayout.Children.Add(MainBtnGrid);
            headerlayout.Children.Add(FLMobileControl);
            headerlayout.Children.Add(MoreTitle);
            // The grid ends up nested in mainLayout, then mainStackLayoutTextToLogin, then
            // mainStackLayout.
            mainStackLayoutTextToLogin.Children.Add(mainLayout);
            mainStackLayout.Children.Add(mainStackLayoutTextToLogin);
            #endregion
            
            StackLayout PageStack = new StackLayout();
            // The header is added before the button block, so the titles sit above the grid.
            PageStack.Children.Add(headerlayout);
            PageStack.Children.Add(mainStackLayout);
            // The ScrollView lets the header and grid scroll when the screen is too short to show
            // them both.
            Content = new ScrollView { Content = PageStack };
        }
    }
}
