/*
 * Input attenuation of One or Ten, with One as the zero default.
 */
namespace RALNOZA.TILib.FrequencyCounter
{
    public enum Attenuation 
    {
        One,
        Ten,
    }
}
