/*
 * Checks rules that run inside the test process with no service: LogManager's formatting and
 * caller area, Settings parsing and terminal lookup, how a SIM response packs receipts, and
 * PaymentResponse XML. Tests that change the shared Settings instance or its config file save the
 * old values first and put them back in finally blocks, so later tests see them unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Settings;
using TalbeDor.Session.SimService;
using Xunit;

// The services listen on fixed ports and Settings and LogManager are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalbeDor.Tests
{
    /// <summary>The rules the jobs rest on that need no server.</summary>
    public class RulesTests
    {
        private class RecordingLogger : ILogger
        {
            public readonly List<string> Entries = new List<string>();
            /// <summary>
            /// Entries are recorded as area|message|data, and exceptions as area|!message.
            /// </summary>
            public void Log(string area, string message, string data) { lock (Entries) Entries.Add(area + "|" + message + "|" + data); }
            public void Log(string area, Exception e) { lock (Entries) Entries.Add(area + "|!" + e.Message); }
        }

        [Fact]
        public void LogManagerFormatsPlaceholdersOrAddsDataLinesUnderTheCallersArea()
        {
            var logger = new RecordingLogger();
            // The logger stays registered in the process-wide LogManager, so only entries under
            // this class's area are compared.
            LogManager.AddLogger(logger);
            LogManager.Log("Adding PaymentConnection ({0}:{1})", "COM1", 9600);
            // Extra strings with no placeholder to fill go into data, one per line.
            LogManager.Log("Interface information:", "Filename: a", "Version: 1");
            // Called from a lambda, the area is still RulesTests. Logging a message with an
            // exception yields two entries: the message with empty data, then the exception.
            Action fromLambda = () => LogManager.Log("x", new InvalidOperationException("boom"));
            fromLambda();

            var mine = logger.Entries.Where(x => x.StartsWith("RulesTests|")).ToList();
            Assert.Equal(new[] {
                "RulesTests|Adding PaymentConnection (COM1:9600)|",
                "RulesTests|Interface information:|Filename: a" + Environment.NewLine + "Version: 1",
                "RulesTests|x|", "RulesTests|!boom" }, mine);
        }

        [Fact]
        public void SettingsParsesColonJoinedListsAndFindsTheTerminalIndex()
        {
            var app = new AppSettings();
            app.IssuerId.Add("3:302");
            // Fields in order: number, type, host name, connection, COM port, baud rate, then the
            // IP and port, which are left empty and parse to "" and 0.
            app.Workstations.Add("2:WS4:Kasse2:RS232:COM3:9600::");
            var settings = new Settings(app);
            Assert.Equal(302, settings.IssuerId[3]);
            var ws = settings.Workstations.Single();
            Assert.Equal(new object[] { 2, Settings.Workstation.WorkstationType.WS4, "Kasse2", Settings.Workstation.ConnectionType.RS232, "COM3", 9600, "", 0 },
                new object[] { ws.Number, ws.Type, ws.HostName, ws.Connection, ws.ComPort, ws.BaudRate, ws.Ip, ws.Port });

            // The shipped TalbeDor.xml: workstation 1 has one TCP terminal, which the server host lists first.
            Assert.Equal(0, Settings.GetPaymentServiceTerminalIndex(1, 0));
            // Asking for a second terminal on a workstation that has only one gives 9999.
            Assert.Equal(9999, Settings.GetPaymentServiceTerminalIndex(1, 1));
        }

        [Fact]
        public void TheSecondRs232TerminalOfAWorkstationIsFoundAsItself()
        {
            var s = Settings.Instance;
            // Saves the shared instance's workstations and server host so that finally can restore
            // them.
            var saved = Tuple.Create(s.Workstations, s.ServerHostName);
            try
            {
                var app = new AppSettings();
                app.Workstations.AddRange(new[] { "1:WS:server:RS232:COM1:9600::", "1:WS:server:RS232:COM2:9600::" });
                s.ServerHostName = "server";
                s.Workstations = new Settings(app).Workstations;
                // With two RS232 terminals on the server host, the second one is found at index 1.
                Assert.Equal(1, Settings.GetPaymentServiceTerminalIndex(1, 1));
            }
            finally { s.Workstations = saved.Item1; s.ServerHostName = saved.Item2; }
        }

        [Fact]
        public void AConfigFileWithAMalformedEntryIsReportedNotReplacedByDefaults()
        {
            // The cached singleton is reached by reflection and cleared, so that Settings.Instance
            // reads the file again.
            var cached = typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            var path = Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "TalbeDor.xml");
            var saved = Tuple.Create(cached.GetValue(null), File.ReadAllBytes(path));
            try
            {
                // Turns the entry "1:20" into "1-20", which has no colon to split on.
                File.WriteAllText(path, File.ReadAllText(path).Replace("<string>1:20</string>", "<string>1-20</string>"));
                cached.SetValue(null, null);
                // Loading must throw rather than fall back to defaults.
                Assert.ThrowsAny<Exception>(() => Settings.Instance);
            }
            finally { File.WriteAllBytes(path, saved.Item2); cached.SetValue(null, saved.Item1); }
        }

        [Fact]
        public void SimResponseJoinsSeveralReceiptsWithACutBetweenThem()
        {
            var response = new SimPaymentResponse { Print = new[] { new[] { "A" }, new[] { "B", "C" } } };
            var data = response.GetIslMessage(new IslMessage()).ApplicationData;
            // After the first 16 fields come the receipts, with a --CUT-- line between two
            // receipts but none after the last.
            Assert.Equal(new[] { "4", "A", "--CUT--", "B", "C" }, data.Skip(16).ToArray());
        }

        [Fact]
        public void PaymentResponseXmlCarriesNoNamespaces()
        {
            var response = new PaymentResponse { Status = Status.Completed, TenderAmount = 130 };
            // The serialized response must contain no xmlns declaration at all.
            Assert.DoesNotContain("xmlns", response.ToXml());
        }
    }
}
