/*
 * Builds an edit form for one slot of the witnesses collection in the shared damage report
 * GlobaleVariablen.dr, chosen by the number argument. The layout matches the opposing-driver page
 * but has only five fields: name, street, postcode and city, country, and phone. The entries are
 * prefilled from the stored person when the slot is not null. Done stores a new InvolvedPerson
 * built from the entries, sends "popped" and pops the page, Clear only empties the entries, and
 * Cancel pops without writing back.
 */
using Xamarin.Forms;
using System.Threading.Tasks;
using PortableApp.Resources;


namespace PortableApp
{
    public class WitnessesDetails : ContentPage
    {
        /// <summary>
        /// The number argument indexes GlobaleVariablen.dr.Witnesses for both the prefill and the
        /// write in Done, so it must be valid for that collection. The information string only
        /// extends the headline.
        /// </summary>
        public WitnessesDetails(string information, int number)
        {
            // This page raises the same shared counter as the opposing-driver page, once per
            // construction.
            GlobaleVariablen.damageReportClose++;

            // The background image is applied through the main-thread queue, after this
            // constructor's current work on that thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                BackgroundImage = "back2.png";
            });

            NavigationPage.SetHasNavigationBar(this, false);


            Label _appname = new Label { Text = AppResources._fliapp__MenuItem_DamageReport, TextColor = Color.Black };

            Label label = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_Headline,
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(35)
            };

            // The headline reuses the involved-person edit caption, two spaces, then the caller's
            // information text.
            Label headline = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_EditHeadline + "  " + information,
                TextColor = Color.Black,
                Font = Font.SystemFontOfSize(20)
            };

            Label nameLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Name,
                TextColor = Color.Black,
            };

            Label streetLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Street,
                TextColor = Color.Black,
            };

            Label zipcodeLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Zipcode_City,
                TextColor = Color.Black,
            };

            Label countryLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Country,
                TextColor = Color.Black,
            };

            Label phoneLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Phone,
                TextColor = Color.Black,
            };

            // Only five entries exist here, one for each witness field, and each is paired with
            // the label added just before it in contentLayout.
            Entry name_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry street_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry zipcode_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry country_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry phone_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };

            Button Cancel = new Button
            {
                Text = AppResources.Cancel,
                TextColor = Color.Black,
                BackgroundColor = Color.FromHex("BDBDBD"),
            };

            Button clear = new Button
            {
                Text = AppResources._fliapp_DamageReport_Page2_Button_Clear,
                TextColor = Color.Black,
                BackgroundColor = Color.FromHex("BDBDBD"),
            };

            Button done = new Button
            {
                Text = AppResources._fliapp_DamageReport_Page2_Button_Done,
                TextColor = Color.Black,
                BackgroundColor = Color.FromHex("BDBDBD"),
            };

            var topLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 5,
                Spacing = 40
            };

            var addressLayout1 = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var addressLayout2 = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var Layout = new StackLayout
            {
                Padding = 5,
                Spacing = 30
            };


            var buttonsLayout = new StackLayout
            {
                Spacing = 20,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center
            };

            var detailsLayout = new StackLayout
            {
                Spacing = 10

            };

            var contentLayout = new StackLayout()
            {
                Padding = 35
            };

            // The header block holds the app name, the headline and the caption. The fields and
            // the button row follow in contentLayout.
            Layout.Children.Add(_appname);
            Layout.Children.Add(label);
            Layout.Children.Add(headline);

            buttonsLayout.Children.Add(Cancel);
            buttonsLayout.Children.Add(clear);
            buttonsLayout.Children.Add(done);

            contentLayout.Children.Add(nameLabel);
            contentLayout.Children.Add(name_ent);
            contentLayout.Children.Add(streetLabel);
            contentLayout.Children.Add(street_ent);
            contentLayout.Children.Add(zipcodeLabel);
            contentLayout.Children.Add(zipcode_ent);
            contentLayout.Children.Add(countryLabel);
            contentLayout.Children.Add(country_ent);
            contentLayout.Children.Add(phoneLabel);
            contentLayout.Children.Add(phone_ent);
            contentLayout.Children.Add(buttonsLayout);

            detailsLayout.Children.Add(Layout);
            detailsLayout.Children.Add(contentLayout);

            // The scroll view keeps the buttons reachable when the form is taller than the screen.
            ScrollView scroll = new ScrollView()
            {
                Content = detailsLayout
            };

            // Build the page
            Content = scroll;

            // A null slot leaves the form empty; otherwise the five stored values are copied into
            // the entries.
            if (GlobaleVariablen.dr.Witnesses[number] != null)
            {
                name_ent.Text = GlobaleVariablen.dr.Witnesses[number].Name;
                street_ent.Text = GlobaleVariablen.dr.Witnesses[number].StreetNo;
                zipcode_ent.Text = GlobaleVariablen.dr.Witnesses[number].PostcodeCity;
                country_ent.Text = GlobaleVariablen.dr.Witnesses[number].Country;
                phone_ent.Text = GlobaleVariablen.dr.Witnesses[number].Phone;
            }


            done.Clicked += (e, f) =>
            {
                // Only the five address and phone properties are set, so the car properties of the
                // new object keep their defaults. Any car values previously held in this witness
                // slot are dropped when the slot is replaced.
                InvolvedPerson person = new InvolvedPerson()
                {
                    Name = name_ent.Text,
                    StreetNo = street_ent.Text,
                    PostcodeCity = zipcode_ent.Text,
                    Country = country_ent.Text,
                    Phone = phone_ent.Text,
                };
                GlobaleVariablen.dr.Witnesses[number] = person;

                // The notification goes out before the pop, so "popped" subscribers run while this
                // page is still on top; Cancel sends none.
                MessagingCenter.Send<Page>(this, "popped");
                // The pop is started without awaiting it.
                App.Navigation.PopAsync();

            };

            // Clear resets the entries only. The witness slot keeps its stored values unless Done
            // is pressed afterwards.
            clear.Clicked += (e, f) =>
            {
                name_ent.Text = "";
                street_ent.Text = "";
                zipcode_ent.Text = "";
                country_ent.Text = "";
                phone_ent.Text = "";
            };

            // Cancel leaves the witness slot exactly as it was.
            Cancel.Clicked += (e, f) =>
            {
                App.Navigation.PopAsync();
            };
        }
    }
}
