using Xamarin.Forms;

namespace PortableApp
{
    /// <summary>
    /// The app's first page, laid out like the sketch in LanlaRa.App.GetMainPage2. Logging in
    /// hands over to App.ViewModel, whose view models push the pages that follow.
    /// </summary>
    public class Login : ContentPage
    {
        public Login()
        {
            // Read by the rest of the app and set nowhere else.
            App.Navigation = Navigation;
            GlobaleVariablen.activityPage = this;
            GlobaleVariablen.currentContentPage = this;

            Entry username = new Entry { Placeholder = "Username", Text = GlobaleVariablen.db.getSavedUsername() };
            Entry password = new Entry { Placeholder = "Password", IsPassword = true, Text = "" };
            Switch savePassword = new Switch { IsToggled = GlobaleVariablen.db.isPasswordSaved() };
            if (savePassword.IsToggled)
            {
                password.Text = GlobaleVariablen.db.getSavedPassword();
            }

            Button login = new Button
            {
                Text = "Login",
                TextColor = Color.White,
                BackgroundColor = Color.FromHex("77D065")
            };
            Button forgotPassword = new Button { Text = "Forgot password?" };

            login.Clicked += (sender, e) =>
            {
                // LoginCompleted and every later request read the credentials from here.
                GlobaleVariablen.username = username.Text;
                GlobaleVariablen.password = password.Text;
                App.ViewModel.Login(username.Text, password.Text, savePassword.IsToggled);
            };
            forgotPassword.Clicked += (sender, e) =>
            {
                App.ViewModel.ResetPassword(username.Text);
            };

            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = 50,
                Spacing = 20,
                Children = {
                    username,
                    password,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { new Label { Text = "Save password", VerticalOptions = LayoutOptions.Center }, savePassword }
                    },
                    login,
                    forgotPassword
                }
            };
        }
    }
}
