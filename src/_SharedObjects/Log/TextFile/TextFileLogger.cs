/*
 * Appends log entries to a text file beside the running assembly: one line per message plus an
 * optional data line, or the message followed by its stack trace for exceptions.
 */
using System;
using System.IO;
using System.Reflection;

namespace TalbeDor._SharedObjects.Log.TextFile {
    public class TextFileLogger : ILogger {
        #region Fields
        string textFileName;

        #endregion

        #region Constructor
        public TextFileLogger(string logFilename) {
            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // The path is fixed here; every call appends to it, and File.AppendAllText creates the
            // file if it is missing.
            this.textFileName = directory + "\\" + logFilename;
        }
        #endregion

        #region ILogger
        public void Log(string area, string message, string data) {
            // Each line holds the time to the millisecond, a constant 0, the area and the message,
            // joined by " - ".
            string text = string.Format("{0} - {1} - {2} - {3}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), 0, area, message);
            try {
                File.AppendAllText(textFileName, text);
            } catch (Exception) { }

            if (!string.IsNullOrEmpty(data)) {
                try {
                    File.AppendAllText(textFileName, data + Environment.NewLine);
                } catch { }
            }
        }

        public void Log(string area, Exception e) {
            string text = string.Format("{0} - {1} - {2} - {3}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), 0, area, e.Message);

            if (!String.IsNullOrEmpty(e.StackTrace))
                text += e.StackTrace + Environment.NewLine;

            try {
                File.AppendAllText(textFileName, text);
            } catch (Exception) { }
        }
        #endregion
    }
}
