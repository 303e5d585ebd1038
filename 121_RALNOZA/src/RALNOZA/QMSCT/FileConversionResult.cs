/*
 * Names the three outcomes a file conversion can report, including not attempted.
 */
namespace RALNOZA.QMSCT
{
    public enum FileConversionResult
    {
        Success,
        Failure,
        NotAttempted
    }
}
