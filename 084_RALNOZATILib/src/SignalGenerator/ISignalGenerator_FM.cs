/*
 * Declares option enums for stereo, ARI, RDS, preemphasis and pilot settings and for the LF
 * generator and its sweep, then extends the base generator contract with paired set and get
 * methods for each, plus AM and FM state, source, mode, deviation and external coupling. Setters
 * that take a frequency carry an SGFrequencyUnits argument, but the matching getters return a bare
 * double with no unit parameter, so a caller cannot choose the unit of a value it reads back.
 * FM_IsB5OptionAvailable reports option availability as a bool.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Used only by FM_SetSTEReoPilotPhase, to give the pilot phase in degrees or radians.
    /// </summary>
    public enum SGPhaseUnits
    {
        DEG,
        RAD,
    }
/// <summary>
/// OFF is the first member, so it has the underlying value 0 and is what an unset
/// STEReoSourceOption holds.
/// </summary>
public enum STEReoSourceOption
    {
        OFF,
        LREX,
        SPEX,
        LFG,
    }

    /// <summary>
    /// Members mix spelling styles (RIGHt, RELeft, LeftMinusRight); any code that turns them into
    /// strings with ToString gets these exact names.
    /// </summary>
    public enum STEReoModeOption
    {
        LEFT,
        RIGHt,
        RELeft,
        REMLeft,
        RNELeft,
        LeftMinusRight,
        LeftPlusRight,
        RightMinusLeft
    }

    /// <summary>
    /// The LF frequency has its own setters for a fixed value, a manual value, and sweep start and
    /// stop, each with its own getter; this enum only picks the mode.
    /// </summary>
    public enum LFFreqModeOption
    {
        CW,
        FIXed,
        SWEep,
    }

    public enum LFOutputShapeOption
    {
        SINE,
        SQUare,
    }

    public enum STEReoExtRLImpedanceOption
    {
        Z100KOHM,
        Z600OHM,
    }

    /// <summary>
    /// Picks the preemphasis value; whether preemphasis is on is a separate on/off call.
    /// </summary>
    public enum STEReoPreemphasisValueOption
    {
        T50US,
        T75US,
    }

    /// <summary>
    /// OFF is the first member and thus the default 0 of an unset STEReoARIIdentOption.
    /// </summary>
    public enum STEReoARIIdentOption
    {
        OFF,
        DK,
        BK,
        DKBK,
    }

    public enum STEReoARIBKCodeOption
    {
        A,
        B,
        C,
        D,
        E,
        F,
    }

    /// <summary>
    /// Five data sets, DS1 to DS5, chosen through FM_SetSTEReoRDSDataSet.
    /// </summary>
    public enum STEReoRDSDataSetOption
    {
        DS1,
        DS2,
        DS3,
        DS4,
        DS5,
    }

    public enum LFSweepFreqModeOption
    {
        AUTO,
        MANual,
        STEP,
    }

    /// <summary>
    /// The step setters mirror these two options: FM_SetLFSweepStepLinear takes a frequency with
    /// units, while FM_SetLFSweepStepLog takes a plain double.
    /// </summary>
    public enum LFSweepSpacingOption
    {
        LIN,
        LOG,
    }
    public enum LFSweepShapeOption
    {
        SAWTooth,
        TRIangle,
    }
    public enum LFSweepSourceOption
    {
        LF1,
        LF2,
    }

    public interface ISignalGenerator_FM : ISignalGenerator
    {
        bool FM_IsB5OptionAvailable();

        void FM_SetAMStateOnOff(bool onOff);

        bool FM_GetAMStateOnOff();

        void FM_SetFMStateOnOff(bool onOff);

        bool FM_GetFMStateOnOff();

        void FM_SetFMSource(FMSourceOption option);

        FMSourceOption FM_GetFMSource();

        void FM_SetFMMode(FMModeOption option);

        FMModeOption FM_GetFMMode();

        void FM_SetFMDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetFMDeviation();

        void FM_SetFMExtDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetFMExtDeviation();

        void FM_SetFMExtCoupling(FMExtCouplingOption option);

        FMExtCouplingOption FM_GetFMExtCoupling();

        double FM_GetFMSensitivity();

        /// <summary>
        /// Unlike the other stereo members, these two exchange plain strings: the setter takes a
        /// value string, and the getter takes a regValue string and returns a string.
        /// </summary>
        void FM_SetSTEReoDirect(string value);

        string FM_GetSTEReoDirect(string regValue);

        void FM_SetSTEReoStateOnOff(bool onOff);

        bool FM_GetSTEReoStateOnOff();

        void FM_SetSTEReoDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoDeviation();

        void FM_SetSTEReoSource(STEReoSourceOption option);

        STEReoSourceOption FM_GetSTEReoSource();

        void FM_SetSTEReoMode(STEReoModeOption option);

        STEReoModeOption FM_GetSTEReoMode();

        void FM_SetSTEReoLFGenFreq(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoLFGenFreq();

        void FM_SetSTEReoLFGenShape(LFOutputShapeOption option);

        LFOutputShapeOption FM_GetSTEReoLFGenShape();

        void FM_SetSTEReoExtRLImpedance(STEReoExtRLImpedanceOption option);

        STEReoExtRLImpedanceOption FM_GetSTEReoExtRLImpedance();

        void FM_SetSTEReoPreemphasisStateOnOff( bool onOff);

        bool FM_GetSTEReoPreemphasisStateOnOff();

        void FM_SetSTEReoPreemphasisValue(STEReoPreemphasisValueOption option);

        STEReoPreemphasisValueOption FM_GetSTEReoPreemphasisValue();

        void FM_SetSTEReoMaxModFreq(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoMaxModFreq();

        void FM_SetSTEReoPilotStateOnOff(bool onOff);

        bool FM_GetSTEReoPilotStateOnOff();

        void FM_SetSTEReoPilotDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoPilotDeviation();

        /// <summary>
        /// Pilot phase is set with SGPhaseUnits, but its getter returns a bare double with no unit
        /// argument.
        /// </summary>
        void FM_SetSTEReoPilotPhase(double value, SGPhaseUnits phaseUnit);

        double FM_GetSTEReoPilotPhase();

        void FM_SetSTEReoARIStateOnOFF(bool onOff);

        bool FM_GetSTEReoARIStateOnOFF();

        void FM_SetSTEReoARIDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoARIDeviation();

        void FM_SetSTEReoARIIdent(STEReoARIIdentOption option);

        STEReoARIIdentOption FM_GetSTEReoARIIdent();

        void FM_SetSTEReoARIBKCode(STEReoARIBKCodeOption option);

        STEReoARIBKCodeOption FM_GetSTEReoARIBKCode();

        void FM_SetSTEReoRDSStateOnOFF(bool onOff);

        bool FM_GetSTEReoRDSStateOnOFF();

        void FM_SetSTEReoRDSDeviation(double value, SGFrequencyUnits freqUnit);

        double FM_GetSTEReoRDSDeviation();

        void FM_SetSTEReoRDSDataSet(STEReoRDSDataSetOption option);

        STEReoRDSDataSetOption FM_GetSTEReoRDSDataSet();

        void FM_SetSTEReoRDSTrafficProgStateOnOff(bool onOff);

        bool FM_GetSTEReoRDSTrafficProgStateOnOff();

        void FM_SetSTEReoRDSTrafficAnnouncStateOnOff(bool onOff);

        bool FM_GetSTEReoRDSTrafficAnnouncStateOnOff();

        /// <summary>
        /// Program service name and program identifier have getters only; no setter for either is
        /// declared in this interface.
        /// </summary>
        string FM_GetSTEReoRDSProgSrvcName();

        string FM_GetSTEReoRDSProgIdent();

        void FM_SetLFOutputStateOnOff(bool onOff);

        bool FM_GetLFOutputStateOnOff();

        void FM_SetLFOutputShape(LFOutputShapeOption option);

        LFOutputShapeOption FM_GetLFOutputShape();

        void FM_SetLFFreq(double value, SGFrequencyUnits freqUnit);

        double FM_GetLFFreq();

        void FM_SetLFFreqManual(double value, SGFrequencyUnits freqUnit);

        double FM_GetLFFreqManual();

        void FM_SetLFFreqMode(LFFreqModeOption option);

        LFFreqModeOption FM_GetLFFreqMode();

        void FM_SetLFFreqStart(double value, SGFrequencyUnits freqUnit);

        double FM_GetLFFreqStart();

        void FM_SetLFFreqStop(double value, SGFrequencyUnits freqUnit);

        double FM_GetLFFreqStop();

        /// <summary>
        /// LF voltage takes and returns a plain double with no unit argument.
        /// </summary>
        void FM_SetLFVoltage(double value);

        double FM_GetLFVoltage();

        /// <summary>
        /// Dwell time takes SGTimeUnits, either ms or s, and is read back as a bare double.
        /// </summary>
        void FM_SetLFSweepDwell(double value, SGTimeUnits timeUnit);

        double FM_GetLFSweepDwell();

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void FM_LFSweepExecute();

        void FM_SetLFSweepMode(LFSweepFreqModeOption option);

        LFSweepFreqModeOption FM_GetLFSweepMode();

        void FM_SetLFSweepPoints(int value);
        int FM_GetLFSweepPoints();

        void FM_SetLFSweepShape(LFSweepShapeOption option);
        LFSweepShapeOption FM_GetLFSweepShape();
        void FM_SetLFSweepSource(LFSweepSourceOption option);
        LFSweepSourceOption FM_GetLFSweepSource();
        void FM_SetLFSweepSpacing(LFSweepSpacingOption option);
        LFSweepSpacingOption FM_GetLFSweepSpacing();

        void FM_SetLFSweepStepLinear(double value, SGFrequencyUnits freqUnit);
        double FM_GetLFSweepStepLinear();

        void FM_SetLFSweepStepLog(double value);

        double FM_GetLFSweepStepLog();

    }
}
