/*
 * Runs the log-in jobs against the two child processes. Each test starts its own Service, opens
 * one or more DeviceSession phones against it, sends device commands and asserts on the screen
 * they return and on the lines the service printed. LogIn fills fields 1 and 2 and taps Login.
 * ResetPassword reads the temporary password from the service's MAIL line, and LoggedInBefore
 * leaves a HOME with a stored copy for offline log-ins. A test that passes its own HOME deletes it
 * in finally, because a DeviceSession deletes only a HOME it created itself.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Jobs J1–J6 of JOBS.md: log-in online and offline, password reset and forced change, broadcast messages, back key.</summary>
    public class LoginJobsTests
    {
        /// <summary>
        /// Returns only the screen printed after tap Login, so callers assert on whatever page the
        /// log-in leads to: Login with an alert, BroadcastMessageDispl, QuickMenu or ChangePW.
        /// </summary>
        static string LogIn(DeviceSession phone, string user, string password) =>
            phone.Send($"type 1 {user}", $"type 2 {password}", "tap Login");

        /// <summary>Resets the user's password on the service and returns the temporary one it mailed.</summary>
        static string ResetPassword(Service service, DeviceSession phone, string user)
        {
            // Forgot uses the user name in field 1 and needs no password.
            phone.Send($"type 1 {user}", "tap Forgot");
            Assert.Contains("alert: Your password has been reset.", phone.Screen);
            // Closes the alert, so the phone is back on Login when this returns.
            phone.Send("answer OK");
            // WaitFor returns the first MAIL line, and the password is its last space-separated
            // word: from "...your temporary password is X" it takes X. Because only the first line
            // is found, a second reset on the same Service would return the first password, so
            // each test resets at most once per service.
            return service.WaitFor("MAIL to=").Split(' ').Last();
        }

        /// <summary>A new HOME where the user has logged in online once (the phone has quit since).</summary>
        static string LoggedInBefore(Service service, string user)
        {
            // The caller owns this HOME and must delete it, because a DeviceSession given a HOME
            // never deletes it.
            var home = Directory.CreateTempSubdirectory("phone-home-").FullName;
            // Disposing at the end of the method sends quit, so the stored copy is written before
            // the HOME is reused.
            using var phone = new DeviceSession(service, home);
            LogIn(phone, user, "Start123");
            return home;
        }

        [Fact]
        public void J1_logs_in_online_and_shows_the_broadcast_messages()
        {
            using var service = new Service();
            using var phone = new DeviceSession(service);
            var screen = LogIn(phone, "driver1", "Start123");
            // driver1 has broadcast messages, so an online log-in stops on them before the
            // QuickMenu.
            Assert.Contains("[BroadcastMessageDispl] ==", screen);
            Assert.Contains("web: Winter tyres must be fitted by 1 November.", screen);
        }

        [Fact]
        public void J2_logs_in_offline_from_the_stored_copy()
        {
            using var service = new Service();
            var home = LoggedInBefore(service, "driver1");
            try
            {
                // Single also requires exactly one lanveno.db3 somewhere under the HOME.
                Assert.DoesNotContain("Start123", File.ReadAllText(Directory.GetFiles(home, "lanveno.db3", SearchOption.AllDirectories).Single()));   // "save password" is off
                using var phone = new DeviceSession(service, home);
                phone.Send("network off");
                // The upper-case user name still matches the stored copy. Offline there are no
                // broadcast messages, so the log-in goes straight to the QuickMenu.
                Assert.Contains("[QuickMenu] ==", LogIn(phone, "DRIVER1", "Start123"));
                Assert.Contains("row: License plate | AB12 CDE", phone.Send("tap More", "tap Modules", "tap Vehicle"));
                // Two backs return from Vehicle through Modules to the More page, where Fuel cards
                // is.
                var cards = phone.Send("back", "back", "tap Fuel cards");
                Assert.Contains("label: 7002 1234 5678 9012", cards);
                Assert.Contains("label: 7002 9876 5432 1098", cards);
            }
            finally { Directory.Delete(home, true); }
        }

        [Fact]
        public void J3_resets_a_forgotten_password()
        {
            using var service = new Service();
            using var phone = new DeviceSession(service);
            var password = ResetPassword(service, phone, "driver1");
            // WaitFor returns the same first MAIL line that ResetPassword read.
            Assert.StartsWith("MAIL to=anna.berger@example.com user=driver1: your temporary password is", service.WaitFor("MAIL"));
            Assert.NotEqual("Start123", password);
            // Answering the reset alert leaves the phone on Login, not logged in.
            Assert.Contains("[Login] ==", phone.Screen);
        }

        [Fact]
        public void J4_the_temporary_password_forces_a_change_that_the_next_log_in_takes()
        {
            using var service = new Service();
            using (var phone = new DeviceSession(service))
            {
                var temporary = ResetPassword(service, phone, "driver1");
                LogIn(phone, "driver1", temporary);
                // Two Nexts and an OK page through driver1's three broadcast messages. Only after
                // them does the forced change appear.
                var screen = phone.Send("tap Next", "tap Next", "tap OK");
                Assert.Contains("[ChangePW] ==", screen);
                Assert.Contains("has to be changed now", screen);
                // On this ChangePW page the fields are 6, 8 and 10 and the button is 12. The same
                // page reached from the More menu uses 5, 7, 9 and 11.
                screen = phone.Send("type 6 " + temporary, "type 8 NewPass99", "type 10 NewPass99", "tap 12");
                Assert.Contains("alert: Your password has been changed.", screen);
                Assert.Contains("[QuickMenu] ==", phone.Send("answer OK"));
                // Waits until the service has taken the change, so the next log-in checks against
                // the new password.
                service.WaitFor("PASSWORD user=driver1 changed");
            }
            // A fresh session has its own new HOME and no stored copy, so this log-in is checked
            // online.
            using var again = new DeviceSession(service);
            Assert.Contains("[BroadcastMessageDispl] ==", LogIn(again, "driver1", "NewPass99"));
        }

        [Fact]
        public void J5_shows_each_broadcast_message_and_leaves_out_a_switched_one_next_time()
        {
            using var service = new Service();
            using (var phone = new DeviceSession(service))
            {
                LogIn(phone, "driver1", "Start123");
                // Toggle 6 marks the first message before leaving it. In the end it is the only
                // message reported as read.
                var screen = phone.Send("toggle 6", "tap Next");
                Assert.Contains("web: The fleet portal is offline on Sunday", screen);
                screen = phone.Send("tap Next");
                Assert.Contains("web: New fuel card terms apply from 1 July.", screen);
                // The last message offers only OK.
                Assert.DoesNotContain("button: Next", screen);
                Assert.Contains("[QuickMenu] ==", phone.Send("tap OK"));
                service.WaitFor("READ message=1 user=driver1");
                // Moving past the other messages with Next or OK reports nothing to the service.
                Assert.Single(service.Lines, l => l.StartsWith("READ"));
            }
            using var again = new DeviceSession(service);
            var first = LogIn(again, "driver1", "Start123");
            // The first message shown is now the second one, because the toggled message is left
            // out.
            Assert.Contains("web: The fleet portal is offline on Sunday", first);
        }

        [Fact]
        public void J6_the_back_key_goes_back_and_on_the_QuickMenu_asks_to_log_out()
        {
            using var service = new Service();
            using var phone = new DeviceSession(service);
            // driver2 has no broadcast messages, so the log-in lands on the QuickMenu.
            LogIn(phone, "driver2", "Start123");
            Assert.Contains("[Messages] ==", phone.Send("tap Messages"));
            Assert.Contains("[QuickMenu] ==", phone.Send("back"));
            Assert.Contains("[OtherPages] ==", phone.Send("tap More"));
            Assert.Contains("[QuickMenu] ==", phone.Send("back"));
            Assert.Contains("[DamageDetails] ==", phone.Send("tap More", "tap Damage report", "tap 1"));
            Assert.Contains("[BasicInformation] ==", phone.Send("back"));
            // Three backs go from BasicInformation through the More pages to the QuickMenu, where
            // back asks to log out instead of leaving.
            Assert.Contains("dialog: Do you want to log out?", phone.Send("back", "back", "back"));
            Assert.Contains("[QuickMenu] ==", phone.Send("answer Cancel"));
            // ReadScreen still needs a "== " header, so the closed app prints one.
            Assert.Contains("== closed ==", phone.Send("back", "answer OK"));
        }

        [Fact]
        public void Without_messages_log_in_opens_the_QuickMenu_or_a_pending_ChangePW_that_refuses_a_short_password()
        {
            using var service = new Service();
            // This first phone quits before the second one starts.
            using (var phone = new DeviceSession(service))
                Assert.Contains("[QuickMenu] ==", LogIn(phone, "driver2", "Start123"));
            using var other = new DeviceSession(service);
            var temporary = ResetPassword(service, other, "driver2");
            // With no messages in between, the pending change opens straight after the log-in.
            Assert.Contains("[ChangePW] ==", LogIn(other, "driver2", temporary));
            var screen = other.Send("type 6 " + temporary, "type 8 short", "type 10 short", "tap 12");
            Assert.Contains("alert: Error | The new password must be at least 7 characters long.", screen);
            Assert.Contains("[ChangePW] ==", other.Send("answer OK"));
            // A too-short password is refused before anything reaches the service.
            Assert.DoesNotContain(service.Lines, l => l.StartsWith("PASSWORD"));
            // Back leaves ChangePW for Login. This HOME already holds the stored copy from the
            // online log-in above.
            other.Send("back", "network off");
            Assert.Contains("[ChangePW] ==", LogIn(other, "driver2", temporary));   // offline, no messages
        }

        [Fact]
        public void Log_in_mistakes_give_their_alert_and_stay_on_Login()
        {
            using var service = new Service();
            using var phone = new DeviceSession(service);
            var screen = LogIn(phone, "driver1", "wrong");
            Assert.Contains("[Login] ==", screen);
            Assert.Contains("alert: Error | Wrong user name or password.", screen);
            // Closes the first alert before trying the reset for an unknown user.
            screen = phone.Send("answer OK", "type 1 nobody", "tap Forgot");
            Assert.Contains("alert: Error | The password could not be reset.", screen);
            Assert.DoesNotContain(service.Lines, l => l.StartsWith("MAIL"));
        }

        [Fact]
        public void Offline_a_wrong_password_is_refused()
        {
            using var service = new Service();
            var home = LoggedInBefore(service, "driver2");
            try
            {
                using var phone = new DeviceSession(service, home);
                phone.Send("network off");
                // The password is the right one with its last character missing, so the check
                // against the stored copy must compare the whole password.
                var screen = LogIn(phone, "driver2", "Start12");
                Assert.Contains("[Login] ==", screen);
                Assert.Contains("alert: Error | Wrong user name or password.", screen);
            }
            finally { Directory.Delete(home, true); }
        }
    }
}
