/*
 * Shows a damage-report page that lists up to three opposing drivers and three witnesses as
 * buttons, or an empty-section text for either group when its constructor flag is false. Each
 * button pushes a details page for its slot index 0, 1 or 2. The forward arrow pushes
 * DamageDetails, and the back arrow pops this page. The constructor increments the shared
 * GlobaleVariablen.damageReportClose counter and the back arrow decrements it. Button captions are
 * filled from GlobaleVariablen.dr whenever the page appears and whenever any Page publishes a
 * "popped" message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace PortableApp
{
    public class InvolvedPersons : ContentPage
    {
        // Inside a page, Resources is VisualElement.Resources; this names the strings class again.
        new class Resources { internal class AppResources : PortableApp.Resources.AppResources { } }

        /// <summary>
        /// All six buttons start with no text; the appearing and "popped" handlers later set their
        /// captions from the report's names.
        /// </summary>
        Button One_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor = Color.Black };
        Button Two_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor = Color.Black };
        Button Three_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor = Color.Black };
        Button OneWitnesses_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor = Color.Black};
        Button TwoWitnesses_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor = Color.Black};
        Button ThreeWitnesses_btn = new Button { BackgroundColor = Color.Gray.MultiplyAlpha(0.7), HeightRequest = 40, Font = Font.SystemFontOfSize(18), TextColor=Color.Black };

        Label damageRe = new Label { Text = Resources.AppResources._fliapp__MenuItem_DamageReport, TextColor = Color.Black };

        Image image = new Image { Source = "Kreise42.png" };
        Image imageButtonBackward = new Image { Source = "BackButton_small.png" };
        Image imageButtonForward = new Image { Source = "ForwardButton_small.png" };


        Label title = new Label { Text = Resources.AppResources._fliapp_DamageReport_Page2_Headline, TextColor = Color.White, Font = Font.SystemFontOfSize(25) };
        Label oppDrivers = new Label { Text = Resources.AppResources._fliapp_DamageReport_Page2_Headline1_OpposingDrivers, TextColor = Color.Black };
        Label witnessesLabel = new Label { Text = Resources.AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Witnesses_Headline, TextColor = Color.Black };
        /// <summary>
        /// none and none2 are separate instances because a Xamarin.Forms view can have only one
        /// parent, and both may be shown at once. The same holds for the two sets of number labels.
        /// </summary>
        Label none = new Label { Text = Resources.AppResources._fliapp_DamageReport_Page2_EmptySectionText, TextColor = Color.Black };
        Label none2 = new Label { Text = Resources.AppResources._fliapp_DamageReport_Page2_EmptySectionText, TextColor = Color.Black };

        Label numberOne = new Label { Text = "1:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };
        Label numberTwo = new Label { Text = "2:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };
        Label numberThree = new Label { Text = "3:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };

        Label number1 = new Label { Text = "1:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };
        Label number2 = new Label { Text = "2:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };
        Label number3 = new Label { Text = "3:", TextColor = Color.Black, Font = Font.SystemFontOfSize(15) };

        /// <summary>
        /// Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
        /// </summary>
        StackLayout underground = new StackLayout { Padding = Device.OnPlatform(new Thickness(25, 25, 25, 25), new Thickness(15, 25, 25, 15), new Thickness(15, 5, 25, 15)), Spacing = 10 };
        StackLayout ground = new StackLayout { Padding = Device.OnPlatform(new Thickness(10, 10, 10, 10), new Thickness(10, 10, 10, 10), new Thickness(10, 5, 10, 10)), Spacing = 20, BackgroundColor = Color.White.MultiplyAlpha(0.6) };


        Grid gridOpposingDrivers = new Grid { };
        Grid gridWitnesses = new Grid { };

        StackLayout imageLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions=LayoutOptions.Center,Spacing=25 };

        bool opposingDrivers;
        bool witnesses;

        /// <summary>
        /// The flags are stored before InitializeComponent because it reads them to choose grid or
        /// placeholder. The subscription is keyed to this page and accepts "popped" from any Page
        /// sender.
        /// </summary>
        public InvolvedPersons(bool opposingDrivers, bool witnesses)
        {
			GlobaleVariablen.damageReportClose++;
            // The background assignment is posted to the main-thread queue rather than run inline
            // in the constructor.
            Device.BeginInvokeOnMainThread(() => { BackgroundImage = "back2.png"; });
            this.opposingDrivers = opposingDrivers;
            this.witnesses = witnesses;
            InitializeComponent();
            Content = new ScrollView { Content = underground };

            MessagingCenter.Subscribe<Page>(this, "popped", OnPageAppearing);
        }

        /// <summary>
        /// Builds the layout once from the constructor. Each grid row puts a number label in column
        /// 0 and a button in column 1. The button spans 40 columns so it fills the remaining width.
        /// The order of adds fixes the on-screen order: arrows, menu label, title, then the white
        /// panel with the drivers heading, the drivers section, the witnesses heading and the
        /// witnesses section. The details pages receive the localized driver or witness caption and
        /// a zero-based slot index.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);


			string text = Resources.AppResources._fliapp_DamageReport_Page2_InvolvedPerson_OtherDriver;
			string text2 = Resources.AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Witness;

            gridOpposingDrivers.Children.Clear();
            gridWitnesses.Children.Clear();

            underground.Children.Clear();


			gridOpposingDrivers.Children.Add(numberOne, 0, 0);
			gridOpposingDrivers.Children.Add(One_btn, 1, 0);
            Grid.SetColumnSpan(One_btn, 40);

			gridOpposingDrivers.Children.Add(numberTwo, 0, 1);
			gridOpposingDrivers.Children.Add(Two_btn, 1, 1);
            Grid.SetColumnSpan(Two_btn, 40);

			gridOpposingDrivers.Children.Add(numberThree, 0, 2);
			gridOpposingDrivers.Children.Add(Three_btn, 1, 2);
            Grid.SetColumnSpan(Three_btn, 40);

			gridWitnesses.Children.Add(number1, 0, 0);
			gridWitnesses.Children.Add(OneWitnesses_btn, 1, 0);
            Grid.SetColumnSpan(OneWitnesses_btn, 40);

			gridWitnesses.Children.Add(number2, 0, 1);
			gridWitnesses.Children.Add(TwoWitnesses_btn, 1, 1);
            Grid.SetColumnSpan(TwoWitnesses_btn, 40);

			gridWitnesses.Children.Add(number3, 0, 2);
			gridWitnesses.Children.Add(ThreeWitnesses_btn, 1, 2);
            Grid.SetColumnSpan(ThreeWitnesses_btn, 40);

			imageLayout.Children.Add(imageButtonBackward);
			imageLayout.Children.Add(image);
			imageLayout.Children.Add(imageButtonForward);

			underground.Children.Add(imageLayout);

			underground.Children.Add(damageRe);

			underground.Children.Add(title);

			ground.Children.Add(oppDrivers);
			underground.Children.Add(ground);

            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => { 
				App.Navigation.PushAsync(new DamageDetails(GlobaleVariablen.needInvolvePersonPage));	 
			};
            imageButtonForward.GestureRecognizers.Add(tap);


            var tap2 = new TapGestureRecognizer();
            tap2.Tapped += (sender, e) => {
				GlobaleVariablen.damageReportClose--;
				App.Navigation.PopAsync();	
			};
            imageButtonBackward.GestureRecognizers.Add(tap2);
			


            if (opposingDrivers)
            {
                ground.Children.Add(gridOpposingDrivers);
            }
            else
            {
                ground.Children.Add(none);
            }

            ground.Children.Add(witnessesLabel);

            if (witnesses)
            {
                ground.Children.Add(gridWitnesses);
            }
            else
            {
                ground.Children.Add(none2);
            }

			One_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new InvolvedPersonsDetails(text, 0))); };
			Two_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new InvolvedPersonsDetails(text, 1))); };
			Three_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new InvolvedPersonsDetails(text, 2))); };

			OneWitnesses_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new WitnessesDetails(text2, 0))); };
			TwoWitnesses_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new WitnessesDetails(text2, 1))); };
			ThreeWitnesses_btn.Clicked += (e, f) => { App.Navigation.PushAsync(new NavigationPage(new WitnessesDetails(text2, 2))); };
        }
        /// <summary>
        /// Handles the "popped" message and ignores the page argument. Only non-null slots
        /// overwrite a caption, so a slot that becomes null keeps its previous text. Indexes 0 to 2
        /// require both arrays to have at least three entries.
        /// </summary>
        void OnPageAppearing(Page page)
        {
            if (GlobaleVariablen.dr.OppositeDrivers[0] != null)
            {
                One_btn.Text = GlobaleVariablen.dr.OppositeDrivers[0].Name;
            }
            if (GlobaleVariablen.dr.OppositeDrivers[1] != null)
            {
                Two_btn.Text = GlobaleVariablen.dr.OppositeDrivers[1].Name;
            }
            if (GlobaleVariablen.dr.OppositeDrivers[2] != null)
            {
                Three_btn.Text = GlobaleVariablen.dr.OppositeDrivers[2].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[0] != null)
            {
                OneWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[0].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[1] != null)
            {
                TwoWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[1].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[2] != null)
            {
                ThreeWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[2].Name;
            }
        }

        /// <summary>
        /// Repeats the same caption refresh as OnPageAppearing each time this page becomes visible.
        /// The method contains no await.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (GlobaleVariablen.dr.OppositeDrivers[0] != null)
            {
                One_btn.Text = GlobaleVariablen.dr.OppositeDrivers[0].Name;
            }
            if (GlobaleVariablen.dr.OppositeDrivers[1] != null)
            {
                Two_btn.Text = GlobaleVariablen.dr.OppositeDrivers[1].Name;
            }
            if (GlobaleVariablen.dr.OppositeDrivers[2] != null)
            {
                Three_btn.Text = GlobaleVariablen.dr.OppositeDrivers[2].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[0] != null)
            {
                OneWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[0].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[1] != null)
            {
                TwoWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[1].Name;
            }
            if (GlobaleVariablen.dr.Witnesses[2] != null)
            {
                ThreeWitnesses_btn.Text = GlobaleVariablen.dr.Witnesses[2].Name;
            }
        }
		/// <summary>
		/// Sets the background directly on the calling thread instead of posting it as the
		/// constructor does.
		/// </summary>
		void kl(){
			BackgroundImage = "back2.png";
		}
    }
}
