namespace TalbeDor._SharedObjects.Log.SysLog
{
    /// <summary>
    /// The message type of SysLog messages.
    /// </summary>
    public enum Facility
    {
        /// <summary>
        /// kernel messages
        /// </summary>
        Kernel,
        /// <summary>
        /// user-level messages
        /// </summary>
        User,
        /// <summary>
        /// mail system
        /// </summary>
        Mail,
        /// <summary>
        /// system daemons
        /// </summary>
        Daemon,
        /// <summary>
        /// security/authorization messages
        /// </summary>
        Auth,
        /// <summary>
        /// messages generated internally by syslogd
        /// </summary>
        Syslog,
        /// <summary>
        /// line printer subsystem
        /// </summary>
        Lpr,
        /// <summary>
        /// network news subsystem
        /// </summary>
        News,
        /// <summary>
        /// UUCP subsystem
        /// </summary>
        UUCP,
        /// <summary>
        /// clock daemon
        /// </summary>
        Clock,
        /// <summary>
        /// security/authorization messages
        /// </summary>
        Auth2,
        /// <summary>
        /// FTP daemon
        /// </summary>
        FTP,
        /// <summary>
        /// NTP subsystem
        /// </summary>
        NTP,
        /// <summary>
        /// log audit
        /// </summary>
        LogAudit,
        /// <summary>
        /// log alert
        /// </summary>
        LogAlert,
        /// <summary>
        /// clock daemon
        /// </summary>
        Clock2,
        /// <summary>
        /// local use 0 (local0)
        /// </summary>
        Local0,
        /// <summary>
        /// local use 1 (local1)
        /// </summary>
        Local1,
        /// <summary>
        /// local use 2 (local2)
        /// </summary>
        Local2,
        /// <summary>
        /// local use 3 (local3)
        /// </summary>
        Local3,
        /// <summary>
        /// local use 4 (local4)
        /// </summary>
        Local4,
        /// <summary>
        /// local use 5 (local5)
        /// </summary>
        Local5,
        /// <summary>
        /// local use 6 (local6)
        /// </summary>
        Local6,
        /// <summary>
        /// local use 7 (local7)
        /// </summary>
        Local7
    }
}
