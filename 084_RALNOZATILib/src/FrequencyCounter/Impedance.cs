/*
 * Input impedance choices, with Fifty as the zero default value.
 */
namespace RALNOZA.TILib.FrequencyCounter
{
    public enum Impedance
    {
        Fifty,
        OneMeg,
    }
}
