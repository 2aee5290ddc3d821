/*
 * Builds a code-only Xamarin.Forms start page with a header and a three-by-two grid of six menu
 * tiles. Each tile is an image-and-caption layout with an invisible button stacked in the same
 * grid cell. The constructor first records the page and its binding context in the shared
 * GlobaleVariablen state. It then builds the layouts and queues each tile's image onto the main
 * thread. Two tiles are greyed out and disabled, depending on a feature flag and on whether any
 * vehicle exists. Tile taps load data or push pages through App.Navigation, and the appearing and
 * disappearing overrides keep the shared mainMenuActive flag in step with the page's visibility.
 */
using System;
using LanlaRa;
using LanlaRa.ViewModels;
using Xamarin.Forms;
using PortableApp;
using PortableApp.ViewModels;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using PortableApp.Resources;


namespace PortableApp
{
    /// <summary>
    /// The whole page is composed in the constructor; the constructor does not call
    /// InitializeComponent.
    /// </summary>
    public class QuickMenu : ContentPage
    {
        public QuickMenu()
        {
            // The shared state is written before any control is built; each new QuickMenu replaces
            // the instance stored in GlobaleVariablen.qm.
            GlobaleVariablen.onBackClose = 0;
            GlobaleVariablen.qm = this;
            // The binding context is the shared activity page, the same object whose IsBusy flag
            // several tile handlers set to true.
            BindingContext = GlobaleVariablen.activityPage;
            // Hides the bar only when this page is hosted in a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);


            var headerLabel = new Label
            {
                Text = "FL Mobility Control",
                Font = Font.SystemFontOfSize(38),
                TextColor = Color.White
            };

            var welcome_Title = new Label
            {
                Text = AppResources._fliapp__QuickMenu_WelcomeTitle,
                Font = Xamarin.Forms.Font.SystemFontOfSize(38),
                TextColor = Color.White
            };

            BackgroundImage = "QuickMenuBackground.png";

            // EndAndExpand takes the leftover vertical space and pushes the grid toward the
            // bottom, under the header.
            var menuButttonslayout = new StackLayout
            {
                Padding = 2,
                VerticalOptions = LayoutOptions.EndAndExpand,
            };

            var gridLayout = new StackLayout
            {
                Padding = 2,
                Spacing = 0,
                VerticalOptions = LayoutOptions.End
            };

            var headerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0, 50, 0, 0)
            };

            var gridContainer = new StackLayout();


            // Two equal star rows and three equal star columns give six cells of the same size,
            // one per tile.
            var grid = new Grid { VerticalOptions = LayoutOptions.End };
            grid.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                };

            grid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                };

            // Opacity 0 keeps this button invisible while it still covers the tile; the Clicked
            // handlers below are attached to these overlay buttons, never to the caption controls.
            var serviceSuppBtn = new Button
            {
                Scale = 0.9,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                BorderRadius = 0,
                Opacity = 0
            };

            var serviceSupplierLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };
            // The caption is a Button with no Clicked handler of its own; taps on the tile are
            // handled by the overlay button stacked above it.
            var service_btn_txt = new Button
            {
                Text = AppResources._fliapp__MenuItem_Contacts,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.Black,
                BackgroundColor = Color.Transparent
            };

            var mileageBtn = new Button
            {
                Scale = 1,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                BorderRadius = 0,
                Opacity = 0
            };

            var milageLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                BackgroundColor = Color.Transparent,
                Scale = 0.9
            };
            var milage_btn_txt = new Button
            {
                Text = AppResources._fliapp__MenuItem_UpdateMileage,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.Black,
                BackgroundColor = Color.Transparent,
                BorderWidth = 0
            };

            var emergencyBtn = new Button
            {
                Scale = 1,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                BorderRadius = 0,
                Opacity = 0
            };

            // Unlike the other tiles, the emergency layout spaces its image and caption 15 units
            // apart and uses a Label as the caption.
            var emergencyLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                Spacing = 15,
                Padding = 0,
                Scale = 0.9
            };
            var emergency_btn_txt = new Label
            {
                Text = AppResources._fliapp__QuickMenu_EmergencyCall,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Center
            };

            var messagesBtn = new Button
            {
                Scale = 1,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                BorderRadius = 0,
                Opacity = 0
            };

            var messagesLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };
            var messages_btn_txt = new Button
            {
                Text = AppResources.MessagesPage,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };

            var faqBtn = new Button
            {
                Scale = 1,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                BorderRadius = 0,
                Opacity = 0
            };

            var faqLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };
            var faq_btn_txt = new Button
            {
                Text = AppResources._fliapp__MenuItem_SearchFAQ,
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black,
                BorderRadius = 0
            };

            var otherPagesBtn = new Button
            {
                Scale = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                BorderRadius = 0,
                Opacity = 0
            };

            // This is the only tile layout with a white rather than a transparent background.
            var otherPagesLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = 0,
                Scale = 0.9
            };

            var otherPages_btn_txt = new Button
            {
                Text = AppResources._fliapp__QuickMenu_MoreButtonTitle,
                Font = Font.SystemFontOfSize(14),
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Black
            };



            // The image and caption are added on the main thread once the constructor is done, so
            // they appear after the grid is built. The image always goes first, which puts it to the
            // left of the caption in the horizontal layout.
            Device.BeginInvokeOnMainThread(() =>
            {
                Image serviceSuppImg = new Image
                {
                    Source = "ImportantContacts_small_small2.png"
                };
                // If the feature check returns false, the greyed "_off" image replaces the normal
                // one and the overlay button is disabled, so its Clicked handler cannot run.
                if(!CommonViewManagementFunctions.GetVisibilty4Feature("ServiceSuppliersVisibility"))
                {
                    serviceSuppImg = new Image
                    {
                        Source = "ImportantContacts_small_small2_off.png"
                    };
                    serviceSuppBtn.IsEnabled = false;
                }
                serviceSupplierLayout.Children.Add(serviceSuppImg);
                serviceSupplierLayout.Children.Add(service_btn_txt);
            });
            // Resets the More caption to its resource text, marks the activity page busy and
            // starts loading services into a new WalletCardViewModel; this handler pushes no page
            // itself.
            serviceSuppBtn.Clicked += (e, f) =>{
                    otherPages_btn_txt.Text = AppResources._fliapp__QuickMenu_MoreButtonTitle;
                    GlobaleVariablen.activityPage.IsBusy = true;
                    var model = new WalletCardViewModel();
                    model.LoadServices();
            };      
            Device.BeginInvokeOnMainThread(() =>
            {
                Image update_km_img = new Image
                {
                    Source = "UpdateMileage_small_small2.png"
                };
                // The count is read when the queued action runs, not when the constructor starts.
                // For example, with 0 vehicles the tile shows the off image and disables the
                // button, while 1 or more keeps it active.
                if (!(App.ViewModel.ListOfVehicles.Count >= 1))
                {
                    update_km_img = new Image
                    {
                        Source = "UpdateMileage_small_small2_off.png"
                    };
                    mileageBtn.IsEnabled = false;
                 
                }
                milageLayout.Children.Add(update_km_img);
                milageLayout.Children.Add(milage_btn_txt);
            });
            // A new view_update is stored in GlobaleVariablen.vu before it is pushed, so shared
            // code can reach the current instance. PushAsync is not awaited, so the handler
            // returns before navigation completes.
            mileageBtn.Clicked += (e, f) =>
            {
                GlobaleVariablen.activityPage.IsBusy = true;
                GlobaleVariablen.vu = new view_update();
                App.Navigation.PushAsync(GlobaleVariablen.vu);
            };

            // The emergency tile has no enable check and is always shown with its image and active
            // button.
            Device.BeginInvokeOnMainThread(() =>
            {
                var emergencyImage = new Image
                {
                    Source = "ImportantContactsRed_small_small.png",
                };
                emergencyLayout.Children.Add(emergencyImage);
                emergencyLayout.Children.Add(emergency_btn_txt);
            });
            // The work runs in the async EmergencyClicked so the handler can wait for the
            // confirmation dialog.
            emergencyBtn.Clicked += (e, f) => EmergencyClicked();

            Device.BeginInvokeOnMainThread(() =>
            {
                var messageImage = new Image
                {
                    Source = "Tickets_small_small2.png",
                };
                messagesLayout.Children.Add(messageImage);
                messagesLayout.Children.Add(messages_btn_txt);
            });
            // Marks the activity page busy and reloads tickets on the shared view model with the
            // argument true; this handler pushes no page.
            messagesBtn.Clicked += (e, f) => 
            {
                GlobaleVariablen.activityPage.IsBusy = true;
                App.ViewModel.Tickets.LoadTickets(true);
            };

            Device.BeginInvokeOnMainThread(() =>
            {
                var faqImage = new Image
                {
                    Source = "Search_small_small2.png",

                };
                faqLayout.Children.Add(faqImage);
                faqLayout.Children.Add(faq_btn_txt);
            });
            // A fresh FAQViewModel replaces the shared one on every tap before loading starts, and
            // then the FAQs page is pushed.
            faqBtn.Clicked += (e, f) =>
            {
                GlobaleVariablen.activityPage.IsBusy = true;
                App.ViewModel.FAQ = new FAQViewModel();
                App.ViewModel.FAQ.LoadFAQs();
                App.Navigation.PushAsync(new FAQs());
            };

            Device.BeginInvokeOnMainThread(() =>
            {
                var moreSettingsImage = new Image
                {
                    Source = "More_small_small2.png"
                };
                otherPagesLayout.Children.Add(moreSettingsImage);
                otherPagesLayout.Children.Add(otherPages_btn_txt);
            });
            // Passes this page's Title to OtherPages; the constructor never assigns Title.
            otherPagesBtn.Clicked += (e, f) => App.Navigation.PushAsync(new OtherPages(Title));


            // In each cell the layout is added before its button, so the button sits above it in
            // z-order and covers it; reversing the pair would put the visible layout on top of the
            // invisible button.
            grid.Children.Add(serviceSupplierLayout, 0, 0);
            grid.Children.Add(serviceSuppBtn, 0, 0);
            grid.Children.Add(milageLayout, 1, 0);
            grid.Children.Add(mileageBtn, 1, 0);
            grid.Children.Add(emergencyLayout, 2, 0);
            grid.Children.Add(emergencyBtn, 2, 0);

            grid.Children.Add(messagesLayout, 0, 1);
            grid.Children.Add(messagesBtn, 0, 1);
            grid.Children.Add(faqLayout, 1, 1);
            grid.Children.Add(faqBtn, 1, 1);
            grid.Children.Add(otherPagesLayout, 2, 1);
            grid.Children.Add(otherPagesBtn, 2, 1);

            grid.Scale = 1;
            // The nesting gridContainer inside gridLayout inside menuButttonslayout carries the
            // padding and end alignment set on those layouts.
            gridContainer.Children.Add(grid);
            headerLayout.Children.Add(headerLabel);
            headerLayout.Children.Add(welcome_Title);
            gridLayout.Children.Add(gridContainer);
            menuButttonslayout.Children.Add(gridLayout);

            // The header is added before the buttons so it stays at the top; the scroll view
            // around this layout lets the whole menu scroll when the screen is shorter than its
            // content.
            var menuLayout = new StackLayout();
            menuLayout.Children.Add(headerLayout);
            menuLayout.Children.Add(menuButttonslayout);
           

            // buildup the main scroll view
            Content = new ScrollView { Content = menuLayout };
        }
        /// <summary>
        /// Shows a confirmation alert; DisplayAlert returns true only for the accept button, and
        /// only then is the tel: URI opened to start a call. Because the method is async void, the
        /// click handler that calls it cannot observe exceptions thrown here.
        /// </summary>
        async void EmergencyClicked()
        {
            var result = await DisplayAlert("", AppResources._fliapp_EmergencyNumber, AppResources.OK, AppResources.Cancel);
            if (result)
            {
                Device.OpenUri(new Uri("tel:112"));
            }
        }

        /// <summary>
        /// Base handling runs first, and then the shared flag marks the menu as the visible page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GlobaleVariablen.mainMenuActive = true;
        }

        /// <summary>
        /// The flag is cleared whenever this page stops being shown, including when a tile pushes
        /// another page on top, until OnAppearing sets it again.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            GlobaleVariablen.mainMenuActive = false;
        }


        /// <summary>
        /// Loads the XAML associated with the QuickMenu type into this instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(QuickMenu));
        }
    }
}
