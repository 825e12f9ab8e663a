/*
 * Names the kinds of payment operation as a data-contract enum; NotSet is zero, so an unassigned
 * field defaults to it.
 */
using System.Runtime.Serialization;
namespace TalbeDor._SharedObjects.Payment
{
    [DataContract]
    public enum Operation
    {
        [EnumMember]
        NotSet = 0,
        [EnumMember]
        Service = 1,
        [EnumMember]
        Administration = 2,
        [EnumMember]
        Transaction = 3,
        [EnumMember]
        MenuResult = 4,
        [EnumMember]
        StatusRequest = 5
    }
}
