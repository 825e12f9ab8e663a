/*
 * Gives a payment outcome as a data-contract enum; NotSet is zero, the default of any unassigned
 * field.
 */
using System.Runtime.Serialization;
namespace TalbeDor._SharedObjects.Payment
{
    [DataContract]
    public enum Status
    {
        [EnumMember]
        NotSet = 0,
        [EnumMember]
        Error = 1,
        [EnumMember]
        Completed = 2,
        [EnumMember]
        InterfaceBusy = 3
    }
}
