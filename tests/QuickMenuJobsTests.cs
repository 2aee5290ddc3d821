/*
 * Drives the app's quick-menu tiles by sending text commands to a DeviceSession and checking the
 * screen text it returns, and checks what the Service records through Lines and WaitFor. Each test
 * builds its own Service and phone session with using, so both are disposed when the test ends.
 * The tests cover the emergency-call confirmation, the supplier contact rows, mileage entry for
 * two vehicles, and FAQ filtering by keyword and category.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Quick-menu jobs J7 (emergency call), J8 (supplier contacts), J9 (mileage), J13 (FAQ).</summary>
    public class QuickMenuJobsTests
    {
        [Fact]
        public void J7_Emergency_call_dials_112_after_OK_and_not_after_Cancel()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            Assert.Contains("alert: Call the emergency number 112? [OK] [Cancel]", phone.Send("tap \"Emergency call\""));
            // Cancel must return a screen with no OPEN line, so nothing is dialled; the tile is
            // then tapped again to reach the alert a second time.
            Assert.DoesNotContain("OPEN", phone.Send("answer Cancel"));
            phone.Send("tap \"Emergency call\"");
            Assert.Contains("OPEN tel:112", phone.Send("answer OK"));
        }

        [Fact]
        public void J8_Supplier_rows_open_the_web_page_phone_and_mail()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            var screen = phone.Send("tap \"Service suppliers\"");
            Assert.Contains("button: Roadside assistance", screen);
            Assert.Contains("button: Tyres", screen);
            // Supplier categories first appear only as buttons, and no contact rows are shown
            // until one category is tapped.
            Assert.DoesNotContain("row:", screen);

            screen = phone.Send("tap \"Roadside assistance\"");
            Assert.Contains("row: RoadHelp 24", screen);
            Assert.Contains("row: +441632960202", screen);
            // The supplier's name row opens its web page, while the number and mail rows open tel:
            // and mailto: links.
            Assert.Contains("OPEN https://www.example.com/roadhelp", phone.Send("tap \"RoadHelp 24\""));
            Assert.Contains("OPEN tel:+441632960202", phone.Send("tap +441632960202"));
            Assert.Contains("OPEN mailto:assistance@example.com", phone.Send("tap assistance@example.com"));
        }

        [Fact]
        public void J8_A_supplier_mail_without_a_dot_in_its_domain_is_not_opened()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            // Send runs several commands in order, and phone.Screen then holds the screen after
            // the last one.
            phone.Send("tap \"Service suppliers\"", "tap Tyres");
            Assert.Contains("row: service@tyrepoint", phone.Screen);
            // The mail row is shown but opens nothing because its domain has no dot, while the
            // phone row of the same supplier still opens.
            Assert.DoesNotContain("OPEN", phone.Send("tap service@tyrepoint"));
            Assert.Contains("OPEN tel:+441632960301", phone.Send("tap +441632960301"));
        }

        [Fact]
        public void J8_The_suppliers_tile_does_nothing_when_its_field_is_hidden()
        {
            using var service = new Service();
            // The test logs in as driver2, for whom the suppliers tile does nothing, so the tap
            // leaves the phone on the QuickMenu screen.
            using var phone = DeviceSession.OnQuickMenu(service, "driver2");
            Assert.Contains("[QuickMenu] ==", phone.Send("tap \"Service suppliers\""));
        }

        [Fact]
        public void J9_Mileage_saved_from_the_tile_and_from_the_vehicle_page_for_two_vehicles()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            var screen = phone.Send("tap \"Update mileage\"");
            Assert.Contains("[view_update] ==", screen);
            Assert.Contains("label: 61240 km", screen);
            // Type 6 writes into item 6 of the screen, the mileage entry, before OK saves it.
            screen = phone.Send("type 6 62000", "tap OK");
            Assert.Contains("alert: The mileage has been saved. [OK]", screen);
            Assert.Contains("label: 62000 km", screen);
            // The tile updates vehicle 10001, the vehicle it shows with 61240 km.
            Assert.Equal("MILEAGE vehicle=10001 user=driver1 value=62000 km", service.WaitFor("MILEAGE"));

            // Answers the alert, goes back, and reaches the second vehicle through More, Modules
            // and Vehicle, choosing it by its plate.
            phone.Send("answer OK", "back", "tap More", "tap Modules", "tap Vehicle", "tap \"License plate\"", "pick \"Please choose\" EF34 GHJ");
            screen = phone.Send("tap \"Current mileage\"");
            Assert.Contains("label: EF34 GHJ", screen);
            Assert.Contains("label: 18730 km", screen);
            screen = phone.Send("type 6 19500", "tap OK");
            Assert.Contains("alert: The mileage has been saved. [OK]", screen);
            Assert.Contains("label: 19500 km", screen);
            Assert.Contains("MILEAGE vehicle=10002 user=driver1 value=19500 km", service.Lines);
        }

        [Fact]
        public void J9_A_mileage_that_is_not_a_whole_number_is_refused_and_not_sent()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            phone.Send("tap \"Update mileage\"");
            // A value containing a letter and an empty value are both refused, and each alert is
            // answered before the next try.
            foreach (var input in new[] { "type 6 12a", "type 6 " })
            {
                var screen = phone.Send(input, "tap OK");
                Assert.Contains("alert: Error | Please enter the mileage as a whole number. [OK]", screen);
                phone.Send("answer OK");
            }
            // The absence of any MILEAGE line shows that neither refused value reached the
            // service.
            Assert.DoesNotContain(service.Lines, l => l.StartsWith("MILEAGE"));
        }

        [Fact]
        public void J13_FAQ_by_keyword_and_category_opens_the_answer()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            var screen = phone.Send("tap \"Search FAQ\"");
            // The category picker starts on ----, and all five questions are listed.
            Assert.Contains("picker: ---- {---- | Vehicle | Fuel card}", screen);
            Assert.Equal(5, Rows(screen));
            // Type 4 fills the keyword entry, and "tyre" matches two Vehicle questions.
            screen = phone.Send("type 4 tyre");
            Assert.Equal(2, Rows(screen));
            Assert.Contains("row: Vehicle | When do I need winter tyres?", screen);
            Assert.Contains("row: Vehicle | Who pays for a new tyre?", screen);

            // Clearing the keyword and then picking Fuel card leaves that category's two
            // questions.
            screen = phone.Send("type 4 ", "pick 6 Fuel card");
            Assert.Equal(2, Rows(screen));
            Assert.Contains("row: Fuel card | What do I do if my fuel card is lost?", screen);
            screen = phone.Send("tap \"car wash\"");
            Assert.Contains("[FAQAnswer] ==", screen);
            Assert.Contains("label: Fuel card", screen);
            Assert.Contains("label: Can I pay for a car wash with the fuel card?", screen);
            Assert.Contains("web: Only with a card whose product coverage includes car wash.", screen);
        }

        [Fact]
        public void J13_The_keyword_ignores_letter_case_and_one_with_no_match_gives_an_empty_list()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            phone.Send("tap \"Search FAQ\"");
            Assert.Equal(2, Rows(phone.Send("type 4 TYRE")));
            Assert.Equal(0, Rows(phone.Send("type 4 windscreen")));
            // Keyword and category filters apply together: "tyre" matches nothing under Fuel card.
            Assert.Equal(0, Rows(phone.Send("type 4 tyre", "pick 6 Fuel card")));
        }

        /// <summary>
        /// Counts only lines containing " row: " with a leading space, the item number's separator,
        /// so each listed row counts once.
        /// </summary>
        static int Rows(string screen) => screen.Split('\n').Count(l => l.Contains(" row: "));
    }
}
