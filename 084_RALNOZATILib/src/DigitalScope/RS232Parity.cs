/*
 * RS-232 parity settings, with None as the zero default value.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RS232Parity
    {
        None,
        Even,
        Odd,
    }
}
