using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace TalbeDor._SharedObjects.Log
{
    /// <summary>
    /// Hands every log entry to the loggers added at start-up. The area is the name of the class
    /// that logs. Called from many threads at once.
    /// </summary>
    public static class LogManager
    {
        #region Fields
        private static readonly List<ILogger> loggers = new List<ILogger>();
        private static readonly Regex placeholder = new Regex(@"\{\d+(,-?\d+)?(:[^}]*)?\}");
        #endregion

        #region Methods
        public static void AddLogger(ILogger logger)
        {
            lock (loggers) { loggers.Add(logger); }
        }

        /// <summary>
        /// A message with {0}-style placeholders is formatted with the data; otherwise the data
        /// items are logged as lines below the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string message, params object[] data)
        {
            string area = CallingArea();
            string lines = null;
            if (data != null && data.Length > 0)
            {
                if (placeholder.IsMatch(message))
                    message = string.Format(message, data);
                else
                    lines = string.Join(Environment.NewLine, data);
            }
            lock (loggers)
            {
                foreach (var logger in loggers)
                    logger.Log(area, message, lines);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(Exception e)
        {
            string area = CallingArea();
            lock (loggers)
            {
                foreach (var logger in loggers)
                    logger.Log(area, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string message, Exception e)
        {
            string area = CallingArea();
            lock (loggers)
            {
                foreach (var logger in loggers)
                {
                    logger.Log(area, message, null);
                    logger.Log(area, e);
                }
            }
        }

        /// <summary>
        /// The class of the method that called Log; a lambda's compiler-made class gives its outer class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CallingArea()
        {
            var method = new StackFrame(2).GetMethod();
            Type type = method == null ? null : method.DeclaringType;
            while (type != null && type.IsNested && type.Name.StartsWith("<"))
                type = type.DeclaringType;
            return type == null ? "" : type.Name;
        }
        #endregion
    }
}
