namespace LanlaRa
{
    public class App
    {
        /// <summary>
        /// Single centered label; CenterAndExpand fills spare space in both directions.
        /// </summary>
        public static Xamarin.Forms.Page GetMainPage()
        {
            return new Xamarin.Forms.ContentPage
            {
                Content = new Xamarin.Forms.Label
                {
                    Text = "Hello, Forms!",
                    VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand
                }
            };
        }

        /// <summary>
        /// Login form built in code; nothing here reads the entries or handles the button tap, so
        /// it only lays out the controls.
        /// </summary>
        public static Xamarin.Forms.Page GetMainPage2()
        {
            return new Xamarin.Forms.ContentPage
            {
                Content = new Xamarin.Forms.StackLayout
                {
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                    Padding = 50,
                    Spacing = 20,
                    Children = {
                        new Xamarin.Forms.Entry { Placeholder = "Username" },
                        new Xamarin.Forms.Entry { Placeholder = "Password", IsPassword = true },
                        new Xamarin.Forms.Button
                        {
                            Text = "Login",
                            TextColor = Xamarin.Forms.Color.White,
                            BackgroundColor = Xamarin.Forms.Color.FromHex("77D065")
                        },
                    }
                }
            };
        }
    }
}
