/*
 * Power analysis kinds, with None first as the zero default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum PowerType
    {
        None,
        Quality,
        SwitchingLoss,
        SOA,
        Harmonics,
        Ripple,
        ModulationAnalysis,
        Deskew,
    }

}
