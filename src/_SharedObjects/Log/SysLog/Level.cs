namespace TalbeDor._SharedObjects.Log.SysLog
{
    /// <summary>
    /// Syslog level of severity.
    /// </summary>
    public enum Level
    {
        /// <summary>
        /// system is unusable
        /// </summary>
        Emergency,
        /// <summary>
        /// action must be taken immediately
        /// </summary>
        Alert,
        /// <summary>
        /// critical conditions
        /// </summary>
        Critical,
        /// <summary>
        /// error conditions
        /// </summary>
        Error,
        /// <summary>
        /// warning conditions
        /// </summary>
        Warning,
        /// <summary>
        /// normal but significant condition
        /// </summary>
        Notice,
        /// <summary>
        /// informational messages
        /// </summary>
        Information,
        /// <summary>
        /// debug-level messages
        /// </summary>
        Debug
    }
}
