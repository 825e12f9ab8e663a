namespace TalbeDor.Business.SpinConnect
{
    /// <summary>
    /// One check in a check list response (102): the check id and its description.
    /// </summary>
    public class SpinConnect_CheckListItem
    {
        public SpinConnect_CheckId CheckId;
        public string Description;
    }
}
