namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Payment type of terminal.
    /// </summary>
    public enum PaymentType
    {
        /// <summary>
        /// Payment with cash.
        /// </summary>
        Cash,
        /// <summary>
        /// Payment with card.
        /// </summary>
        Card,
        /// <summary>
        /// User defined payment.
        /// </summary>
        Other
    }
}
