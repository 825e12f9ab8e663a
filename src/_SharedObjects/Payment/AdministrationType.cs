using System.Runtime.Serialization;

namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Numeric values are serialized by name through EnumMember, so renaming a member changes the
    /// contract while renumbering changes stored integers.
    /// </summary>
    [DataContract]
    public enum AdministrationType
    {
        /// <summary>
        /// Administration type, if not set. Merchant specific.
        /// </summary>
        [EnumMember]
        NotSet = 0,
        /// <summary>
        /// Administration type to request driver version information.
        /// </summary>
        [EnumMember]
        DriverVersion = 100,
        /// <summary>
        /// Administration type to request last receipt information.
        /// </summary>
        [EnumMember]
        LastReceipt = 101,
        /// <summary>
        /// Administration type to end day.
        /// </summary>
        [EnumMember]
        EndOfDay = 102,
        /// <summary>
        /// Administration type to read terminal report.
        /// </summary>
        [EnumMember]
        TerminalReport = 103,
        /// <summary>
        /// Administration type to syncronze clock of terminal.
        /// </summary>
        [EnumMember]
        SyncronizeClock = 104,
        /// <summary>
        /// Administration type to send log.
        /// </summary>
        [EnumMember]
        SendLogPoint = 105,
        /// <summary>
        /// Administration type to download parameters.
        /// </summary>
        [EnumMember]
        DownloadParam = 106,
        /// <summary>
        /// Administration type to request rates report.
        /// </summary>
        [EnumMember]
        RatesReport = 107,
        /// <summary>
        /// Administration type to print transaction total report.
        /// </summary>
        [EnumMember]
        TransactionTotalReport = 108,
        /// <summary>
        /// Sends the log along a separate path from SendLogPoint; keep both values distinct.
        /// </summary>
        [EnumMember]
        SendLogMicros = 109,
        /// <summary>
        /// Administration type to print transaction detail report.
        /// </summary>
        [EnumMember]
        TransactionDetailReport = 110,
        /// <summary>
        /// Administration request that updates the fee configuration on the terminal.
        /// </summary>
        [EnumMember]
        UpdateFee = 111,
        /// <summary>
        /// Administration request that updates the PSAM.
        /// </summary>
        [EnumMember]
        UpdatePSAM = 112,
        /// <summary>
        /// Clears the terminal data store.
        /// </summary>
        [EnumMember]
        ClearDataStore = 113,
        /// <summary>
        /// Restarts the terminal.
        /// </summary>
        [EnumMember]
        RestartTerminal = 114,
        /// <summary>
        /// Administration type to print network report.
        /// </summary>
        [EnumMember]
        NetworkReport = 115,
        /// <summary>
        /// Administration type to print event log.
        /// </summary>
        [EnumMember]
        EventLogPrint = 116,
        /// <summary>
        /// Sends the event log; neighbours print or delete it.
        /// </summary>
        [EnumMember]
        EventLogSend = 117,
        /// <summary>
        /// Deletes the event log.
        /// </summary>
        [EnumMember]
        EventLogDelete = 118,
        /// <summary>
        /// Requests a gratuity receipt.
        /// </summary>
        [EnumMember]
        GratuityReceipt = 119,
        /// <summary>
        /// Requests advice forwarding.
        /// </summary>
        [EnumMember]
        AdviceForwarding = 120,
        /// <summary>
        /// Administration type to rotate log.
        /// </summary>
        [EnumMember]
        RotateLog = 121,
        /// <summary>
        /// Downloads DCC rates.
        /// </summary>
        [EnumMember]
        DownloadDccRates = 122,
        /// <summary>
        /// Administration type to print last check.
        /// </summary>
        [EnumMember]
        LastCheck = 123,
        /// <summary>
        /// Administration type to rest terminal.
        /// </summary>
        [EnumMember]
        Reset = 999
    }
}
