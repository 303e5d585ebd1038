#if !BUILDING_QC_TILIB_WRAPPER

namespace RALNOZA.TILib.SignalGenerator
{
    public enum SGModulationType
    {
        NONE,
        AM,
        FM,
        PM,
        PULM,
        STEReo,

    }
    public enum SGFrequencyUnits
    {
        Hz,
        KHz,
        MHz,
        GHz,
    }

    public enum SGAmplitudeUnits
    {
        DBM,
        DBV,
        DBMV,
        DBUV, //dBuV
        V,
        MV,
        UV,
        DBMW,
        DBW,
        DBUW, //dBuW
        VPP,
        VRMS,
    }

    public enum SGTimeUnits
    {
        ms,
        s,
    }
#endif

    public enum SignalType
    {
        SINGLE,
        CONTINUOUS,
    }

    public enum SweepMode
    {
        SNGL,
        CONT,
        EXT,
    }

    public enum SweepController
    {
        GO,
        HALT,
        CONT,
        RESET,
        RETN,
        XFER,
        UP,
        DN,
    }
}
