/*
 * Console logger that folds an area, message and optional data into one text block. It writes only
 * when output is not suppressed and the console is marked ready, and both flags are fixed at
 * construction.
 */
using System;

namespace TalbeDor._SharedObjects.Log.Debug
{
    public class OutputLogger : ILogger
    {
        private bool showArea;
        private bool showData;
        private bool suppressOutput;
        private bool consoleReady;

        public OutputLogger(bool suppressOutput = false, bool consoleReady = true, bool showArea = true, bool showData = true)
        {
            this.suppressOutput = suppressOutput;
            this.consoleReady = consoleReady;
            this.showArea = showArea;
            this.showData = showData;
        }

        public void Log(string area, string message, string data)
        {
            if (showArea)
                message = area + " - " + message;
            // Data goes on its own line and is left out when null or empty.
            if (showData && !String.IsNullOrEmpty(data))
                message = message + Environment.NewLine + data;

            WriteLine(message);
        }

        /// <summary>
        /// Only one level of inner exception is printed, on its own line and without the area
        /// prefix.
        /// </summary>
        public void Log(string area, Exception e)
        {
            if (showArea)
                WriteLine(area + " - " + e.Message);
            else
                WriteLine(e.Message);

            if (e.InnerException != null && !String.IsNullOrEmpty(e.InnerException.Message))
                WriteLine(e.InnerException.Message);
        }

        /// <summary>
        /// Every write passes through here, so suppressOutput or a false consoleReady silences both
        /// Log overloads.
        /// </summary>
        private void WriteLine(string s)
        {
            if (!suppressOutput && consoleReady)
                System.Console.WriteLine(s);
        }
    }
}
