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
        public static uint pll;
        public static uint gap;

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
    }
}
