using System;
using QC.QMSLPhone;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>Digital pre-distortion during TX.</summary>
    public enum DPDSetting { Disabled, Enabled }

    /// <summary>Hardware (closed-loop) power control during TX.</summary>
    public enum HCSetting { Disabled, Enabled }

    /// <summary>Antenna the DUT transmits and receives on.</summary>
    public enum AntennaSetting { ANTENNA0, ANTENNA1, ANTENNA2, ANTENNA3 }

    /// <summary>BT configuration fields kept in the OTP stream.</summary>
    public enum BTConfigParam { BT_CONFIG_XTAL_CAP, BT_CONFIG_TX_POWER, BT_CONFIG_UART_BAUD }

    /// <summary>What a PHY debug dump writes.</summary>
    public enum DumpOption { DUMP_REGISTERS, DUMP_TO_FILE, DUMP_IQ }

    public enum BAND_CODE { BAND_2G, BAND_5G, BAND_6G }

    public enum CTRL_MODE { CTRL_MODE_AUTO, CTRL_MODE_MANUAL }

    public enum CONCURRENT_MODE { CONCURRENT_OFF, CONCURRENT_DBS, CONCURRENT_SBS }

    public enum BW_CODE { BW_20MHZ, BW_40MHZ, BW_80MHZ, BW_160MHZ }

    /// <summary>ADC capture modes of the IQ capture.</summary>
    public enum CaptureMode { Mode2_NoCompression, Mode3_NoCompression, Mode5_NoCompression, Mode5_Compression }

    public enum BF_Mode { BF_DISABLE, Implicit_ChannelEstimation_Data, Implicit_ChannelEstimation_Ack, Explicit_SU, Explicit_MU_1, Explicit_MU_2, Explicit_MU_3 }

    public enum BF_GROUP { BF_GROUP_1, BF_GROUP_2, BF_GROUP_4 }

    public enum BF_Duration { BF_DURATION_SHORT, BF_DURATION_LONG }

    public enum BF_CODEBOOK { BF_CODEBOOK_0, BF_CODEBOOK_1 }

    /// <summary>Which version field of the board data file a BDF version call reads or writes.</summary>
    public enum BDFVerInfoTYPE { SWBranch, Meta, BDF, FW, FM }

    public delegate double GetPowerDelegate(uint freq, Phone.WLAN_DataRate rate, uint chain);
    public delegate double GetPowerDelegate2(uint freq, Phone.WLAN_DataRate rate, uint chain, double expectedPower);
    public delegate double GetCWPowerDelegate(uint freq, uint chain);
    public delegate double GetCWFreqErrDelegate(uint freq, uint chain);
}
