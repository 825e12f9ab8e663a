using System.Runtime.Serialization;
namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Transaction values leave gaps (6-10, 15-19, 21-49) which group related kinds; new members
    /// should keep to these ranges.
    /// </summary>
    [DataContract]
    public enum TransactionType
    {
        /// <summary>
        /// Transaction type, if not set.
        /// </summary>
        [EnumMember]
        NotSet = 0,
        /// <summary>
        /// Transaction type of a purchase with automatic card reader.
        /// </summary>
        [EnumMember]
        Purchase = 1,
        /// <summary>
        /// Transaction type of a refund with automatic card reader.
        /// </summary>
        [EnumMember]
        Refund = 2,
        /// <summary>
        /// Transaction type of a cancellation with automatic card reader.
        /// </summary>
        [EnumMember]
        Cancellation = 3,
        /// <summary>
        /// Transaction type of a purchase with manual card reader.
        /// </summary>
        [EnumMember]
        PurchaseKeyEntry = 4,
        /// <summary>
        /// Transaction type of a refund with manual card reader.
        /// </summary>
        [EnumMember]
        RefundKeyEntry = 5,
        /// <summary>
        /// Transaction type of an token original authorization.
        /// </summary>
        [EnumMember]
        TokenOrigAuth = 11,
        /// <summary>
        /// Transaction type of an token supplemental authorization.
        /// </summary>
        [EnumMember]
        TokenSuppAuth = 12,
        /// <summary>
        /// Transaction type of an token capture.
        /// </summary>
        [EnumMember]
        TokenCapture = 13,
        /// <summary>
        /// Transaction type of an token reversal authorization.
        /// </summary>
        [EnumMember]
        TokenReversalAuth = 14,
        /// <summary>
        /// Transaction type of a loyality.
        /// </summary>
        [EnumMember]
        Loyality = 20,
        /// <summary>
        /// Transaction type of a asyncronous tender.
        /// </summary>
        [EnumMember]
        AsyncTender = 50
    }
}
