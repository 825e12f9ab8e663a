/*
 * Data contracts for a loyalty card request and its response. Every value is carried as a string,
 * so amount, currency and time formats are left to whoever fills them.
 */
using System.Runtime.Serialization;

namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Asks for a loyalty operation on a card for an amount in a currency, tied to a check number.
    /// </summary>
    [DataContract]
    public class LoyalityRequest
    {
        [DataMember]
        public string Amount { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string CardNumber { get; set; }
        [DataMember]
        public string CheckNumber { get; set; }
    }

    /// <summary>
    /// Reply fields. StatusCode and StatusMessage report the outcome, and no defaults are set, so
    /// members missing from incoming data stay null.
    /// </summary>
    [DataContract]
    public class LoyalityResponse
    {
        [DataMember]
        public string Time { get; set; }
        [DataMember]
        public string OrderNumber { get; set; }
        [DataMember]
        public string CardId { get; set; }
        [DataMember]
        public string ProgramId { get; set; }
        [DataMember]
        public string PosItemNumber { get; set; }
        [DataMember]
        public string CardNumber { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Amount { get; set; }
        [DataMember]
        public string AuthorizationCode { get; set; }
        [DataMember]
        public string TransactionId { get; set; }
        [DataMember]
        public string CurrentBalance { get; set; }
        [DataMember]
        public string StatusCode { get; set; }
        [DataMember]
        public string StatusMessage { get; set; }
    }
}
