/*
 * Declares the option enums for a spectrum analyzer: external mixers, GSM bands and device
 * classes, IQ capture triggers, TOI averaging, signal types, traces and trigger sources. It also
 * declares a struct that holds WCDMA occupied bandwidth and total power.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public enum SA_EXT_MIXER_BAND { K, A, Q, U, V, E, W, F, D, G, Y, J, USER }
    public enum SA_EXT_MIXER_INPUT_TYPE { Internal, External }
    public enum SA_EXT_MIXER_TYPE { PRESelected, UNPReselect,
 PROTECTED = PRESelected,
 UNPROTECTED = UNPReselect }

    public enum SA_GSM_BAND_TYPE { P_GSM, E_GSM, R_GSM, GSM_450, GSM_480, GSM_700, GSM_850, DCS_1800, PCS_1900 }
    public enum SA_GSM_DEVICE_TYPE { Mobile, BaseStation_Normal, BaseStation_Micro1, BaseStation_Micro2, BaseStation_Micro3, BaseStation_Pico,
 BTS_FemtoCELL = BaseStation_Pico };
    public enum SA_IQ_CAPTURE_TRIGGER_MODE { External, Immediate };
    public enum SA_TOI_AVERAGE_MODE { EXPonential, REPeat };
    public enum SignalType { AutoDetect, AG, BG, Ndraft, J,
 NDR,
 NDSSS,
 OFDM }

    public enum TraceStorageType { LAV, MAXH, MINH, OFF };

    /// <summary>
    /// NONE to MINH run from 0 to 6. DEFAULT is pinned to 99, so MAX_HOLD, which follows it,
    /// becomes 100. Fast_Average and Log both alias AVER (4), and NORMal aliases WRIT (3).
    /// </summary>
    public enum TraceTypeOption { NONE, RMS, PEAK_HOLD, WRIT, AVER, MAXH, MINH, DEFAULT = 99,
 MAX_HOLD,
 Fast_Average = AVER,
 Log = AVER,
 NORMal = WRIT
    }

    public enum TriggerSource { EXTERNAL1, EXTERNAL2, FRAME, IF, LINE, IMMEDIATE, RFBURST }

    public enum VideoTriggerMode { FREE, LINE, EXTERNAL, TV, VIDEO, EXT2, RFBURST,
 ExternalFront = TV }

    public enum WCDMAPredefConstellationType { QPSK, RMC122k };

    public enum pvtSlotTypeSelection { IDLE, ACTIVE }

    public struct WCDMAOBWResults
    {
        public double occupiedBWMHz;
        public double totalPwr;
    }
}
