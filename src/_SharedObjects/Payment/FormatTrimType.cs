using System.Runtime.Serialization;
namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Trim type to remove empty lines.
    /// </summary>
    [DataContract]
    public enum FormatTrimType
    {
        /// <summary>
        /// Trim type if not set. Merchant specific.
        /// </summary>
        [EnumMember]
        NotSet = 0,
        /// <summary>
        /// Values 6 and 8 stand as they are; they are not sequential.
        /// </summary>
        [EnumMember]
        Administration = 6,
        [EnumMember]
        Transaction = 8
    }
}
