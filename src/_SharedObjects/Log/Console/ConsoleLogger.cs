using System;

namespace TalbeDor._SharedObjects.Log.Console
{
    /// <summary>
    /// Logger that writes to the console with a time-of-day prefix.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        public ConsoleLogger(bool showData = true)
        {
            this.showData = showData;
            // Resizing the console window throws if no console is attached or the size is too
            // large for the screen; without a console or with redirected output it is skipped.
            if (!System.Console.IsOutputRedirected)
            {
                System.Console.WindowWidth = 150;
                System.Console.WindowHeight = 40;
            }
        }

        private bool showData;

        public void Log(string area, string message, string data)
        {
            WriteLine(area + " - " + message);
            if (showData && !string.IsNullOrEmpty(data))
            {
                WriteLine(data);
            }
        }

        public void Log(string area, Exception e)
        {
            WriteLine(area + " - " + e.Message);
            if (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message))
            {
                WriteLine(e.InnerException.Message);
            }
        }

        private void WriteLine(string s)
        {
            // "hh" is a 12-hour clock, so 13:05 prints as 01:05.
            System.Console.WriteLine("{0} : {1}", DateTime.Now.ToString("hh:mm:ss.fff"), s);
        }
    }
}
