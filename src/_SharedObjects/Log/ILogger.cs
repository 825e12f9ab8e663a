namespace TalbeDor._SharedObjects.Log
{
    /// <summary>
    /// Provides a Log method for logging.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a message.
        /// </summary>
        ///<param name="area">The application area.</param>
        /// <param name="message">The message.</param>
        /// <param name="data">Additional data to log.</param>
        void Log(string area, string message, string data);
        /// <summary>
        /// Logs the specified exception.
        /// </summary>
        /// <param name="area">The application area.</param>
        /// <param name="e">The exception.</param>
        void Log(string area, System.Exception e);
    }
}
