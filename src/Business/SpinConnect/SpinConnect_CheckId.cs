/*
 * Splits a numeric check identifier into a RvcNumber prefix and a four-digit CheckNumber, and
 * ToString joins them back into one string.
 */
namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_CheckId
	{
        public int CheckNumber;
        public int RvcNumber;

		public SpinConnect_CheckId()
		{
		}
        public SpinConnect_CheckId(string checkId)
        {
            // Example: "121234" gives RvcNumber 12 and CheckNumber 1234, "987" gives RvcNumber 0
            // and CheckNumber 987, and an empty string leaves both at 0.
            if (checkId.Length > 4)
            {
                RvcNumber = int.Parse(checkId.Substring(0, checkId.Length - 4));
                CheckNumber = int.Parse(checkId.Substring(checkId.Length - 4, 4));
            }
            else if (checkId.Length > 0)
            {
                RvcNumber = 0;
                CheckNumber = int.Parse(checkId);
            }
        }
        public override string ToString()
        {
            // With RvcNumber 12 and CheckNumber 34 this yields "120034".
            if (RvcNumber > 0)
                return RvcNumber.ToString() + CheckNumber.ToString().PadLeft(4, '0');
            return CheckNumber.ToString();
        }
	}
}
