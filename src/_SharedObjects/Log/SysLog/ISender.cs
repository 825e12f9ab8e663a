namespace TalbeDor._SharedObjects.Log.SysLog
{
    /// <summary>
    /// A Syslog message transporter.
    /// </summary>
    public interface ISender
    {
        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="data">The message.</param>
        void SendMessage(byte[] data);
    }
}
