/*
 * Contract for the point-of-sale link: print raw lines on a printer, post a tender against an
 * existing check, and list open checks.
 */
namespace TalbeDor.Business.ApiClient
{
    using TalbeDor._SharedObjects.Database;

    public interface IMicrosApiClient
    {

        string PrintCheck(string[] print, int printer);
        string[] PostTransaction(int emp_num, int rvc, int chk_num, int chk_seq, int order_type, double tenderAmount, int tenderObjNum, int tenderAuth, double svcAmount, int svcObjNum, ref double totalDue);
        Check[] GetOpenChecksByEmployee(int employee);
        Check[] GetAllOpenChecks();
    }
}
