/*
 * Four comparison choices, with LESSthan as the zero default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum WhenType
    {
        LESSthan,
        More,
        EBraneno,
        UNEBraneno,
    }
}
