/*
 * Two-value server compatibility flag, numbered 0 and 1.
 */
namespace TalbeDor.Business.SpinConnect
{
    public enum SpinConnect_CompatibleState
    {
        ServerIsCompatible = 0,
        ServerIsNotCompatible = 1
    }
}
