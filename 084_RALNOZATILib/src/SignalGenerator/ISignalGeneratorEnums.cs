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
        EXTERN,
        EXTERN_PULSE,
        USER_AM,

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
        UNDEFINED,
        def,
        W,
        Volts,
        VoltsEMF,
        dbμVP,
        μVP,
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
        AUTO,
        MANual,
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
