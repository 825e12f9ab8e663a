namespace TalbeDor._SharedObjects.Payment
{
    /// <summary>
    /// Merchant of terminal.
    /// </summary>
    public enum Merchants
    {
        /// <summary>
        /// Zero is the default, so an unassigned merchant reads as DEMO.
        /// </summary>
        DEMO,
        /// <summary>
        /// Point, Germany
        /// </summary>
        POINT
    }
}
