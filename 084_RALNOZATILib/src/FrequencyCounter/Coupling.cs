/*
 * Input coupling: AC is the zero default, the other is DC.
 */
namespace RALNOZA.TILib.FrequencyCounter
{
    public enum Coupling
    {
        AC,
        DC,
    }
}
