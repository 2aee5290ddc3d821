/*
 * Builds an edit form for one slot of the opposing-drivers collection in the shared damage report
 * held by GlobaleVariablen.dr, chosen by the number argument. The constructor lays out a header,
 * eight labelled entries and three buttons inside a scroll view, then prefills the entries from
 * the stored InvolvedPerson when that slot is not null. Done replaces the slot with a new
 * InvolvedPerson built from the entries, sends a "popped" message and pops the page. Clear only
 * empties the entries, and Cancel pops without writing anything back.
 */
using Xamarin.Forms;
using System.Threading.Tasks;
using PortableApp.Resources;


namespace PortableApp
{
    public class InvolvedPersonsDetails: ContentPage
    {
        /// <summary>
        /// The information string is only appended to the headline. The number argument selects the
        /// slot in GlobaleVariablen.dr.OppositeDrivers that is read for the prefill and written by
        /// Done, so it must be a valid index there or the prefill lookup fails before the page is
        /// shown.
        /// </summary>
        public InvolvedPersonsDetails(string information,int number)
        {
            // Each construction raises the shared counter by one, so opening this page twice
            // counts twice; nothing on this page lowers it again.
            GlobaleVariablen.damageReportClose++;

            // The background is set through the main-thread queue, so it is applied once that
            // thread is free rather than inside this constructor call.
            Device.BeginInvokeOnMainThread(() =>
            {
                BackgroundImage = "back2.png";
            });

            // With the navigation bar hidden, the page's own Cancel and Done buttons are the ways
            // back.
            NavigationPage.SetHasNavigationBar(this, false);

            
            Label _appname = new Label { Text = AppResources._fliapp__MenuItem_DamageReport, TextColor = Color.Black };

            Label label = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_Headline,
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(35)
            };

            // The text is the edit caption, two spaces, then the caller's information; for
            // example, "Driver 2" shows as the caption followed by "  Driver 2".
            Label headline = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_EditHeadline+"  "+information,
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
            Label plateNumberLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_PlateNumber,
                TextColor = Color.Black,
            };
            Label makeLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_Make,
                TextColor = Color.Black,
            };
            Label modelLabel = new Label
            {
                Text = AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_Model,
                TextColor = Color.Black,
            };

            // These are the eight editable fields; their order in contentLayout below pairs each
            // one with the label added just before it.
            Entry name_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry street_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry zipcode_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry country_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry phone_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry license_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry make_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };
            Entry model_ent = new Entry { BackgroundColor = Color.FromHex("BDBDBD") };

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

            // The header block holds the app name, the page headline and the per-person caption,
            // stacked 30 apart.
            Layout.Children.Add(_appname);
            Layout.Children.Add(label);
            Layout.Children.Add(headline);

            buttonsLayout.Children.Add(Cancel);
            buttonsLayout.Children.Add(clear);
            buttonsLayout.Children.Add(done);

            // Each label goes directly above its entry, and the button row is added last so that
            // it sits under the final field.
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
            contentLayout.Children.Add(plateNumberLabel);
            contentLayout.Children.Add(license_ent);
            contentLayout.Children.Add(makeLabel);
            contentLayout.Children.Add(make_ent);
            contentLayout.Children.Add(modelLabel);
            contentLayout.Children.Add(model_ent);
            contentLayout.Children.Add(buttonsLayout);

            detailsLayout.Children.Add(Layout);
            detailsLayout.Children.Add(contentLayout);

            // The ScrollView lets the eight fields and the buttons stay reachable when they are
            // taller than the screen.
            ScrollView scroll = new ScrollView()
            {
                Content = detailsLayout
            };

            // Build the page
            Content = scroll;

            // The form is prefilled only when the slot already holds a person. A null slot leaves
            // every entry at its default, so a first visit shows an empty form.
            if (GlobaleVariablen.dr.OppositeDrivers[number] != null)
            {
                name_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Name;
                street_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].StreetNo;
                zipcode_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].PostcodeCity;
                country_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Country;
                phone_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Phone;
                license_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Car_PlateNumber;
                make_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Car_Make;
                model_ent.Text = GlobaleVariablen.dr.OppositeDrivers[number].Car_Model;
            }
                

            // Done writes a new object into the slot instead of editing the existing one, so any
            // other reference to the old InvolvedPerson keeps the old values.
            done.Clicked += (e, f) =>
            {
                // Each property takes the entry's current Text exactly as it is, with no trimming
                // or validation. An entry that was never typed into and never prefilled passes its
                // unset value through.
                InvolvedPerson person = new InvolvedPerson()
                {
                    Name = name_ent.Text,
                    StreetNo = street_ent.Text,
                    PostcodeCity = zipcode_ent.Text,
                    Country = country_ent.Text,
                    Phone = phone_ent.Text,
                    Car_PlateNumber = license_ent.Text,
                    Car_Make = make_ent.Text,
                    Car_Model = model_ent.Text,
                };
                GlobaleVariablen.dr.OppositeDrivers[number] = person;

                // The message is sent before the pop, so subscribers to "popped" with a Page
                // sender run while this page is still on the stack; Cancel sends no such message.
                MessagingCenter.Send<Page>(this, "popped");
                // PopAsync is not awaited, so the handler returns while the navigation is still in
                // progress.
                App.Navigation.PopAsync();

            };

            // Clear empties only the on-screen entries. The stored slot keeps its values until
            // Done is pressed, so Clear followed by Cancel leaves the report unchanged.
            clear.Clicked += (e, f) =>
            {
                name_ent.Text = "";
                street_ent.Text = "";
                zipcode_ent.Text = "";
                country_ent.Text = "";
                phone_ent.Text = "";
                license_ent.Text = "";
                make_ent.Text = "";
                model_ent.Text = "";
            };

            // Cancel discards every edit by popping without touching the report.
            Cancel.Clicked += (e, f) =>
            {
                App.Navigation.PopAsync();
            };
        }
    }
}
