/*
 * Builds a password-change page in code: a header with title and logo, a localized heading, three
 * masked entries for the current, new and confirmed password, and a button that checks them. On a
 * click, each failed check appends a localized line to one message shown in an alert, and only
 * when all checks pass is the change sent through App.ViewModel. When GlobaleVariablen.forgotPW is
 * set, the page also shows an explanation text, and after a successful change it replaces itself
 * with QuickMenu and clears the flag. Entry widths come from GlobaleVariablen.screensizeWidth, so
 * that must be set before the page is built.
 */
using System;
using Xamarin.Forms;

namespace PortableApp
{
    public class ChangePW : ContentPage
    {
        // Inside a page, Resources is VisualElement.Resources; this names the strings class again.
        new class Resources { internal class AppResources : PortableApp.Resources.AppResources { } }
        public ChangePW()
        {
            // Adds one to the shared back-button counter for this page.
            GlobaleVariablen.onBackClose++;
            NavigationPage.SetHasNavigationBar(this, false);
            this.BackgroundImage = "back2.png";

            // Implement Button
            Button changePasswordButton = new Button {
                Text = Resources.AppResources.ChangePassword,
                TextColor = Color.Black
            };

            Image FLI = new Image { Source = "FLI_small_small.png" };
            Label title = new Label{ 
				Text = "FL Mobility Control",
                TextColor = Color.Black
				
			};

            Label titleWhite = new Label{
				Text = Resources.AppResources.ChangePassword,
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(25),
                LineBreakMode = LineBreakMode.WordWrap
				};

            Label label = new Label {
                Text = Resources.AppResources.ChangePasswordPage,
                TextColor = Color.FromHex ("2D79BA")
            };

            Label problemList = new Label { Text = "Your password has been reset and has to be changed now. The new password has to be at least 7 characters in length and can contain any alpha-numeric characters", TextColor = Color.Black };

            Label currentPassword = new Label{
				Text = Resources.AppResources.Password,
                TextColor = Color.FromHex ("2D79BA")
			};

			Entry entryPassword = new Entry {
                TextColor = Color.Black,
				IsPassword = true,
                BackgroundColor = Color.FromHex ("BDBDBD"),
             WidthRequest = GlobaleVariablen.screensizeWidth/3+25
			};

            Label newPassword = new Label
            {
                Text = Resources.AppResources.newPassword,
                TextColor = Color.FromHex("2D79BA")
            };

            // This entry holds the current password: it goes in row 0 beside the Password label
            // and is the value passed to ValidatePassword, while entryPassword holds the new
            // password.
            Entry entryOld = new Entry
            {
                TextColor = Color.Black,
                IsPassword = true,
                BackgroundColor = Color.FromHex ("BDBDBD"),
             WidthRequest = GlobaleVariablen.screensizeWidth/3+25
			};



            Label confirmlabel = new Label{ 
				Text = Resources.AppResources.ConfirmNewPassword,
                TextColor = Color.FromHex ("2D79BA"),
                LineBreakMode = LineBreakMode.WordWrap,
                WidthRequest = GlobaleVariablen.screensizeWidth / 2
			};

			Entry confirmEnt = new Entry {
                TextColor = Color.Black,
				IsPassword = true,
                BackgroundColor = Color.FromHex ("BDBDBD"),
             WidthRequest = GlobaleVariablen.screensizeWidth/3+25,
			};

            Label appVersion = new Label {
                Text = "App Version: \n" + GlobaleVariablen.AppVersion + " " + GlobaleVariablen.cultureCode
            };

            // Change Password Button clicked
            changePasswordButton.Clicked += (e, f) =>
            {

                // Generall variable to check if password is wrong
                bool isPasswordWrong = true;

                // String for Error message
                string errorMessage = "";

                // Checking if password is at least 7 characters
                if (entryPassword.Text == null || entryPassword.Text.Length < 7)
                {
                    isPasswordWrong = false;
                    // A null Text (nothing typed) counts as too short. This first message replaces
                    // the empty string and later ones append, so a 5-character new password that
                    // also differs from the confirmation gives a two-line message.
                    errorMessage = Resources.AppResources._fliapp_NewPassword_LengthMinimum + Environment.NewLine;
                }
                // string.Equals treats two nulls as equal, so two untouched entries pass this
                // check but still fail the length check above.
                if (!string.Equals(entryPassword.Text, confirmEnt.Text))
                {
                    isPasswordWrong = false;
                    errorMessage = errorMessage + Resources.AppResources._fliapp_NewPassword_MustMatchMessage + Environment.NewLine;
                }
                // Old password wrong check
                if (!App.ViewModel.ValidatePassword(entryOld.Text)) {
                    // The current password is checked even when earlier checks failed, so all
                    // problems are reported in one alert.
                    isPasswordWrong = false;
                    errorMessage = errorMessage + Resources.AppResources._fliapp_NewPassword_Invalid + Environment.NewLine;
                }

                if (!isPasswordWrong) {

                    // All collected messages appear in one alert, and the return stops before
                    // anything is sent.
                    DisplayAlert(Resources.AppResources.Error, errorMessage, Resources.AppResources.OK);

                    return;
                }

                // Reached only when all three checks pass; the current and new passwords go to the
                // view model together.
                App.ViewModel.sendChangePassword(entryOld.Text, entryPassword.Text);

                // The task returned by DisplayAlert is not awaited, so the navigation below runs
                // while the alert is still showing.
                DisplayAlert("", Resources.AppResources._fliapp_NewPassword_Changed, Resources.AppResources.OK);
                if (GlobaleVariablen.forgotPW)
                {
                    // In the forgot-password flow this page is popped and QuickMenu pushed in its
                    // place. The flag is then cleared so a ChangePW page opened later neither
                    // shows the reset text nor navigates away.
                    App.Navigation.PopAsync();
                    App.Navigation.PushAsync(new QuickMenu());
                    GlobaleVariablen.forgotPW = false;
                }
               
            };

            StackLayout outerStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 5,
                Spacing = 30

            };

            StackLayout appVersionStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = 10,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };

            Grid changePasswordGrid = new Grid
            {
                Padding = 5
            };

            StackLayout middleStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            StackLayout lineSeperater = new StackLayout
            {
                BackgroundColor = Color.Blue,
                HeightRequest = 1
            };


            StackLayout grayBackgroundSP = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 5
            };


            StackLayout innerStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            // One 60-unit row split into four star units: the title takes three and the logo one.
            Grid imageGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
                    new RowDefinition {
                        Height = new GridLength (60, GridUnitType.Absolute)
                    }
                },
                ColumnDefinitions = {
                    new ColumnDefinition { 
                        Width = new GridLength (3, GridUnitType.Star)

                    },
                    new ColumnDefinition{ 
                        Width = new GridLength(1, GridUnitType.Star)
                    }
                }
            };

            StackLayout headerImage = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start

            };
            imageGrid.Children.Add(title, 0, 0); 
            imageGrid.Children.Add(FLI, 1, 0); 

            headerImage.Children.Add(imageGrid);

            innerStack.Children.Add(headerImage);
            innerStack.Children.Add(titleWhite);




           
            grayBackgroundSP.Children.Add(label);




            // Column 0 holds the labels and column 1 the entries; the rows are current, new and
            // confirmed password.
            changePasswordGrid.Children.Add(currentPassword, 0,0);
            changePasswordGrid.Children.Add(entryOld, 1,0);
            changePasswordGrid.Children.Add(newPassword, 0,1);
            changePasswordGrid.Children.Add(entryPassword, 1,1);
			changePasswordGrid.Children.Add (confirmlabel, 0,2);
			changePasswordGrid.Children.Add (confirmEnt, 1,2);



            appVersionStackLayout.Children.Add(appVersion);



            // The change button sits beside the version text in the bottom, centered row.
            appVersionStackLayout.Children.Add(changePasswordButton);

            outerStackLayout.Children.Add(innerStack);
            outerStackLayout.Children.Add(middleStackLayout);
            outerStackLayout.Children.Add(grayBackgroundSP);
            outerStackLayout.Children.Add(lineSeperater);

            // The reset explanation is added only in the forgot-password flow, between the
            // separator line and the entry grid.
            if (GlobaleVariablen.forgotPW)
            {
                outerStackLayout.Children.Add(problemList);
            }
            outerStackLayout.Children.Add(changePasswordGrid);
            outerStackLayout.Children.Add(appVersionStackLayout);


            // The ScrollView lets the whole form be reached when it is taller than the screen.
            var scrollView = new ScrollView { Content = outerStackLayout };

            Content=scrollView;

            }
    }
}
