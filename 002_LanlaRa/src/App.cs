/*
 * Builds Xamarin.Forms pages in code through two static factories, each returning a new page on
 * every call. GetMainPage shows a centered greeting label. GetMainPage2 stacks a username entry, a
 * masked password entry and a login button.
 */
using Xamarin.Forms;

namespace LanlaRa
{
    public class App
    {
        public static Page GetMainPage()
        {
            return new ContentPage
            {
                Content = new Label
                {
                    Text = "Hello, Forms!",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                },
            };
        }

        /// <summary>
        /// The stack has 50 units of padding on every side and 20 units of spacing between its
        /// three children. It is centered vertically but not expanded.
        /// </summary>
        public static Page GetMainPage2()
        {
            return new ContentPage
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(50),
                    Spacing = 20,
                    VerticalOptions = LayoutOptions.Center,
                    Children = {
                        new Entry {
                            Placeholder = "Username",
                        },

                        new Entry {
                            Placeholder = "Password",
                            IsPassword = true
                        },

                        new Button {
                            Text = "Login",
                            TextColor = Color.White,
                            BackgroundColor = Color.FromHex ("77D065"),
                        },
                    },
                },
            };
        }
    }
}
