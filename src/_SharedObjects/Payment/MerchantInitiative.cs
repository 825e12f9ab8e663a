using System.Runtime.Serialization;
namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Values 21-24 pair with TransactionType.Loyality (20), and 51-58 pair with
    /// TransactionType.AsyncTender (50), so each initiative sits just above its transaction type.
    /// </summary>
    [DataContract]
    public enum MerchantInitiative
    {
        /// <summary>
        /// Merchant Initiative, if not set. Merchant specific.
        /// </summary>
        [EnumMember]
        NotSet = 0,
        /// <summary>
        /// The Merchant forced transaction Pin request.
        /// </summary>
        [EnumMember]
        Pin = 1,
        /// <summary>
        /// The Merchant forced transaction Online Processing.
        /// </summary>
        [EnumMember]
        Online = 2,
        /// <summary>
        /// The Merchant forced transaction Offline Processing.
        /// </summary>
        [EnumMember]
        Offline = 3,
        /// <summary>
        /// The Merchant forced transaction CVM.
        /// </summary>
        [EnumMember]
        ForcedCVM = 4,
        /// <summary>
        /// Forces PIN entry as the cardholder verification.
        /// </summary>
        [EnumMember]
        ForcedPin = 5,
        /// <summary>
        /// Forces signature as the cardholder verification.
        /// </summary>
        [EnumMember]
        ForcedSignature = 6,
        [EnumMember]
        LoyalityReload = 21,
        [EnumMember]
        LoyalityBalance = 22,
        [EnumMember]
        LoyalityRedeem = 23,
        [EnumMember]
        LoyalityPointIssue = 24,
        /// <summary>
        /// One of eight numbered asynchronous tenders, 51 through 58.
        /// </summary>
        [EnumMember]
        AsyncTender1 = 51,
        [EnumMember]
        AsyncTender2 = 52,
        [EnumMember]
        AsyncTender3 = 53,
        [EnumMember]
        AsyncTender4 = 54,
        [EnumMember]
        AsyncTender5 = 55,
        [EnumMember]
        AsyncTender6 = 56,
        [EnumMember]
        AsyncTender7 = 57,
        [EnumMember]
        AsyncTender8 = 58
    }
}
