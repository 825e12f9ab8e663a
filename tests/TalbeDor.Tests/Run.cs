using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace TalbeDor.Tests
{
    /// <summary>
    /// Starts TalbeDor.exe the way the point-of-sale does (Program.RunTalbeDor), in the environment
    /// test.sh sets up through talbedor.sh, and waits for what it offers.
    /// </summary>
    public static class Run
    {
        public static string Bin { get { return Path.GetDirectoryName(typeof(Program).Assembly.Location); } }

        /// <summary>A TalbeDor.exe child with the given arguments; its stdout is redirected.</summary>
        public static Process Start(string arguments)
        {
            return Program.RunTalbeDor(arguments);
        }

        /// <summary>Reads the child's stdout in the background (a full pipe would stop it); the lines read so far.</summary>
        public static List<string> Drain(Process process)
        {
            var lines = new List<string>();
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            return lines;
        }

        /// <summary>Waits until something listens on the local port; false after the timeout.</summary>
        public static bool WaitForPort(int port, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port)) return true;
                }
                catch (SocketException) { Thread.Sleep(250); }
            }
            return false;
        }

        /// <summary>Waits until the condition holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>Ends a child and waits until its ports are free again.</summary>
        public static void Stop(Process process)
        {
            try { if (!process.HasExited) process.Kill(); } catch (InvalidOperationException) { }
            process.WaitForExit(10000);
        }

        /// <summary>The text of a log file TalbeDor writes next to TalbeDor.exe ("" before it exists).</summary>
        public static string Log(string name)
        {
            var path = Path.Combine(Bin, name);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
