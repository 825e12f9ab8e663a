using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>The stand-in MICROS database (stubs/micros-db), reached through the ODBC data source the program uses.</summary>
    public static class MicrosDb
    {
        /// <summary>Reloads the seed data (start.sh --reset; talbedor.sh points ODBCSYSINI at its folder).</summary>
        public static void Reset()
        {
            var start = new ProcessStartInfo(Path.Combine(Environment.GetEnvironmentVariable("ODBCSYSINI"), "start.sh"), "--reset") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(start)) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
        }

        /// <summary>The first column of each row, as text; the values are the statement's ? parameters.</summary>
        public static string[] Query(string sql, params object[] values)
        {
            using (var connection = new OdbcConnection("DSN=micros"))
            using (var adapter = new OdbcDataAdapter(sql, connection))
            {
                foreach (var value in values) adapter.SelectCommand.Parameters.AddWithValue("", value);
                var table = new DataTable();
                adapter.Fill(table);
                return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
            }
        }

        /// <summary>Total due, open flag and workstation of a check, e.g. "385.00 T ".</summary>
        public static string Check(int number)
        {
            return Query("select amt_due_ttl || ' ' || chk_open || ' ' || coalesce(uws_seq::text, '') from micros.chk_dtl where chk_num = ?", number).Single();
        }

        /// <summary>The postings on a check: type, object number and amount, e.g. "T11:265.00".</summary>
        public static string Postings(int number)
        {
            return string.Join(" ", Query("select t.dtl_type || t.obj_num || ':' || t.amount from micros.trans_dtl t join micros.chk_dtl c on c.chk_seq = t.chk_seq where c.chk_num = ? order by t.trans_seq", number));
        }
    }

    /// <summary>A TalbeDor.exe child whose standard output is kept (and drained, so the child never blocks on it).</summary>
    public class PosServiceChild : IDisposable
    {
        private readonly List<string> output;
        public readonly Process Process;

        public PosServiceChild(string arguments, int port)
        {
            MicrosDb.Reset();
            Process = Run.Start(arguments);
            output = Run.Drain(Process);
            if (!Run.WaitForPort(port, 60))
            {
                Run.Stop(Process);
                Assert.Fail("nothing listens on " + port + ":\n" + Output);
            }
        }

        public string Output { get { lock (output) return string.Join("\n", output) + "\n"; } }

        public void Dispose()
        {
            Run.Stop(Process);
            MicrosDb.Reset();
        }
    }

    /// <summary>The Pay@Table service of `TalbeDor.exe WindowsService COM1:9600` (remote API client).</summary>
    public class PayAtTableService : PosServiceChild
    {
        public PayAtTableService() : base("WindowsService COM1:9600", 5011) { }
    }

    /// <summary>
    /// Pay@Table over TCP as a terminal sends it, on the shipped TalbeDor.xml: terminal 1 serves RVC 10,
    /// terminal 2 RVC 20, the clerk is looked up by object number. Each test starts from the seed data.
    /// </summary>
    public class PayAtTableTests : IClassFixture<PayAtTableService>
    {
        private static readonly Encoding Latin9 = Encoding.GetEncoding("ISO-8859-15");

        public PayAtTableTests() { MicrosDb.Reset(); }

        private static string Send(string message)
        {
            using (var client = new TcpClient("127.0.0.1", 5011))
            {
                var bytes = Latin9.GetBytes(message);
                client.GetStream().Write(bytes, 0, bytes.Length);
                using (var reader = new StreamReader(client.GetStream(), Latin9)) return reader.ReadToEnd();
            }
        }

        /// <summary>A 002 check result: type letter, result code, CRC id, amount, fee, extra in øre, clerk.</summary>
        private static string Result(int terminal, string checkId, char type, int result, int crc, int amount, int fee, int extra, int clerk)
        {
            return Send(string.Format("002;{0};{1};{2};{3};;{4};4571XXXXXXXX1234;DKK;{5};B1;{6};0;{7};0;;0;0;0;;;;{8};", terminal, checkId, type, result, crc, amount, fee, extra, clerk));
        }

        [Fact]
        public void TerminalFetchesACheckAndPaysItByCardWithTipAndFee()
        {
            Assert.Equal("101;1;101;101002;10;P;24000;4800;DKK;", Send("001;1;101;101002;0;"));
            Assert.Equal("240.00 T 21", MicrosDb.Check(1002));

            var answer = Result(1, "101002", 'P', 0, 3, 24000, 500, 2000, 101);

            // Gratuity first, then the fee and the tender of issuer 3 (Visa, IssuerId 3:11) covering all.
            Assert.Equal("S1:20.00 S2:5.00 T11:265.00", MicrosDb.Postings(1002));
            Assert.Equal("0.00 F ", MicrosDb.Check(1002));
            Assert.StartsWith("201;1;101002;0;;2 Stjerneskud", answer);
            Assert.EndsWith("\nVisa                      265.00;", answer);
        }

        [Fact]
        public void ACardTenderIsNotPostedWhenThePosRefusesItsGratuity()
        {
            // Service charge 1 (Gratuity) is no longer a service charge: the tip's post fails.
            MicrosDb.Query("update micros.dsvc_def set type = 'D' where obj_num = 1 returning obj_num");
            Send("001;1;101;101002;0;");
            Result(1, "101002", 'P', 0, 3, 24000, 500, 2000, 101);
            Assert.Equal("", MicrosDb.Postings(1002));
            Assert.Equal("240.00 T ", MicrosDb.Check(1002));
        }

        [Fact]
        public void GetCheckFindsTheCheckByIdTableOrClerk()
        {
            // Without the RVC digits the terminal's RVCs are searched; the answer names the RVC.
            Assert.Equal("101;1;101;101001;10;P;38500;7700;DKK;", Send("001;1;101;1001;0;"));
            Assert.Equal("385.00 T 21", MicrosDb.Check(1001));
            // The same terminal may fetch the check it holds again.
            Assert.Equal("101;1;101;101001;10;P;38500;7700;DKK;", Send("001;1;101;101001;0;"));
            // Table 5 has one open check (1000 is closed); table 7 two: a list.
            Assert.Equal("101;1;0;101001;10;P;38500;7700;DKK;", Send("001;1;0;;5;"));
            Assert.Equal("102;1;10;2;101002;Bord 7 240.00;101003;Bord 7 129.50;", Send("001;1;0;;7;"));
            // Read back, the list's ids hold the RVC as the other messages' ids do.
            Assert.Equal(new[] { "10:1002", "10:1003" }, new TalbeDor.Business.SpinConnect.SpinConnect_GetCheckListResponse(Send("001;1;0;;7;")).Checks.Select(x => x.CheckId.RvcNumber + ":" + x.CheckId.CheckNumber));
            // By clerk 103 (object number): the checks of RVC 20, a refund among them.
            Assert.Equal("102;2;10;3;202001;Bord 21 156.00;202002;Bord 22 95.00;202003;Bord 23 -45.00;", Send("001;2;103;;0;"));
            Assert.Equal("101;2;103;202003;10;R;4500;900;DKK;", Send("001;2;103;202003;0;"));
        }

        [Fact]
        public void GetCheckRefusesLockedUnknownAndUnreadyChecks()
        {
            // 1005 is open on workstation 23 (seed data).
            Assert.Equal("101;1;101;101005;11;P;0;0;;", Send("001;1;101;101005;0;"));
            Assert.Equal("101;1;101;9999;14;P;0;0;;", Send("001;1;101;9999;0;"));
            Assert.Equal("101;1;101;1004;12;P;0;0;;", Send("001;1;101;1004;0;"));
            Assert.Equal("101;7;101;1001;13;P;0;0;;", Send("001;7;101;1001;0;"));
            // Terminal 1 may not serve RVC 20.
            Assert.Equal("101;1;101;202001;13;P;0;0;;", Send("001;1;101;202001;0;"));
            Assert.Equal("101;1;999;0;1;P;0;0;;", Send("001;1;999;;0;"));
            Assert.Equal("101;0;0;;2;P;0;0;;", Send("001;1;x;"));
            Assert.Equal("0.00 T ", MicrosDb.Check(1004));
        }

        [Fact]
        public void CheckResultReleasesTheCheckAndPostsOnlyWhatWasApproved()
        {
            Send("001;1;101;1003;0;");
            Assert.Equal("201;1;101003;1;;;", Result(1, "101003", 'P', 1, 3, 12950, 0, 0, 101));
            Assert.Equal("129.50 T ", MicrosDb.Check(1003));
            Assert.Equal("", MicrosDb.Postings(1003));

            // Cash by an unknown clerk: posted on the check's own employee (102), the check stays open.
            Send("001;1;101;1003;0;");
            Assert.StartsWith("201;1;101003;0;;1 Husets vin", Result(1, "101003", 'M', 0, 0, 10000, 0, 0, 999));
            Assert.Equal("29.50 T ", MicrosDb.Check(1003));
            Assert.Equal("T1:100.00", MicrosDb.Postings(1003));
            Assert.Equal("102", MicrosDb.Query("select e.obj_num from micros.trans_dtl t join micros.emp_def e on e.emp_seq = t.emp_seq where t.chk_seq = 4").Single());

            // A card issuer without an IssuerId entry: the default tender media 19.
            Result(1, "101001", 'P', 0, 7, 10000, 0, 0, 101);
            Assert.Equal("T19:100.00", MicrosDb.Postings(1001));
            Assert.Equal("201;7;101001;13;;;", Result(7, "101001", 'P', 0, 7, 10000, 0, 0, 101));
        }

        [Fact]
        public void LoyaltyCardIsRedeemedAndPostedOrDeclined()
        {
            Assert.Equal("301;2;202001;16;", Send("003;2;202001;P;20;DKK;5000;1000;0;9208103800000001=2512101;"));
            Assert.Equal("T20:50.00", MicrosDb.Postings(2001));
            Assert.Equal("106.00 T ", MicrosDb.Check(2001));
            // Card 3 holds 90.00.
            Assert.Equal("301;2;202001;17;", Send("003;2;202001;P;20;DKK;9500;1900;0;9208103800000003=2512101;"));
            Assert.Equal("T20:50.00", MicrosDb.Postings(2001));
        }

        [Fact]
        public void VersionCheckAndMalformedOrUnknownMessages()
        {
            Assert.Equal("401;1;0;", Send("004;1;1.0;;"));
            Assert.Equal("401;9;1;", Send("004;9;1.0;;"));
            Assert.Equal("201;0;;2;;;", Send("002;1;101001;P"));
            Assert.Equal("", Send("009;1;"));
        }

        [Fact]
        public void AMessageThatArrivesInPartsIsReadWhole()
        {
            using (var client = new TcpClient("127.0.0.1", 5011) { NoDelay = true })
            {
                foreach (var part in new[] { "001;1;101;1010", "02;0;" })
                {
                    client.GetStream().Write(Latin9.GetBytes(part), 0, part.Length);
                    Thread.Sleep(100);
                }
                using (var reader = new StreamReader(client.GetStream(), Latin9))
                    Assert.Equal("101;1;101;101002;10;P;24000;4800;DKK;", reader.ReadToEnd());
            }
        }
    }
}
