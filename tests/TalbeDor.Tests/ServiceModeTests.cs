/*
 * Runs TalbeDor.exe in each start mode and checks that the expected services come up, that the
 * expected log lines appear, and that the process ends when the test stops it. Each test first
 * deletes its log, so the assertions only see lines from this run. It then starts the program
 * through the Run helpers and waits on ports and log text. Its finally block always ends whatever
 * process it started, so a failed assertion does not leave a service holding a port for the next
 * test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using TalbeDor._SharedObjects.Payment;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>The start modes of TalbeDor.exe: each starts its services and is ended at the end of its test.</summary>
    public class ServiceModeTests
    {
        /// <summary>
        /// Used only where a port must be free, so it passes 1 as WaitForPort's second argument,
        /// while the positive checks pass the port alone.
        /// </summary>
        private static bool Listens(int port) { return Run.WaitForPort(port, 1); }

        /// <summary>
        /// File.Delete does not throw when the file is absent. The name is returned so the caller
        /// can hand it straight to Run.Log.
        /// </summary>
        private static string Fresh(string log)
        {
            File.Delete(Path.Combine(Run.Bin, log));
            return log;
        }

        [Fact]
        public void WindowsServiceUnderMonoServiceStartsTheThreeServicesAndEndsOnKill()
        {
            var log = Fresh("TalbeDor_WindowsService.log");
            var lockFile = Path.Combine(Run.Bin, "TalbeDor.lock");
            // A stale lock file from an earlier run would let the wait below read an old pid.
            File.Delete(lockFile);
            var start = new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + Run.Bin + " TalbeDor.exe") { UseShellExecute = false };
            // mono-service returns once the service is launched in the background, so this waits
            // only for the launcher, not for the service.
            Process.Start(start).WaitForExit();
            // The lock file can exist before the pid is written into it, hence the non-empty
            // check.
            Assert.True(Run.WaitFor(() => File.Exists(lockFile) && File.ReadAllText(lockFile).Trim().Length > 0), "no lock file");
            var pid = File.ReadAllText(lockFile).Trim();
            try
            {
                Assert.True(new[] { 808, 5010, 5011 }.All(port => Run.WaitForPort(port)), "a service does not listen");
                Assert.Contains("WindowsService - OnStart called", Run.Log(log));
                Assert.Contains("Payment service is running", Run.Log(log));

                // kill with no signal sends SIGTERM, which lets the service run its stop path and
                // write the OnStop line checked below.
                Process.Start("kill", pid).WaitForExit();
                // Both conditions must hold: the lock file removed and the pid gone from /proc.
                Assert.True(Run.WaitFor(() => !File.Exists(lockFile) && !Directory.Exists("/proc/" + pid)), "the service did not end");
                Assert.Contains("WindowsService - OnStop called", Run.Log(log));
                Assert.False(Listens(808));
            }
            finally
            {
                // Reached with the process still alive only if an assertion failed or SIGTERM was
                // ignored; SIGKILL then frees the ports for later tests.
                if (Directory.Exists("/proc/" + pid)) Process.Start("kill", "-9 " + pid).WaitForExit();
                File.Delete(lockFile);
            }
        }

        [Theory]
        [InlineData("WindowsService", "Starting PaymentService xml configured", "Adding PaymentConnection (127.0.0.1:9000)")]
        [InlineData("WindowsService COM1:9600", "Starting PaymentService argument configured", "Adding PaymentConnection (COM1:9600)")]
        public void WindowsServiceInADesktopSessionStartsTheThreeServices(string arguments, string configured, string terminal)
        {
            var log = Fresh("TalbeDor_WindowsService.log");
            var process = Run.Start(arguments);
            var console = Run.Drain(process);
            try
            {
                Assert.True(new[] { 808, 5010, 5011 }.All(port => Run.WaitForPort(port)), "a service does not listen");
                // The TcpListener line is awaited separately because it can be logged after the
                // three ports already accept connections.
                Assert.True(Run.WaitFor(() => Run.Log(log).Contains("SpinConnectServiceHost - TcpListener started")));
                var text = Run.Log(log);
                Assert.Contains(configured, text);
                Assert.Contains(terminal, text);
                // Merchant DEMO: the demo terminal, no driver.
                Assert.DoesNotContain(" - Flx", text);
                lock (console) Assert.Contains(console, line => line.Contains("WindowsService - Starting SIM service"));
            }
            finally { Run.Stop(process); }
        }

        [Fact]
        public void ComPortArgumentsStartOnlyThePaymentService()
        {
            var log = Fresh("TalbeDor_PaymentService.log");
            var process = Run.Start("COM1:9600");
            Run.Drain(process);
            try
            {
                Assert.True(Run.WaitForPort(808));
                Assert.True(Run.WaitFor(() => Run.Log(log).Contains("Payment service is running")));
                Assert.Contains("Adding PaymentConnection (COM1:9600)", Run.Log(log));
                // With only a COM port argument, neither 5010 nor 5011 may be opened.
                Assert.False(Listens(5010) || Listens(5011));
            }
            finally { Run.Stop(process); }
        }

        [Fact]
        public void ServiceRequestAnswersAnEmptyLineFirstThenRunsUnderTheTrayIconOnce()
        {
            var log = Fresh("TalbeDor_PaymentService.log");
            // The serialized request is passed as the command line, which selects the tray-icon
            // service mode.
            var arguments = new PaymentRequest { Operation = Operation.Service }.ToByteString();
            var first = Run.Start(arguments);
            var output = Run.Drain(first);
            Process second = null;
            try
            {
                // The drained output is filled while the test reads it, so its count is read under
                // the same lock used at the console check above.
                Assert.True(Run.WaitFor(() => { lock (output) return output.Count > 0; }));
                var response = PaymentResponse.Parse(output[0]);
                Assert.Equal(new object[] { Status.NotSet, "" }, new object[] { response.Status, response.StatusMessage });
                Assert.True(Run.WaitForPort(808));
                Assert.True(Run.WaitFor(() => Run.Log(log).Contains("Showing balloon tip")));
                Assert.Contains("Creating notify icon in tray", Run.Log(log));

                // A second start finds port 808 taken and ends: no two services may charge a card twice.
                second = Run.Start(arguments);
                var again = Run.Drain(second);
                Assert.True(second.WaitForExit(30000), "the second service did not end");
                // The parameterless WaitForExit also waits for redirected output to be fully read,
                // so "again" is complete before First() is taken.
                second.WaitForExit();
                Assert.Equal("", PaymentResponse.Parse(again.First()).StatusMessage);
                Assert.Contains("PaymentService already running, exiting", Run.Log(log));
                // The refused second start must leave the first service running.
                Assert.False(first.HasExited);

                // Ended while a client is connected, it leaves port 808 closing (TIME_WAIT): that is no running service.
                using (new TcpClient("127.0.0.1", 808)) { Thread.Sleep(1000); Run.Stop(first); }
                // The restarted process must bind 808 even though the previous socket is still
                // closing.
                first = Run.Start(arguments);
                Run.Drain(first);
                Assert.True(Run.WaitForPort(808), "a closing connection was taken for a running service");
            }
            finally
            {
                // At this point first is the restarted process, or the original one if an
                // assertion failed earlier.
                Run.Stop(first);
                if (second != null) Run.Stop(second);
            }
        }
    }
}
