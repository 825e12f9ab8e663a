namespace TalbeDor._SharedObjects.Database
{
    /// <summary>
    /// Identifier type of a MicrosRes employee.
    /// </summary>
    public enum EmployeeIdentifier
    {
        /// <summary>
        /// Selects employee lookup by id; the object number is the alternative.
        /// </summary>
        ByEmployeeId,
        ByEmployeeObjNum
    }
}
