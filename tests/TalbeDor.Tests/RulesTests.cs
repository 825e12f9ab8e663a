using System;
using System.Collections.Generic;
using System.Linq;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Settings;
using TalbeDor.Business.SpinConnect;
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
            public void Log(string area, string message, string data) { lock (Entries) Entries.Add(area + "|" + message + "|" + data); }
            public void Log(string area, Exception e) { lock (Entries) Entries.Add(area + "|!" + e.Message); }
        }

        [Fact]
        public void LogManagerFormatsPlaceholdersOrAddsDataLinesUnderTheCallersArea()
        {
            var logger = new RecordingLogger();
            LogManager.AddLogger(logger);
            LogManager.Log("Adding PaymentConnection ({0}:{1})", "COM1", 9600);
            LogManager.Log("Interface information:", "Filename: a", "Version: 1");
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
            app.Workstations.Add("2:WS4:Kasse2:RS232:COM3:9600::");
            var settings = new Settings(app);
            Assert.Equal(302, settings.IssuerId[3]);
            var ws = settings.Workstations.Single();
            Assert.Equal(new object[] { 2, Settings.Workstation.WorkstationType.WS4, "Kasse2", Settings.Workstation.ConnectionType.RS232, "COM3", 9600, "", 0 },
                new object[] { ws.Number, ws.Type, ws.HostName, ws.Connection, ws.ComPort, ws.BaudRate, ws.Ip, ws.Port });

            // The shipped TalbeDor.xml: workstation 1 has one TCP terminal, which the server host lists first.
            Assert.Equal(0, Settings.GetPaymentServiceTerminalIndex(1, 0));
            Assert.Equal(9999, Settings.GetPaymentServiceTerminalIndex(1, 1));
            Assert.Equal(9999, Settings.GetPaymentServiceTerminalIndex(7, 0));
        }

        [Fact]
        public void IslFramesRoundTripAndCarryTheSimRequestAndResponse()
        {
            var isl = new IslMessage { PosUwsNumber = 12, InterfaceName = "TALBEDOR", ApplicationSeqNumber = 7,
                ApplicationData = new[] { "PaymentRequest", "3", "0", "1", "2", "1234", "0", "-12550", "12550", "0", "-1" } };
            var bytes = isl.GetMessage();
            Assert.Equal(new byte[] { 1, (byte)'0' }, bytes.Take(2).ToArray());
            Assert.Equal(new byte[] { 3, 4 }, bytes.Skip(bytes.Length - 2).ToArray());

            var parsed = new IslMessage(bytes);
            Assert.Equal(isl.ToString(), parsed.ToString());
            var request = new SimPaymentRequest(parsed);
            Assert.Equal(Operation.Transaction, request.Operation);
            Assert.Equal(MerchantInitiative.Online, request.MerchantInitiative);
            Assert.Equal(125.5, request.TotalDue);
            Assert.Equal("12-0", request.Identifier);

            Assert.True(new IslMessage(new IslMessage { InterfaceName = "TALBEDOR", IsPing = true }.GetMessage()).IsPing);

            var response = new SimPaymentResponse { Status = Status.Completed, TenderAmount = 125.5, Print = new[] { new[] { "A" }, new[] { "B", "C" } } };
            var data = response.GetIslMessage(parsed).ApplicationData;
            Assert.Equal(new[] { "PaymentResponse", "2", "", "12550" }, data.Take(4).ToArray());
            Assert.Equal(new[] { "4", "A", "--CUT--", "B", "C" }, data.Skip(16).ToArray());
        }

        [Fact]
        public void SpinConnectMessagesRoundTripInMinorUnits()
        {
            var get = new SpinConnect_GetCheckRequest("001;5;17;20045;0;");
            Assert.Equal(new[] { 2, 45 }, new[] { get.CheckId.RvcNumber, get.CheckId.CheckNumber });
            Assert.Equal("001;5;17;20045;0;", get.ToString());
            Assert.Equal(45, new SpinConnect_CheckId("45").CheckNumber);

            var found = new SpinConnect_GetCheckResponse { TerminalId = 5, ClerkId = 17, CheckId = get.CheckId, Result = SpinConnect_Result.BillFound,
                Type = SpinConnect_TransactionType.CardPurchase, Amount = -125.5, VAT = 25.1, Currency = "DKK" };
            Assert.Equal("101;5;17;20045;10;P;12550;2510;DKK;", found.ToString());

            var result = "002;5;20045;P;0;00;3;4571XXXXXXXX1234;DKK;12550;1;150;2510;1000;0;;0;0;0;P1;S1;C1;17;";
            var request = new SpinConnect_CheckResultRequest(result);
            Assert.Equal(new[] { 125.5, 1.5, 10.0 }, new[] { request.Amount, request.Fee, request.Extra });
            Assert.Equal(result, request.ToString());
        }

        [Fact]
        public void PaymentRequestAndResponseTravelAsByteArgumentsAndOneXmlLine()
        {
            var request = new PaymentRequest { Operation = Operation.Transaction, TransactionType = TransactionType.Purchase,
                Initiative = MerchantInitiative.ForcedSignature, TerminalNumber = 1, RVC = 2, ChkNum = 45, TtlDue = 125.5, Amount = 130 };
            var args = request.ToByteString().Split(' ');
            Assert.Equal(0, args.Length % 2);
            var parsed = PaymentRequest.Parse(args);
            Assert.Equal(request.ToXml(), parsed.ToXml());

            var response = new PaymentResponse { Status = Status.Completed, TenderAmount = 130, TenderObjNum = 302, Pan = 1234 };
            var line = response.ToXml().Replace(Environment.NewLine, "");
            Assert.DoesNotContain("xmlns", line);
            Assert.Equal(line, PaymentResponse.Parse(line).ToXml().Replace(Environment.NewLine, ""));
        }
    }
}
