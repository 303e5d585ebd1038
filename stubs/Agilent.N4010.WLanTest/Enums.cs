// Stand-in for the enums of Agilent's N4010A WLAN test library (Agilent.N4010.WLanTest.Enums and
// the trigger style of Agilent.N4010.WLanTest): the values 100's N4010A WLAN driver names.
namespace Agilent.N4010.WLanTest
{
    public enum TriggerStyle
    {
        Level,
    }
}

namespace Agilent.N4010.WLanTest.Enums
{
    public enum EqualizationTypeEnum
    {
        symbolTrainingPreamble,
        symbolTrainingShortLongPreamble,
    }

    public enum ReferenceFilterTypeEnum
    {
        gaussian24Time,
    }

    public enum GuardIntervalEnum
    {
        ddLONG,
        ddSHORT,
    }

    public enum ExpectedSignalBandwidthEnum
    {
        ddEXPECTED_SIGNAL_BANDWIDTH_20_MHZ,
        ddEXPECTED_SIGNAL_BANDWIDTH_40_MHZ,
    }

    /// <summary>The data rate the demodulator reads from a burst's header (SIGNAL field or PLCP header).</summary>
    public enum BitRateEnum
    {
        Invalid,
        _00000,
        dd1,
        dd2,
        dd5d5,
        dd55,
        dd11,
        dd33,
        Mbps6,
        Mbps9,
        Mbps12,
        Mbps18,
        Mbps24,
        Mbps36,
        Mbps48,
        Mbps54,
    }
}
