/*
 * Builds a grid of per-PHY transmit settings, one column per slot, and turns those settings into
 * TLV command sequences that are sent through WlanCommand and logged. AddTxControlProperties
 * creates a TxControlProperties_Lithium slot, binds a column of combo boxes, text boxes and check
 * boxes to it, and appends it to TxPropertiesPerPHY. RemoveTxControlProperties drops the last
 * column together with the last slot, so list index k stays paired with grid column k + 1. The
 * transmit button walks the slots, sending instance selection, optional region and per-chain power
 * commands, a channel command and a full configuration command for each, and it logs every command
 * and response line through a delegate the host sets. The RF mode of the first slot sets the
 * shared WlanCommand.phyRfMode and decides whether a second slot column exists. SavePanelState and
 * LoadPanelState store and restore the slots and the tone plan file path as named panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    /// <summary>
    /// Interaction logic for Tx_Lithium.xaml
    /// </summary>
    public partial class Tx_Lithium : UserControl
    {
        /// <summary>
        /// Receives every log line through DynamicInvoke as a ControlArea, a message type string
        /// and the payload. While it is null, InitiateMessageSend drops messages without error.
        /// </summary>
        Delegate logMessageDelegate;
        /// <summary>
        /// Prefixes every saved panel name. Slot panels become "TX_Lithium_0" and "TX_Lithium_1",
        /// and the tone plan path is stored under "TX_Lithium_TonePlanFile", with TONEPLANFILE_NAME
        /// as its only key.
        /// </summary>
        private const string PANEL_NAME = "TX_Lithium_";
        private const string TONEPLANFILE_NAME = "TonePlanFile";
        /// <summary>
        /// One dialog instance is reused for every browse, and OpenFileName sets its filter on each
        /// call before showing it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

        /// <summary>
        /// Holds one settings slot per grid column, in the order the columns were added. Index 0 is
        /// the first PHY and index 1, when present, the second. Every handler that reads a slot
        /// indexes this list directly, so the list must hold a slot before the transmit, tone plan
        /// or RF mode handlers run.
        /// </summary>
        private List<TxControlProperties_Lithium> TxPropertiesPerPHY { get; set; }

        /// <summary>
        /// Each of these control fields is overwritten whenever AddTxControlProperties builds a
        /// column. Once two columns exist, they refer to the controls of the most recently added
        /// column, not of the first.
        /// </summary>
        private ComboBox cmbPhyId;
        private TextBox txbChannel;
        private TextBox txbChannel2;
        private ComboBox cmbRFMode;
        private ComboBox cmbTXMode;
        private ComboBox cmbcbState;
        private ComboBox cmbGI;
        private ComboBox cmbWiFiStandard;
        private ComboBox cmbAckRequest;

        private ComboBox cmbAntiNoise;
        private ComboBox cmbDataRate;
        private ComboBox cmbRateBW;
        private ComboBox cmbNSS;
        private ComboBox cmbAntenna;
        private ComboBox cmbChainMaskA0_B;
        private ComboBox cmbChainMaskA1;
        private TextBox txbTxPower;
        private ComboBox cmbShortGuard;
        private TextBox txbDutyCycle;
        private TextBox txbNumPackets;
        private ComboBox cmbScramblerOff;
        private TextBox txbAIFSN;
        private TextBox txbPacketSize;
        private ComboBox cmbBroadcast;
        private TextBox txbAggregate;

        private ComboBox cmbTPCM;
        private CheckBox chkDPDMode;
        private CheckBox chkSTBC;
        private CheckBox chkLDPC;
        private CheckBox chkHeavyClip;
        private ComboBox cmbTxPattern;
        private TextBox txbGain_Index;
        private TextBox txbDAC_Gain;
        private TextBox txbPA_CFG;
        private ComboBox cmbppduType;
        private ComboBox cmblinkDirection;
        private ComboBox cmbdualCarrierModulation;
        private ComboBox cmbpreFECPad;
        private ComboBox cmbldpcExtraSymbol;
        private TextBox txbpacketExt;
        private TextBox txbnumOfHeLtf;
        private TextBox txbpeDisambiguity;
        private ComboBox cmbphy165Mode;
        private TextBox txbperchainpower1;
        private TextBox txbperchainpower2;
        private TextBox txbRegionDomain;

        /// <summary>
        /// Write-only. The host supplies the logging delegate here, and its parameters must accept
        /// a ControlArea, a string and an object in that order, because InitiateMessageSend passes
        /// exactly those three values.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }

        public Tx_Lithium()
        {

            // InitializeComponent must come first so that the XAML grid exists. The settings list
            // then starts empty, and no slot or column is created here. initChannelList fills the
            // channel table that LoadPanelState later searches with FindKey.
            InitializeComponent();
            InitializeTxControlData();
            Constants.initChannelList();

        }

        /// <summary>
        /// Scans the dictionary in enumeration order and returns, as a string, the key of the first
        /// entry whose value text equals val; with no match it returns null. For example, on {5: 7,
        /// 9: 7} the call FindKey(d, "7") returns "5". The comparison uses the ToString output, so
        /// val must be written exactly as the value formats, such as "7" and not "07".
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> kvp in Datasource)
            {
                if (kvp.Value.ToString() == val)
                {
                    return kvp.Key.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Sends the transmit setup for the first slot and, in DBS mode, for the second. Each
        /// AddTLV2 helper writes the text of its step into the data slot passed by ref, and the
        /// index advances by one per call. After each PHY pass those texts are logged and the
        /// buffer is reset. result holds the return of the most recent AddTLV2Complete, so the last
        /// completed command decides whether success or failure is reported at the end.
        /// </summary>
        private void tx_Control_Click(object sender, RoutedEventArgs e)
        {
            byte result = 0;

            // Sixty slots cover one PHY pass. The longest path, with the instance, region,
            // per-chain power, channel and full configuration commands all present, uses 54 of
            // them before the buffer is cleared for the next pass.
            string[] data = new string[60];
            int data_index = 0;
            for (int i = 0; i < data.Length; i++) { data[i] = string.Empty; }

            // Response texts start after a "REC:" header at index 0. The header is present only
            // for the first pass, because the array is cleared and the index reset to 0
            // afterwards.
            string[] rspData = new string[60];
            rspData[0] = "REC:";
            int rsp_index = 1;
            for (int i = rsp_index; i < rspData.Length; i++) { rspData[i] = string.Empty; }


            try
            {
                // txPhyID is always taken from slot 0. txPhyID2 is taken from slot 1 only for this
                // chipset in DBS mode, when a second slot has to exist. Both are shared static
                // values on WlanCommand.
                if (WlanCommand.Chipset == "QC6390" && WlanCommand.phyRfMode == "DBS")
                {
                    WlanCommand.txPhyID2 = TxPropertiesPerPHY[1].PhyID.ToString();
                }
                WlanCommand.txPhyID = TxPropertiesPerPHY[0].PhyID.ToString();


                // Fixed seven-byte blocks sent as the txStation, rxStation and bssid parameters.
                // Which group is used depends on the slot's PhyID and on the chipset, as chosen
                // further down.
                byte[] tx_dest_mac1 = new byte[7] { 0xd0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_src_mac1 = new byte[7] { 0xe0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_bssid_mac1 = new byte[7] { 0xf0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };

                byte[] tx_dest_mac2 = new byte[7] { 0xd0, 0xc1, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_src_mac2 = new byte[7] { 0xe0, 0xc1, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_bssid_mac2 = new byte[7] { 0xf0, 0xc1, 0xc0, 0xc0, 0, 0, 0 };

                byte[] tx_rxstation = new byte[7] { 0xa0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_txstation = new byte[7] { 0xb0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };
                byte[] tx_bssid = new byte[7] { 0xc0, 0xc0, 0xc0, 0xc0, 0, 0, 0 };

                // Bit values OR-ed into the flags parameter of the configuration command.
                // PREAMBLE_BASE is 0x18, and PREAMBLE is restored to it before each slot's bits
                // are added.
                uint LDPC_CODING = 0x00000002;
                const uint PREAMBLE_BASE = 0x00000018;
                uint PREAMBLE = PREAMBLE_BASE;
                UInt32 STBC = 0x00000001;
                UInt32 DPD = 0x00000004;
                UInt32 HEAVY_CLIP = 0x00000080;
                UInt32 ACK = 0x00000080;

                // Holds the bandwidth parameter worked out from each slot's data rate, indexed by
                // slot.
                string[] rateBitMapValue = new string[2];

                // Runs at most two passes. The second runs only when the test at the bottom of the
                // body chooses continue.
                for (int PhyItem = 0; PhyItem < 2; PhyItem++)
                {
                    // DataRate's text must parse as an integer. A non-numeric value throws
                    // FormatException, which the generic catch reports as a plain failure.
                    int Rate = Convert.ToInt32(TxPropertiesPerPHY[PhyItem].DataRate.ToString());
                    // Splits the combined data-rate selection into a bandwidth bitmap value and a
                    // rate index. For example, 1107 becomes rate 7 with bitmap "50", 1003 becomes
                    // rate 3 with "51", and 1205 becomes rate 5 with "0". Values below 1000 pass
                    // through unchanged with "0". Exactly 1200 gives rate 0 with "0".
                    if (Rate >= 1200)
                    {
                        Rate = (Rate - 1200);
                        rateBitMapValue[PhyItem] = "0";
                    }
                    else if (Rate >= 1100)
                    {
                        Rate = (Rate - 1100);
                        rateBitMapValue[PhyItem] = "50";
                    }
                    else if (Rate >= 1000)
                    {
                        Rate = (Rate - 1000);
                        rateBitMapValue[PhyItem] = "51";
                    }
                    else
                    {
                        rateBitMapValue[PhyItem] = "0";
                    }

                    // Packs the two chain mask selections into one value, with A0_B in the low
                    // four bits and A1 from bit 4 up. For example, selections 3 and 1 give 3 | (1
                    // << 4) = 19, sent as "19" in txChain0. Both texts must parse as unsigned
                    // integers.
                    string chainmaska0_b = TxPropertiesPerPHY[PhyItem].chainMaskA0_B.ToString();
                    string chainmaska1 = TxPropertiesPerPHY[PhyItem].chainMaskA1.ToString();

                    UInt32 chainmask = Convert.ToUInt32(chainmaska0_b) | (Convert.ToUInt32(chainmaska1) << 4);


                    string regDomein;
                    // For this chipset the instance is always "0", and a TLV 169 command carrying
                    // the slot's RF mode and PhyID is sent first. For any other chipset no command
                    // is sent here, and the instance is the RF mode text, or the PhyID text when
                    // the RF mode text is empty.
                    if (WlanCommand.Chipset == "QC6390")
                    {
                        WlanCommand.SetWLANInstance("0");
                        WlanCommand.AddTLV2Create(169, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("phyRFMode", TxPropertiesPerPHY[PhyItem].RFMode.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("phyId", (TxPropertiesPerPHY[PhyItem].PhyID.ToString()).ToString(), ref (data[data_index++]));
                        result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));
                    }
                    else
                    {
                        string WLanInstance = TxPropertiesPerPHY[PhyItem].RFMode.ToString();
                        if (string.IsNullOrEmpty(WLanInstance))
                        {
                            WLanInstance = (TxPropertiesPerPHY[PhyItem].PhyID.ToString()).ToString();
                        }
                        WlanCommand.SetWLANInstance(WLanInstance);
                    }

                    // regionDomain is read as two hexadecimal numbers separated by a comma and
                    // sent as decimal strings in TLV 138. For example, "1A,2B" gives 0x1A = 26 and
                    // 0x2B = 43, sent as "26" and "43". The block is skipped when the text is
                    // empty, has no comma or begins with one. A part that is not hex throws and
                    // lands in the generic catch.
                    regDomein = TxPropertiesPerPHY[PhyItem].regionDomain;
                    if (!string.IsNullOrEmpty(regDomein) && regDomein.IndexOf(",") > 0)
                    {
                        UInt32[] value = new UInt32[2];
                        string regDomeintmp;
                        int idx_comma = regDomein.IndexOf(',');
                        regDomeintmp = regDomein.Substring(0, idx_comma);
                        value[0] = Convert.ToUInt32(regDomeintmp, 16);

                        regDomeintmp = regDomein.Substring(idx_comma + 1, regDomein.Length - idx_comma - 1);
                        value[1] = Convert.ToUInt32(regDomeintmp, 16);

                        WlanCommand.AddTLV2Create(138, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("regDmn1", value[0].ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("regDmn2", value[1].ToString(), ref (data[data_index++]));
                        result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));
                    }


                    // Power control "8" on this chipset needs per-chain power in quarter steps, so
                    // each value times 4 must be a whole number: 10.25 gives 41 and passes, while
                    // 10.3 gives 41.2 and fails. A failure logs its own message and then throws,
                    // so the generic catch also logs the plain failure line and nothing further is
                    // sent for this click.
                    if (WlanCommand.Chipset == "QC6390" && TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "8")
                    {
                        double check_result1 = Convert.ToDouble(TxPropertiesPerPHY[PhyItem].perchainpower1);
                        double check_result2 = Convert.ToDouble(TxPropertiesPerPHY[PhyItem].perchainpower2);
                        if (((check_result1)*4-(int)(check_result1 * 4)!=0) || ((check_result2) * 4 - (int)(check_result2 * 4) != 0))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: please provide power per chain in 0.25 dB step");
                            throw new Exception();
                        }

                        // The checked values are sent as one byte each in units of 0.25, so 10.25
                        // becomes 41. Together with this slot's PhyID and the packed chain mask,
                        // they form TLV 255.
                        byte[] powerPerChain = new byte[2] { 0, 0 };
                        powerPerChain[0] = (byte) (Convert.ToDouble(TxPropertiesPerPHY[PhyItem].perchainpower1) * 4);
                        powerPerChain[1] = (byte) (Convert.ToDouble(TxPropertiesPerPHY[PhyItem].perchainpower2) * 4);

                        WlanCommand.AddTLV2Create(255, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("phyId", TxPropertiesPerPHY[PhyItem].PhyID.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("txChain0", chainmask.ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2ParamBlock("powerPerChain", powerPerChain, 2, ref (data[data_index++]));
                        result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));
                    }

                    // A short TLV 1 command with txMode fixed at "0" comes before the full
                    // configuration for the same phyId and channel. The sleep that follows spaces
                    // the two commands by 200 ms and runs on the calling UI thread.
                    WlanCommand.AddTLV2Create(1, ref (data[data_index++]));

                    // chan is the bound Channel text, sent unparsed in both TLV 1 commands.
                    string chan = TxPropertiesPerPHY[PhyItem].Channel;
                    WlanCommand.AddTLV2Param("phyId", TxPropertiesPerPHY[PhyItem].PhyID.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("channel", chan, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("txMode", "0", ref (data[data_index++]));
                    result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));

                    Thread.Sleep(200);

                    //-- part 1 of TxConfig common across 2 phyId --//
                    WlanCommand.AddTLV2Create(1, ref (data[data_index++]));
                    // The full configuration is one TLV 1 command, built parameter by parameter in
                    // the order below. It is closed by the AddTLV2Complete call after the optional
                    // ctrlFlag, and every parameter added between Create and Complete belongs to
                    // it.
                    WlanCommand.AddTLV2Param("wifiStandard", TxPropertiesPerPHY[PhyItem].WiFiStandard.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("phyId", TxPropertiesPerPHY[PhyItem].PhyID.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("channel", chan, ref (data[data_index++]));

                    // Enum.TryParse accepts either a member name or a numeric string, so the
                    // selection maps to a WLAN_UniversalBW member whose name is then tested by
                    // substring; any member name containing BW80p80 or BW160 qualifies. If parsing
                    // fails, cbState keeps the enum's default value. channel2 is added only in
                    // those cases, and only when the Channel2 text is not empty.
                    Constants.WLAN_UniversalBW cbState;
                    Enum.TryParse<Constants.WLAN_UniversalBW>(TxPropertiesPerPHY[PhyItem].cbState.ToString(), out cbState);
                    if (cbState.ToString().Contains("BW80p80") || cbState.ToString().Contains("BW160"))
                    {
                        string chan2 = TxPropertiesPerPHY[PhyItem].Channel2;
                        if (!string.IsNullOrEmpty(chan2))
                        {
                            WlanCommand.AddTLV2Param("channel2", chan2, ref (data[data_index++]));
                        }
                    }

                    // wlanMode carries the raw bandwidth selection, while bandwidth carries the
                    // bitmap value split from the data rate above, so the two are set
                    // independently.
                    WlanCommand.AddTLV2Param("txMode", TxPropertiesPerPHY[PhyItem].TxMode.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("wlanMode", TxPropertiesPerPHY[PhyItem].cbState.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("bandwidth", rateBitMapValue[PhyItem], ref (data[data_index++]));

                    // The power control selection decides which power parameters go out. "3", "4"
                    // and "5" send the typed power with tpcm "0"; "2" sends tpcm "5" alone; "0"
                    // and "6" send tpcm "4" with the gain index, DAC gain and PA config texts; "8"
                    // sends tpcm "7". Any other value adds no power parameter. The power and gain
                    // texts are passed as typed, without parsing.
                    if ((TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "3") || (TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "4") || (TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "5"))
                    {
                        WlanCommand.AddTLV2Param("txPower0", TxPropertiesPerPHY[PhyItem].TxPower, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("tpcm", "0", ref (data[data_index++]));
                    }
                    else if (TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "2")
                    {
                        WlanCommand.AddTLV2Param("tpcm", "5", ref (data[data_index++]));
                    }
                    else if ((TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "0") || (TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "6"))
                    {
                        WlanCommand.AddTLV2Param("tpcm", "4", ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("gainIdx", TxPropertiesPerPHY[PhyItem].GainIndex, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("dacGain", TxPropertiesPerPHY[PhyItem].DACGain, ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("paConfig", TxPropertiesPerPHY[PhyItem].PACFG, ref (data[data_index++]));
                    }
                    if (TxPropertiesPerPHY[PhyItem].TxPowerControl.ToString().ToString() == "8")
                    {
                        WlanCommand.AddTLV2Param("tpcm", "7", ref (data[data_index++]));
                    }

                    // Only a PhyID text of exactly "1" selects the second group of address blocks,
                    // which is split again by chipset. Every other PhyID, including an empty one,
                    // uses the first group.
                    if (TxPropertiesPerPHY[PhyItem].PhyID.ToString().ToString().Equals("1"))
                    {
                        if (WlanCommand.Chipset == "QC6390")
                        {
                            WlanCommand.AddTLV2ParamBlock("txStation", tx_txstation, tx_txstation.Length, ref (data[data_index++]));
                            WlanCommand.AddTLV2ParamBlock("rxStation", tx_rxstation, tx_rxstation.Length, ref (data[data_index++]));
                            WlanCommand.AddTLV2ParamBlock("bssid", tx_bssid, tx_bssid.Length, ref (data[data_index++]));
                        }
                        else
                        {
                            WlanCommand.AddTLV2ParamBlock("txStation", tx_dest_mac2, tx_dest_mac2.Length, ref (data[data_index++]));
                            WlanCommand.AddTLV2ParamBlock("rxStation", tx_src_mac2, tx_src_mac2.Length, ref (data[data_index++]));
                            WlanCommand.AddTLV2ParamBlock("bssid", tx_bssid_mac2, tx_bssid_mac2.Length, ref (data[data_index++]));
                        }
                    } else
                    {
                        WlanCommand.AddTLV2ParamBlock("txStation", tx_src_mac1, tx_src_mac1.Length, ref (data[data_index++]));
                        WlanCommand.AddTLV2ParamBlock("rxStation", tx_dest_mac1, tx_dest_mac1.Length, ref (data[data_index++]));
                        WlanCommand.AddTLV2ParamBlock("bssid", tx_bssid_mac1, tx_bssid_mac1.Length, ref (data[data_index++]));
                    }

                    // Rate here is the index left after the split above, for example 7 for a
                    // selection of 1107.
                    WlanCommand.AddTLV2Param("rateBitIndex0", Rate.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("rateBw", TxPropertiesPerPHY[PhyItem].rateBw.ToString().ToString(), ref (data[data_index++]));

                    WlanCommand.AddTLV2Param("nss", TxPropertiesPerPHY[PhyItem].nss.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("gI", TxPropertiesPerPHY[PhyItem].guardInterval.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("enANI", TxPropertiesPerPHY[PhyItem].ANI.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("scramblerOff", TxPropertiesPerPHY[PhyItem].Scrambler.ToString().ToString(), ref (data[data_index++]));
                    // AIFSN, aggregate, duty cycle, packet length and packet count are passed as
                    // the raw text from their boxes, with no parsing or range check in this
                    // method.
                    WlanCommand.AddTLV2Param("aifsn", TxPropertiesPerPHY[PhyItem].AIFSN, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("agg", TxPropertiesPerPHY[PhyItem].Aggregate, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("dutyCycle", TxPropertiesPerPHY[PhyItem].DutyCycle, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("pktLen0", TxPropertiesPerPHY[PhyItem].PacketSize, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("antenna", TxPropertiesPerPHY[PhyItem].Antenna.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("txChain0", chainmask.ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("broadcast", TxPropertiesPerPHY[PhyItem].Broadcast.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("shortGuard", TxPropertiesPerPHY[PhyItem].ShortGuard.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("numPackets", TxPropertiesPerPHY[PhyItem].NumPackets, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("txPattern", TxPropertiesPerPHY[PhyItem].TxPattern.ToString().ToString(), ref (data[data_index++]));


                    // The flags start from the preamble bits for each slot.
                    // HEAVY_CLIP and ACK share the bit 0x80.
                    PREAMBLE = PREAMBLE_BASE;
                    // Only an exact "True" string sets a bit. For example, DPD and LDPC set
                    // together give 0x18 | 0x04 | 0x02 = 0x1E, sent as "30".
                    if (TxPropertiesPerPHY[PhyItem].DPDMode == "True")// bool
                        PREAMBLE = PREAMBLE | DPD;

                    if (TxPropertiesPerPHY[PhyItem].STBC == "True") // bool
                        PREAMBLE = PREAMBLE | STBC;

                    if (TxPropertiesPerPHY[PhyItem].LDPC == "True") // bool
                        PREAMBLE = PREAMBLE | LDPC_CODING;

                    if (TxPropertiesPerPHY[PhyItem].HeavyClip == "True")
                        PREAMBLE = PREAMBLE | HEAVY_CLIP;

                    // ackRequest is compared as the text "1". With no other flag set, heavy clip
                    // or ack gives 0x18 | 0x80 = 0x98, sent as "152", and both together give the
                    // same value.
                    if (TxPropertiesPerPHY[PhyItem].ackRequest.ToString().ToString() == "1")
                        PREAMBLE = PREAMBLE | ACK;

                    // WiFiStandard value "3" adds six more parameters to the same configuration
                    // command and, after that command completes, also triggers the response query
                    // below.
                    if (TxPropertiesPerPHY[PhyItem].WiFiStandard.ToString().ToString() == "3")
                    {
                        WlanCommand.AddTLV2Param("ppduType", TxPropertiesPerPHY[PhyItem].ppduType.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("linkDir", TxPropertiesPerPHY[PhyItem].linkDirection.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("dcm", TxPropertiesPerPHY[PhyItem].dualCarrierModulation.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("preFECPad", TxPropertiesPerPHY[PhyItem].preFECPad.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("ldpcExtraSymbol", TxPropertiesPerPHY[PhyItem].ldpcExtraSymbol.ToString().ToString(), ref (data[data_index++]));
                        WlanCommand.AddTLV2Param("packetExtension", TxPropertiesPerPHY[PhyItem].packetExt.ToString(), ref (data[data_index++]));
                    }

                    // flags is added after the optional standard-3 parameters, so its position in
                    // the command depends on the standard.
                    WlanCommand.AddTLV2Param("flags", PREAMBLE.ToString(), ref (data[data_index++]));

                    // ctrlFlag carries the phy165Mode selection only when rateBw's selected value
                    // is "18", "19" or "21". This test reads ValueSelected directly rather than
                    // ToString.
                    if ((TxPropertiesPerPHY[PhyItem].rateBw.ValueSelected == "18") || (TxPropertiesPerPHY[PhyItem].rateBw.ValueSelected == "21") || (TxPropertiesPerPHY[PhyItem].rateBw.ValueSelected == "19"))
                    {
                        WlanCommand.AddTLV2Param("ctrlFlag", TxPropertiesPerPHY[PhyItem].phy165Mode.ToString().ToString(), ref (data[data_index++]));
                    }

                    // Closes the configuration command. Its return is what result reports, unless
                    // the standard-3 query below completes after it.
                    result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));

                    // Logs each data text in slot order, then clears the buffer. Array.Clear sets
                    // the slots to null rather than empty strings, which IsNullOrEmpty skips.
                    // data_index returns to 0, so the next command or PHY pass starts at slot 0.
                    foreach (var it in data)
                    {
                        if (!string.IsNullOrEmpty(it))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", it);
                        }
                    }
                    Array.Clear(data, 0, data.Length);
                    data_index = 0;

                     // For standard "3", a TLV 271 command is sent with the 16-bit create variant
                     // after a further 200 ms pause, and its completion overwrites result. The
                     // response values are then read back by name. numOfHeLtf, peDisambiguity and
                     // packetExtension go into the text box fields, which belong to the most
                     // recently added column. ldpcExtraSymbol and preFECPad update this slot's
                     // view models.
                     if (TxPropertiesPerPHY[PhyItem].WiFiStandard.ToString().ToString() == "3")
                    {
                        Thread.Sleep(200);
                        WlanCommand.AddTLV2Create16(271, ref (data[data_index++]));
                        result = WlanCommand.AddTLV2Complete(ref (data[data_index++]));

                        txbnumOfHeLtf.Text = WlanCommand.GetTLV2RspParam("numOfHeLtf", ref (rspData[rsp_index++]));
                        TxPropertiesPerPHY[PhyItem].ldpcExtraSymbol.ValueSelected = WlanCommand.GetTLV2RspParam("ldpcExtraSymbol", ref (rspData[rsp_index++]));
                        TxPropertiesPerPHY[PhyItem].preFECPad.ValueSelected = WlanCommand.GetTLV2RspParam("preFECPad", ref (rspData[rsp_index++]));
                        txbpeDisambiguity.Text = WlanCommand.GetTLV2RspParam("peDisambiguity", ref (rspData[rsp_index++]));
                        txbpacketExt.Text = WlanCommand.GetTLV2RspParam("packetExtension", ref (rspData[rsp_index++]));
                    }
                    // Logs the response texts. On the first pass this includes the "REC:" header
                    // even when no response was read.
                    foreach (var it in rspData)
                    {
                        if (!string.IsNullOrEmpty(it))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", it);
                        }
                    }

                    // Clearing here drops the header, so a second pass logs only its own response
                    // texts, stored from index 0.
                    Array.Clear(rspData, 0, rspData.Length);
                    rsp_index = 0;

                    // The second pass runs only in DBS mode with a non-empty txPhyID2; otherwise
                    // the loop stops after slot 0. On the second pass either branch ends the loop,
                    // because the bound is 2.
                    if ((WlanCommand.phyRfMode == "DBS") && !string.IsNullOrEmpty(WlanCommand.txPhyID2))
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                // result == 1 counts as success. It reflects only the last AddTLV2Complete call
                // made during this click.
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException we)
            {
                // Input errors raised as WLANTestInputException are reported with their message
                // appended to the button's Tag text.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "() : " + we.Message);
            }
            catch (Exception ex)
            {
                // Any other exception logs the generic failure line, including the one thrown for
                // a bad per-chain power step and index or parse errors. The exception message is
                // added only when its Source is "QMSL_CommandCenter".
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", ex.Message);
                }
            }
        }



        private void btn_browse_toneplan_click(object sender, RoutedEventArgs e)
        {
            // Starts from the current path text so OpenFileName can offer to replace or append,
            // then writes the result back. Cancelling the dialog leaves the text as it was.
            String strLoadFileName = this.ofdma_txtb.Text;
            OpenFileName(ref strLoadFileName, "Tone Plan Files(*.xml)|*.xml");
            this.ofdma_txtb.Text = strLoadFileName;
        }

        /// <summary>
        /// Loads a tone plan for the first slot's PHY; every column's button lands here and uses
        /// slot 0. For this chipset, a TLV 169 command with slot 0's RF mode and PhyID is sent
        /// first and its texts are logged. Any exception is logged with its message only.
        /// </summary>
        private void ofdma_loadtoneplan(object sender, RoutedEventArgs e)
        {
            string[] data = new string[60];
            int data_index = 0;
            for (int i = 0; i < data.Length; i++) { data[i] = string.Empty; }
            try
            {
                if (WlanCommand.Chipset == "QC6390")
                {
                    WlanCommand.AddTLV2Create(169, ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("phyRFMode", TxPropertiesPerPHY[0].RFMode.ToString().ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Param("phyId", (TxPropertiesPerPHY[0].PhyID.ToString()).ToString(), ref (data[data_index++]));
                    WlanCommand.AddTLV2Complete(ref (data[data_index++]));

                    foreach (var it in data)
                    {
                        if (!string.IsNullOrEmpty(it))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", it);
                        }
                    }
                }

                // The instance choice matches the transmit handler: "0" for this chipset,
                // otherwise the RF mode text, or the PhyID text when that is empty.
                if (WlanCommand.Chipset == "QC6390")
                {
                    WlanCommand.SetWLANInstance("0");
                }
                else
                {
                    string WLanInstance = TxPropertiesPerPHY[0].RFMode.ToString();
                    if (string.IsNullOrEmpty(WLanInstance))
                    {
                        WLanInstance = (TxPropertiesPerPHY[0].PhyID.ToString()).ToString();
                    }
                    WlanCommand.SetWLANInstance(WLanInstance);
                }

                // The tone plan is sent to the PHY only when OfdmaLoadToneplanFile returns true
                // for the path text, which may hold several paths joined by semicolons. The PhyID
                // text must parse as an integer; otherwise FormatException reaches the catch.
                if (OfdmaCommand.OfdmaLoadToneplanFile(ofdma_txtb.Text))
                {
                    OfdmaCommand.OfdmaLoadTonePlan(Convert.ToInt32(TxPropertiesPerPHY[0].PhyID.ToString()));
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", ex.Message);
            }
        }

        /// <summary>
        /// Initiates the message send.
        /// </summary>
        /// <param name="controlArea">The control area.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="suppliedData">The supplied data.</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke passes the three values by position and checks them only at runtime. A
            // delegate with a different parameter list therefore fails when the first message is
            // sent, and the error is thrown to the caller.
            object[] objArry = new object[] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(objArry);
        }

        /// <summary>
        /// Initializes the Tx Control data.
        /// </summary>
        private void InitializeTxControlData()
        {
            // Starts with no slots. Columns and slots are added together, and only by
            // AddTxControlProperties.
            TxPropertiesPerPHY = new List<TxControlProperties_Lithium>();
        }
        /// <summary>
        /// Opens the name of the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="filter">The filter.</param>
        private void OpenFileName(ref string fileName, string filter)
        {
            // With OK and an empty field, the chosen path replaces it. With text already present,
            // Yes replaces it and No appends the path after a semicolon: "a.xml" plus a pick of
            // "b.xml" and No gives "a.xml;b.xml". Cancelling the dialog, or closing the question
            // box without Yes or No, leaves fileName untouched.
            openFileDialog1.Filter = filter;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string strFileName = openFileDialog1.FileName;
                if (fileName.Length == 0)
                {
                    fileName = strFileName;
                }
                else
                {
                    System.Windows.Forms.DialogResult rslt = System.Windows.Forms.MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.", "Replace or Append ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    if (rslt == System.Windows.Forms.DialogResult.No)
                    {
                        fileName = fileName + ';';
                        fileName = fileName + strFileName;
                    }
                    else if (rslt == System.Windows.Forms.DialogResult.Yes)
                    {
                        fileName = strFileName;
                    }
                }
            }
        }


        /// <summary>
        /// Saves the state of the panel.
        /// </summary>
        /// <returns>Collection of panel</returns>
        public PanelCollection SavePanelState()
        {
            // PrepareWLANDebugCommandByteArray_V2 receives Data, the slot list and numPanels by
            // ref. Each list it leaves in Data becomes one panel named by its position:
            // "TX_Lithium_0", "TX_Lithium_1" and so on. LoadPanelState reads back only positions 0
            // and 1 and looks each value up by its property index as text, so the PropType strings
            // written here must match those index strings for a saved state to load.
            int numPanels = 0;
            PanelCollection pc = new PanelCollection();
            List<List<PropertySet>> Data = new List<List<PropertySet>>();
            TestUtilities.PrepareWLANDebugCommandByteArray_V2<TxControlProperties_Lithium>(Data, TxPropertiesPerPHY, ref numPanels);

            for (int i = 0; i < Data.Count; i++)
            {
                List<PropertySet> panelData = Data[i];
                panel p = new panel(PANEL_NAME + i.ToString());
                for (int j = 0; j < panelData.Count; j++)
                {
                    // Each property becomes one UI data entry, keyed by its PropType text, with
                    // its PropValue text as the value.
                    p.Add_UIData(panelData[j].PropType.ToString(), panelData[j].PropValue.ToString());
                }
                pc.Add_Panel(p);
            }
           
            // The tone plan path is saved as its own panel, even when the text is empty.
            panel tpFilePanel = new panel(PANEL_NAME + TONEPLANFILE_NAME);
            tpFilePanel.Add_UIData(TONEPLANFILE_NAME, ofdma_txtb.Text);
            pc.Add_Panel(tpFilePanel);

            return pc;
        }

        /// <summary>
        /// Loads the state of the panel.
        /// </summary>
        /// <param name="pc">The pc.</param>
        /// <returns>true or false</returns>
        public Boolean LoadPanelState(PanelCollection pc)
        {
            // Strips every slot column, leaving only the first grid column. Each removal also
            // drops the last slot, so the slot list shrinks in step.
            while (grdTxControlProperties.ColumnDefinitions.Count > 1)
            {
                RemoveTxControlProperties();
            }
            // Restores at most two slots, from panels "TX_Lithium_0" and "TX_Lithium_1". A missing
            // panel adds no column. Slot k is read at list index k and grid column k + 1, which
            // assumes that column and slot k were the k-th ones added.
            for (int control = 0; control < 2; control++)
            {
                panel newPanel = pc.GetPanel(PANEL_NAME + control.ToString());
                if (newPanel != null)
                {
                    AddTxControlProperties();
                    for (int i = 0; i < ((int)Constants.STA_TX_PROPERTIES.TOTAL); i++)
                    {
                        // Property i sits in grid row i + 1 because row 0 holds the column header.
                        // An empty saved value leaves the control as AddTxControlProperties built
                        // it.
                        UIElement element = ControlFactory.GetControlFromGrid(grdTxControlProperties, (i + 1), control + 1);
                        if (newPanel.GetValue(i.ToString()).Length > 0)
                        {
                            ComboBox cb;
                            string cbState;
                            try
                            {
                                // For a combo box the saved text is used twice: parsed as an
                                // integer for SelectedIndex, and stored as it is in the matching
                                // view model's ValueSelected. For example, a saved "2" selects the
                                // third item and sets ValueSelected to "2". The continue skips the
                                // text and check box handling below.
                                if (element is ComboBox)
                                {
                                    cb = (ComboBox)element;
                                    cbState = newPanel.GetValue(i.ToString());
                                    SetComboBoxValue(cb, Convert.ToInt32(cbState));
                                    switch (i)
                                    {
                                        case (int)Constants.STA_TX_PROPERTIES.RF_MODE_TOKEN:
                                            TxPropertiesPerPHY[control].RFMode.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.PHY_TOKEN:
                                            TxPropertiesPerPHY[control].PhyID.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.TXMODE:
                                            TxPropertiesPerPHY[control].TxMode.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.TXPOWER_MODE:
                                            TxPropertiesPerPHY[control].TxPowerControl.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.BW:
                                            TxPropertiesPerPHY[control].cbState.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.BITMAP:
                                            TxPropertiesPerPHY[control].DataRate.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.BW_NEW:
                                            TxPropertiesPerPHY[control].rateBw.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.NSS:
                                            TxPropertiesPerPHY[control].nss.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.SHORT_GUARD:
                                            TxPropertiesPerPHY[control].ShortGuard.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.ANI:
                                            TxPropertiesPerPHY[control].ANI.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.SCRAMBLER_OFF:
                                            TxPropertiesPerPHY[control].Scrambler.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.ANTENNA:
                                            TxPropertiesPerPHY[control].Antenna.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.CHAIN_MASK_A0_B:
                                            TxPropertiesPerPHY[control].chainMaskA0_B.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.CHAIN_MASK_A1:
                                            TxPropertiesPerPHY[control].chainMaskA1.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.BROADCAST:
                                            TxPropertiesPerPHY[control].Broadcast.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.TX_PATTERN:
                                            TxPropertiesPerPHY[control].TxPattern.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.GUARD_INTERVAL:
                                            TxPropertiesPerPHY[control].guardInterval.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.ACK:
                                            TxPropertiesPerPHY[control].ackRequest.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.WIFI_STANDARD:
                                            TxPropertiesPerPHY[control].WiFiStandard.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.PPDU_TYPE:
                                            TxPropertiesPerPHY[control].ppduType.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.LINK_DIRECTION:
                                            TxPropertiesPerPHY[control].linkDirection.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.dualCarrierModulation:
                                            TxPropertiesPerPHY[control].dualCarrierModulation.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.preFECPad:
                                            TxPropertiesPerPHY[control].preFECPad.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.ldpcExtraSymbol:
                                            TxPropertiesPerPHY[control].ldpcExtraSymbol.ValueSelected = cbState;
                                            break;
                                        case (int)Constants.STA_TX_PROPERTIES.phy165mode:
                                            TxPropertiesPerPHY[control].phy165Mode.ValueSelected = cbState;
                                            break;
                                        default:
                                            break;
                                    }
                                    continue;
                                }

                                // Values for other controls are first copied into the slot
                                // property that matches the index, and then shown in the control
                                // itself.
                                cbState = newPanel.GetValue(i.ToString());
                                // A saved channel below 200 is replaced by the channelNumbers key
                                // whose value equals it, found with FindKey; values of 200 or more
                                // are kept. A value with no matching entry leaves Channel null,
                                // and a non-numeric one throws and is shown by the catch below.
                                if (i == (int)Constants.STA_TX_PROPERTIES.CHANNEL)
                                {
                                    if (Convert.ToInt32(cbState) < 200)
                                    {
                                        cbState = FindKey<int, int>(Constants.channelNumbers, cbState);
                                    }
                                    TxPropertiesPerPHY[control].Channel = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.CHANNEL2)
                                {
                                    if (Convert.ToInt32(cbState) < 200)
                                    {
                                        cbState = FindKey<int, int>(Constants.channelNumbers, cbState);
                                    }
                                    TxPropertiesPerPHY[control].Channel2 = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.TX_DBM)
                                {
                                    TxPropertiesPerPHY[control].TxPower = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.AGGREGATE)
                                {
                                    TxPropertiesPerPHY[control].Aggregate = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.DUTY_CYCLE)
                                {
                                    TxPropertiesPerPHY[control].DutyCycle = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.NUM_PACKETS)
                                {
                                    TxPropertiesPerPHY[control].NumPackets = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.AIFSN)
                                {
                                    TxPropertiesPerPHY[control].AIFSN = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.PKT_SIZE)
                                {
                                    TxPropertiesPerPHY[control].PacketSize = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.LDPC)
                                {
                                    TxPropertiesPerPHY[control].LDPC = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.STBC)
                                {
                                    TxPropertiesPerPHY[control].STBC = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.DPD)
                                {
                                    TxPropertiesPerPHY[control].DPDMode = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.HEAVY_CLIP)
                                {
                                    TxPropertiesPerPHY[control].HeavyClip = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.GAIN_INDEX)
                                {
                                    TxPropertiesPerPHY[control].GainIndex = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.DAC_GAIN)
                                {
                                    TxPropertiesPerPHY[control].DACGain = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.PA_CFG)
                                {
                                    TxPropertiesPerPHY[control].PACFG = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.PACKET_EXT)
                                {
                                    TxPropertiesPerPHY[control].packetExt = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.NUM_OF_HE_LTF)
                                {
                                    TxPropertiesPerPHY[control].numOfHeLtf = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.PE_DISAMBIGUITY)
                                {
                                    TxPropertiesPerPHY[control].peDisambiguity = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.perchainpower1)
                                {
                                    TxPropertiesPerPHY[control].perchainpower1 = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.perchainpower2)
                                {
                                    TxPropertiesPerPHY[control].perchainpower2 = cbState;
                                }
                                else if (i == (int)Constants.STA_TX_PROPERTIES.regionDomain)
                                {
                                    TxPropertiesPerPHY[control].regionDomain = cbState;
                                }


                                // A check box is unchecked only for the exact text "0". Any other
                                // saved text, such as "1" or "True", checks it.
                                if (element is CheckBox)
                                {
                                    CheckBox chk = (CheckBox)element;
                                    if (cbState == "0")
                                        chk.IsChecked = false;
                                    else
                                        chk.IsChecked = true;
                                }
                                else if (element is TextBox)
                                {
                                    ((TextBox)element).Text = cbState;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one property shows its exception text in a message
                                // box, and the loop carries on with the next property.
                                MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                }
            }
            // If more than one slot column is present after loading, the last column and its slot
            // are removed here.
            if (grdTxControlProperties.ColumnDefinitions.Count > 2)
                RemoveTxControlProperties();

            // The tone plan path is restored only when its panel exists and holds non-empty text;
            // otherwise the current text is kept. The method returns true in every path that does
            // not throw.
            panel tpFilePanel = pc.GetPanel(PANEL_NAME + TONEPLANFILE_NAME);
            if ((tpFilePanel != null)  && (tpFilePanel.GetValue(TONEPLANFILE_NAME).Length>0))
                ofdma_txtb.Text= tpFilePanel.GetValue(TONEPLANFILE_NAME);

            return true;
        }
        /// <summary>
        /// Signature used to marshal SetComboBoxValue back onto the dispatcher thread.
        /// </summary>
        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Sets the combo box value.
        /// </summary>
        /// <param name="cb">The cb.</param>
        /// <param name="value">The value.</param>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            // On the combo box's own thread the index is set at once. From any other thread the
            // call is queued with BeginInvoke on this control's dispatcher and returns before the
            // index is applied, so reading SelectedIndex right away can still give the old value.
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB d = new SetComboBoxValueCB(SetComboBoxValue);
                Dispatcher.BeginInvoke(d, new object[] { cb, value });
            }
        }
        private void RFMode_PropertyChanged(object sender, EventArgs e)
        {
            // Only slot 0's RF mode decides the mode, whichever combo box raised the event.
            // Selections "1", "4", "5" and "6" set the shared WlanCommand.phyRfMode to "DBS", and
            // every other value sets "nonDBS". The grid then follows: with two columns, DBS adds a
            // second slot column; with three columns, any other mode removes the last one. The
            // handler is attached only to RF mode combo boxes built for this chipset.
            if ((TxPropertiesPerPHY[0].RFMode.ValueSelected == "1") || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "4") || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "5") || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "6"))
            {
                WlanCommand.phyRfMode = "DBS";
            }
            else
            {
                WlanCommand.phyRfMode = "nonDBS";
            }

            if ((WlanCommand.phyRfMode == "DBS") && (grdTxControlProperties.ColumnDefinitions.Count==2))
            {
                // AddTxControlProperties checks the mode again itself; in DBS it only appends.
                AddTxControlProperties();
            }
            if ((WlanCommand.phyRfMode != "DBS") && (grdTxControlProperties.ColumnDefinitions.Count == 3))
            {
                RemoveTxControlProperties();
            }
        }
        /// <summary>
        /// Builds one slot column: a new TxControlProperties_Lithium, an Auto-width grid column, a
        /// "Properties" header in row 0 and one control per property row bound to the slot. It then
        /// appends the slot so that its list index matches the column. Outside DBS, an existing
        /// single slot column is removed first, so non-DBS mode keeps one slot.
        /// </summary>
        public void AddTxControlProperties()
        {
            TxControlProperties_Lithium gstSlot = new TxControlProperties_Lithium();
            if ((WlanCommand.phyRfMode != "DBS") && (grdTxControlProperties.ColumnDefinitions.Count == 2))
            {
                RemoveTxControlProperties();
            }

            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = GridLength.Auto;
            grdTxControlProperties.ColumnDefinitions.Add(cd);
            int ColumnNumber = grdTxControlProperties.ColumnDefinitions.Count - 1;

            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties", ControlFactory.ControlColor.Dark, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), grdTxControlProperties, 0, ColumnNumber);
            // Row control holds property control - 1. Combo boxes get a QComboBoxViewModel whose
            // items come from the named enum; text boxes and check boxes get a Binding to the slot
            // property of the given name. Binding names are resolved at runtime, so a name that
            // differs from the slot's property leaves the control unbound without an exception.
            // Indexes not listed fall to default and leave their row empty in this column.
            for (int control = 1; control <= ((int)Constants.STA_TX_PROPERTIES.TOTAL); control++)
            {
                switch (control - 1)
                {
                    case (int)Constants.STA_TX_PROPERTIES.RF_MODE_TOKEN:
                        // The RF mode list depends on the chipset. This chipset uses
                        // Constants.RFMode and wires RFMode_PropertyChanged, while any other
                        // chipset lists WLAN_INSTANCE values with no handler. The chipset is read
                        // when the column is built, so existing columns keep their list if
                        // WlanCommand.Chipset changes later.
                        if (WlanCommand.Chipset == "QC6390")
                        {
                            gstSlot.RFMode = new QComboBoxViewModel();
                            gstSlot.RFMode.SetComboBoxDataContext<Constants.RFMode>();
                            gstSlot.RFMode.PropertyChanged += RFMode_PropertyChanged;
                            cmbRFMode = ControlFactory.GetQComboBox(gstSlot.RFMode);
                            ControlFactory.AddControlInGrid(cmbRFMode, grdTxControlProperties, control, ColumnNumber);
                            break;
                        }
                        else
                        {
                            gstSlot.RFMode = new QComboBoxViewModel();
                            gstSlot.RFMode.SetComboBoxDataContext<Constants.WLAN_INSTANCE>();
                            cmbRFMode = ControlFactory.GetQComboBox(gstSlot.RFMode);
                            ControlFactory.AddControlInGrid(cmbRFMode, grdTxControlProperties, control, ColumnNumber);
                            break;
                        }
                    case (int)Constants.STA_TX_PROPERTIES.PHY_TOKEN:
                        // The PhyID text is sent as phyId. It also chooses the address blocks and,
                        // for other chipsets, the WLAN instance when the RF mode text is empty.
                        gstSlot.PhyID = new QComboBoxViewModel();
                        gstSlot.PhyID.SetComboBoxDataContext<Constants.WLAN_UniversalPhyID>();
                        cmbPhyId = ControlFactory.GetQComboBox(gstSlot.PhyID);
                        ControlFactory.AddControlInGrid(cmbPhyId, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.TXMODE:
                        gstSlot.TxMode = new QComboBoxViewModel();
                        gstSlot.TxMode.SetComboBoxDataContext<Constants.WLAN_TX_Mode>();
                        cmbTXMode = ControlFactory.GetQComboBox(gstSlot.TxMode);
                        ControlFactory.AddControlInGrid(cmbTXMode, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.CHANNEL:
                        Binding binding1 = new Binding("Channel");
                        binding1.Source = gstSlot;
                        txbChannel = ControlFactory.GetQTextBox(string.Empty, binding1, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbChannel, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.CHANNEL2:
                        Binding binding2 = new Binding("Channel2");
                        binding2.Source = gstSlot;
                        txbChannel2 = ControlFactory.GetQTextBox(string.Empty, binding2, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbChannel2, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // TxPowerControl decides which power parameters the transmit handler sends and
                    // whether the per-chain power command is built.
                    case (int)Constants.STA_TX_PROPERTIES.TXPOWER_MODE:
                        gstSlot.TxPowerControl = new QComboBoxViewModel();
                        gstSlot.TxPowerControl.SetComboBoxDataContext<Constants.TxPowerMode>();
                        cmbTPCM = ControlFactory.GetQComboBox(gstSlot.TxPowerControl);
                        ControlFactory.AddControlInGrid(cmbTPCM, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.TX_DBM:
                        Binding binding3 = new Binding("TxPower");
                        binding3.Source = gstSlot;
                        txbTxPower = ControlFactory.GetQTextBox(string.Empty, binding3, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbTxPower, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // The cbState selection is sent as wlanMode, and its enum member name also
                    // decides whether channel2 is sent.
                    case (int)Constants.STA_TX_PROPERTIES.BW:
                        gstSlot.cbState = new QComboBoxViewModel();
                        gstSlot.cbState.SetComboBoxDataContext<Constants.WLAN_UniversalBW>();
                        cmbcbState = ControlFactory.GetQComboBox(gstSlot.cbState);
                        ControlFactory.AddControlInGrid(cmbcbState, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // DataRate values carry the rate index and a bandwidth code in one number,
                    // which the transmit handler splits.
                    case (int)Constants.STA_TX_PROPERTIES.BITMAP:
                        gstSlot.DataRate = new QComboBoxViewModel();
                        gstSlot.DataRate.SetComboBoxDataContext<Constants.WLAN_UniversalDataRate>();
                        cmbDataRate = ControlFactory.GetQComboBox(gstSlot.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // rateBw's selected value also decides whether ctrlFlag is sent.
                    case (int)Constants.STA_TX_PROPERTIES.BW_NEW:
                        gstSlot.rateBw = new QComboBoxViewModel();
                        gstSlot.rateBw.SetComboBoxDataContext<Constants.WLAN_UniversalRateBW>();
                        cmbRateBW = ControlFactory.GetQComboBox(gstSlot.rateBw);
                        ControlFactory.AddControlInGrid(cmbRateBW, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.NSS:
                        gstSlot.nss = new QComboBoxViewModel();
                        gstSlot.nss.SetComboBoxDataContext<Constants.WLAN_UniversalNSS>();
                        cmbNSS = ControlFactory.GetQComboBox(gstSlot.nss);
                        ControlFactory.AddControlInGrid(cmbNSS, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.SHORT_GUARD:
                        gstSlot.ShortGuard = new QComboBoxViewModel();
                        gstSlot.ShortGuard.SetComboBoxDataContext<Constants.ShortGuard>();
                        cmbShortGuard = ControlFactory.GetQComboBox(gstSlot.ShortGuard);
                        ControlFactory.AddControlInGrid(cmbShortGuard, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.DUTY_CYCLE:
                        Binding binding4 = new Binding("DutyCycle");
                        binding4.Source = gstSlot;
                        txbDutyCycle = ControlFactory.GetQTextBox(string.Empty, binding4, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDutyCycle, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.NUM_PACKETS:
                        Binding binding5 = new Binding("NumPackets");
                        binding5.Source = gstSlot;
                        txbNumPackets = ControlFactory.GetQTextBox(string.Empty, binding5, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbNumPackets, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.ANI:
                        gstSlot.ANI = new QComboBoxViewModel();
                        gstSlot.ANI.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(gstSlot.ANI);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.SCRAMBLER_OFF:
                        gstSlot.Scrambler = new QComboBoxViewModel();
                        gstSlot.Scrambler.SetComboBoxDataContext<Constants.scramblerOFF>();
                        cmbScramblerOff = ControlFactory.GetQComboBox(gstSlot.Scrambler);
                        ControlFactory.AddControlInGrid(cmbScramblerOff, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.AIFSN:
                        Binding binding6 = new Binding("AIFSN");
                        binding6.Source = gstSlot;
                        txbAIFSN = ControlFactory.GetQTextBox(string.Empty, binding6, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAIFSN, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.PKT_SIZE:
                        Binding binding7 = new Binding("PacketSize");
                        binding7.Source = gstSlot;
                        txbPacketSize = ControlFactory.GetQTextBox(string.Empty, binding7, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPacketSize, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.ANTENNA:
                        gstSlot.Antenna = new QComboBoxViewModel();
                        gstSlot.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(gstSlot.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // Both chain mask rows use WLAN_CHAIN_MASK2. The transmit handler packs A0_B
                    // into the low four bits and A1 into the next four.
                    case (int)Constants.STA_TX_PROPERTIES.CHAIN_MASK_A0_B:
                        gstSlot.chainMaskA0_B = new QComboBoxViewModel();
                        gstSlot.chainMaskA0_B.SetComboBoxDataContext<Constants.WLAN_CHAIN_MASK2>();
                        cmbChainMaskA0_B = ControlFactory.GetQComboBox(gstSlot.chainMaskA0_B);
                        ControlFactory.AddControlInGrid(cmbChainMaskA0_B, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.CHAIN_MASK_A1:
                        gstSlot.chainMaskA1 = new QComboBoxViewModel();
                        gstSlot.chainMaskA1.SetComboBoxDataContext<Constants.WLAN_CHAIN_MASK2>();
                        cmbChainMaskA1 = ControlFactory.GetQComboBox(gstSlot.chainMaskA1);
                        ControlFactory.AddControlInGrid(cmbChainMaskA1, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.BROADCAST:
                        gstSlot.Broadcast = new QComboBoxViewModel();
                        gstSlot.Broadcast.SetComboBoxDataContext<Constants.Broadcast>();
                        cmbBroadcast = ControlFactory.GetQComboBox(gstSlot.Broadcast);
                        ControlFactory.AddControlInGrid(cmbBroadcast, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.LDPC:
                        Binding binding8 = new Binding("LDPC");
                        binding8.Source = gstSlot;
                        chkLDPC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, binding8, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkLDPC, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.STBC:
                        Binding binding9 = new Binding("STBC");
                        binding9.Source = gstSlot;
                        chkSTBC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, binding9, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkSTBC, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.DPD:
                        Binding binding10 = new Binding("DPDMode");
                        binding10.Source = gstSlot;
                        chkDPDMode = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, binding10, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkDPDMode, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.HEAVY_CLIP:
                        Binding binding11 = new Binding("HeavyClip");
                        binding11.Source = gstSlot;
                        chkHeavyClip = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, binding11, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkHeavyClip, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.AGGREGATE:
                        Binding binding12 = new Binding("Aggregate");
                        binding12.Source = gstSlot;
                        txbAggregate = ControlFactory.GetQTextBox(string.Empty, binding12, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAggregate, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.TX_PATTERN:
                        gstSlot.TxPattern = new QComboBoxViewModel();
                        gstSlot.TxPattern.SetComboBoxDataContext<Constants.TxPattern>();
                        cmbTxPattern = ControlFactory.GetQComboBox(gstSlot.TxPattern);
                        ControlFactory.AddControlInGrid(cmbTxPattern, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.GAIN_INDEX:
                        Binding binding22 = new Binding("GainIndex");
                        binding22.Source = gstSlot;
                        txbGain_Index = ControlFactory.GetQTextBox(string.Empty, binding22, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbGain_Index, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.DAC_GAIN:
                        Binding binding23 = new Binding("DACGain");
                        binding23.Source = gstSlot;
                        txbDAC_Gain = ControlFactory.GetQTextBox(string.Empty, binding23, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDAC_Gain, grdTxControlProperties, control, ColumnNumber);
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.PA_CFG:
                        Binding binding24 = new Binding("PACFG");
                        binding24.Source = gstSlot;
                        txbPA_CFG = ControlFactory.GetQTextBox(string.Empty, binding24, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPA_CFG, grdTxControlProperties, control, ColumnNumber);
                        break;

                    // This row holds a button rather than a setting. Every column's button runs
                    // ofdma_loadtoneplan, which always uses slot 0.
                    case (int)Constants.STA_TX_PROPERTIES.loadTP2FW:
                        RALNOZA.WPF.Controls.CustomControls.QButton btnLoadtoneplan = ControlFactory.GetQButton("Load TP to FW", ControlFactory.ControlColor.Dark, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(btnLoadtoneplan, grdTxControlProperties, control, ColumnNumber);
                        btnLoadtoneplan.Click += ofdma_loadtoneplan;
                        break;

                    case (int)Constants.STA_TX_PROPERTIES.GUARD_INTERVAL:
                        gstSlot.guardInterval = new QComboBoxViewModel();
                        gstSlot.guardInterval.SetComboBoxDataContext<Constants.WLAN_UniversalGuardInterval>();
                        cmbGI = ControlFactory.GetQComboBox(gstSlot.guardInterval);
                        ControlFactory.AddControlInGrid(cmbGI, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.ACK:
                        gstSlot.ackRequest = new QComboBoxViewModel();
                        gstSlot.ackRequest.SetComboBoxDataContext<Constants.ackRequest>();
                        cmbAckRequest = ControlFactory.GetQComboBox(gstSlot.ackRequest);
                        ControlFactory.AddControlInGrid(cmbAckRequest, grdTxControlProperties, control, ColumnNumber);
                        break;
                    // WiFiStandard value "3" enables the PPDU type, link direction, DCM, padding
                    // and packet extension parameters, and the TLV 271 response query.
                    case (int)Constants.STA_TX_PROPERTIES.WIFI_STANDARD:
                        gstSlot.WiFiStandard = new QComboBoxViewModel();
                        gstSlot.WiFiStandard.SetComboBoxDataContext<Constants.WLAN_UniversalWiFiStandard>();
                        cmbWiFiStandard = ControlFactory.GetQComboBox(gstSlot.WiFiStandard);
                        ControlFactory.AddControlInGrid(cmbWiFiStandard, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.PPDU_TYPE:
                        gstSlot.ppduType = new QComboBoxViewModel();
                        gstSlot.ppduType.SetComboBoxDataContext<Constants.PPDU_TYPE>();
                        cmbppduType = ControlFactory.GetQComboBox(gstSlot.ppduType);
                        ControlFactory.AddControlInGrid(cmbppduType, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.LINK_DIRECTION:
                        gstSlot.linkDirection = new QComboBoxViewModel();
                        gstSlot.linkDirection.SetComboBoxDataContext<Constants.LINK_DIRECTION>();
                        cmblinkDirection = ControlFactory.GetQComboBox(gstSlot.linkDirection);
                        ControlFactory.AddControlInGrid(cmblinkDirection, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.dualCarrierModulation:
                        gstSlot.dualCarrierModulation = new QComboBoxViewModel();
                        gstSlot.dualCarrierModulation.SetComboBoxDataContext<Constants.dualCarrierModulation>();
                        cmbdualCarrierModulation = ControlFactory.GetQComboBox(gstSlot.dualCarrierModulation);
                        ControlFactory.AddControlInGrid(cmbdualCarrierModulation, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.preFECPad:
                        gstSlot.preFECPad = new QComboBoxViewModel();
                        gstSlot.preFECPad.SetComboBoxDataContext<Constants.preFECPad>();
                        cmbpreFECPad = ControlFactory.GetQComboBox(gstSlot.preFECPad);
                        ControlFactory.AddControlInGrid(cmbpreFECPad, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.ldpcExtraSymbol:
                        gstSlot.ldpcExtraSymbol = new QComboBoxViewModel();
                        gstSlot.ldpcExtraSymbol.SetComboBoxDataContext<Constants.ldpcExtraSymbol>();
                        cmbldpcExtraSymbol = ControlFactory.GetQComboBox(gstSlot.ldpcExtraSymbol);
                        ControlFactory.AddControlInGrid(cmbldpcExtraSymbol, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.PACKET_EXT:
                        Binding binding14 = new Binding("packetExt");
                        binding14.Source = gstSlot;
                        txbpacketExt = ControlFactory.GetQTextBox(string.Empty, binding14, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbpacketExt, grdTxControlProperties, control, ColumnNumber);
                        break;
                    // numOfHeLtf and peDisambiguity are filled from the TLV 271 response in the
                    // transmit handler rather than sent by it.
                    case (int)Constants.STA_TX_PROPERTIES.NUM_OF_HE_LTF:
                        Binding binding15 = new Binding("numOfHeLtf");
                        binding15.Source = gstSlot;
                        txbnumOfHeLtf = ControlFactory.GetQTextBox(string.Empty, binding15, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbnumOfHeLtf, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.PE_DISAMBIGUITY:
                        Binding binding16 = new Binding("peDisambiguity");
                        binding16.Source = gstSlot;
                        txbpeDisambiguity = ControlFactory.GetQTextBox(string.Empty, binding16, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbpeDisambiguity, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.phy165mode:
                        gstSlot.phy165Mode = new QComboBoxViewModel();
                        gstSlot.phy165Mode.SetComboBoxDataContext<Constants.PHY165Mode>();
                        cmbphy165Mode = ControlFactory.GetQComboBox(gstSlot.phy165Mode);
                        ControlFactory.AddControlInGrid(cmbphy165Mode, grdTxControlProperties, control, ColumnNumber);
                        break;
                    // The per-chain power texts are read only for power control "8" on this
                    // chipset, where each must be a multiple of 0.25.
                    case (int)Constants.STA_TX_PROPERTIES.perchainpower1:
                        Binding binding17 = new Binding("perchainpower1");
                        binding17.Source = gstSlot;
                        txbperchainpower1 = ControlFactory.GetQTextBox(string.Empty, binding17, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbperchainpower1, grdTxControlProperties, control, ColumnNumber);
                        break;
                    case (int)Constants.STA_TX_PROPERTIES.perchainpower2:
                        Binding binding18 = new Binding("perchainpower2");
                        binding18.Source = gstSlot;
                        txbperchainpower2 = ControlFactory.GetQTextBox(string.Empty, binding18, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbperchainpower2, grdTxControlProperties, control, ColumnNumber);
                        break;
                    // regionDomain is parsed by the transmit handler as two hexadecimal numbers
                    // separated by a comma.
                    case (int)Constants.STA_TX_PROPERTIES.regionDomain:
                        Binding binding19 = new Binding("regionDomain");
                        binding19.Source = gstSlot;
                        txbRegionDomain = ControlFactory.GetQTextBox(string.Empty, binding19, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbRegionDomain, grdTxControlProperties, control, ColumnNumber);
                        break;
                    default:
                        break;
                }
            }
            // Appending at the end keeps the slot index equal to the new column index minus one.
            TxPropertiesPerPHY.Add(gstSlot);
        }
        private void RemoveTxControlProperties()
        {
            // Removes only the last grid column and the last slot together, keeping them paired.
            // It needs at least one slot column: with only the first column left, RemoveAt would
            // get index -1 and throw.
            ControlFactory.RemoveColumnsInGrid(grdTxControlProperties, grdTxControlProperties.ColumnDefinitions.Count - 1, grdTxControlProperties.ColumnDefinitions.Count - 1);

            TxPropertiesPerPHY.RemoveAt(TxPropertiesPerPHY.Count - 1);
        }
    }
}
