/*
 * Shows only a cancel button on a black background. The button pops the current modal through the
 * shared App navigation and clears the global modal flag.
 */
using Xamarin.Forms;
using PortableApp.Resources;

namespace PortableApp
{
    public class LoadingDeletedPic : ContentView
    {
        public LoadingDeletedPic()
        {
            var main = new StackLayout() { BackgroundColor = Color.Black };
            var button = new Button()
            {
                Text = AppResources.Cancel,
                Opacity = 1,
                BackgroundColor = Color.FromHex("005eac"),
                HeightRequest = 50,
                TextColor = Color.White
            };

            // The pop is not awaited, so the flag is cleared right after the pop has started.
            button.Clicked += (sender, e) =>
            {
                App.Navigation.PopModalAsync();
                GlobaleVariablen.modalActive = false;
            };
            
            main.Children.Add(button);
            Content = main;

        }
    }
}
