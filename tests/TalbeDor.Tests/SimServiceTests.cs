/*
 * Sends ISL frames over TCP to the SIM service on port 5010 and checks its answers and its message
 * log. A PaymentRequest is built as an IslMessage whose application data fields come in a fixed
 * order. The raw answer is decoded as Latin-1 and split into fields, where index 0 is the message
 * name and index 1 the status. Transactions are polled with the same workstation, check and amount
 * until the status is no longer InterfaceBusy, so most tests are a request followed by repeated
 * polls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TalbeDor._SharedObjects.Payment;
using TalbeDor.Session.SimService;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>ISL frames from a workstation script to the SIM service (SimServicePort 5010 in TalbeDor.xml).</summary>
    [Collection("services")]
    public class SimServiceTests
    {
        /// <summary>
        /// Code page 28591 decodes each byte as one character, so byte offsets in answers and log
        /// records map directly to character positions.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// Opens a new connection for every frame. Read throws when the 40 second ReceiveTimeout
        /// runs out, so a silent service fails the test instead of hanging it.
        /// </summary>
        private static byte[] Send(byte[] frame)
        {
            using (var client = new TcpClient("127.0.0.1", 5010))
            {
                client.ReceiveTimeout = 40000;
                var stream = client.GetStream();
                stream.Write(frame, 0, frame.Length);
                var answer = new List<byte>();
                var buffer = new byte[4096];
                // Stops only when the last byte received so far is 4, or when the service closes
                // the connection (Read returns 0); a 4 in the middle of a chunk does not end the
                // loop.
                while (answer.Count == 0 || answer[answer.Count - 1] != 4)
                {
                    var read = stream.Read(buffer, 0, buffer.Length);
                    if (read == 0) break;
                    answer.AddRange(buffer.Take(read));
                }
                return answer.ToArray();
            }
        }

        /// <summary>A PaymentRequest of workstation ws, terminal 0; the answer's fields, decoded as the workstation's Latin-1.</summary>
        private static string[] Request(int ws, Operation operation, int check = 0, int amount = 0, MerchantInitiative initiative = MerchantInitiative.Online,
            AdministrationType administration = AdministrationType.NotSet, int menuResult = -1)
        {
            // Field order after the name: operation, administration, transaction type, initiative,
            // check, "0", the negated amount, the amount, "0", menu result; menuResult defaults to
            // -1.
            var request = new IslMessage { PosUwsNumber = ws, InterfaceName = "TALBEDOR", ApplicationSeqNumber = 1, ApplicationData = new[] { "PaymentRequest",
                ((int)operation).ToString(), ((int)administration).ToString(), ((int)TransactionType.Purchase).ToString(), ((int)initiative).ToString(),
                check.ToString(), "0", (-amount).ToString(), amount.ToString(), "0", menuResult.ToString() } };
            var answer = Send(request.GetMessage());
            Assert.Equal("PaymentResponse", new IslMessage(answer).ApplicationData[0]);
            // Drops the first 31 and last 2 bytes before splitting on 0x1C; a 100-byte answer
            // yields bytes 31 to 97, 67 characters.
            return Latin1.GetString(answer, 31, answer.Length - 33).Split('\x1c');
        }

        /// <summary>Polls the running transaction (same check and amount) until its status is final; every answer.</summary>
        private static List<string[]> PollToTheEnd(int ws, int check, int amount, MerchantInitiative initiative = MerchantInitiative.Online)
        {
            var answers = new List<string[]>();
            // Always sends at least one request, and stops after 30 answers even if the status is
            // still InterfaceBusy.
            do answers.Add(Request(ws, Operation.Transaction, check, amount, initiative));
            while (answers.Last()[1] == ((int)Status.InterfaceBusy).ToString() && answers.Count < 30);
            return answers;
        }

        [Fact]
        public void PingIsEchoedAndBothMessagesLandInTheSimMessageLog()
        {
            var ping = new IslMessage { InterfaceName = "TALBEDOR", IsPing = true }.GetMessage();
            // A ping must come back byte for byte.
            Assert.Equal(ping, Send(ping));
            var log = File.ReadAllBytes(Path.Combine(Run.Bin, "TalbeDor_SimMessages.log"));
            // Each record: 0x05, a Guid, ticks, 'i' or 'o', the message, 0x06; the request and its answer share the Guid.
            var size = 27 + ping.Length;
            // i = 2 takes the second-to-last record, the request, and i = 1 the last, the answer;
            // this holds only if nothing was logged after them.
            var records = new[] { 2, 1 }.Select(i => log.Skip(log.Length - i * size).Take(size).ToArray()).ToArray();
            // The direction byte sits at offset 25, after 1 + 16 + 8 bytes.
            Assert.Equal(new[] { "\x05i", "\x05o" }, records.Select(r => Latin1.GetString(r, 0, 1) + (char)r[25]).ToArray());
            Assert.All(records, r => Assert.Equal(ping.Concat(new byte[] { 6 }), r.Skip(26)));
            // Bytes 1 to 16 are the Guid shared by the request and its answer.
            Assert.Equal(records[0].Skip(1).Take(16), records[1].Skip(1).Take(16));
        }

        [Fact]
        public void TransactionRequestStartsTheDemoTransactionAndPollsReturnStatusesReceiptAndAmounts()
        {
            var answers = PollToTheEnd(1, 4711, 2000);
            var last = answers.Last();
            // Fields 1 to 10 of the final answer, starting with status "2" and its message.
            Assert.Equal(new[] { "2", "TRANSAKTION GENNEMFØRT", "2325", "19", "123456", "4567", "125", "2", "200", "1" }, last.Skip(1).Take(10).ToArray());
            Assert.Contains(answers, a => a[2] == "INDSÆT KORT");
            // Exactly one answer may carry receipt lines, which start at field 17.
            var receipt = answers.Select(a => a.Skip(17).ToArray()).Single(lines => lines.Length > 0);
            Assert.Equal(new[] { "CC RECEIPT LINE ...... 0", "CC RECEIPT LINE ...... 1" }, receipt.Take(2).ToArray());
            // Field 16 of that answer holds the number of receipt lines.
            Assert.Equal(receipt.Length.ToString(), answers.Single(a => a.Length > 17)[16]);
        }

        [Fact]
        public void MenuResultReachesTheSignatureMenu()
        {
            var answers = new List<string[]>();
            // Polls until field 13 carries a menu title, at most 20 times.
            while (answers.Count < 20 && (answers.Count == 0 || answers.Last()[13] == ""))
                answers.Add(Request(1, Operation.Transaction, 4712, 1000, MerchantInitiative.ForcedSignature));
            Assert.Equal(new[] { "3", "KONTROLLER SIGNATUR", "OK", "ANNULLER" }, new[] { answers.Last()[1], answers.Last()[13], answers.Last()[14], answers.Last()[15] });

            // Sends 0 as the menu result; the polling that follows must then end in a completed
            // transaction.
            Request(1, Operation.MenuResult, menuResult: 0);
            var last = PollToTheEnd(1, 4712, 1000, MerchantInitiative.ForcedSignature).Last();
            Assert.Equal(new[] { "2", "TRANSAKTION GENNEMFØRT", "1000" }, last.Skip(1).Take(3).ToArray());
        }

        [Fact]
        public void StatusWithoutATransactionAdministrationAndAWorkstationWithoutTerminal()
        {
            var status = Request(3, Operation.StatusRequest);
            Assert.Equal(new[] { "1", "IGANGVÆRENDE TRANSAKTION IKKE FUNDET" }, status.Skip(1).Take(2).ToArray());

            string[] admin = null;
            // The assignment inside the lambda keeps the last answer; polling continues while the
            // status is "3".
            Assert.True(Run.WaitFor(() => (admin = Request(1, Operation.Administration, administration: AdministrationType.EndOfDay))[1] != "3"), "the administration did not end");
            Assert.Equal(new[] { "1", "NOT SUPPORTED IN DEMO" }, admin.Skip(1).Take(2).ToArray());

            // Workstation 7 has no terminal in TalbeDor.xml.
            var none = PollToTheEnd(7, 4713, 500).Last();
            Assert.Equal(new[] { "1", "TERMINAL FINDES IKKE" }, none.Skip(1).Take(2).ToArray());
        }

        [Fact]
        public void AFrameEndingInAShortPartIsAnsweredAndTheServiceHangsUpAfterTheWorkstation()
        {
            var ping = new IslMessage { InterfaceName = "TALBEDOR", IsPing = true }.GetMessage();
            using (var client = new TcpClient("127.0.0.1", 5010) { NoDelay = true, ReceiveTimeout = 5000 })
            {
                var stream = client.GetStream();
                // NoDelay sends the first 20 bytes on their own, and the pause makes the service
                // see the frame in two parts.
                stream.Write(ping, 0, 20);
                Thread.Sleep(200);
                stream.Write(ping, 20, ping.Length - 20);
                var buffer = new byte[4096];
                // A single Read must return the whole echoed frame.
                Assert.Equal(ping, buffer.Take(stream.Read(buffer, 0, buffer.Length)));
                // Half-closes the connection; the following Read returning 0 shows that the
                // service closed its side in turn.
                client.Client.Shutdown(SocketShutdown.Send);
                Assert.Equal(0, stream.Read(buffer, 0, buffer.Length));
            }
        }

        [Fact]
        public void AWorkstationThatResetsItsConnectionLeavesTheServiceAnswering()
        {
            // Closing the socket (not the TcpClient, which shuts down first) with a zero linger sends a reset.
            var client = new TcpClient("127.0.0.1", 5010) { LingerState = new LingerOption(true, 0) };
            // The pause lets the service accept the connection before it is reset.
            Thread.Sleep(200);
            client.Client.Close();
            Thread.Sleep(500);
            var ping = new IslMessage { InterfaceName = "TALBEDOR", IsPing = true }.GetMessage();
            // A fresh ping after the reset must still be echoed.
            Assert.Equal(ping, Send(ping));
        }
    }
}
