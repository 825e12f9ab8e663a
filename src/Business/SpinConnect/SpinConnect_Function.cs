/*
 * Numeric message codes; 201 matches the code that CheckResultResponse writes in ToString.
 */
namespace TalbeDor.Business.SpinConnect
{
    public enum SpinConnect_Function
    {
        GetCheckResponse = 101,
        CheckList = 102,
        AdminResponse = 103,
        CheckResultResponse = 201,
        MSCLoyaltyCardResponse = 301,
        VersionInformationResponse = 401
    }
}
