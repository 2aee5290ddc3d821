/*
 * Runs the More-menu jobs. Each test starts a Service and reaches the More page through More,
 * which relies on DeviceSession.OnQuickMenu to log in online and close driver1's first broadcast
 * message. Page contents are checked by the row, label, header, picker, button and OPEN lines in
 * the printed screen. Count measures how often an item appears. Tests that go offline first visit
 * the pages online with a HOME of their own, then start a new session on the same HOME and delete
 * it in finally.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>More-menu jobs J14–J21 of JOBS.md: vehicle, another vehicle, contract, tax / MOT, fuel cards, documents, my details, change password.</summary>
    public class MoreMenuJobsTests
    {
        /// <summary>Logs in online (driver1's first broadcast message closed with OK) and opens the More menu.</summary>
        static DeviceSession More(Service service, string user = "driver1", string home = null)
        {
            // Passing home lets a later session go offline on the same stored copy.
            var phone = DeviceSession.OnQuickMenu(service, user, home);
            Assert.Contains("[OtherPages] ==", phone.Send("tap More"));
            return phone;
        }

        /// <summary>
        /// Counts lines containing text, so " row: " counts only lines where "row:" follows a
        /// space. Screens end lines with AppendLine, and any carriage return left by splitting on
        /// '\n' does not affect Contains.
        /// </summary>
        static int Count(string screen, string text) => screen.Split('\n').Count(l => l.Contains(text));

        [Fact]
        public void J14_Vehicle_data_shows_the_current_vehicle()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap Modules", "tap Vehicle");
            Assert.Contains("[VehicleDataModul] ==", screen);
            Assert.Contains("row: License plate | AB12 CDE", screen);
            Assert.Contains("row: Make | Volkswagen", screen);
            Assert.Contains("row: Model / year | Passat Variant 2022", screen);
            Assert.Contains("row: CO2 emission | 128 g/km", screen);
            Assert.Contains("row: Current mileage | 61240 km", screen);
        }

        [Fact]
        public void J14_A_hidden_field_removes_its_row()
        {
            using var service = new Service();
            using var phone = More(service, "driver2");
            var screen = phone.Send("tap Modules", "tap Vehicle");
            Assert.Contains("row: Make | Skoda", screen);
            // driver2's vehicle hides the CO2 field, so the whole row is gone, label and all.
            Assert.DoesNotContain("CO2", screen);
        }

        [Fact]
        public void J15_Another_vehicle_chosen_on_the_vehicle_contract_and_mileage_pages()
        {
            using var service = new Service();
            using var phone = More(service);
            // Tapping the License plate row opens the vehicle picker, labelled "Please choose".
            phone.Send("tap Modules", "tap Vehicle", "tap \"License plate\"");
            var screen = phone.Send("pick \"Please choose\" EF34 GHJ");
            Assert.Contains("row: Make | Toyota", screen);
            // The picker closes once a vehicle is picked.
            Assert.DoesNotContain("picker:", screen);

            // The chosen vehicle carries over to Fuel cards, which now lists only that vehicle's
            // card.
            screen = phone.Send("back", "back", "tap \"Fuel cards\"");
            Assert.Contains("label: 7002 4444 5555 6666", screen);
            Assert.DoesNotContain("7002 1234 5678 9012", screen);

            screen = phone.Send("back", "tap Modules", "tap Contract");
            Assert.Contains("row: License plate | EF34 GHJ", screen);
            // The EF34 GHJ contract has no Tyres service.
            Assert.DoesNotContain("Tyres", screen);
            screen = phone.Send("tap \"License plate\"", "pick \"Please choose\" AB12 CDE");
            Assert.Contains("row: Annual mileage | 30000 km", screen);
            Assert.Contains("row: Tyres |", screen);

            // Three backs lead from Contract to the QuickMenu. The mileage page opens on AB12 CDE,
            // the vehicle last picked on the contract page, before being switched again.
            screen = phone.Send("back", "back", "back", "tap \"Update mileage\"", "tap \"AB12 CDE\"", "pick \"Please choose\" EF34 GHJ");
            Assert.Contains("label: EF34 GHJ", screen);
            Assert.Contains("label: 15200 km", screen);
            // The mileage shown follows the picked vehicle, not the first one.
            Assert.DoesNotContain("61240", screen);
        }

        [Fact]
        public void J16_Contract_data_and_services()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap Modules", "tap Contract");
            Assert.Contains("[ContractDataModul] ==", screen);
            Assert.Contains("row: Lease company | Contoso Leasing", screen);
            // Dates print as day/month/year without leading zeros.
            Assert.Contains("row: Contract end date | 14/3/2026", screen);
            Assert.Contains("label: Contract services", screen);
            Assert.Contains("row: Maintenance and repair | 15/3/2022 - 14/3/2026", screen);
            Assert.Contains("row: Tyres | 15/3/2022 - 14/3/2026", screen);
        }

        [Fact]
        public void J17_Tax_and_MOT()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap Modules", "tap Tax");
            Assert.Contains("[TaxMOT] ==", screen);
            Assert.Contains("row: Environmental taxation | Yes", screen);
            Assert.Contains("row: MOT date | 15/3/2026", screen);
        }

        [Fact]
        public void J18_One_table_per_fuel_card_and_the_tankings_shown_and_hidden()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap \"Fuel cards\"");
            // Each card gets its own table, but only one button shows the tankings.
            Assert.Equal(2, Count(screen, "label: Card number"));
            Assert.Contains("label: 7002 1234 5678 9012", screen);
            Assert.Contains("label: 7002 9876 5432 1098", screen);
            Assert.Equal(1, Count(screen, "button: Show fuel transactions"));
            Assert.DoesNotContain("Shell Leeds Road", screen);

            screen = phone.Send("tap \"Show fuel transactions\"");
            // After the tap one Location header lists three tankings: two at one station and one
            // at another.
            Assert.Equal(1, Count(screen, "label: Location"));
            Assert.Equal(2, Count(screen, "label: Shell Leeds Road"));
            Assert.Contains("label: Shell Wakefield", screen);
            // A second tap on the same button hides the tankings again.
            Assert.DoesNotContain("Location", phone.Send("tap \"Show fuel transactions\""));
        }

        [Fact]
        public void J19_Documents_grouped_filtered_and_opened()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap Documents");
            // The filter starts on "----", and "----" means no filter.
            Assert.Contains("picker: ---- {Policies | Forms | ----}", screen);
            Assert.Contains("header: Policies", screen);
            Assert.Contains("header: Forms", screen);
            Assert.Equal(4, Count(screen, " row: "));

            // Picking Forms in the filter hides the Policies group and its rows.
            screen = phone.Send("pick 3 Forms");
            Assert.DoesNotContain("header: Policies", screen);
            Assert.Contains("row: Damage report form", screen);
            Assert.Contains("row: Mileage claim form", screen);
            Assert.Equal(2, Count(screen, " row: "));
            // Tapping a document row prints an OPEN line with that document's download link.
            Assert.Contains("OPEN https://files.example/FileHandler.ashx?documentID=504&documentSource=dd", phone.Send("tap \"Mileage claim form\""));
            // Going back to "----" shows all four documents again.
            Assert.Equal(4, Count(phone.Send("pick 3 ----"), " row: "));
        }

        [Fact]
        public void J19_Offline_the_documents_come_from_the_stored_copy_once_each_visit()
        {
            using var service = new Service();
            var home = Directory.CreateTempSubdirectory("phone-home-").FullName;
            try
            {
                // The online visit to Documents stores the list in this HOME. Disposing the
                // session quits the app before the offline session starts.
                using (var online = More(service, home: home))
                    online.Send("tap Documents");
                using var phone = new DeviceSession(service, home);
                // Offline there are no broadcast messages, so tap More follows the log-in
                // directly.
                phone.Send("network off", "type 1 driver1", "type 2 Start123", "tap Login", "tap More");
                Assert.Equal(4, Count(phone.Send("tap Documents"), " row: "));
                var screen = phone.Send("back", "tap Documents");
                Assert.Contains("header: Forms", screen);
                // A second offline visit still shows four rows, not the stored ones added twice.
                Assert.Equal(4, Count(screen, " row: "));
            }
            finally { Directory.Delete(home, true); }
        }

        [Fact]
        public void J20_My_details_mail_and_phone_rows_open_mail_and_phone()
        {
            using var service = new Service();
            using var phone = More(service);
            var screen = phone.Send("tap Driver");
            Assert.Contains("row: Department | Sales", screen);
            // Mail and phone rows print OPEN lines with mailto: and tel: addresses.
            Assert.Contains("OPEN mailto:anna.berger@example.com", phone.Send("tap anna.berger@example.com"));
            Assert.Contains("OPEN tel:+447700900123", phone.Send("tap +447700900123"));
            Assert.Contains("OPEN mailto:julia.roth@example.com", phone.Send("tap julia.roth@example.com"));
            // A plain row opens nothing.
            Assert.DoesNotContain("OPEN", phone.Send("tap Department"));
        }

        [Fact]
        public void J21_Password_changed_for_the_session_and_the_next_log_in()
        {
            using var service = new Service();
            var home = Directory.CreateTempSubdirectory("phone-home-").FullName;
            try
            {
                using (var phone = More(service, home: home))
                {
                    // On the ChangePW page reached from More, fields 5, 7 and 9 take the current,
                    // new and repeated password, and 11 is the button.
                    phone.Send("tap Password", "type 5 Start123", "type 7 NewPass99", "type 9 NewPass99");
                    Assert.Contains("alert: Your password has been changed. [OK]", phone.Send("tap 11"));
                    // The service prints a confirmation line once it has stored the change.
                    Assert.Equal("PASSWORD user=driver1 changed", service.WaitFor("PASSWORD"));
                    // GetDownloadableDocuments now needs the new password; with the old one the list comes back empty.
                    Assert.Equal(4, Count(phone.Send("answer OK", "back", "tap Documents"), " row: "));
                }
                // The new session reuses the HOME, so the offline log-in below checks the stored
                // copy.
                using var again = new DeviceSession(service, home);
                // Offline the log-in is checked against the stored copy, which took the new password.
                Assert.Contains("[QuickMenu] ==", again.Send("network off", "type 1 driver1", "type 2 NewPass99", "tap Login"));
            }
            finally { Directory.Delete(home, true); }
        }

        [Fact]
        public void J21_The_three_password_mistakes_in_one_alert_and_nothing_sent()
        {
            using var service = new Service();
            using var phone = More(service);
            // All three checks fail at once: wrong current password, too short, and a confirmation
            // that does not match.
            var screen = phone.Send("tap Password", "type 5 wrong", "type 7 short", "type 9 other", "tap 11");
            // All three errors appear together in one alert.
            Assert.Contains("alert: Error | The new password must be at least 7 characters long. The new password and its confirmation do not match. The current password is not correct. [OK]", screen);
            Assert.Contains("[ChangePW] ==", phone.Send("answer OK"));
            // No change is sent while any check fails.
            Assert.DoesNotContain(service.Lines, l => l.StartsWith("PASSWORD"));
        }
    }
}
