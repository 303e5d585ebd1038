/*
 * Declares plain property bags that describe the parameters of FM commands, with no behaviour of
 * their own. Each property carries an Order attribute that gives it a position within its own
 * class, so numbering starts again at 1 in every class. FMQRCTBase.CallAPI takes command objects
 * together with lists of PropertyInfo for input and output, which is the shape these classes
 * provide. Legacy and non-legacy variants of one command keep different fields and different
 * numbering, so they cannot be swapped.
 */
using RALNOZA.QRCT.Technologies.FM.Common;

namespace RALNOZA.QRCT.Technologies.FM
{
    /// <summary>
    /// Differs from EnableReceiverOptions: it starts with RadioBand, while the newer class drops
    /// RadioBand, moves DeEmphasis to Order 1 and adds Hlsi at Order 4; both end with the two band
    /// limits at Orders 5 and 6.
    /// </summary>
    internal class EnableReceiverLegacyOptions
    {
        [Order(1)]
        public byte RadioBand { get; set; }

        [Order(2)]
        public byte DeEmphasis { get; set; }

        [Order(3)]
        public byte ChSpacing { get; set; }

        [Order(4)]
        public byte RdsStd { get; set; }

        /// <summary>
        /// The band limits are unsigned 32-bit, while SetStationOptions uses a signed 64-bit
        /// frequency and the GetStationParams and Tx classes use unsigned 64-bit ones, so copying a
        /// frequency between them needs a cast and must fit the narrower type.
        /// </summary>
        [Order(5)]
        public uint BandFreqMin { get; set; }

        [Order(6)]
        public uint BandFreqMax { get; set; }
    };
    internal class EnableReceiverOptions
    {
        [Order(1)]
        public byte DeEmphasis { get; set; }

        [Order(2)]
        public byte ChSpacing { get; set; }

        [Order(3)]
        public byte RdsStd { get; set; }

        [Order(4)]
        public byte Hlsi { get; set; }

        [Order(5)]
        public uint BandFreqMin { get; set; }

        [Order(6)]
        public uint BandFreqMax { get; set; }
    };
    internal class SetAntennaOptions
    {
        [Order(1)]
        public byte AntennaType { get; set; }
    };
    internal class EnableFMAudioOptions
    {
        [Order(1)]
        public byte AudioOutputType { get; set; }
    };

    internal class SetStationOptions
    {
        [Order(1)]
        public long StationFrequency { get; set; }
    };
    internal class AudioVolumeOptions
    {
        [Order(1)]
        public int Volume { get; set; }
    };
    /// <summary>
    /// Order 4 is not assigned in this class; the numbering runs 1 to 3 and then 5 to 8.
    /// </summary>
    internal class GetStationParamsLegacyOptions
    {
        [Order(1)]
        public ulong StationFreq { get; set; }

        [Order(2)]
        public byte ServiceAvailable { get; set; }

        [Order(3)]
        public byte Rssi { get; set; }

        [Order(5)]
        public byte StereoProg { get; set; }

        [Order(6)]
        public byte RdsSync { get; set; }

        [Order(7)]
        public byte MuteMode { get; set; }

        /// <summary>
        /// ScaledRssi is a signed int, so unlike the byte Rssi it can hold negative values and
        /// values above 255.
        /// </summary>
        [Order(8)]
        public int ScaledRssi { get; set; }
    }
    /// <summary>
    /// Repeats every property and Order value of GetStationParamsLegacyOptions, including the
    /// absent 4, and appends SINR and InterferenceDetectorThreshold at Orders 9 and 10.
    /// </summary>
    internal class GetStationParamsOptions
    {
        [Order(1)]
        public ulong StationFreq { get; set; }

        [Order(2)]
        public byte ServiceAvailable { get; set; }

        [Order(3)]
        public byte Rssi { get; set; }

        [Order(5)]
        public byte StereoProg { get; set; }

        [Order(6)]
        public byte RdsSync { get; set; }

        [Order(7)]
        public byte MuteMode { get; set; }

        [Order(8)]
        public int ScaledRssi { get; set; }

        [Order(9)]
        public byte SINR { get; set; }

        [Order(10)]
        public byte InterferenceDetectorThreshold { get; set; }
    };
    internal class SetHlsiOptions
    {
        [Order(1)]
        public byte Hlsi { get; set; }
    };
    internal class SetNotchControlOptions
    {
        [Order(1)]
        public byte NotchType { get; set; }
    };
    internal class SetMuteModeOptionsLegacy
    {
        [Order(1)]
        public byte MuteMode { get; set; }
    };
    /// <summary>
    /// Replaces the single MuteMode byte of SetMuteModeOptionsLegacy with separate hard and soft
    /// mute bytes at Orders 1 and 2.
    /// </summary>
    internal class SetMuteModeOptions
    {
        [Order(1)]
        public byte HardMuteMode { get; set; }

        [Order(2)]
        public byte SoftMuteMode { get; set; }
    };
    internal class SetStereoModeLegacyOptions
    {
        [Order(1)]
        public byte StereoMode { get; set; }
    };
    /// <summary>
    /// Keeps StereoMode at Order 1 as in the legacy class and adds three byte-sized switches at
    /// Orders 2 to 4.
    /// </summary>
    internal class SetStereoModeOptions
    {
        [Order(1)]
        public byte StereoMode { get; set; }

        [Order(2)]
        public byte EnableSignalBlending { get; set; }

        [Order(3)]
        public byte EnableInterferenceBlending { get; set; }

        [Order(4)]
        public byte EnableMonoStereoSwitch { get; set; }
    };
    /// <summary>
    /// One of two classes here with a string property; the other is WcnssAudioCaptureInputOptions.
    /// </summary>
    internal class RdsGetProgramServiceOptions
    {
        [Order(1)]
        public string RdsProgramService { get; set; }
    };
    internal class RdsSetSignalThresholdOptions
    {
        [Order(1)]
        public byte RdsSignalThreshold { get; set; }
    };
    /// <summary>
    /// A signed 16-bit field, so it can carry negative thresholds, unlike the byte-sized RDS
    /// settings around it.
    /// </summary>
    internal class RdsSetAFThresholdOptions
    {
        [Order(1)]
        public short RdsAFThreshold { get; set; }
    };
    internal class RdsSetRssiCheckTimerOptions
    {
        [Order(1)]
        public byte RdsRssiCheckTimer { get; set; }
    };
    internal class RdsPiTimerOptions
    {
        [Order(1)]
        public byte RdsPiTimer { get; set; }
    };
    internal class SetSoftMuteOptions
    {
        [Order(1)]
        public byte SoftMuteMode { get; set; }
    };
    /// <summary>
    /// Input half of an input/output pair for one AGC command: a control type and a gain state.
    /// </summary>
    internal class SetGetResetAgcInputOptions
    {
        [Order(1)]
        public byte ControlType { get; set; }

        [Order(2)]
        public byte GainState { get; set; }
    }
    /// <summary>
    /// Output half: a status byte followed by four gain-state bytes at Orders 2 to 5, each a
    /// separate field rather than an array.
    /// </summary>
    internal class SetGetResetAgcOutputOptions
    {
        [Order(1)]
        public byte Status { get; set; }

        [Order(2)]
        public byte CurrentGainState { get; set; }

        [Order(3)]
        public byte CurrentGainState1 { get; set; }

        [Order(4)]
        public byte CurrentGainState2 { get; set; }

        [Order(5)]
        public byte CurrentGainState3 { get; set; }
    }
    internal class SearchStationsOptions
    {
        [Order(1)]
        public byte SearchMode { get; set; }

        [Order(2)]
        public byte DwellTime { get; set; }

        [Order(3)]
        public byte SearchDirection { get; set; }
    }
    internal class ReadGroupCountersInputOptions
    {
        [Order(1)]
        public byte ResetGroupCounters { get; set; }
    }
    /// <summary>
    /// Nine unsigned 32-bit counters at Orders 1 to 9, each wrapping at 4294967295 if a count grows
    /// past it.
    /// </summary>
    internal class ReadGroupCountersOutputOptions
    {
        [Order(1)]
        public uint TotalRdsBlockErrors { get; set; }

        [Order(2)]
        public uint TotalRdsGroups { get; set; }

        [Order(3)]
        public uint TotalRdsGroup0 { get; set; }

        [Order(4)]
        public uint TotalRdsGroup2 { get; set; }

        [Order(5)]
        public uint TotalRdsBlockB { get; set; }

        [Order(6)]
        public uint TotalRdsProcessedGroup0 { get; set; }

        [Order(7)]
        public uint TotalRdsProcessedGroup2 { get; set; }

        [Order(8)]
        public uint TotalRdsGroupFiltered { get; set; }

        [Order(9)]
        public uint TotalRdsChangeFiltered { get; set; }
    }
    /// <summary>
    /// Groups is 32 bits wide, and the single-bit values of Constants.RDSGroupProcOptions all fit
    /// in its low byte and combine with OR. For example, 0x0001 | 0x0002 gives 0x0003.
    /// </summary>
    internal class SetRdsGroupProcOptions
    {
        [Order(1)]
        public uint Groups { get; set; }
    }
    /// <summary>
    /// Its Orders restart at 1 rather than continuing after ReadGroupCountersOutputOptions, because
    /// the numbering is per class.
    /// </summary>
    internal class ReadGroupCountersExtOutputOptions
    {
        [Order(1)]
        public uint TotalRdsGroupLostSync { get; set; }

        [Order(2)]
        public uint TotalRdsGroupNoSync { get; set; }

        [Order(3)]
        public uint TotalRdsGroupSyncIntr { get; set; }
    }
    internal class TxSetInternalToneOptions
    {
        /// <summary>
        /// This property name starts lowercase, as does txStationFreq below; reflection lookups by
        /// name are case-sensitive, so any code that finds these by name must use this exact
        /// casing.
        /// </summary>
        [Order(1)]
        public byte toneType { get; set; }
    }
    internal class TxSetStationOptions
    {
        [Order(1)]
        public ulong txStationFreq { get; set; }
    }
    /// <summary>
    /// Shares PreEmphasis and RdsStd at Orders 1 and 2 with EnableTransmitterOutOptions and adds
    /// the band limits at Orders 3 and 4.
    /// </summary>
    internal class ConfigTxOptions
    {
        [Order(1)]
        public byte PreEmphasis { get; set; }
        [Order(2)]
        public byte RdsStd { get; set; }
        [Order(3)]
        public uint BandFreqMin { get; set; }
        [Order(4)]
        public uint BandFreqMax { get; set; }
    }
    internal class EnableTransmitterOutOptions
    {
        [Order(1)]
        public byte PreEmphasis { get; set; }
        [Order(2)]
        public byte RdsStd { get; set; }
    }
    internal class WcnssAudioCaptureOutputOptions
    {
        /// <summary>
        /// MissedPackets is an int, but TotalPackets is a byte that only holds 0 to 255, so the two
        /// counts have different ranges.
        /// </summary>
        [Order(1)]
        public int MissedPackets { get; set; }

        [Order(2)]
        public byte TotalPackets { get; set; }
    }
    internal class WcnssAudioCaptureInputOptions
    {
        [Order(1)]
        public string Filename { get; set; }

        [Order(2)]
        public int Duration { get; set; }
    }
}
