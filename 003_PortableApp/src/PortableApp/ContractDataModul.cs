/*
 * Builds a page that lists the shared view model's contract items and contract service items in
 * two ListViews, and shows each section only when its visibility flag on App.ViewModel is set. A
 * picker of vehicle license plates starts hidden. Tapping a VehicleChooserListItem row shows it,
 * and picking a plate stores that vehicle in App.ViewModel.CurrentVehicle and hides the picker
 * again. The whole layout is built once in the constructor, which also increments
 * GlobaleVariablen.onBackClose and clears the busy flag on GlobaleVariablen.activityPage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using PortableApp.ViewModels;
using PortableApp.ViewModels.ListItems;
using DriverDS;
using Xamarin.Forms.Internals;



namespace PortableApp
{
    public class ContractDataModul : ContentPage
    {

        ListView lv = new ListView();
        ListView vertragsbestandteile = new ListView();

        /// <summary>
        /// Kept as a field rather than a local so the tap handler and the selection handler can
        /// both show and hide the same picker.
        /// </summary>
        Picker p = new Picker { BackgroundColor = Color.Gray, Opacity = 0.6};
        public ContractDataModul()
        {
            // Raised by one for every page built, and nothing in this class lowers it again.
            GlobaleVariablen.onBackClose++;
            lv.ItemsSource = App.ViewModel.ContractItems;
            #region Template binden auf die ListView
                var cellTemplate = new DataTemplate(typeof(ActiveTextCell));
            lv.ItemTemplate = cellTemplate;
            #endregion


            vertragsbestandteile.ItemsSource = App.ViewModel.ContractServicesItems;
            #region Template binden auf die ListView
            var cellTemplate2 = new DataTemplate(typeof(ActiveTextCell));
            vertragsbestandteile.ItemTemplate = cellTemplate2;
            #endregion

            StackLayout sl = new StackLayout
            {
                Padding = new Thickness(5, 10, 5, 5),
                Spacing = 20
            };

            StackLayout s = sl;

            // The background is queued onto the main thread, so it is applied after the
            // constructor returns rather than during it.
            Device.BeginInvokeOnMainThread(() => { BackgroundImage = "back2.png"; });
            NavigationPage.SetHasNavigationBar(this, false);
            var title3 = new Label() { Text = "FL Mobility Control", TextColor = Color.Black };
            var headline = new Label() { Text = PortableApp.Resources.AppResources.ContractModuleHeading, TextColor = Color.White, Font = Font.SystemFontOfSize(25), LineBreakMode = LineBreakMode.WordWrap,};
            var headline2 = new Label() { Text = PortableApp.Resources.AppResources.ContractModuleHeading, TextColor = Color.Black, Font = Font.SystemFontOfSize(20)};
            var headline3 = new Label() { Text = PortableApp.Resources.AppResources.ContractServiceModuleHeading, TextColor = Color.Black, Font = Font.SystemFontOfSize(20) };

            var imgIcon = new Image() { Source = "Contract_small_small.png" };
            StackLayout suchfeldΑwidth = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 5, Spacing = 35, WidthRequest = GlobaleVariablen.screensizeWidth/2 };
            StackLayout seperator1 = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions=LayoutOptions.EndAndExpand };
            StackLayout line1 = new StackLayout { HeightRequest = 1, BackgroundColor = Color.Blue };
            StackLayout line2 = new StackLayout { HeightRequest = 1, BackgroundColor = Color.Blue };
            StackLayout seperator2 = new StackLayout { Orientation = StackOrientation.Horizontal, HeightRequest = GlobaleVariablen.screensizeHeigh / 3 };
            StackLayout sl2 = new StackLayout { Padding = 10 };
            StackLayout middle = new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand };
            StackLayout middle2 = new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand };
            p.IsEnabled = false;
            p.IsVisible = false;
            // The test compares exact runtime types, so a subclass of VehicleChooserListItem would
            // not show the picker.
            lv.ItemTapped += (sender, e) =>
            {
                if (e.Item.GetType() == typeof(VehicleChooserListItem))
                {
                    p.IsEnabled = true; 
                    p.IsVisible = true;
                }

            };
            // The prompt takes index 0, so the plate of ListOfVehicles[i] sits at picker index i +
            // 1.
            p.Items.Add(PortableApp.Resources.AppResources._fliapp_PleaseChooseYourVehicle);
            for (int i=0; i < App.ViewModel.ListOfVehicles.Count; i++)
            {
                p.Items.Add((App.ViewModel.ListOfVehicles[i] as VehicleShortInfo).LicensePlateNumber);
            }
            // Set before the SelectedIndexChanged handler is attached, so this initial selection
            // does not run it.
            p.SelectedIndex = 0;
            p.SelectedIndexChanged += (senderO, e) =>
            {
                var selection = (Picker)senderO;
                for (var i = 0; i < App.ViewModel.ListOfVehicles.Count; i++)
                {
                    // Items are matched by plate text, not by index. Picking the prompt matches no
                    // vehicle and leaves the picker visible. If two vehicles share a plate, the
                    // loop keeps going and the last one wins.
                    if (selection.Items[selection.SelectedIndex] == (App.ViewModel.ListOfVehicles[i] as VehicleShortInfo).LicensePlateNumber)
                    {
                        App.ViewModel.CurrentVehicle = App.ViewModel.ListOfVehicles[i];
                        p.IsEnabled = false;
                        p.IsVisible = false;
                    }
                }
            };

            StackLayout seperator3 = new StackLayout { Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Start };
            StackLayout sl12 = new StackLayout { Orientation = StackOrientation.Vertical };
            // A single 60-unit row with star columns 3:1, which gives the title three quarters of
            // the width and the icon one quarter.
            Grid grid1 = new Grid { VerticalOptions = LayoutOptions.Start, RowDefinitions = { new RowDefinition { Height = new GridLength(60) } }, ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } } };
            Grid grid = grid1;
            grid.Children.Add(title3, 0, 0);
            grid.Children.Add(imgIcon, 1, 0);

            seperator3.Children.Add(grid);
            sl12.Children.Add(seperator3);
            sl12.Children.Add(headline);
            sl2.Children.Add(sl12);
            middle.Children.Add(lv);
            middle2.Children.Add(vertragsbestandteile);

            if (App.ViewModel.SectionContractDetailsVisibility)
            {
                s.Children.Add(headline2);
                s.Children.Add(line1);
                // The picker is added only when vehicles exist, because otherwise it would hold
                // just the prompt.
                if (App.ViewModel.ListOfVehicles.Count > 0)
                {
                    s.Children.Add(p);
                }
                s.Children.Add(middle);
            }
            if (App.ViewModel.SectionContractServicesVisibility)
            {
                s.Children.Add(headline3);
                s.Children.Add(line2);
                s.Children.Add(middle2);
            }
            StackLayout stackLayout = new StackLayout();
            ScrollView scrollView = new ScrollView();
            // The height is estimated at 48 units per row of both lists plus 150. For example, 5
            // contract items and 3 services give 8 * 48 + 150 = 534. Both counts are used even
            // when one section is hidden.
            s.HeightRequest = (App.ViewModel.ContractItems.Count + App.ViewModel.ContractServicesItems.Count) * 48 + 150;
            scrollView.Content = s;
            scrollView.IsClippedToBounds = true;
            stackLayout.Children.Add(scrollView);
            sl2.Children.Add(stackLayout);
            // Turns off the busy indicator once the layout has been built.
            GlobaleVariablen.activityPage.IsBusy = false;
            // The final tree is sl2, which holds the header block sl12 and then a StackLayout
            // wrapping the ScrollView around s.
            Content = sl2;
        }
    }
}
