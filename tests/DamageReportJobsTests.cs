/*
 * Drives the damage-report screens of the app through a DeviceSession against a Service. It sends
 * text commands (tap, type, touch, pick, camera, answer, longpress, wait) and matches the screen
 * text that comes back. Each test starts its own Service and phone, so no report, photo or ticket
 * carries over from one test to the next. What reaches the service is checked through its console
 * lines, whose TICKET, TEXT and ATTACHMENT forms are the ones MobilityControl prints in
 * SubmitTicket and SaveAttachment.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>Damage-report jobs J22 (basic information) to J27 (sending the report).</summary>
    public class DamageReportJobsTests : IDisposable
    {
        // BasicInformation: police yes 5, injured yes 8, drivers yes 11 / no 12, witnesses yes 14 / no 15.
        const string Forward = "tap ForwardButton_small.png", Back = "tap BackButton_small.png";
        // DamageDetails: the sketch (ImageWithTouch) is item 10, the notes editor 14.
        const string Sketch = "touch 10", Notes = "type 14", Camera = "tap Camera_small_small.png";

        /// <summary>
        /// xUnit builds a new instance of the class for each test method and calls Dispose after
        /// it, so every test gets its own empty folder, and the folder is deleted with its photos
        /// when the test ends.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("damage-photos-").FullName;

        /// <summary>A small PNG written into the test's folder, for the device's camera.</summary>
        string Photo(string name)
        {
            // The same fixed bytes are written under every name; distinct names only keep the
            // files apart and give the phone a distinct path for each photo.
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAKklEQVR4nO3NMQ0AAAwDoPpXNlmz0K8PCT+5ZGKzisVisVgsFovFYrG48vfjqa403Bt3AAAAAElFTkSuQmCC"));
            return path;
        }

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>Logs in as driver1 and opens the damage report from the More page.</summary>
        static DeviceSession Open(Service service)
        {
            var phone = DeviceSession.OnQuickMenu(service);
            phone.Send("tap More", "tap \"Damage report\"");
            Assert.Contains("[BasicInformation] ==", phone.Screen);
            return phone;
        }

        /// <summary>The service's ATTACHMENT line for the file name, waiting for it up to 30 s (the upload runs on after the screen).</summary>
        static string Attachment(Service service, string name)
        {
            // 150 rounds of 200 ms make the 30 s. The sleep sits in the loop's step, so it runs
            // only after a check that found nothing. SaveAttachment prints " size=" right after
            // the name, so the trailing space in the match keeps a name from matching a longer
            // name that starts with it.
            for (int i = 0; i < 150; i++, Thread.Sleep(200))
            {
                var line = service.Lines.FirstOrDefault(l => l.StartsWith("ATTACHMENT ") && l.Contains(" name=" + name + " "));
                if (line != null) return line;
            }
            // The message lists every line the service printed, so a failure shows what did
            // arrive.
            throw new TimeoutException("no attachment " + name + ":\n" + string.Join("\n", service.Lines));
        }

        /// <summary>
        /// Each image on a screen dump appears as "image: (picture)", so this counts photos on
        /// TakePictures and on the zoomed view alike.
        /// </summary>
        static int Pictures(string screen) => Regex.Matches(screen, @"image: \(picture\)").Count;

        [Fact]
        public void J22_Basic_information_with_drivers_and_witnesses_goes_to_involved_persons()
        {
            using var service = new Service();
            using var phone = Open(service);
            // Police, drivers and witnesses are all answered yes by the item numbers in the
            // comment on the constants.
            var screen = phone.Send("tap 5", "tap 11", "tap 14", Forward);
            Assert.Contains("[InvolvedPersons] ==", screen);
            Assert.Equal(6, Regex.Matches(screen, @"button: \r?\n").Count);   // three drivers, three witnesses
        }

        [Fact]
        public void J22_Forward_goes_to_the_details_unless_drivers_or_witnesses_is_yes()
        {
            using var service = new Service();
            using var phone = Open(service);
            Assert.Contains("[DamageDetails] ==", phone.Send(Forward));            // all "no"
            phone.Send(Back, "tap 11", "tap 12");                                  // drivers yes, then no again
            Assert.Contains("[DamageDetails] ==", phone.Send(Forward));
            var screen = phone.Send(Back, "tap 14", Forward);                      // witnesses alone
            Assert.Contains("[InvolvedPersons] ==", screen);
            Assert.Equal(3, Regex.Matches(screen, @"button: \r?\n").Count);
            // The \r is removed so the check holds with either line ending; with drivers answered
            // no, the drivers heading is followed by a None label instead of empty buttons.
            Assert.Contains("5 label: Other drivers\n6 label: None", screen.Replace("\r", ""));
        }

        [Fact]
        public void J23_Opposing_drivers_show_their_name_and_reopen_with_their_data()
        {
            using var service = new Service();
            using var phone = Open(service);
            // Drivers yes, Forward to InvolvedPersons, then item 7 opens the details of the first
            // opposing driver.
            phone.Send("tap 11", Forward, "tap 7");
            // Each odd item is an entry field; after Done the driver's button on InvolvedPersons
            // carries the typed name.
            phone.Send("type 5 Max Muster", "type 7 Hauptstr. 1", "type 13 +4917012345", "type 15 M-XY 123", "type 17 BMW", "type 19 320d", "tap Done");
            // A second driver is given only a name, and Done returns with both names on their
            // buttons.
            Assert.Contains("button: Max Muster", phone.Send("tap 9", "type 5 Eva Klein", "tap Done"));
            Assert.Contains("button: Eva Klein", phone.Screen);

            // Tapping a driver by the name on its button reopens the details with every stored
            // field filled in.
            var screen = phone.Send("tap \"Max Muster\"");
            Assert.Contains("[InvolvedPersonsDetails] ==", screen);
            Assert.Contains("entry: Hauptstr. 1", screen);
            Assert.Contains("entry: M-XY 123", screen);
            Assert.Contains("entry: 320d", screen);
            // Renaming relabels only that driver's button; the other driver keeps hers.
            screen = phone.Send("type 5 Max Mustermann", "tap Done");
            Assert.Contains("button: Max Mustermann", screen);
            Assert.Contains("button: Eva Klein", screen);

            screen = phone.Send("tap \"Max Mustermann\"", "tap Clear");       // Clear empties every entry, Cancel keeps the driver
            Assert.DoesNotContain("M-XY", screen);
            Assert.DoesNotContain("entry: Max", screen);
            Assert.Contains("button: Max Mustermann", phone.Send("tap Cancel"));
        }

        [Fact]
        public void J24_A_witness_returns_with_the_name_on_the_button_and_cancel_keeps_none()
        {
            using var service = new Service();
            using var phone = Open(service);
            phone.Send("tap 14", Forward);                                         // no drivers section: witness 1 is item 9
            Assert.Contains("[WitnessesDetails] ==", phone.Send("tap 9"));
            Assert.Contains("button: Lisa Zeuge", phone.Send("type 5 Lisa Zeuge", "type 13 0301234", "tap Done"));
            var screen = phone.Send("tap 11", "type 5 Nobody", "tap Cancel");
            Assert.Contains("[InvolvedPersons] ==", screen);
            Assert.DoesNotContain("Nobody", screen);
        }

        [Fact]
        public void J25_Damage_details_keep_each_cars_notes_and_clear_empties_them()
        {
            using var service = new Service();
            using var phone = Open(service);
            // Sketch plus coordinates draws one touch at 300,400; Save stores the sketch and the
            // notes for the car shown.
            phone.Send(Forward, Sketch + " 300 400", Notes + " Dent in rear door", "tap Save");
            phone.Send("tap \"Other car\"", Sketch + " 500 200", Notes + " Front bumper scratched", "tap Save");
            // Switching cars loads each car's own notes back into the editor.
            Assert.Contains("editor: Dent in rear door", phone.Send("tap \"Your car\""));
            Assert.Contains("editor: Front bumper scratched", phone.Send("tap \"Other car\""));
            // An empty editor prints as "editor: " followed directly by the line break.
            Assert.Contains("editor: \n", phone.Send("tap Clear").Replace("\r", ""));
        }

        [Fact]
        public void J26_Photos_are_taken_zoomed_and_deleted_per_car()
        {
            using var service = new Service();
            using var phone = Open(service);
            // "camera path" sets what the next camera use returns: a.png is taken by the first
            // Take photo, and b.png is readied for the tap in the next line.
            phone.Send(Forward, Camera, "camera " + Photo("a.png"), "tap \"Take photo\"", "camera " + Photo("b.png"));
            Assert.Equal(2, Pictures(phone.Send("tap \"Take photo\"")));
            // Item 5 is a thumbnail; the zoomed view shows that one image alone, and item 1 there
            // goes back.
            Assert.Contains("[PictureZoomed] ==\n1 image: (picture)", phone.Send("tap 5").Replace("\r", ""));
            Assert.Contains("[TakePictures] ==", phone.Send("tap 1"));
            // A long press on a thumbnail asks before deleting, and answering OK leaves one photo.
            Assert.Contains("alert: Delete photo | Do you want to delete this photo? [OK] [Cancel]", phone.Send("longpress 4"));
            Assert.Equal(1, Pictures(phone.Send("answer OK")));

            // Photos are kept per car: Other car starts with none, and Your car still holds its
            // one afterwards.
            var screen = phone.Send("tap OK", "tap \"Other car\"", Camera);
            Assert.Contains("label: Photos - Other car", screen);
            Assert.Equal(0, Pictures(screen));
            Assert.Equal(1, Pictures(phone.Send("camera " + Photo("c.png"), "tap \"Take photo\"")));
            Assert.Equal(1, Pictures(phone.Send("tap OK", "tap \"Your car\"", Camera)));
        }

        [Fact]
        public void J26_An_empty_camera_adds_no_photo_and_a_seventh_is_refused()
        {
            using var service = new Service();
            using var phone = Open(service);
            // "camera" with no path gives the app nothing, and Take photo returns to TakePictures
            // without adding a photo.
            var screen = phone.Send(Forward, Camera, "camera", "tap \"Take photo\"");
            Assert.Contains("[TakePictures] ==", screen);
            Assert.Equal(0, Pictures(screen));
            // Six photos reach the limit; the seventh brings an Error alert and is not added.
            for (int i = 1; i <= 6; i++) screen = phone.Send("camera " + Photo(i + ".png"), "tap \"Take photo\"");
            Assert.Equal(6, Pictures(screen));
            screen = phone.Send("camera " + Photo("7.png"), "tap \"Take photo\"");
            Assert.Contains("alert: Error | ", screen);
            Assert.Equal(6, Pictures(phone.Send("answer OK")));
        }

        [Fact]
        public void J27_The_report_is_sent_as_a_ticket_with_photos_and_sketches()
        {
            using var service = new Service();
            using var phone = Open(service);
            phone.Send("tap 5", "tap 11", "tap 14", Forward);
            // One driver with a name and plate and one witness with a name, then Forward to
            // DamageDetails.
            phone.Send("tap 7", "type 5 Max Muster", "type 15 M-XY 123", "tap Done", "tap 14", "type 5 Lisa Zeuge", "tap Done", Forward);
            // Your car gets a sketch, notes and one photo.
            phone.Send(Sketch + " 300 400", Notes + " Dent in rear door", "tap Save", Camera, "camera " + Photo("a.png"), "tap \"Take photo\"", "tap OK");
            // Other car gets a sketch and a photo but no notes, then Forward to SendReport.
            phone.Send("tap \"Other car\"", Sketch + " 500 200", "tap Save", Camera, "camera " + Photo("c.png"), "tap \"Take photo\"", "tap OK", Forward);
            // Location, description, date and time, then item 11 sends the report.
            var screen = phone.Send("type 5 Ring road, Exit 12", "type 7 Rear-end collision", "pick 9 2026-03-07", "pick 10 12:00", "tap 11");

            // "Open" is the status SubmitTicket gives each new ticket; the list writes the picked
            // day first without leading zeros, so 2026-03-07 shows as 7/3/2026.
            Assert.Contains("row: Damage report 7/3/2026 | Anna Berger | Open", screen);
            // parent=0 marks a new ticket rather than a reply; when the line does not match, group
            // 1 is "", which the next check catches.
            string id = Regex.Match(service.WaitFor("TICKET"), @"^TICKET (\d+) user=driver1 parent=0 subject=Damage report 7/3/2026$").Groups[1].Value;
            Assert.NotEqual("", id);
            string text = service.WaitFor("TEXT " + id + ": ");
            // "AB12 CDE" is not typed anywhere in this test, while every other part is.
            foreach (var part in new[] { "AB12 CDE", "Ring road, Exit 12", "Max Muster", "M-XY 123", "Lisa Zeuge", "Dent in rear door" })
                Assert.Contains(part, text);

            // One photo and one sketch for each car, each sent as its own attachment.
            string[] names = { "DamagePic_YourCar_1.png", "DamagePic_OtherCar_1.png", "DamageSketch_YourCar.png", "DamageSketch_OtherCar.png" };
            foreach (var name in names)
                Assert.Matches($@"^ATTACHMENT \d+ ticket={id} name={name} size=[1-9]\d* type=image/png\b", Attachment(service, name));
        }

        [Fact]
        public void J27_The_picked_date_and_time_are_sent_as_picked_on_a_phone_behind_UTC()
        {
            using var service = new Service();
            // The phone runs in New York time, which is behind UTC.
            using var phone = DeviceSession.OnQuickMenu(service, timeZone: "America/New_York");
            // Two Forwards pass the persons and details screens because every basic answer stays
            // no. 00:30 is chosen so that a shift by New York's offset in either direction would
            // move the time onto another day.
            phone.Send("tap More", "tap \"Damage report\"", Forward, Forward, "pick 9 2026-03-07", "pick 10 00:30", "tap 11");
            Assert.EndsWith(" subject=Damage report 7/3/2026", service.WaitFor("TICKET"));
            // The text writes the month first and adds seconds, unlike the subject's day-first
            // date.
            Assert.Contains("<td>03/07/2026 00:30:00</td>", service.WaitFor("TEXT "));
        }

        [Fact]
        public void J27_A_report_the_service_cannot_take_is_not_lost_silently()
        {
            using var service = new Service();
            using var phone = Open(service);
            Assert.Contains("[SendReport] ==", phone.Send(Forward, Forward, "type 5 Ring road, Exit 12"));
            // Disposing the service before sending makes the send fail to connect; "wait 1000"
            // gives the app a second to show the alert.
            service.Dispose();
            Assert.Contains("alert: Error | The server is not reachable. Please check your internet connection. [OK]", phone.Send("tap 11", "wait 1000"));
        }
    }
}
