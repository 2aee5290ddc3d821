// Test harness: runs the web service stand-in and the device (the phone running the app) as child
// processes from their built dlls, feeds the device commands and hands back the screens it prints.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The service stand-in on a free port, from its seed; Lines holds what it printed (MAIL, PASSWORD, TICKET, ...).</summary>
    public sealed class Service : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public string Url { get; }
        public string CertPem { get; } = Path.Combine(Path.GetTempPath(), "mobility-" + Guid.NewGuid().ToString("N") + ".pem");

        public Service()
        {
            process = DeviceSession.Start("MobilityService", $"--port 0 --cert-pem \"{CertPem}\"", new Dictionary<string, string>());
            DataReceivedEventHandler add = (s, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); Monitor.PulseAll(lines); } };
            process.OutputDataReceived += add;
            process.ErrorDataReceived += add;
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Url = WaitFor("Listening on ").Substring("Listening on ".Length);
        }

        public string[] Lines { get { lock (lines) return lines.ToArray(); } }

        /// <summary>The first line the service printed that starts with prefix, waiting for it up to timeoutMs.</summary>
        public string WaitFor(string prefix, int timeoutMs = 30000)
        {
            var clock = Stopwatch.StartNew();
            lock (lines)
                while (true)
                {
                    var line = lines.FirstOrDefault(l => l.StartsWith(prefix));
                    if (line != null) return line;
                    if (clock.ElapsedMilliseconds > timeoutMs || process.HasExited)
                        throw new TimeoutException($"service printed no \"{prefix}\" line:\n" + string.Join("\n", lines));
                    Monitor.Wait(lines, 200);
                }
        }

        public void Dispose()
        {
            DeviceSession.Stop(process);
            File.Delete(CertPem);
        }
    }

    /// <summary>
    /// The phone: the device stand-in running the app against a service, with its own HOME (pass the
    /// HOME of an earlier session to start again on the same storage; a time zone for the phone as TZ names
    /// it, else the machine's). Screen is the last screen printed.
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        readonly Process process;
        readonly BlockingCollection<string> output = new BlockingCollection<string>();
        readonly StringBuilder errors = new StringBuilder();
        readonly bool ownHome;

        public string Home { get; }
        public string Screen { get; private set; }

        public DeviceSession(Service service, string home = null, string timeZone = null)
        {
            ownHome = home == null;
            Home = home ?? Directory.CreateTempSubdirectory("phone-home-").FullName;
            var environment = new Dictionary<string, string>
            {
                ["MOBILITY_SERVICE_URL"] = service.Url,
                ["SSL_CERT_FILE"] = service.CertPem,
                ["HOME"] = Home,
            };
            if (timeZone != null) environment["TZ"] = timeZone;
            process = Start("Device", "", environment);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) output.Add(e.Data); else output.CompleteAdding(); };
            process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Screen = ReadScreen();
        }

        /// <summary>
        /// A phone on which the user has logged in online with Start123 and closed the first broadcast
        /// message (if any) with OK: it shows the QuickMenu.
        /// </summary>
        public static DeviceSession OnQuickMenu(Service service, string user = "driver1", string home = null, string timeZone = null)
        {
            var phone = new DeviceSession(service, home, timeZone);
            phone.Send($"type 1 {user}", "type 2 Start123", "tap Login");
            if (phone.Screen.Contains("[BroadcastMessageDispl]")) phone.Send("tap OK");
            Assert.Contains("[QuickMenu] ==", phone.Screen);
            return phone;
        }

        /// <summary>Sends one command line (see the README's device commands) and returns the screen printed after it.</summary>
        public string Send(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = ReadScreen();
        }

        /// <summary>Sends each command in turn; returns the last screen.</summary>
        public string Send(params string[] commands)
        {
            foreach (var command in commands) Send(command);
            return Screen;
        }

        /// <summary>The lines up to the blank line that ends a screen (notes, "== title [Page] ==", items, alerts, OPEN lines).</summary>
        string ReadScreen(int timeoutMs = 120000)
        {
            var screen = new StringBuilder();
            bool header = false;
            while (true)
            {
                if (!output.TryTake(out var line, timeoutMs))
                {
                    lock (errors)
                        throw new TimeoutException((output.IsCompleted ? "device ended" : "no screen from the device") + $":\n{screen}\n--- stderr:\n{errors}");
                }
                if (header && line.Length == 0) return screen.ToString();
                header |= line.StartsWith("== ");
                screen.AppendLine(line);
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                try { process.StandardInput.WriteLine("quit"); } catch (IOException) { }
                if (!process.WaitForExit(10000)) Stop(process);
            }
            process.Dispose();
            if (ownHome) Directory.Delete(Home, true);
        }

        /// <summary>Runs `dotnet` with the built dll of the named project (its path is put into this assembly by Tests.csproj).</summary>
        internal static Process Start(string project, string arguments, Dictionary<string, string> environment)
        {
            string dll = typeof(DeviceSession).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == project).Value;
            var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            foreach (var pair in environment) info.Environment[pair.Key] = pair.Value;
            return Process.Start(info);
        }

        internal static void Stop(Process process)
        {
            try { process.Kill(true); process.WaitForExit(); } catch (InvalidOperationException) { }
        }
    }
}
