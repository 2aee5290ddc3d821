/*
 * Builds the vehicle page in code and lets the user choose the current vehicle. A ListView bound
 * to App.ViewModel.VehicleItems drives the page: tapping a VehicleChooserListItem reveals a hidden
 * Picker of license plates, and tapping a NavigateListItem pushes a new view_update page, also
 * stored in GlobaleVariablen.vu. Choosing a plate in the Picker sets App.ViewModel.CurrentVehicle
 * and hides the Picker again. Construction also increments GlobaleVariablen.onBackClose and sets
 * GlobaleVariablen.activityPage.IsBusy to false once the layout is in place.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PortableApp.Resources;

using PortableApp.ViewModels;
using PortableApp.ViewModels.ListItems;

namespace PortableApp
{
    public class VehicleDataModul : ContentPage
    {
        ListView lv;
        Label title, docTitle, doc;
        Image image;
        StackLayout topleft, topright, line, ground, underground, sl, scrollviewLayout;
        Picker p;

        public VehicleDataModul()
        {
            lv = new ListView();
            title = new Label { Text = "FL Mobility Control", TextColor = Color.Black };
            docTitle = new Label { Text = AppResources._fliapp__MenuItem_Vehicle, TextColor = Color.White, Font = Font.SystemFontOfSize(25)};
            doc = new Label { Text = AppResources.VehicleModuleHeading, TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };
            image = new Image { Source = "Vehicle_small_small.png" };
            // Sizes are taken from GlobaleVariablen's screen dimensions. ground and
            // scrollviewLayout split the height into 9 and 31 fortieths.
            topleft = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 5, WidthRequest = GlobaleVariablen.screensizeWidth / 2 };
            topright = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.EndAndExpand };
            line = new StackLayout { HeightRequest = 1, BackgroundColor = Color.Blue };
            ground = new StackLayout {Orientation = StackOrientation.Horizontal, HeightRequest = GlobaleVariablen.screensizeHeigh/40 * 9};
            underground = new StackLayout { Padding = new Thickness(5, 10, 5, 5) };
            sl = new StackLayout { Padding = 10 };
            scrollviewLayout = new StackLayout { HeightRequest = GlobaleVariablen.screensizeHeigh / 40 * 31, IsClippedToBounds = true };
            p = new Picker { BackgroundColor = Color.Gray, Opacity = 0.6 };

            GlobaleVariablen.onBackClose++;

            lv.ItemsSource = App.ViewModel.VehicleItems;
            DataTemplate cell = new DataTemplate(typeof(ActiveTextCell));
            lv.ItemTemplate = cell;

            // The Picker starts hidden and disabled; only a tap on the chooser list item shows it.
            p.IsEnabled = false;
            p.IsVisible = false;
            // Dispatches on the exact runtime type of the tapped item, so subclasses of these item
            // types match neither branch and the tap does nothing.
            lv.ItemTapped += (sender, e) =>
            {
                Type t = e.Item.GetType();
                if (t == typeof(PortableApp.ViewModels.ListItems.VehicleChooserListItem))
                {
                    this.p.IsEnabled = true;
                    this.p.IsVisible = true;
                }
                else if (t == typeof(PortableApp.ViewModels.ListItems.NavigateListItem))
                {
                    GlobaleVariablen.vu = new view_update();
                    App.Navigation.PushAsync(GlobaleVariablen.vu);
                }
                
            };

            // Index 0 is a prompt entry, and vehicles follow in ListOfVehicles order, so Picker
            // index i+1 corresponds to vehicle i.
            p.Items.Add(AppResources._fliapp_PleaseChooseYourVehicle);
            for (int i = 0; i < App.ViewModel.ListOfVehicles.Count; i++)
            {
                p.Items.Add(App.ViewModel.ListOfVehicles[i].LicensePlateNumber);
            }
            // Setting the index before attaching the handler keeps this initial selection from
            // running the lookup.
            p.SelectedIndex = 0;
            p.SelectedIndexChanged += (object senderO, EventArgs e) =>
            {
                Picker s = (Picker)senderO;                

                // Matches by plate text, not by index. The loop does not stop at a match, so with
                // duplicate plates the last matching vehicle becomes current. Choosing the prompt
                // entry matches nothing and leaves the Picker visible.
                for (int i = 0; i < App.ViewModel.ListOfVehicles.Count; i++)
                {
                    if (s.Items[s.SelectedIndex] == App.ViewModel.ListOfVehicles[i].LicensePlateNumber)
                    {
                        App.ViewModel.CurrentVehicle = App.ViewModel.ListOfVehicles[i];
                        this.p.IsEnabled = false;
                        this.p.IsVisible = false;
                    }
                }
            };           

            BackgroundImage = "back2.png";
            NavigationPage.SetHasNavigationBar(this, false);

            StackLayout pictoLayout = new StackLayout{Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Start};
            StackLayout titles = new StackLayout{Orientation = StackOrientation.Vertical};

            // One 60-unit row, with the title taking three quarters of the width and the image one
            // quarter.
            var x = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = new GridLength(60, GridUnitType.Absolute) }
                },
                ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
            };

            x.Children.Add(title, 0, 0);
            x.Children.Add(image, 1, 0);

            pictoLayout.Children.Add(x);
            titles.Children.Add(pictoLayout);
            titles.Children.Add(docTitle);

            underground.Children.Add(titles);  
          
            // The Picker is added only when vehicles exist. Without vehicles, tapping the chooser
            // item makes visible a Picker that is not in the layout, so nothing appears.
            if (App.ViewModel.ListOfVehicles.Count > 0)
            {
                sl.Children.Add(p);
            }
                       
            sl.Children.Add(lv);
            var scrollv = new ScrollView();
            // The list area gets 45 units per item, for example 4 items give a request of 180,
            // which the surrounding ScrollView scrolls when it exceeds the fixed area.
            int min = App.ViewModel.VehicleItems.Count * 45;
            sl.HeightRequest = min;
            scrollv.Content = sl;
            scrollv.IsClippedToBounds = true;
            scrollviewLayout.Children.Add(scrollv);
            underground.Children.Add(doc);
            underground.Children.Add(line);
            underground.Children.Add(scrollviewLayout);
            underground.IsClippedToBounds = true;

            // Clears the busy indicator of the shared activity page once this page's content is
            // ready.
            GlobaleVariablen.activityPage.IsBusy = false;
            Content = underground;

           
        }

        void lc(object sender, ItemTappedEventArgs e)
        {
            Type t = e.Item.GetType();
            if (t == typeof(PortableApp.ViewModels.ListItems.VehicleChooserListItem))
            {
                this.p.IsEnabled = true;
                this.p.IsVisible = true;
            }
            else if (t == typeof(PortableApp.ViewModels.ListItems.NavigateListItem))
            {
                App.Navigation.PushAsync(new view_update());
            }
        }

        void ld(object senderO, EventArgs e)
        {
            Picker s = (Picker)senderO;

            for (int i = 0; i < App.ViewModel.ListOfVehicles.Count; i++)
            {
                if (s.Items[s.SelectedIndex] == App.ViewModel.ListOfVehicles[i].LicensePlateNumber)
                {
                    App.ViewModel.CurrentVehicle = App.ViewModel.ListOfVehicles[i];
                    this.p.IsEnabled = false;
                    this.p.IsVisible = false;
                }
            }
        }
    }
}
