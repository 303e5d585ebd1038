/*
 * Builds a grid of per-PHY WLAN transmit settings and turns them into TLV command strings that go
 * out through a message delegate. Each PHY column in grdTxControlProperties is paired with a
 * TxControlProperties entry in TxPropertiesPerPHY, so AddTxControlProperties and
 * RemoveTxControlProperties always change both together. RFMode_PropertyChanged sets the shared
 * WlanCommand.phyRfMode from the first PHY's RF mode and grows or shrinks the grid to two PHY
 * columns or one. tx_Control_Click reads that mode and the per-PHY models and builds one RF-mode
 * command and then one parameter block per active PHY. SavePanelState and LoadPanelState store and
 * restore the same values as panels named by PANEL_NAME plus a PHY index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows.Threading;
using System.Windows.Data;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    /// <summary>
    /// Interaction logic for Tx_Helium.xaml
    /// </summary>
    public partial class Tx_Helium : UserControl
    {
        /// <summary>
        /// Target of InitiateMessageSend; while it is null, every log message and command string is
        /// dropped.
        /// </summary>
        private Delegate logMessageDelegate;

        /// <summary>
        /// Prefix for saved panels; SavePanelState and LoadPanelState add the PHY index to it,
        /// giving names ending in 0 and 1.
        /// </summary>
        const string PANEL_NAME = "TX_AUTO_DETECT_";

        #region Controls
        /// <summary>
        /// Each of these fields is reassigned every time AddTxControlProperties builds a column, so
        /// it refers to the control in the most recently added PHY column.
        /// </summary>
        ComboBox cmbPhyId;
        ComboBox cmbChannel;
        ComboBox cmbChannel2;
        ComboBox cmbRFMode;
        ComboBox cmbTXMode;
        ComboBox cmbHTMode;
        ComboBox cmbAntiNoise;
        ComboBox cmbDataRate;
        ComboBox cmbAntenna;
        ComboBox cmbTxChain;
        TextBox txbTxPower;
        ComboBox cmbShortGuard;
        TextBox txbDutyCycle;
        TextBox txbNumPackets;
        ComboBox cmbScramblerOff;
        TextBox txbAIFSN;
        TextBox txbPacketSize;
        ComboBox cmbBroadcast;
        TextBox txbAggregate;
        ComboBox cmbTPCM;
        CheckBox chkDPDMode;
        CheckBox chkSTBC;
        CheckBox chkLDPC;
        CheckBox chkHeavyClip;
        ComboBox cmbTxPattern;
        TextBox txbGain_Index;
        TextBox txbDAC_Gain;
        TextBox txbPA_CFG;

        #endregion

        private const string WlanTxRegKey = @"Software\Talvavan\QRCT\WLANTX";

        #region Public

        /// <summary>
        /// Set delegate for logging and sending messages
        /// </summary>
        public Delegate LogMessageDelegate
        {
            // Write-only; the delegate given here is invoked with three arguments (control area,
            // message type, data) by InitiateMessageSend.
            set { logMessageDelegate = value; }
        }
        #endregion
        /// <summary>
        /// One entry per PHY column, in column order: index 0 belongs to grid column 1 and index 1
        /// to grid column 2, because grid column 0 is never given to a PHY.
        /// </summary>
        List<TxControlProperties> TxPropertiesPerPHY { get; set; }


        /// <summary>
        /// Builds and sends the TX command set. It first sends an RF-mode TLV taken from PHY 0,
        /// then for PHY 0 and, in DBS mode, PHY 1 builds a PHY-parameters TLV from that PHY's
        /// model. Each Add call writes one string into the next sCommand slot. After each PHY the
        /// filled slots are sent in order and the array is reset. The result of the final TLV
        /// completion decides whether success or failure is logged.
        /// </summary>
        private void tx_Control_Click(object sender, RoutedEventArgs e)
        {
            byte result = 0;
            // At most 32 slots are used in one pass: 3 for the RF-mode command plus, for PHY 0, 1
            // create, 6 channel and mode params, 4 power params, 3 station blocks, 13 fixed
            // params, 1 flags and 1 complete.
            string[] sCommand = new string[35];
            int sCommandIndex = 0;

            // Every slot starts as an empty string, so the send loop further down skips the slots
            // that were never written.
            for (int i = 0; i < sCommand.Length; i++)
                sCommand[i] = string.Empty;

            try
            {
                #region Convert_JALLANOR_To_Byte
                // Only in DBS mode is the second PHY's ID recorded. The loop below uses txPhyID2
                // to decide whether to go on to PHY 1, and in this mode TxPropertiesPerPHY must
                // already hold a second entry.
                if (WlanCommand.phyRfMode == "DBS")
                {
                    WlanCommand.txPhyID2 = TxPropertiesPerPHY[1].PhyID.ToString();
                }

                // The RF-mode command always uses PHY 0's selection, even when two PHYs are
                // configured.
                WlanCommand.AddTLV2Create((byte)WlanCommand.nv_type.NV_COMMON_WLAN_SET_PHYRFMODE, ref sCommand[sCommandIndex++]);
                {
                    WlanCommand.AddTLV2Param("phyRFMode", TxPropertiesPerPHY[0].RFMode.ValueSelected, ref sCommand[sCommandIndex++]);
                }
                // This result is overwritten by each PHY's completion below, so only the last
                // completed TLV decides what gets logged.
                result = WlanCommand.AddTLV2Complete(ref sCommand[sCommandIndex++]);

                // Set before the loop and never updated inside it, so it always holds PHY 0's ID.
                WlanCommand.txPhyID = TxPropertiesPerPHY[0].PhyID.ToString();

                // PHY 0's station and BSSID blocks are 7 bytes each and end in a zero byte. Each
                // length is passed explicitly to AddTLV2ParamBlock.
                byte[] txStation = new byte[7] { 0x01, 0x02, 0x03, 0xCC, 0xFF, 0xEE, 0x00 };
                byte[] rxStation = new byte[7] { 0x11, 0x12, 0x13, 0xCC, 0xFF, 0xEE, 0x00 };
                byte[] bssid = new byte[7] { 0x21, 0x22, 0x23, 0xCC, 0xFF, 0xEE, 0x00 };

                // PHY 1's blocks are 6 bytes long with no trailing zero byte, and they differ from
                // PHY 0's only in their first byte.
                byte[] txStation2 = new byte[6] { 0x02, 0x00, 0x00, 0xCC, 0xFF, 0xEE };
                byte[] rxStation2 = new byte[6] { 0x12, 0x00, 0x00, 0xCC, 0xFF, 0xEE };
                byte[] bssid2 = new byte[6] { 0x22, 0x00, 0x00, 0xCC, 0xFF, 0xEE };

                // Single-bit masks for bits 0, 1, 2 and 7, which the check boxes below OR into
                // cfgflag.
                uint NOAckMask = 0x00000001;
                uint ShortPreambleMask = 0x00000002;
                uint FECMask = 0x00000004;
                uint HeavyClipMask = 0x00000080;
                // Base flag value 0x18, meaning bits 3 and 4, present in every flags parameter
                // before any check box adds a bit.
                uint cfgflag = 0x00000018;
                string[] Bandwidth = new string[2];
                Constants.HTMode HTModeEnumVal;
                int[] wlanMode = new int[2];

                // Set before any PHY block is built, so the command helpers below see this chipset
                // for every TLV in this click.
                WlanCommand.Chipset = "WCN39XX";
                #endregion

                // Runs at most twice. The check at the end of the body stops it after PHY 0 unless
                // DBS mode is set and a second PHY ID was recorded.
                for (int phyId = 0; phyId < 2; phyId++)
                {
                    #region ConfigParameters
                    // The data-rate value also carries the bandwidth. From 1200, 1200 is taken
                    // off and bandwidth is "0". From 1100 to 1199, 1100 is taken off and bandwidth
                    // is "50". From 1000 to 1099, 1000 is taken off and bandwidth is "51". Below
                    // 1000 the rate is sent as is, with bandwidth "0". For example, 1105 becomes
                    // rate 5 with bandwidth "50", 1003 becomes rate 3 with "51", and exactly 1200
                    // becomes rate 0 with "0".
                    int rate = (Convert.ToInt32(TxPropertiesPerPHY[phyId].DataRate.ToString()));

                    if (rate >= 1200)
                    {
                        rate = rate - 1200;
                        Bandwidth[phyId] = "0";
                    }
                    else if (rate >= 1100)
                    {
                        rate = rate - 1100;
                        Bandwidth[phyId] = "50";
                    }
                    else if (rate >= 1000)
                    {
                        rate = rate - 1000;
                        Bandwidth[phyId] = "51";
                    }
                    else
                    {
                        Bandwidth[phyId] = "0";
                    }

                    // If the text does not parse, TryParse leaves HTModeEnumVal at the enum's zero
                    // value, so the switch and the channel2 check then work on that value rather
                    // than failing.
                    Enum.TryParse(TxPropertiesPerPHY[phyId].HTMode.ToString(), out HTModeEnumVal);
                    // Maps several HT modes to shared wlanMode codes. The DSRC and No_HT modes
                    // listed give 0, HT20_5 and HT20_10 give 1, and CCK_5 and CCK_10 give 4.
                    switch (HTModeEnumVal)
                    {
                        case Constants.HTMode.DSRC5:
                        case Constants.HTMode.DSRC10:
                        case Constants.HTMode.DSRC20:
                        case Constants.HTMode.No_HT_5:
                        case Constants.HTMode.No_HT_10:
                            wlanMode[phyId] = 0;
                            break;

                        case Constants.HTMode.HT20_5:
                        case Constants.HTMode.HT20_10:
                            wlanMode[phyId] = 1;
                            break;

                        case Constants.HTMode.CCK_5:
                        case Constants.HTMode.CCK_10:
                            wlanMode[phyId] = 4;
                            break;

                        // Every other HT mode is sent as its own numeric enum value.
                        default:
                            wlanMode[phyId] = (int)HTModeEnumVal;
                            break;
                    }

                    #endregion

                    #region NV_COMMON_PHY_PARAMS_SET
                    // Starts the per-PHY parameter TLV. Everything up to the matching
                    // AddTLV2Complete belongs to this PHY.
                    WlanCommand.AddTLV2Create((byte)WlanCommand.nv_type.NV_COMMON_PHY_PARAMS_SET, ref sCommand[sCommandIndex++]);
                    {
                        WlanCommand.AddTLV2Param("phyId", TxPropertiesPerPHY[phyId].PhyID.ToString(), ref sCommand[sCommandIndex++]);
                        // Turns the selected channel value back into its key in
                        // Constants.channelNumbers. If no entry matches, FindKey returns null, and
                        // that null is passed on as the channel.
                        string chName = FindKey(Constants.channelNumbers, TxPropertiesPerPHY[phyId].Channel.ToString());
                        WlanCommand.AddTLV2Param("channel", chName, ref sCommand[sCommandIndex++]);

                        // A second channel is sent only when the HT mode's name contains "80p80"
                        // or "160". For other modes Channel2 is ignored and the slot is not used.
                        if (HTModeEnumVal.ToString().Contains("80p80") || HTModeEnumVal.ToString().Contains("160"))
                        {
                            string chName2 = FindKey(Constants.channelNumbers, TxPropertiesPerPHY[phyId].Channel2.ToString());
                            WlanCommand.AddTLV2Param("channel2", chName2, ref sCommand[sCommandIndex++]);
                        }
                        WlanCommand.AddTLV2Param("txMode", TxPropertiesPerPHY[phyId].TxMode.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("wlanMode", wlanMode[phyId].ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("bandwidth", Bandwidth[phyId], ref sCommand[sCommandIndex++]);

                        // Power control code 3, 4 or 5 sends the typed power with tpcm 0. Code 2
                        // sends only tpcm 5, and codes 0 and 6 send tpcm 4 with the gain values.
                        // Any other code sends no power parameter at all.
                        if (TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "3" ||
                           TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "4" ||
                           TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "5")
                        {
                            WlanCommand.AddTLV2Param("txPower0", TxPropertiesPerPHY[phyId].TxPower, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2Param("tpcm", "0", ref sCommand[sCommandIndex++]);
                        }
                        else if (TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "2")
                        {
                            // With tpcm 5 no power value is sent, so whatever is in the power text
                            // box has no effect.
                            WlanCommand.AddTLV2Param("tpcm", "5", ref sCommand[sCommandIndex++]);
                        }
                        else if (TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "0" ||
                                 TxPropertiesPerPHY[phyId].TxPowerControl.ToString() == "6")
                        {
                            // With tpcm 4 the three gain values are sent in place of a power
                            // value.
                            WlanCommand.AddTLV2Param("tpcm", "4", ref sCommand[sCommandIndex++]);
                            // These three values come from TxPropertiesPerPHY[phyId], which is
                            // bound to that PHY's own column of text boxes.
                            WlanCommand.AddTLV2Param("gainIdx", TxPropertiesPerPHY[phyId].GainIndex, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2Param("dacGain", TxPropertiesPerPHY[phyId].DACGain, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2Param("paConfig", TxPropertiesPerPHY[phyId].PACFG, ref sCommand[sCommandIndex++]);
                        }

                        // The first PHY gets the 7-byte blocks and the second the 6-byte ones; the
                        // choice depends on the loop index, not on the PHY ID.
                        if (phyId == 0)
                        {
                            WlanCommand.AddTLV2ParamBlock("txStation", txStation, txStation.Length, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2ParamBlock("rxStation", rxStation, rxStation.Length, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2ParamBlock("bssid", bssid, bssid.Length, ref sCommand[sCommandIndex++]);
                        }
                        else
                        {
                            WlanCommand.AddTLV2ParamBlock("txStation", txStation2, txStation2.Length, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2ParamBlock("rxStation", rxStation2, rxStation2.Length, ref sCommand[sCommandIndex++]);
                            WlanCommand.AddTLV2ParamBlock("bssid", bssid2, bssid2.Length, ref sCommand[sCommandIndex++]);
                        }

                        // Sends the rate left over after the bandwidth offset has been removed,
                        // for example 5 for a list value of 1105.
                        WlanCommand.AddTLV2Param("rateBitIndex0", rate.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("enANI", TxPropertiesPerPHY[phyId].ANI.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("scramblerOff", TxPropertiesPerPHY[phyId].Scrambler.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("aifsn", TxPropertiesPerPHY[phyId].AIFSN, ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("agg", TxPropertiesPerPHY[phyId].Aggregate, ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("dutyCycle", TxPropertiesPerPHY[phyId].DutyCycle, ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("pktLen0", TxPropertiesPerPHY[phyId].PacketSize, ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("antenna", TxPropertiesPerPHY[phyId].Antenna.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("txChain0", TxPropertiesPerPHY[phyId].TXChain.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("broadcast", TxPropertiesPerPHY[phyId].Broadcast.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("shortGuard", TxPropertiesPerPHY[phyId].ShortGuard.ToString(), ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("numPackets", TxPropertiesPerPHY[phyId].NumPackets, ref sCommand[sCommandIndex++]);
                        WlanCommand.AddTLV2Param("txPattern", TxPropertiesPerPHY[phyId].TxPattern.ToString(), ref sCommand[sCommandIndex++]);

                        // The four check states are stored as the strings "True"/"False", and only
                        // the exact text "True" sets a bit. cfgflag is reset to its base value
                        // for each PHY, so bits set for PHY 0 do not carry into PHY 1's flags.
                        cfgflag = 0x00000018;
                        if (TxPropertiesPerPHY[phyId].DPDMode == "True")
                        {
                            cfgflag |= FECMask;
                        }
                        if (TxPropertiesPerPHY[phyId].STBC == "True")
                        {
                            cfgflag |= NOAckMask;
                        }
                        if (TxPropertiesPerPHY[phyId].LDPC == "True")
                        {
                            cfgflag |= ShortPreambleMask;
                        }
                        if (TxPropertiesPerPHY[phyId].HeavyClip == "True")
                        {
                            cfgflag |= HeavyClipMask;
                        }
                        // uint.ToString writes decimal. For example, DPD and heavy clip checked
                        // give 0x18 | 0x04 | 0x80 = 0x9C, which is sent as "156".
                        WlanCommand.AddTLV2Param("flags", cfgflag.ToString(), ref sCommand[sCommandIndex++]);
                    }
                    // Closes this PHY's TLV; its return value replaces the earlier result.
                    result = WlanCommand.AddTLV2Complete(ref sCommand[sCommandIndex++]);
                    #endregion

                    // Sends every filled slot to the log area in slot order, which is also the
                    // order the commands were built. Slots that were never written are skipped.
                    foreach (string command in sCommand)
                    {
                        if (!String.IsNullOrEmpty(command))
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", command);
                    }

                    // Array.Clear sets the slots to null, and the index restarts at 0, so PHY 1's
                    // commands start at slot 0 and PHY 0's are not sent twice.
                    Array.Clear(sCommand, 0, sCommand.Length);
                    sCommandIndex = 0;

                    // Stops after PHY 0 in non-DBS mode, or in DBS mode when no second PHY ID was
                    // recorded.
                    if (WlanCommand.phyRfMode != "DBS" || String.IsNullOrEmpty(WlanCommand.txPhyID2))
                    {
                        break;
                    }
                }

                // A value of 1 from the last completion counts as success; any other value logs a
                // failure named after btnTxControl's Tag.
                if (result == 1)
                {
                    string reply = "REC: SUCCESS\r\n";
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", reply);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException wie)
            {
                // Input errors add their own message to the failure line, so the user sees which
                // value was rejected.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "() : " + wie.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, including a bad rate text or a missing second PHY entry,
                // logs the generic failure line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");

                // The exception's text is shown only when it came from the QMSL_CommandCenter
                // source; other messages are not logged.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }


        #region Constructors
        /// <summary>
        /// The order matters: the grid must exist before columns are added, the list must exist
        /// before AddTxControlProperties appends to it, and the channel list must be filled before
        /// the channel combo boxes read it. The control starts with one PHY column.
        /// </summary>
        public Tx_Helium()
        {
            InitializeComponent();
            InitializeTxControlData();
            Constants.initChannelList();
            AddTxControlProperties();
        }
        #endregion Constructors

        #region Helper

        /// <summary>
        /// Linear search that compares each value's ToString with val and returns the first
        /// matching key as a string. If two keys share a value, the first one in enumeration order
        /// wins; if none match, it returns null.
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                {
                    Key keyValue = pair.Key;
                    return keyValue.ToString();
                }
            }
            // Callers pass this null straight on as a parameter, so an unknown value is not
            // stopped here.
            return null;
        }

        /// <summary>
        /// Packs the area, message type and data into the three-argument form that the log delegate
        /// expects. DynamicInvoke throws if the delegate's parameter list does not match.
        /// </summary>
        void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] messageParameters = new object[3];
            messageParameters[0] = controlArea;
            messageParameters[1] = messageType;
            messageParameters[2] = suppliedData;
            // With no delegate set, the message is dropped without any error.
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(messageParameters);
        }

        #endregion Helper

        #region Tx Control Methods

        /// <summary>
        /// Must run before the first AddTxControlProperties, which appends to this list.
        /// </summary>
        private void InitializeTxControlData()
        {
            TxPropertiesPerPHY = new List<TxControlProperties>();
        }

        /// <summary>
        /// Saves one panel per PHY entry. Each panel holds that PHY's property values keyed by
        /// property type, and the panel names match the names LoadPanelState looks up.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int totalControls = 0;
            PanelCollection panels = new PanelCollection();

            List<List<PropertySet>> propertyList = new List<List<PropertySet>>();
            // Fills propertyList from the per-PHY models; totalControls is passed by ref but not
            // read afterwards here.
            TestUtilities.PrepareWLANDebugCommandByteArray_V2<TxControlProperties>(propertyList, TxPropertiesPerPHY, ref totalControls);

            for (int panelIndex = 0; panelIndex < propertyList.Count; panelIndex++)
            {
                List<PropertySet> currentPHY = propertyList[panelIndex];
                // Panel index follows list order, so the first PHY is saved under the name ending
                // in 0.
                panel newPanel = new panel(PANEL_NAME + panelIndex.ToString());

                for (int i = 0; i < currentPHY.Count; i++)
                {
                    // LoadPanelState reads keys "0" to "32", so for a saved panel to load, each
                    // PropType must print as its numeric index.
                    newPanel.Add_UIData(currentPHY[i].PropType.ToString(), currentPHY[i].PropValue.ToString());
                }
                panels.Add_Panel(newPanel);
            }

            return panels;
        }

        /// <summary>
        /// Rebuilds the PHY columns from saved panels. It strips the grid back to column 0, adds a
        /// fresh column for each panel found, and then writes each stored value into both the
        /// control in that column and the matching model field. It always returns true, even when
        /// single values fail to load.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Removes PHY columns together with their models until only column 0 is left.
            while (grdTxControlProperties.ColumnDefinitions.Count > 1)
            {
                RemoveTxControlProperties();
            }

            // Only two panels, indexes 0 and 1, are looked up, matching the two PHY columns the
            // grid can hold.
            for (int current = 0; current < 2; current++)
            {
                panel p = pc.GetPanel(PANEL_NAME + current.ToString());
                // A missing panel adds no column, and since `current` still advances, the next
                // panel's column index no longer lines up with `current`.
                if (p == null) continue;

                // Adds a fresh column and model, which the values below then fill.
                AddTxControlProperties();
                // Property indexes 0 to 32. The control sits one row below its index because row 0
                // holds the "PHY" header, and one column right because column 0 is not a PHY
                // column.
                for (int propIndex = 0; propIndex <= 32; propIndex++)
                {
                    UIElement element = ControlFactory.GetControlFromGrid(grdTxControlProperties, propIndex + 1, current + 1);

                    // Empty stored values are skipped, so the new column keeps its defaults for
                    // them.
                    if (p.GetValue(propIndex.ToString()).Length > 0)
                    {
                        try
                        {
                            string selectedItem = p.GetValue(propIndex.ToString());
                            switch (propIndex)
                            {
                                // These indexes hold free text or check-box state and are stored
                                // in the model as the raw string.
                                case 6:
                                case 11:
                                case 12:
                                case 13:
                                case 16:
                                case 17:
                                case 21:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 30:
                                case 31:
                                    if (propIndex == 6)
                                        TxPropertiesPerPHY[current].TxPower = selectedItem;
                                    else if (propIndex == 11)
                                        TxPropertiesPerPHY[current].Aggregate = selectedItem;
                                    else if (propIndex == 12)
                                        TxPropertiesPerPHY[current].DutyCycle = selectedItem;
                                    else if (propIndex == 13)
                                        TxPropertiesPerPHY[current].NumPackets = selectedItem;
                                    else if (propIndex == 16)
                                        TxPropertiesPerPHY[current].AIFSN = selectedItem;
                                    else if (propIndex == 17)
                                        TxPropertiesPerPHY[current].PacketSize = selectedItem;
                                    else if (propIndex == 21)
                                        TxPropertiesPerPHY[current].LDPC = selectedItem;
                                    else if (propIndex == 22)
                                        TxPropertiesPerPHY[current].STBC = selectedItem;
                                    else if (propIndex == 23)
                                        TxPropertiesPerPHY[current].DPDMode = selectedItem;
                                    else if (propIndex == 24)
                                        TxPropertiesPerPHY[current].HeavyClip = selectedItem;
                                    else if (propIndex == 25)
                                        TxPropertiesPerPHY[current].GainIndex = selectedItem;
                                    else if (propIndex == 26)
                                        TxPropertiesPerPHY[current].DACGain = selectedItem;
                                    else if (propIndex == 27)
                                        TxPropertiesPerPHY[current].PACFG = selectedItem;
                                    else if (propIndex == 30)
                                        TxPropertiesPerPHY[current].FCS = selectedItem;
                                    else if (propIndex == 31)
                                        TxPropertiesPerPHY[current].Spacing = selectedItem;

                                    // Check-box rows: the stored text "0" clears the box and any
                                    // other non-empty text sets it.
                                    if (propIndex == 21 || propIndex == 22 || propIndex == 23 || propIndex == 24)
                                    {
                                        CheckBox chk = (CheckBox)element;
                                        if (selectedItem == "0")
                                            chk.IsChecked = false;
                                        else
                                            chk.IsChecked = true;
                                    }
                                    else
                                    {
                                        // Every remaining index in this group is shown in a text
                                        // box that displays the stored text.
                                        TextBox t = (TextBox)element;
                                        t.Text = selectedItem;
                                    }
                                    break;

                                default:
                                    // All other indexes are combo boxes, and the stored value is
                                    // used as a list position. Text that is not a number throws
                                    // here, and the catch below shows the error and moves on to
                                    // the next property.
                                    ComboBox c = (ComboBox)element;
                                    // Selects by index, not by value, so the saved number must be
                                    // a position in the same list order this column was built
                                    // with.
                                    SetComboBoxValue(c, Convert.ToInt32(selectedItem));

                                    // Also writes the value straight into the matching view model,
                                    // so the model holds the stored text even when the selection
                                    // is applied later on the UI thread.
                                    switch (propIndex)
                                    {
                                        case 0:
                                            TxPropertiesPerPHY[current].RFMode.ValueSelected = selectedItem;
                                            break;
                                        case 1:
                                            TxPropertiesPerPHY[current].PhyID.ValueSelected = selectedItem;
                                            break;
                                        case 2:
                                            TxPropertiesPerPHY[current].TxMode.ValueSelected = selectedItem;
                                            break;
                                        case 3:
                                            TxPropertiesPerPHY[current].Channel.ValueSelected = selectedItem;
                                            break;
                                        case 4:
                                            TxPropertiesPerPHY[current].Channel2.ValueSelected = selectedItem;
                                            break;
                                        case 5:
                                            TxPropertiesPerPHY[current].TxPowerControl.ValueSelected = selectedItem;
                                            break;
                                        case 7:
                                            TxPropertiesPerPHY[current].HTMode.ValueSelected = selectedItem;
                                            break;
                                        case 8:
                                            TxPropertiesPerPHY[current].DataRate.ValueSelected = selectedItem;
                                            break;
                                        case 9:
                                            TxPropertiesPerPHY[current].TxPattern.ValueSelected = selectedItem;
                                            break;
                                        case 10:
                                            TxPropertiesPerPHY[current].ShortGuard.ValueSelected = selectedItem;
                                            break;
                                        case 14:
                                            TxPropertiesPerPHY[current].ANI.ValueSelected = selectedItem;
                                            break;
                                        case 15:
                                            TxPropertiesPerPHY[current].Scrambler.ValueSelected = selectedItem;
                                            break;
                                        case 18:
                                            TxPropertiesPerPHY[current].Antenna.ValueSelected = selectedItem;
                                            break;
                                        case 19:
                                            TxPropertiesPerPHY[current].TXChain.ValueSelected = selectedItem;
                                            break;
                                        case 20:
                                            TxPropertiesPerPHY[current].Broadcast.ValueSelected = selectedItem;
                                            break;
                                        case 28:
                                            TxPropertiesPerPHY[current].Channel_Bonding.ValueSelected = selectedItem;
                                            break;
                                        case 29:
                                            TxPropertiesPerPHY[current].payloadType.ValueSelected = selectedItem;
                                            break;
                                        case 32:
                                            TxPropertiesPerPHY[current].RF_GAIN.ValueSelected = selectedItem;
                                            break;
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Shows the error and carries on, so one bad value does not stop the
                            // rest of the panel from loading.
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }
            }

            // Removes the last PHY column and its model when more than two grid columns are
            // present after loading.
            if (grdTxControlProperties.ColumnDefinitions.Count > 2)
                RemoveTxControlProperties();

            // Callers cannot tell from the return value whether any value failed to load.
            return true;
        }

        /// <summary>
        /// Delegate type used to call SetComboBoxValue again through the dispatcher.
        /// </summary>
        private delegate void SetComboBoxValueCB(ComboBox cb, int value);
        /// <summary>
        /// Sets the selected index on the UI thread. When called from another thread, it queues
        /// itself and returns before the selection changes.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            // Only the thread that owns the combo box may change it, so the selection is set
            // directly only on that thread.
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
                return;
            }
            SetComboBoxValueCB w = new SetComboBoxValueCB(SetComboBoxValue);
            // BeginInvoke is asynchronous, so the caller does not wait; the queued call runs this
            // method again on the UI thread, where the access check passes.
            this.Dispatcher.BeginInvoke(w, cb, value);
        }

        /// <summary>
        /// Recomputes the shared RF mode and resizes the grid. It is attached to every column's
        /// RF-mode model but always reads PHY 0's selection.
        /// </summary>
        void RFMode_PropertyChanged(object sender, EventArgs e)
        {
            // RF mode values "1", "4", "5" and "6" count as DBS; every other value, including
            // none, counts as non-DBS.
            if ((TxPropertiesPerPHY[0].RFMode.ValueSelected == "1")
                || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "4")
                || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "5")
                || (TxPropertiesPerPHY[0].RFMode.ValueSelected == "6"))
            {
                WlanCommand.phyRfMode = "DBS";
            }
            else
            {
                WlanCommand.phyRfMode = "nonDBS";
            }

            // Two grid columns means one PHY column and three means two, so DBS adds the second
            // PHY and non-DBS removes it. Other counts leave the grid as it is.
            if (WlanCommand.phyRfMode == "DBS" && grdTxControlProperties.ColumnDefinitions.Count == 2)
            {
                AddTxControlProperties();
            }
            else if (WlanCommand.phyRfMode != "DBS" && grdTxControlProperties.ColumnDefinitions.Count == 3)
            {
                RemoveTxControlProperties();
            }
        }

        /// <summary>
        /// Builds one PHY column. It adds an auto-width grid column with a "PHY" header in row 0,
        /// then one control per property row. Combo boxes get new view models, and text boxes and
        /// check boxes are bound to properties of the new model. The model is added to
        /// TxPropertiesPerPHY only after the whole column is built.
        /// </summary>
        private void AddTxControlProperties()
        {
            TxControlProperties newTxControl = new TxControlProperties();

            // The new column goes at the right end, so its index is the current count minus one.
            grdTxControlProperties.ColumnDefinitions.Add(
                new ColumnDefinition()
                {
                    Width = GridLength.Auto
                }
            );
            // For the first PHY this is 1, because column 0 is already present.
            int columnIndex = grdTxControlProperties.ColumnDefinitions.Count - 1;

            // Row 0 holds the header, so property rows start at 1.
            ControlFactory.AddControlInGrid(
                ControlFactory.GetQTextBlock("PHY", ControlFactory.ControlColor.Dark, null),
                grdTxControlProperties,
                0,
                columnIndex
                );

            // Rows run from 1 up to the numeric value of PropertySelected.Spacing. A row with no
            // matching case gets no control.
            for (int row = 1; row <= (int)TxControlProperties.PropertySelected.Spacing; row++)
            {
                switch (row)
                {
                    // Only the RF-mode model gets a change handler, which is what lets an RF-mode
                    // selection add or remove a PHY column.
                    case (int)TxControlProperties.PropertySelected.RFMode:
                        newTxControl.RFMode = new QComboBoxViewModel();
                        newTxControl.RFMode.SetComboBoxDataContext<Constants.RFMode>();
                        newTxControl.RFMode.PropertyChanged += new PropertyChangedEventHandler(RFMode_PropertyChanged);
                        // The field now points at this column's combo box, replacing any control
                        // from an earlier column.
                        cmbRFMode = ControlFactory.GetQComboBox(newTxControl.RFMode);
                        ControlFactory.AddControlInGrid(cmbRFMode, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Phy_ID:
                        newTxControl.PhyID = new QComboBoxViewModel();
                        newTxControl.PhyID.SetComboBoxDataContext<Constants.PHYID>();
                        cmbPhyId = ControlFactory.GetQComboBox(newTxControl.PhyID);
                        ControlFactory.AddControlInGrid(cmbPhyId, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.TxMode:
                        newTxControl.TxMode = new QComboBoxViewModel();
                        newTxControl.TxMode.SetComboBoxDataContext<Constants.TxMode>();
                        cmbTXMode = ControlFactory.GetQComboBox(newTxControl.TxMode);
                        ControlFactory.AddControlInGrid(cmbTXMode, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Channel:
                        newTxControl.Channel = new QComboBoxViewModel();
                        // Both channel lists are built from Constants.channelNumbers, which the
                        // constructor fills before the first column is built.
                        newTxControl.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(newTxControl.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Channel_2:
                        newTxControl.Channel2 = new QComboBoxViewModel();
                        newTxControl.Channel2.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel2 = ControlFactory.GetQComboBox(newTxControl.Channel2);
                        ControlFactory.AddControlInGrid(cmbChannel2, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Power_Control_Mode:
                        newTxControl.TxPowerControl = new QComboBoxViewModel();
                        newTxControl.TxPowerControl.SetComboBoxDataContext<Constants.TxPowerMode>();
                        cmbTPCM = ControlFactory.GetQComboBox(newTxControl.TxPowerControl);
                        ControlFactory.AddControlInGrid(cmbTPCM, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Power:
                        // The binding source is set explicitly to this column's model, so each
                        // PHY's text boxes read and write only their own entry.
                        Binding bPower = new Binding("TxPower");
                        bPower.Source = newTxControl;
                        txbTxPower = ControlFactory.GetQTextBox(String.Empty, bPower, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbTxPower, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.HT_mode:
                        newTxControl.HTMode = new QComboBoxViewModel();
                        newTxControl.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                        cmbHTMode = ControlFactory.GetQComboBox(newTxControl.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Data_Rate:
                        newTxControl.DataRate = new QComboBoxViewModel();
                        newTxControl.DataRate.SetComboBoxDataContext<Constants.WLAN_DataRate>();
                        cmbDataRate = ControlFactory.GetQComboBox(newTxControl.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.ShortGuard:
                        newTxControl.ShortGuard = new QComboBoxViewModel();
                        newTxControl.ShortGuard.SetComboBoxDataContext<Constants.ShortGuard>();
                        cmbShortGuard = ControlFactory.GetQComboBox(newTxControl.ShortGuard);
                        ControlFactory.AddControlInGrid(cmbShortGuard, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.DutyCycle:                        
                        Binding bDutyCycle = new Binding("DutyCycle");
                        bDutyCycle.Source = newTxControl;
                        txbDutyCycle = ControlFactory.GetQTextBox(String.Empty, bDutyCycle, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDutyCycle, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.NumPackets:
                        Binding bNumPackets = new Binding("NumPackets");
                        bNumPackets.Source = newTxControl;
                        txbNumPackets = ControlFactory.GetQTextBox(String.Empty, bNumPackets, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbNumPackets, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.ANI:
                        newTxControl.ANI = new QComboBoxViewModel();
                        newTxControl.ANI.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(newTxControl.ANI);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Scrambler:
                        newTxControl.Scrambler = new QComboBoxViewModel();
                        newTxControl.Scrambler.SetComboBoxDataContext<Constants.scramblerOFF>();
                        cmbScramblerOff = ControlFactory.GetQComboBox(newTxControl.Scrambler);
                        ControlFactory.AddControlInGrid(cmbScramblerOff, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.AIFSN:
                        Binding bAIFSN = new Binding("AIFSN");
                        bAIFSN.Source = newTxControl;
                        txbAIFSN = ControlFactory.GetQTextBox(String.Empty, bAIFSN, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAIFSN, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.PacketSize:
                        Binding bPacketSize = new Binding("PacketSize");
                        bPacketSize.Source = newTxControl;
                        txbPacketSize = ControlFactory.GetQTextBox(String.Empty, bPacketSize, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPacketSize, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Antenna:
                        newTxControl.Antenna = new QComboBoxViewModel();
                        newTxControl.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(newTxControl.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.TX_Chain:
                        newTxControl.TXChain = new QComboBoxViewModel();
                        newTxControl.TXChain.SetComboBoxDataContext<Constants.CHAIN_MASK>();
                        cmbTxChain = ControlFactory.GetQComboBox(newTxControl.TXChain);
                        ControlFactory.AddControlInGrid(cmbTxChain, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Broadcast:
                        newTxControl.Broadcast = new QComboBoxViewModel();
                        newTxControl.Broadcast.SetComboBoxDataContext<Constants.Broadcast>();
                        cmbBroadcast = ControlFactory.GetQComboBox(newTxControl.Broadcast);
                        ControlFactory.AddControlInGrid(cmbBroadcast, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.LDPC:
                        Binding bLDPC = new Binding("LDPC");
                        bLDPC.Source = newTxControl;
                        // Check boxes bind to string properties on the model. tx_Control_Click
                        // sets flag bits only where the text is exactly "True".
                        chkLDPC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, bLDPC, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkLDPC, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.STBC:
                        Binding bSTBC = new Binding("STBC");
                        bSTBC.Source = newTxControl;
                        chkSTBC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, bSTBC, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkSTBC, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.DPDMode:
                        Binding bDPDMode = new Binding("DPDMode");
                        bDPDMode.Source = newTxControl;
                        chkDPDMode = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, bDPDMode, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkDPDMode, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.HeavyClip:
                        Binding bHeavyClip = new Binding("HeavyClip");
                        bHeavyClip.Source = newTxControl;
                        chkHeavyClip = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Dark, false, bHeavyClip, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkHeavyClip, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.Aggregate:
                        Binding bAggregate = new Binding("Aggregate");
                        bAggregate.Source = newTxControl;
                        txbAggregate = ControlFactory.GetQTextBox(String.Empty, bAggregate, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAggregate, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.TxPattern:
                        newTxControl.TxPattern = new QComboBoxViewModel();
                        newTxControl.TxPattern.SetComboBoxDataContext<Constants.TxPattern>();
                        cmbTxPattern = ControlFactory.GetQComboBox(newTxControl.TxPattern);
                        ControlFactory.AddControlInGrid(cmbTxPattern, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.GainIndex:
                        Binding bGainIndex = new Binding("GainIndex");
                        bGainIndex.Source = newTxControl;
                        txbGain_Index = ControlFactory.GetQTextBox(String.Empty, bGainIndex, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbGain_Index, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.DACGain:
                        Binding bDACGain = new Binding("DACGain");
                        bDACGain.Source = newTxControl;
                        txbDAC_Gain = ControlFactory.GetQTextBox(String.Empty, bDACGain, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDAC_Gain, grdTxControlProperties, row, columnIndex);
                        break;
                    case (int)TxControlProperties.PropertySelected.PACFG:
                        Binding bPA_CFG = new Binding("PACFG");
                        bPA_CFG.Source = newTxControl;
                        txbPA_CFG = ControlFactory.GetQTextBox(String.Empty, bPA_CFG, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPA_CFG, grdTxControlProperties, row, columnIndex);
                        break;
                    // Channel bonding gets no control, so its row in this column stays empty.
                    case (int)TxControlProperties.PropertySelected.Channel_Bonding:
                        break;
                }
            }
            // Added last, so the model's list index matches the column just built as long as every
            // column change also adds or removes a model.
            TxPropertiesPerPHY.Add(newTxControl);
        }

        /// <summary>
        /// Removes the rightmost column and the last model together, keeping the two paired. On an
        /// empty list, RemoveAt throws, so callers first check the column count.
        /// </summary>
        private void RemoveTxControlProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdTxControlProperties, grdTxControlProperties.ColumnDefinitions.Count - 1, grdTxControlProperties.ColumnDefinitions.Count - 1);
            // Removing the last entry matches removing the last column, because both were added at
            // the end.
            TxPropertiesPerPHY.RemoveAt(TxPropertiesPerPHY.Count - 1);
        }

        #endregion Tx Control Methods
    }
}
