using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using SkiaSharp;
using Xunit;

namespace Tests
{
    /// <summary>Jobs J10–J12 of JOBS.md: the ticket list, reading a ticket, a new ticket and a reply with pictures.</summary>
    public class TicketJobsTests : IDisposable
    {
        const string Refresh = "tap erneuern_black_small_small.png", New = "tap NewMail_black_small_small.png";
        // NewTicket: the subject entry is item 4, the "n Attachments" link 6, the text editor 8.
        const string Subject = "type 4", Attachments = "tap 6", Text = "type 8";

        readonly string dir = Directory.CreateTempSubdirectory("ticket-pictures-").FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// A size x size PNG in the test's folder: one colour, or noise (which does not compress). SkiaSharp
        /// writes it as the phone does, so the phone's decoding and encoding again gives the same bytes.
        /// </summary>
        string Picture(string name, int size, bool noise)
        {
            var random = new Random(size);
            using var bitmap = new SKBitmap(new SKImageInfo(size, size, SKImageInfo.PlatformColorType, SKAlphaType.Opaque, SKColorSpace.CreateSrgb()));
            for (int x = 0; x < size; x++)
                for (int y = 0; y < size; y++)
                    bitmap.SetPixel(x, y, noise ? new SKColor((uint)random.Next() | 0xFF000000) : SKColors.SteelBlue);
            string path = Path.Combine(dir, name);
            using (var file = File.Create(path)) bitmap.Encode(file, SKEncodedImageFormat.Png, 0);
            return path;
        }

        /// <summary>"size=n type=image/png sha256=h" as the service prints it when it saved that file as an attachment.</summary>
        static string Received(string path) =>
            $"size={new FileInfo(path).Length} type=image/png sha256={Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)))}";

        /// <summary>Logs the user in and opens the Messages tile.</summary>
        static DeviceSession Messages(Service service, string user)
        {
            var phone = DeviceSession.OnQuickMenu(service, user);
            Assert.Contains("[Messages] ==", phone.Send("tap Messages"));
            return phone;
        }

        static string[] Rows(string screen) =>
            Regex.Matches(screen, @"^\d+ row: (.*)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void J10_lists_conversations_loads_the_next_page_from_the_more_row_and_refreshes()
        {
            using var service = new Service();
            using var phone = Messages(service, "driver1");
            // The 30 newest tickets: 1035, 1034 and 14 question/reply pairs, one row a conversation.
            var rows = Rows(phone.Screen);
            Assert.Equal(17, rows.Length);
            Assert.StartsWith("Damage to rear bumper | Anna Berger | Open | ", rows[0]);
            Assert.StartsWith("Trip abroad | Anna Berger | Answered | ", rows[2]);
            Assert.StartsWith("Winter tyres | Anna Berger | Answered | ", rows[15]);
            Assert.Equal("android_loadMore.png", rows[16]);

            // Rows 31-35: the pair 1004/1005 and three single tickets join the list.
            rows = Rows(phone.Send("tap android_loadMore.png"));
            Assert.Equal(21, rows.Length);
            Assert.Equal(new[] { "Service appointment", "Address change", "Question about private use", "Parking permit for the office" },
                rows.Skip(16).Take(4).Select(r => r.Split(" | ")[0]));

            // Refresh loads the first page again.
            Assert.Equal(17, Rows(phone.Send(Refresh)).Length);
        }

        [Fact]
        public void J10_a_driver_without_tickets_gets_an_empty_list_without_the_more_row()
        {
            using var service = new Service();
            using var phone = Messages(service, "driver2");
            Assert.Empty(Rows(phone.Screen));
        }

        [Fact]
        public void J10_tickets_load_online_after_an_offline_try_found_none_stored()
        {
            using var service = new Service();
            using var phone = DeviceSession.OnQuickMenu(service);
            // The FAQ tile checks the network, so the Messages tile then takes the offline path with nothing stored.
            phone.Send("network off", "tap \"Search FAQ\"", "back");
            Assert.Contains("alert: Error | The server is not reachable. Please check your internet connection. [OK]", phone.Send("tap Messages"));
            phone.Send("answer OK", "network on", "tap Messages");
            if (phone.Screen.Contains("alert: ")) phone.Send("answer OK");
            Assert.Equal(17, Rows(phone.Send("tap Messages")).Length);
        }

        [Fact]
        public void J11_shows_a_ticket_and_opens_its_attachments()
        {
            using var service = new Service();
            using var phone = Messages(service, "driver1");
            var screen = phone.Send("tap \"Damage to rear bumper\"");
            Assert.Contains("[TicketDetails] ==", screen);
            foreach (var text in new[] { "label: 1035", "label: Anna Berger", "label: Fleet service desk", "label: Open", "label: 3 Attachments",
                "web: Someone hit my rear bumper in the car park, photos and report attached." })
                Assert.Contains(text, screen);

            screen = phone.Send("tap \"3 Attachments\"");
            Assert.Contains("2 label: bumper_left.jpg", screen);
            Assert.Contains("3 label: bumper_right.jpg", screen);
            Assert.Contains("4 label: accident_report.pdf", screen);
            Assert.Contains("OPEN https://appws.example/FileHandler.ashx?documentID=5003&documentSource=ticket&database=",
                phone.Send("tap bumper_right.jpg"));

            phone.Send("tap Cancel", "back", "tap \"Windscreen chip\"");
            Assert.Contains("label: windscreen.jpg", phone.Send("tap \"1 Attachments\""));
            Assert.Contains("documentID=5001&", phone.Send("tap windscreen.jpg"));

            // No attachments: no link. The conversation shows its newest ticket, here the question with a CC.
            screen = phone.Send("tap Cancel", "back", "tap \"Mileage report\"");
            Assert.Contains("label: 1014", screen);
            Assert.Contains("label: mark.keller@example.com", screen);
            Assert.DoesNotMatch(@"label: \d+ Attachments", screen);
        }

        [Fact]
        public void J12_sends_a_new_ticket_and_a_reply_with_gallery_pictures_uploaded_in_parts()
        {
            string small = Picture("small.png", 20, false), large = Picture("large.png", 110, true);
            Assert.True(new FileInfo(large).Length > 2 * 15 * 1024);
            using var service = new Service();
            using var phone = Messages(service, "driver1");

            phone.Send(New, Subject + " Tyre pressure", Text + " The gauge shows 1.8 bar.");
            phone.Send(Attachments, "gallery " + small, "tap Add", Attachments, "gallery " + large, "tap Add");
            Assert.Contains("label: 2 Attachments", phone.Screen);
            phone.Send("tap Submit");
            Assert.Equal("TICKET 1036 user=driver1 parent=0 subject=Tyre pressure", service.WaitFor("TICKET 1036"));
            Assert.EndsWith(Received(small), service.WaitFor("ATTACHMENT 5005 ticket=1036 "));
            Assert.EndsWith(Received(large), service.WaitFor("ATTACHMENT 5006 ticket=1036 "));
            Assert.StartsWith("Tyre pressure | Anna Berger | Open", Rows(phone.Send("show"))[0]);

            // A reply with one picture in the same run: its upload starts again from its first file.
            phone.Send("tap \"Damage to rear bumper\"", "tap Respond");
            Assert.Contains("entry: Re: Damage to rear bumper", phone.Screen);
            phone.Send(Text + " The garage needs this photo too.", Attachments, "gallery " + large, "tap Add", "tap Submit");
            Assert.StartsWith("TICKET 1037 user=driver1 parent=1035 ", service.WaitFor("TICKET 1037"));
            Assert.EndsWith(Received(large), service.WaitFor("ATTACHMENT 5007 ticket=1037 "));
            var screen = phone.Send("show", "tap \"Damage to rear bumper\"");
            Assert.Contains("label: Re: Damage to rear bumper", screen);
            Assert.Contains("label: 1 Attachments", screen);

            // Respond again, to that reply: it joins the same conversation, still one row, which opens the newest reply.
            phone.Send("tap Respond", Text + " Any news?", "tap Submit");
            Assert.StartsWith("TICKET 1038 user=driver1 parent=1035 ", service.WaitFor("TICKET 1038"));
            Assert.Single(Rows(phone.Send("show")), r => r.Contains("Damage to rear bumper"));
            Assert.Contains("label: 1038", phone.Send("tap \"Damage to rear bumper\""));

            // The service is gone: the submit fails and the user is told.
            phone.Send("tap Respond", Text + " Any news now?");
            service.Dispose();
            Assert.Contains("alert: Error | The server is not reachable. Please check your internet connection. [OK]", phone.Send("tap Submit", "wait 1000"));
        }

        [Fact]
        public void J12_attachments_a_cancelled_pick_adds_none_a_tapped_picture_is_removed_a_seventh_is_refused()
        {
            string picture = Picture("p.png", 20, false);
            using var service = new Service();
            using var phone = Messages(service, "driver1");
            phone.Send(New, Attachments, "gallery", "tap Add");
            Assert.Contains("label: 0 Attachments", phone.Screen);

            for (int i = 0; i < 6; i++) phone.Send(Attachments, "gallery " + picture, "tap Add");
            Assert.Contains("label: 6 Attachments", phone.Screen);
            var screen = phone.Send(Attachments, "gallery " + picture, "tap Add");
            Assert.Contains("alert: You can add at most 6 pictures. Delete a picture to add another. [OK]", screen);
            Assert.Contains("label: 6 Attachments", phone.Send("answer OK"));

            Assert.Equal(6, Regex.Matches(phone.Send(Attachments), "image: ").Count);
            Assert.Equal(5, Regex.Matches(phone.Send("tap 2"), "image: ").Count);
            Assert.Contains("label: 5 Attachments", phone.Send("tap OK"));
        }
    }
}
