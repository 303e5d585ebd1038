using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// What the WLAN suite, the DUT wrapper and the DUT control share: the DUT the wrapper created
    /// (and its calibration faces), the station settings of the run, the list-mode segments and the
    /// OFDMA tone plan per PHY, and the conversions between phone and tester names.
    /// </summary>
    public static class WlanTestSharedInfo
    {
        public const uint DEFAULT_PKT = 1000;
        public const bool DEFAULT_BROADCAST = true;
        public const int MAX_DATA_PATTERN_SIZE = 1024;

        /// <summary>The DUT the wrapper created, and the same DUT through its calibration interfaces (null where it has none).</summary>
        public static IWlanDut Dut;
        public static IWlanTxCal TxCal;
        public static IWlanRxCal RxCal;
        public static IWlanTxSelfInitCal SelfInitCal;

        public static int PathNameIndex;
        public static string[] TxCalPathName;
        public static string[] RxCalPathName;
        public static double AdjFreq;
        public static bool VsaSinglePort;
        public static bool Vst165SinglePort;
        public static bool ScpiTester;
        public static bool Mimo;
        public static bool CompositeEVM;
        public static bool DisplayReformat;
        public static bool perPsMode;
        public static string WlanTesterResourceID;
        public static int pll;
        public static int gap;

        /// <summary>MAC addresses a test puts in place of the DUT's own (empty: none).</summary>
        public static byte[] override_rx_mac_addr = new byte[0];
        public static byte[] override_bssid = new byte[0];
        public static byte[] override_txStation_addr = new byte[0];
        public static byte[] override_rxStation_addr = new byte[0];

        /// <summary>A list-mode segment as the phone names its rate and channel bonding.</summary>
        public class ListWlanPhoneEnum
        {
            public Phone.WLAN_DataRate DataRate;
            public Phone.WLAN_Gen6_ChannelBondingState CbState;
        }

        public static List<ListWlan> ListWlanParams = new List<ListWlan>();
        public static List<ListWlanPhoneEnum> ListWlanParamsPhoneEnum = new List<ListWlanPhoneEnum>();

        /// <summary>One resource unit group of an OFDMA tone plan, with its users.</summary>
        public class RuInfo
        {
            public uint userIndex;
            public uint userEntries;
            public uint[] aid;
            public uint[] dataRates;
            public uint[] fec;
            public uint[] nss;
            public double[] pwrBoost;
            public uint[] payloadLen;
            public uint[] packetExt;
            public uint[] ltfGI;
            public uint[] nHE_LTF_Symbol;

            /// <summary>The RU allocation index under its other name.</summary>
            public uint userIndices { get { return userIndex; } }
        }

        /// <summary>The tone plan of one PHY: its bandwidth code (0 = 20 MHz, each step doubles) and RU groups, one per 20 MHz.</summary>
        public class OfdmaTonePlan
        {
            public uint bandwidth;
            public RuInfo[] ruInfo;
        }

        public static OfdmaTonePlan[] ruHolder = new OfdmaTonePlan[0];

        /// <summary>The tone plans under their other name.</summary>
        public static OfdmaTonePlan[] RuHolder { get { return ruHolder; } }

        /// <summary>
        /// Reads a tone plan file: one RU group a line, "phy,bandwidth,ruIndex,users,aid;..,mcs;..,fec;..,nss;..,boost;..,payload;..";
        /// lines starting with '#' are comments. False when the file holds no group.
        /// </summary>
        public static bool OfdmaLoadToneplanFile(string fileName)
        {
            Dictionary<int, OfdmaTonePlan> plans = new Dictionary<int, OfdmaTonePlan>();
            Dictionary<int, List<RuInfo>> groups = new Dictionary<int, List<RuInfo>>();
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(',');
                int phy = int.Parse(f[0]);
                if (!plans.ContainsKey(phy))
                {
                    plans[phy] = new OfdmaTonePlan { bandwidth = uint.Parse(f[1]) };
                    groups[phy] = new List<RuInfo>();
                }
                Func<string, uint[]> list = text => text.Split(';').Select(uint.Parse).ToArray();
                groups[phy].Add(new RuInfo
                {
                    userIndex = uint.Parse(f[2]),
                    userEntries = uint.Parse(f[3]),
                    aid = list(f[4]),
                    dataRates = list(f[5]),
                    fec = list(f[6]),
                    nss = list(f[7]),
                    pwrBoost = f[8].Split(';').Select(double.Parse).ToArray(),
                    payloadLen = list(f[9])
                });
            }
            if (plans.Count == 0) return false;
            ruHolder = new OfdmaTonePlan[plans.Keys.Max() + 1];
            foreach (var plan in plans)
            {
                plan.Value.ruInfo = groups[plan.Key].ToArray();
                ruHolder[plan.Key] = plan.Value;
            }
            return true;
        }

        /// <summary>Sets the MCS of one user of one 20 MHz RU group of a PHY's tone plan.</summary>
        public static void OfdmaSetMcs(int phyId, uint bw20Index, uint ruIndex, uint mcs)
        {
            ruHolder[phyId].ruInfo[bw20Index].dataRates[ruIndex] = mcs;
        }

        /// <summary>The 1-based number of the one chain of a single-chain mask (bit n set: chain n + 1).</summary>
        public static int GetSISOChainNumber(Phone.WLAN_CHAIN_MASK chainMask)
        {
            return GetSISOChainNumber((uint)chainMask);
        }

        public static int GetSISOChainNumber(Phone.WLAN_SINGLE_CHAIN_MASK chainMask)
        {
            return GetSISOChainNumber((uint)chainMask);
        }

        private static int GetSISOChainNumber(uint mask)
        {
            int chain = 0;
            while (mask > 1) { mask >>= 1; chain++; }
            return chain + 1;
        }

        /// <summary>
        /// The test-command WLAN mode of a channel bonding state and rate: 40 MHz above or below the
        /// primary, HT20 for the 11n rates on 20 MHz, the legacy OFDM mode otherwise.
        /// </summary>
        public static void mapbStateToWLAN_MODE(Phone.WLAN_Gen6_ChannelBondingState cbState, WLAN_RATE rate, out Phone.TCMD_WLAN_MODE wlanMode)
        {
            string state = cbState.ToString();
            if (state.Contains("40") && (state.Contains("PLUS") || state.Contains("HIGH") || state.Contains("UPPER")))
                wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40PLUS;
            else if (state.Contains("40") && (state.Contains("MINUS") || state.Contains("LOW") || state.Contains("LOWER")))
                wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40MINUS;
            else if (rate.ToString().Contains("MCS"))
                wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT20;
            else
                wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11A;
        }

        /// <summary>Throws when no DUT has been created yet (the wrapper's initialization sets Dut).</summary>
        public static void checkDutHandle()
        {
            if (Dut == null)
                throw new InvalidOperationException("No WLAN DUT: initialize the DUT first.");
        }

        /// <summary>
        /// Frequency offset in MHz of a channel bonding state: quarter-rate (5 MHz) channels sit
        /// 2.5 MHz off the 5 MHz channel raster; every other state has none.
        /// </summary>
        public static double GetAdjQuarterRateFreq(Phone.WLAN_Gen6_ChannelBondingState cbState)
        {
            return cbState == Phone.WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_5MHZ ? 2.5 : 0.0;
        }

        /// <summary>Channel bandwidth in MHz of a DUT rate, from the name of the tester rate it maps to (20 MHz where it names none).</summary>
        public static double getBWFromWlanRate(Phone.WLAN_DataRate rate)
        {
            string name = testerRate(rate).ToString().ToUpperInvariant();
            if (name.Contains("160") || name.Contains("80P80")) return 160;
            if (name.Contains("80")) return 80;
            if (name.Contains("40")) return 40;
            if (name.Contains("PTRW_10MHZ") || name.Contains("BW10") || name.Contains("10MHZ")) return 10;
            if (name.Contains("BW5_")) return 5;
            return 20;
        }

        /// <summary>
        /// The tester rate of a DUT rate. The suite's names of the tester's rates carry the tester's
        /// numbers (the suite sends tester rates to the DUT as they are), so they keep their value; the
        /// test-command names (069's rate index) go to the tester rate of the same rate.
        /// </summary>
        private static WLAN_RATE testerRate(Phone.WLAN_DataRate rate)
        {
            switch (rate)
            {
                case Phone.WLAN_DataRate.OFDM_6Mb: return WLAN_RATE.RATE_11A_6_MBPS;
                case Phone.WLAN_DataRate.OFDM_36Mb: return WLAN_RATE.RATE_11A_36_MBPS;
                case Phone.WLAN_DataRate.OFDM_54Mb: return WLAN_RATE.RATE_11A_54_MBPS;
                case Phone.WLAN_DataRate.MCS0: return WLAN_RATE.RATE_11N_HT20_MCS0;
                case Phone.WLAN_DataRate.MCS7: return WLAN_RATE.RATE_11N_HT20_MCS7;
                case Phone.WLAN_DataRate.HT40OFFSET_MCS0_20: return WLAN_RATE.RATE_11N_HT40_MCS0;
                case Phone.WLAN_DataRate.HT40OFFSET_MCS7_20: return WLAN_RATE.RATE_11N_HT40_MCS7;
                default: return (WLAN_RATE)(int)rate;   // OFDM_1Mb and DSSSCCK_11Mb are the tester's 0 and 3 too
            }
        }

        /// <summary>
        /// The tester rate (see testerRate) and PHY preamble of a DUT rate; the preamble follows the
        /// rate's family: HT for 11n, VHT for 11ac, HE for 11ax, legacy otherwise.
        /// </summary>
        public static void mapWlanRate(Phone.WLAN_DataRate rate, bool shortGuardInterval, out WLAN_RATE tilibRate, out Phone.WLAN_Gen6_PHYDBG_PreambleRate preamble, int phyId = 0)
        {
            tilibRate = testerRate(rate);
            string name = tilibRate.ToString();
            if (name.Contains("11AX") || name.Contains("_HE_"))
                preamble = Phone.WLAN_Gen6_PHYDBG_PreambleRate.PREAMBLE_HE;
            else if (name.Contains("11AC") || name.Contains("VHT"))
                preamble = Phone.WLAN_Gen6_PHYDBG_PreambleRate.PREAMBLE_VHT;
            else if (name.Contains("11N"))
                preamble = Phone.WLAN_Gen6_PHYDBG_PreambleRate.PREAMBLE_HT;
            else
                preamble = Phone.WLAN_Gen6_PHYDBG_PreambleRate.PREAMBLE_LEGACY;
        }

        /// <summary>Reads the segments of a TX list-mode test from a CSV file (see ReadListCsv).</summary>
        public static void GetTxWlanListCsvParameters(string csvFileName, List<ListWlan> segments, List<ListWlanEnum> rates, List<ListWlanPhoneEnum> phoneRates, char delimiter)
        {
            ReadListCsv(csvFileName, segments, rates, phoneRates, delimiter);
        }

        /// <summary>Reads the segments of an RX list-mode test from a CSV file (see ReadListCsv).</summary>
        public static void GetRxWlanListCsvParameters(string csvFileName, List<ListWlan> segments, List<ListWlanEnum> rates, List<ListWlanPhoneEnum> phoneRates, char delimiter)
        {
            ReadListCsv(csvFileName, segments, rates, phoneRates, delimiter);
        }

        /// <summary>
        /// One list-mode segment a row; the first row names the columns after the segment's fields:
        /// Operation, TestSelection, PortMask, PortBonding, ChFreqHz, ChFreqHz2, PowerDbm (the tester's
        /// ListWlan), WlanRate (tester rate), DataRate and CbState (the DUT's rate and bonding; names or
        /// numbers). The segments become the list the DUT sets its list mode from, and ListCount.
        /// </summary>
        private static void ReadListCsv(string csvFileName, List<ListWlan> segments, List<ListWlanEnum> rates, List<ListWlanPhoneEnum> phoneRates, char delimiter)
        {
            string[] lines = File.ReadAllLines(csvFileName).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")).ToArray();
            string[] header = lines[0].Split(delimiter).Select(h => h.Trim()).ToArray();
            for (int row = 1; row < lines.Length; row++)
            {
                string[] cells = lines[row].Split(delimiter);
                Func<string, string> cell = column =>
                {
                    int i = Array.IndexOf(header, column);
                    return i >= 0 && i < cells.Length ? cells[i].Trim() : "";
                };
                Func<string, double> number = column => cell(column).Length == 0 ? 0 : double.Parse(cell(column), System.Globalization.CultureInfo.InvariantCulture);
                Func<string, uint> mask = column => cell(column).StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? Convert.ToUInt32(cell(column).Substring(2), 16) : (uint)number(column);
                segments.Add(new ListWlan
                {
                    Operation = (int)number("Operation"),
                    TestSelection = cell("TestSelection"),
                    PortMask = mask("PortMask"),
                    PortBonding = mask("PortBonding"),
                    ChFreqHz = number("ChFreqHz"),
                    ChFreqHz2 = number("ChFreqHz2"),
                    PowerDbm = number("PowerDbm")
                });
                rates.Add(new ListWlanEnum { WlanRate = cell("WlanRate").Length == 0 ? default(WLAN_RATE) : (WLAN_RATE)Enum.Parse(typeof(WLAN_RATE), cell("WlanRate")) });
                phoneRates.Add(new ListWlanPhoneEnum
                {
                    DataRate = cell("DataRate").Length == 0 ? default(Phone.WLAN_DataRate) : (Phone.WLAN_DataRate)Enum.Parse(typeof(Phone.WLAN_DataRate), cell("DataRate")),
                    CbState = cell("CbState").Length == 0 ? default(Phone.WLAN_Gen6_ChannelBondingState) : (Phone.WLAN_Gen6_ChannelBondingState)Enum.Parse(typeof(Phone.WLAN_Gen6_ChannelBondingState), cell("CbState"))
                });
            }
            ListWlan.ListCount = segments.Count;
            ListWlanParams = segments;
            ListWlanParamsPhoneEnum = phoneRates;
        }

        /// <summary>The PHY whose receive report the power-save PER mode reads.</summary>
        private static RALNOZA.CTE.WlanDutControl.PhyID rx2PsPhyId;

        /// <summary>Power-save PER mode: the receive report is read from this PHY of the DUT after the burst.</summary>
        public static void SetupRx2PSMode(RALNOZA.CTE.WlanDutControl.PhyID phyId, bool enable, int settleMs)
        {
            rx2PsPhyId = phyId;
        }

        /// <summary>Packets sent, packets received good and RSSI of the PHY set up for power-save PER mode.</summary>
        public static void GetRxReport2PSMode(out uint totalPackets, out uint goodPackets, out int rssi)
        {
            uint crcErrors, securityErrors;
            double rssiDbm;
            Dut.SetPhyId(rx2PsPhyId);
            Dut.GetRxReport(0, out totalPackets, out goodPackets, out crcErrors, out securityErrors, out rssiDbm);
            rssi = (int)Math.Round(rssiDbm);
        }
    }
}
