using System;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>How several samples of one measurement are combined.</summary>
        public enum measType { None, Mean, Median }

        /// <summary>The Individual/Group bit of a generated MAC address.</summary>
        public enum IgBitType { unicast, multicast }

        /// <summary>Form in which an instrument returns its results.</summary>
        public enum ResponseDataFormat { ASCII, ArbitraryBlock_Byte_Array, ArbitraryBlock_Integer_8bit, ArbitraryBlock_Integer_16bit, ArbitraryBlock_Integer_32bit, ArbitraryBlock_Integer_64bit, ArbitraryBlock_SinglePrecision_32bit, ArbitraryBlock_DoublePrecision_64bit }

        /// <summary>Form in which a setting is sent to an instrument.</summary>
        public enum SettingDataFormat { ASCII, ArbitraryBlock_Byte_Array, ArbitraryBlock_Integer_8bit, ArbitraryBlock_Integer_16bit, ArbitraryBlock_Integer_32bit, ArbitraryBlock_Integer_64bit, ArbitraryBlock_SinglePrecision_32bit, ArbitraryBlock_DoublePrecision_64bit }

        /// <summary>Data type of parsed query results: the tester's DataResultsType under this suite's name (same values).</summary>
        public enum ParseResultsType { text = -1, integer_8bit, unsignedInteger_8bit, integer_16bit, unsignedInteger_16bit, integer_32bit, unsignedInteger_32bit, integer_48bit, uinteger_48bit, integer_64bit, unsignedInteger_64bit, decimal_128bit, singlePrecision_32bit = 32, doublePrecision_64bit = 64 }

        /// <summary>One receiver sensitivity search: the last good and first failing power and their PERs.</summary>
        private struct PER_SearchResults
        {
            public double goodPower;
            public double failedPower;
            public double measuredPER;
            public double failedPER;
            public int numberOfXmitPkts;
            public int numberOfBadPkts;
            public int rssi;
            public bool pass;

            public PER_SearchResults(double goodPower, double failedPower, double measuredPER, double failedPER, int numberOfXmitPkts, int numberOfBadPkts, bool pass, int rssi)
            {
                this.goodPower = goodPower;
                this.failedPower = failedPower;
                this.measuredPER = measuredPER;
                this.failedPER = failedPER;
                this.numberOfXmitPkts = numberOfXmitPkts;
                this.numberOfBadPkts = numberOfBadPkts;
                this.pass = pass;
                this.rssi = rssi;
            }
        }

        /// <summary>One PER measurement of the DUT receiver.</summary>
        private struct ResultsPER
        {
            public double PacketErrorRatio;
            public int NumberOfXmitPkts;
            public int NumberOfBadPkts;
            public int rssi;
            /// <summary>Per-chain data and pilot EVM of the packets, where the tester measures them.</summary>
            public int evm0, evm1, evm2, evm3, evm4, evm5, evm6, evm7;
            public int pilotevm0, pilotevm1, pilotevm2, pilotevm3, pilotevm4, pilotevm5, pilotevm6, pilotevm7;
        }

        /// <summary>One step of a mask power sweep; the arrays are indexed by chain.</summary>
        public struct maskSweepTestRecord
        {
            public double dutPowerSetting;
            public double[] violationPct;
            public double[] measuredAveragePower;
            public double[][] margins;
            public double[][] marginFreqs;
            public bool[] maskPass;
        }

        /// <summary>Spectrum analyzer settings of the channel power and spurious measurements.</summary>
        public struct SA_Settings
        {
            public bool AutoAttenuatonEnable;
            public bool AutoSpuriousMeasurementSettingsEnable;
            public bool AutoSweepTimeEnable;
            public bool AutoTraceAveragesEnable;
            public double CP_attenuation;
            public DetectionTypeOption CP_detectorType;
            public double CP_rbw;
            public double CP_refLevel;
            public double CP_sweepTime;
            public int CP_traceAverages;
            public TraceTypeOption CP_traceType;
            public double CP_vbw;
            public double spur_attenuation;
            public DetectionTypeOption spur_detectMode;
            public int spur_finalTraceAverages;
            public double spur_rbw;
            public double spur_refLevel;
            public double spur_sweepTime;
            public int spur_traceAverages;
            public TraceTypeOption spur_traceType;
            public double spur_vbw;
        }

        /// <summary>An 802.11ax RU allocation subfield: the RUs it gives and where they sit.</summary>
        public class AxRuToneAllocation
        {
            public string IndicesHex;
            public int RuCount;
            public int[] RuArrangement;
            public int NumberOfEntries;
            public int SegmentBandwidthMhz;
            public int Central80MhzRuCount;
        }

        /// <summary>Where a channel bonding state's segment sits in the waveform.</summary>
        public class ChannelPositionParameter
        {
            public double WaveformBwMhz;
            public int SegmentPosition;
            public double SegmentBwMhz;
            public string PrimaryParameter;
        }

        /// <summary>The primary channel of a channel bonding state and its offset from the centre.</summary>
        public class PrimaryChannelParameter
        {
            public string WaveformBwMhz;
            public string PrimaryBwMhz;
            public double CenterFreqOffsetHz;
            public double HighCenterFreqOffsetHz;
        }

        /// <summary>The 80+80 waveform that stands for a 160 MHz rate.</summary>
        public class WaveformParameter80p80
        {
            public string Protocol;
            public string BwMhz;
            public string Modulation;
            public string Fec;
            public int StreamCount;
            public RALNOZA.TILib.WCNTester.WLAN_RATE WlanRate;
        }
    }
}

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>The description a test or argument shows in the sequence editor.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class ArgDescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public ArgDescriptionAttribute(string description)
        {
            Description = description;
        }
    }

    /// <summary>A named extra property of a test or argument (display name, default value, switch).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ArgInfoAttribute : Attribute
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public ArgInfoAttribute(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
