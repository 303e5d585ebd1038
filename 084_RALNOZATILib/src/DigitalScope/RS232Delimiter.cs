/*
 * RS-232 delimiter choices, with Null as the zero default value.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RS232Delimiter
    {
        Null,
        LF,
        CR,
        Space,
        XFF,
    }
}
