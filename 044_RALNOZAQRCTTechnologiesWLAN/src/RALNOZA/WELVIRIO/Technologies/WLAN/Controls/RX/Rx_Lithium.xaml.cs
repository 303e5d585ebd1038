/*
 * Builds a WPF grid of receive settings with one column per PHY, turns the first column's choices
 * into a TLV receive command through WlanCommand, and saves or restores the columns as named
 * panels. AddRxControlProperties adds one grid column and one RxControlProperties_Lithium entry
 * together, and RemoveRxControlProperties drops both from the end, so list entry n sits in grid
 * column n + 1. rx_Control_Click reads entry 0, derives the rate, bandwidth and chain mask, and
 * fills a slot array of command strings that it then logs through the delegate handed in via
 * LogMessageDelegate. A tone plan file path can be browsed, saved with the panels and sent to
 * firmware through OfdmaCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    using RALNOZA.WPF.Controls.CustomControls;
    //---------------------------------------------------------------------
    // CLASS:       Rx_Lithium
    // DESCRIPTION: This file should provide functions to initialize an RX setting  
    // DATE :       02/19/2021
    //---------------------------------------------------------------------
    public partial class Rx_Lithium : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the logging callback that InitiateMessageSend invokes; while it is null, every log
        /// and error message from this control is dropped without notice.
        /// </summary>
        private Delegate logMessageDelegate;
        /// <summary>
        /// Set-only, so only this class can read the delegate back; the host must assign it before
        /// messages can appear.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }

        /// <summary>
        /// One entry per PHY column in grdRxControlProperties, in column order;
        /// RemoveRxControlProperties and LoadPanelState rely on the list and the grid growing and
        /// shrinking together.
        /// </summary>
        private List<RxControlProperties_Lithium> RxPropertiesPerPHY { get; set; }
        /// <summary>
        /// Prefix for saved panel names, giving "RX_Lithium_0", "RX_Lithium_1" and
        /// "RX_Lithium_TonePlanFile".
        /// </summary>
        const string PANEL_NAME = "RX_Lithium_";
        const string TONEPLANFILE_NAME = "TonePlanFile";

        /// <summary>
        /// Each AddRxControlProperties call overwrites these fields, so after several calls they
        /// point at the controls of the most recently added column only.
        /// </summary>
        ComboBox cmbRFMode;
        ComboBox cmbPhyId;
        TextBox  txbChannel;
        TextBox  txbChannel2;
        ComboBox cmbWiFiStandard;
        ComboBox cmbRXMode;
        ComboBox cmbcbState;
        ComboBox cmbAntiNoise;
        ComboBox cmbDataRate;
        ComboBox cmbAntenna;
        ComboBox cmbChainMaskA0_B;
        ComboBox cmbChainMaskA1;
        ComboBox cmbRateBW;
        ComboBox cmbNSS;
        TextBox tbRxMac;
        TextBox tbRxBssid;
        ComboBox cmbphy165Mode;

        public Rx_Lithium()
        {
            // The property list must exist before any column is added, because
            // AddRxControlProperties appends to it.
            InitializeComponent();
            InitializeRxControlData();
            Constants.initChannelList();
        }
        /// <summary>
        /// A single dialog instance is shared by every browse click, and OpenFileName sets its
        /// Filter before each use.
        /// </summary>
        System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        /// <summary>
        /// Reverse lookup: returns the key whose value prints as val, e.g. for { 1: "a", 2: "b" }
        /// and "b" it returns "2".
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            //Search All values in a dictionary
            foreach (var item in Datasource)
            {
                // The match is an exact, case-sensitive string comparison, and on duplicate values
                // the first pair in enumeration order wins.
                if (item.Value.ToString() == val)
                {
                    return item.Key.ToString();
                }
            }
            // No match yields null, which LoadPanelState then stores as the channel text.
            return null;
        }

        /// <summary>
        /// Builds the receive command from the first PHY entry, logs each command piece in order,
        /// then reports success or failure from the completion status.
        /// </summary>
        private void rx_Control_Click(object sender, RoutedEventArgs e)
        {

            Byte REC_RESULT = 0;
            // Each AddTLV2 call writes one string into the next slot through ref; at most 23 of
            // the 60 slots are filled here (4 for the extra create block, 19 for the receive
            // block).
            string[] sendCommand = new string[60];
            int numCommands = 0;
            string signalBW;


            // Slots start empty so the logging loop can skip the unused ones with IsNullOrEmpty.
            for (int in1 = 0; in1 < sendCommand.Length; in1++)
                sendCommand[in1] = string.Empty;

            try
            {

                // Bits 4 and 5 give flags = 16 + 32 = 48, sent unchanged on every click.
                UInt32 flags = (1 << 5) | (1 << 4);
                // Only entry 0 is read; with no column added, the index throws and the general
                // catch logs a bare failure line.
                int data_Rate = Convert.ToInt32(RxPropertiesPerPHY[0].DataRate.ToString());

                // Data rate values carry a bandwidth offset. From 1200 the offset is removed and
                // the signal bandwidth stays "0". From 1100 it selects 160 MHz ("50") and from
                // 1000 it selects 80+80 MHz ("51"). For example, 1105 sends rate bit index 5 with
                // bandwidth "50", and 1250 sends 50 with "0". The checks must stay in descending
                // order, because 1100 and above also satisfy ">= 1000".
                if (data_Rate >= 1200)
                {
                    data_Rate = data_Rate - 1200;
                    signalBW = "0";
                }
                else if (data_Rate >= 1100)
                {
                    data_Rate = data_Rate - 1100;
                    signalBW = "50";//160MHz
                }
                else if (data_Rate >= 1000)
                {
                    data_Rate = data_Rate - 1000;
                    signalBW = "51";//80+80MHz
                }
                else
                    signalBW = "0";

                // The index stays 0, so in a two-column DBS layout the second column's settings do
                // not reach this command.
                int i = 0;

                string cm0_3 = RxPropertiesPerPHY[i].chainMaskA0_B.ToString();
                string cm4_7 = RxPropertiesPerPHY[i].chainMaskA1.ToString();
                // Each mask is a four-bit field; e.g. chainMaskA0_B 3 and chainMaskA1 1 give 3 |
                // (1 << 4) = 19 as rxChain.
                UInt32 chain_mask = Convert.ToUInt32(cm0_3) | (Convert.ToUInt32(cm4_7) << 4);

                // For this one chipset the instance is fixed at "0" and a separate create-169
                // block carries RF mode and PHY id; every other chipset selects the instance from
                // the RF mode combo instead.
                if (WlanCommand.Chipset == "QC6390")
                {
                    WlanCommand.SetWLANInstance("0");
                    WlanCommand.AddTLV2Create(169, ref sendCommand[numCommands++]);
                    WlanCommand.AddTLV2Param("phyRFMode", RxPropertiesPerPHY[i].RFMode.ToString(), ref sendCommand[numCommands++]);
                    WlanCommand.AddTLV2Param("phyId", RxPropertiesPerPHY[i].PhyID.ToString(), ref sendCommand[numCommands++]);
                    // This status is overwritten by the main completion further down, so only the
                    // receive block's result decides success.
                    REC_RESULT = WlanCommand.AddTLV2Complete(ref sendCommand[numCommands++]);
                }
                else
                {
                    // Here the RF mode combo lists WLAN_INSTANCE values (see
                    // AddRxControlProperties), so its text is the instance itself; the PHY id
                    // fills in when it is empty.
                    string rx_Wlan_Instance = RxPropertiesPerPHY[i].RFMode.ToString();

                    if (string.IsNullOrEmpty(rx_Wlan_Instance))
                        rx_Wlan_Instance = RxPropertiesPerPHY[i].PhyID.ToString();

                    WlanCommand.SetWLANInstance(rx_Wlan_Instance);
                }

                // The standard and PHY id are also kept on WlanCommand, besides being sent as
                // parameters.
                WlanCommand.rxWifiStandard = RxPropertiesPerPHY[i].WiFiStandard.ToString();
                // Opens the receive block; every AddTLV2Param until AddTLV2Complete belongs to it,
                // in this order.
                WlanCommand.AddTLV2Create(0x75, ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("wifiStandard", RxPropertiesPerPHY[i].WiFiStandard.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("phyId", RxPropertiesPerPHY[i].PhyID.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.rxPhyID = RxPropertiesPerPHY[i].PhyID.ToString();
                string txtChannel = RxPropertiesPerPHY[i].Channel;

                WlanCommand.AddTLV2Param("channel", txtChannel, ref sendCommand[numCommands++]);

                Constants.WLAN_UniversalBW bandwidth;
                // If the bandwidth text does not parse, bandwidth keeps the enum's default value
                // and the name checks below run against that.
                Enum.TryParse<Constants.WLAN_UniversalBW>(RxPropertiesPerPHY[i].cbState.ToString(), out bandwidth);
                // The second channel is sent only for 80+80 or 160 MHz bandwidth names and only
                // when its text box is non-empty; otherwise the parameter is omitted.
                if (bandwidth.ToString().Contains("BW80p80") || bandwidth.ToString().Contains("BW160"))
                {
                    string txtChannel2 = RxPropertiesPerPHY[i].Channel2;
                    if (!string.IsNullOrEmpty(txtChannel2))
                    {
                        WlanCommand.AddTLV2Param("channel2", txtChannel2, ref sendCommand[numCommands++]);
                    }
                }

                WlanCommand.AddTLV2Param("rxMode", RxPropertiesPerPHY[i].RxMode.ToString(), ref sendCommand[numCommands++]);
                // This is the rate after the bandwidth offset has been removed above, e.g. 1105
                // becomes 5.
                WlanCommand.AddTLV2Param("rateBitIndex0", data_Rate.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("rateBw", RxPropertiesPerPHY[i].rateBw.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("nss", RxPropertiesPerPHY[i].nss.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("bandwidth", signalBW, ref sendCommand[numCommands++]);
                // The bandwidth combo value goes out as wlanMode, while "bandwidth" carries the
                // value derived from the data rate.
                WlanCommand.AddTLV2Param("wlanMode", RxPropertiesPerPHY[i].cbState.ToString(), ref sendCommand[numCommands++]);

                // Mode "1" adds the station address and BSSID blocks, which other receive modes
                // leave out.
                if (RxPropertiesPerPHY[i].RxMode.ToString() == "1") //Filter Mode
                {
                    // Expects six colon-separated hex bytes; any other count logs an error and
                    // returns before AddTLV2Complete, so the partly built command is neither
                    // completed nor logged.
                    string[] rxAddrByte = RxPropertiesPerPHY[i].rxMac.Split(':');
                    if (rxAddrByte.Length != 6)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Length of rx MAC should be 6 bytes !");
                        return;
                    }
                    Byte[] rxAddr;
                    // Each part is parsed as hex, e.g. "00:11:22:33:44:55" gives bytes 0x00, 0x11,
                    // 0x22, 0x33, 0x44, 0x55; a part that is not hex or exceeds one byte throws
                    // FormatException or OverflowException, which the general catch logs.
                    rxAddr = new byte[6] { Convert.ToByte(rxAddrByte[0], 16), Convert.ToByte(rxAddrByte[1], 16), Convert.ToByte(rxAddrByte[2], 16), Convert.ToByte(rxAddrByte[3], 16), Convert.ToByte(rxAddrByte[4], 16), Convert.ToByte(rxAddrByte[5], 16) };
                    WlanCommand.AddTLV2ParamBlock("staAddr", rxAddr, rxAddr.Length, ref sendCommand[numCommands++]);

                    // The BSSID goes through the same six-part check and hex parsing as the MAC
                    // above.
                    string[] rxBssidByte = RxPropertiesPerPHY[i].rxBssid.Split(':');
                    if (rxBssidByte.Length != 6)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Length of rx BSSID should be 6 bytes !");
                        return;
                    }
                    Byte[] rxBssid;
                    rxBssid = new byte[6] { Convert.ToByte(rxBssidByte[0], 16), Convert.ToByte(rxBssidByte[1], 16), Convert.ToByte(rxBssidByte[2], 16), Convert.ToByte(rxBssidByte[3], 16), Convert.ToByte(rxBssidByte[4], 16), Convert.ToByte(rxBssidByte[5], 16) };
                    WlanCommand.AddTLV2ParamBlock("bssid", rxBssid, rxBssid.Length, ref sendCommand[numCommands++]);
                }

                WlanCommand.AddTLV2Param("antenna", RxPropertiesPerPHY[i].Antenna.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("enANI", RxPropertiesPerPHY[i].AntiNoise.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("rxChain", chain_mask.ToString(), ref sendCommand[numCommands++]);
                WlanCommand.AddTLV2Param("flags", flags.ToString(), ref sendCommand[numCommands++]);
                // ctrlFlag is added only when the rate bandwidth selection is "18", "19" or "21";
                // for any other selection the parameter is left out.
                if (RxPropertiesPerPHY[i].rateBw.ValueSelected == "18" || RxPropertiesPerPHY[i].rateBw.ValueSelected == "21" || RxPropertiesPerPHY[i].rateBw.ValueSelected == "19")
                {
                    WlanCommand.AddTLV2Param("ctrlFlag", RxPropertiesPerPHY[i].phy165Mode.ToString(), ref sendCommand[numCommands++]);
                }
                // Closes the receive block; its returned status is what the success check below
                // reads.
                REC_RESULT = WlanCommand.AddTLV2Complete(ref sendCommand[numCommands++]);

                // Logs every filled slot in the order it was built, the extra create block first
                // when present.
                foreach (string msg in sendCommand)
                {
                    if (!string.IsNullOrEmpty(msg))
                        InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", msg);
                }

                // The array is local, so this reset only empties it before the handler returns.
                Array.Clear(sendCommand, 0, sendCommand.Length);
                numCommands = 0;

                // A status of 1 counts as success; any other value logs a failure naming the
                // button's Tag.
                if (REC_RESULT == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
            }
            catch (WLANTestInputException ex)
            {
                // Input exceptions carry a user-facing message, so it is appended to the failure
                // line.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "() : " + ex.Message);
            }
            catch(Exception exx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
                // For any other exception the message is logged only when its Source is that
                // command library; otherwise just the failure line appears.
                if (exx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", exx.Message);
                }
            }
        }

        //-------------------------------------------------------------------
        // FUNCTION:    InitiateMessageSend
        // DESCRIPTION: function to send message to Diagnostics Module
        // PARAMETERS:  controlArea, messageType, suppliedData
        // RETURN:      none.
        //-------------------------------------------------------------------
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke binds arguments by position, so the delegate must take area, message
            // type and data in this order.
            object[] args = new object[] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(args);
            }
        }

        private void InitializeRxControlData()
        {
            // Starts with no PHY entries; columns and entries are added later by
            // AddRxControlProperties or LoadPanelState.
            RxPropertiesPerPHY = new List<RxControlProperties_Lithium>();
        }

        /// <summary>
        /// Updates fileName only when the dialog returns OK; a cancel leaves it unchanged.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            openFileDialog1.Filter = filter;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string localFileName = openFileDialog1.FileName;

                // UPDATE FILENAME
                if (fileName.Length == 0)
                {
                    fileName = localFileName;
                }
                else
                {
                    // With "a.xml" already present and "b.xml" chosen, No gives "a.xml;b.xml" and
                    // Yes gives "b.xml"; closing the box without either choice keeps "a.xml".
                    System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.", "Replace or Append ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    if (dialogResult == System.Windows.Forms.DialogResult.No)
                    {
                        // APPEND THE FILE NAME TO AN INPUT STRING OF FILE NAMES SEPARATED BY SEMI COLONS
                        fileName = fileName + ";";
                        fileName = fileName + localFileName;
                    }
                    else if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // IF PATH IS NON EMPTY, JUST REPLACE THE PATH WITH THE PATH USER SELECTED.
                        fileName = localFileName;
                    }
                }
            }  // END IF DIALOG RESULT OK
        }



        /// <summary>
        /// Writes one panel per PHY entry plus one panel for the tone plan path, which
        /// LoadPanelState reads back.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int numProperties = 0;
            PanelCollection panels = new PanelCollection();

            //
            // PROPERTIES PANEL
            //

            List<List<PropertySet>> rxModelPropertySets = new List<List<PropertySet>>();

            // Turns each entry of RxPropertiesPerPHY into a list of type/value pairs, one list per
            // PHY.
            TestUtilities.PrepareWLANDebugCommandByteArray_V2<RxControlProperties_Lithium>(rxModelPropertySets, RxPropertiesPerPHY, ref numProperties);

            for (int currentPHY = 0; currentPHY < rxModelPropertySets.Count; currentPHY++)
            {
                List<PropertySet> currentPropertiesSet = rxModelPropertySets[currentPHY];

                // Panels are numbered from 0 without gaps, matching the phyPosition loop in
                // LoadPanelState.
                panel RxPanel = new panel(PANEL_NAME + currentPHY.ToString());

                for (int i = 0; i < currentPropertiesSet.Count; i++)
                {
                    // LoadPanelState looks values up with keys "0" to "18", so the round trip
                    // depends on PropType printing as those row numbers.
                    RxPanel.Add_UIData(currentPropertiesSet[i].PropType.ToString(), currentPropertiesSet[i].PropValue.ToString());
                }
                panels.Add_Panel(RxPanel);
            }

            // SAVE TONE PLAN FILE(S)
            panel pnlTonePlan = new panel(PANEL_NAME + TONEPLANFILE_NAME);
            // The path text is saved as typed, including a semicolon-joined list built by
            // OpenFileName.
            pnlTonePlan.Add_UIData(TONEPLANFILE_NAME, ofdma_txtb.Text);
            panels.Add_Panel(pnlTonePlan);

            return panels;
        }

        /// <summary>
        /// Rebuilds the columns from saved panels, selecting combo items, filling text boxes and
        /// mirroring the values into RxPropertiesPerPHY, then restores the tone plan path.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // REMOVE EXTRA COLUMNS
            while (grdRxControlProperties.ColumnDefinitions.Count > 1)
            {
                // Removes columns and list entries in pairs until only the first grid column is
                // left.
                RemoveRxControlProperties();
            }

            UIElement element;

            // At most two PHY panels are read, "RX_Lithium_0" and "RX_Lithium_1".
            for (int phyPosition = 0; phyPosition < 2; phyPosition++)
            {
                panel panel = pc.GetPanel(PANEL_NAME + phyPosition.ToString());

                if (panel != null)
                {
                    // Creates a fresh column with default controls before values are written into
                    // it.
                    AddRxControlProperties();

                    // Rows 0 to 18 are probed; a row whose control is neither a ComboBox nor a
                    // TextBox, such as the label or the load button, falls through both branches.
                    for (int index = 0; index <= 18; index++)
                    {
                        // List entry phyPosition sits in grid column phyPosition + 1, because the
                        // first column stays in place.
                        element = ControlFactory.GetControlFromGrid(grdRxControlProperties, index, phyPosition + 1);

                        // An empty saved value is skipped, leaving that control at the default set
                        // by AddRxControlProperties.
                        if (panel.GetValue(index.ToString()).Length > 0)
                        {
                            try
                            {

                                if (element is ComboBox)
                                {
                                    ComboBox cb = ((ComboBox)element);
                                    string val = panel.GetValue(index.ToString());

                                    // The saved value is used both as the item position and, in
                                    // the switch below, as the view model's selected value.
                                    SetComboBoxValue(cb, Convert.ToInt32(val));

                                    // Every combo row that AddRxControlProperties creates has a
                                    // case here.
                                    switch (index)
                                    {
                                        case (int)RxPropertyArray16ANI.RF_MODE:
                                            RxPropertiesPerPHY[phyPosition].RFMode.ValueSelected = val;
                                            break;

                                        case (int)RxPropertyArray16ANI.PHY_ID:
                                            RxPropertiesPerPHY[phyPosition].PhyID.ValueSelected = val;
                                            break;

                                        case (int)RxPropertyArray16ANI.RX_MODE:
                                            RxPropertiesPerPHY[phyPosition].RxMode.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.BAND_WIDTH_MODE:
                                            RxPropertiesPerPHY[phyPosition].cbState.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.ENANI:
                                            RxPropertiesPerPHY[phyPosition].AntiNoise.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.DATA_RATE:
                                            RxPropertiesPerPHY[phyPosition].DataRate.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.RATE_BW:
                                            RxPropertiesPerPHY[phyPosition].rateBw.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.NSS:
                                            RxPropertiesPerPHY[phyPosition].nss.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.ANTENNA:
                                            RxPropertiesPerPHY[phyPosition].Antenna.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.CHAIN_MASK:
                                            RxPropertiesPerPHY[phyPosition].chainMaskA0_B.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.CHAIN_MASK_1:
                                            RxPropertiesPerPHY[phyPosition].chainMaskA1.ValueSelected = val;
                                            break;
                                        case (int)RxPropertyArray16ANI.WIFISTANDARD:
                                            RxPropertiesPerPHY[phyPosition].WiFiStandard.ValueSelected = val;
                                            break;
                                        case (int) RxPropertyArray16ANI.PHY165CTRLFLAG:
                                            RxPropertiesPerPHY[phyPosition].phy165Mode.ValueSelected = val;
                                            break;
                                    }
                                }
                                else if (element is TextBox)
                                {
                                    string val = panel.GetValue(index.ToString());

                                    // Both channel rows turn a saved number below 200 into the
                                    // matching key of Constants.channelNumbers; numbers of 200 and
                                    // above are kept as they are.
                                    if (index == (int)RxPropertyArray16ANI.CHANNEL)
                                    {
                                        
                                        // A value that does not parse as a number throws here, and
                                        // the catch below reports it and moves on to the next row.
                                        if (Convert.ToInt32(val) < 200)
                                        {
                                            val = FindKey(Constants.channelNumbers, val);
                                        }
                                        RxPropertiesPerPHY[phyPosition].Channel = val;
                                    }
                                    else if(index == (int)RxPropertyArray16ANI.CHANNEL2)
                                    {
                                        if (Convert.ToInt32(val) < 200)
                                        {
                                            val = FindKey(Constants.channelNumbers, val);
                                        }
                                        RxPropertiesPerPHY[phyPosition].Channel2 = val;
                                    }
                                    else if (index == (int)RxPropertyArray16ANI.RX_MAC_ADDR)
                                    {
                                        // Text box values are written to the properties object and
                                        // the control directly, without relying on the binding to
                                        // carry them over.
                                        RxPropertiesPerPHY[phyPosition].rxMac = val;
                                    }
                                    else if (index == (int)RxPropertyArray16ANI.RX_BSSID_ADDR)
                                    {
                                        RxPropertiesPerPHY[phyPosition].rxBssid = val;
                                    }
                                    ((TextBox)(element)).Text = val;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Each row fails on its own: the exception text is shown in a
                                // message box and the loop goes on with the next row.
                                System.Windows.MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                }
            }

            // GET RID OF EXCESS
            if (WlanCommand.phyRfMode != "DBS" && grdRxControlProperties.ColumnDefinitions.Count > 2)
            {
                // Outside DBS mode at most one PHY column is kept, so a second loaded column is
                // removed again.
                RemoveRxControlProperties();
            }

            // SET TONE PLAN FILE(S)
            panel pnlTonePlan = pc.GetPanel(PANEL_NAME + TONEPLANFILE_NAME);
            if (pnlTonePlan != null)
            {
                // An empty saved path leaves the current tone plan text in place.
                if (pnlTonePlan.GetValue(TONEPLANFILE_NAME).Length > 0)
                    ofdma_txtb.Text = pnlTonePlan.GetValue(TONEPLANFILE_NAME);
            }
            // Returns true in every case; row errors are reported only through the message boxes.
            return true;
        }

        /// <summary>
        /// Sets the selection directly on the control's thread; from another thread it queues the
        /// same call on this control's Dispatcher, so the change happens later.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            if (!cb.Dispatcher.CheckAccess())
            {
                // The delegate type below lets the method re-enter itself with the same arguments
                // through BeginInvoke.
                SetComboBoxValueCB d = new SetComboBoxValueCB(SetComboBoxValue);
                Dispatcher.BeginInvoke(d, new object[] { cb, value });
            }
            else
            {
                cb.SelectedIndex = value;
            }
        }

        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Adds one grid column of controls and one matching RxControlProperties_Lithium entry;
        /// each combo gets its items from a Constants enum through SetComboBoxDataContext.
        /// </summary>
        public void AddRxControlProperties()
        {
            RxControlProperties_Lithium rxControlProperties = new RxControlProperties_Lithium();

            // Outside DBS mode an existing PHY column is removed first, so the new column replaces
            // it rather than adding a second one.
            if (WlanCommand.phyRfMode != "DBS")
            {
                if (grdRxControlProperties.ColumnDefinitions.Count == 2)
                {
                    RemoveRxControlProperties();
                }
            }

            grdRxControlProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            // The new column is the last one, so every control below goes into it.
            int column = grdRxControlProperties.ColumnDefinitions.Count - 1;

            //Get Labels here
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties", ControlFactory.ControlColor.Dark, null, 0.0, VerticalAlignment.Center, HorizontalAlignment.Left), grdRxControlProperties, (int) RxPropertyArray16ANI.RX_PROP_LABEL, column);

            //set combobox

            for (int cnt = 1; cnt <= 18; cnt++)
            {
                // Each case builds one row: the view model is stored on the properties object and
                // its combo is placed at row cnt; a row number with no case stays empty.
                switch (cnt)
                {
                    case (int)RxPropertyArray16ANI.RF_MODE:
                        // The RF mode items depend on the chipset, matching how rx_Control_Click
                        // and ofdma_loadtoneplan use this value.
                        if (WlanCommand.Chipset == "QC6390")
                        {
                            rxControlProperties.RFMode = new QComboBoxViewModel();
                            rxControlProperties.RFMode.SetComboBoxDataContext<Constants.RFMode>();
                            cmbRFMode = ControlFactory.GetQComboBox(rxControlProperties.RFMode);
                            ControlFactory.AddControlInGrid(cmbRFMode, grdRxControlProperties, cnt, column);
                        }
                        else
                        {
                            rxControlProperties.RFMode = new QComboBoxViewModel();
                            rxControlProperties.RFMode.SetComboBoxDataContext<Constants.WLAN_INSTANCE>();
                            cmbRFMode = ControlFactory.GetQComboBox(rxControlProperties.RFMode);
                            ControlFactory.AddControlInGrid(cmbRFMode, grdRxControlProperties, cnt, column);
                        }
                        break;

                    case (int)RxPropertyArray16ANI.PHY_ID:
                        rxControlProperties.PhyID = new QComboBoxViewModel();
                        rxControlProperties.PhyID.SetComboBoxDataContext<Constants.WLAN_UniversalPhyID>();
                        cmbPhyId = ControlFactory.GetQComboBox(rxControlProperties.PhyID);
                        ControlFactory.AddControlInGrid(cmbPhyId, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.RX_MODE:
                        rxControlProperties.RxMode = new QComboBoxViewModel();
                        rxControlProperties.RxMode.SetComboBoxDataContext<Constants.RXMODE>();
                        cmbRXMode = ControlFactory.GetQComboBox(rxControlProperties.RxMode);
                        ControlFactory.AddControlInGrid(cmbRXMode, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.CHANNEL:
                        // The text box binds to the Channel property of this column's properties
                        // object, not to the DataContext.
                        Binding bidningChannel = new Binding("Channel");
                        bidningChannel.Source = rxControlProperties;
                        txbChannel = ControlFactory.GetQTextBox(string.Empty, bidningChannel, 0.0, ControlFactory.ControlSize.Regular);
                        ControlFactory.AddControlInGrid(txbChannel, grdRxControlProperties, cnt, column);

                        break;

                    case (int)RxPropertyArray16ANI.CHANNEL2:
                        Binding binding = new Binding("Channel2");
                        binding.Source = rxControlProperties;
                        txbChannel2 = ControlFactory.GetQTextBox(string.Empty, binding, 0.0, ControlFactory.ControlSize.Regular);
                        ControlFactory.AddControlInGrid(txbChannel2, grdRxControlProperties, cnt, column);

                        break;

                    // This bandwidth value is sent as wlanMode and decides whether channel2 is
                    // included.
                    case (int)RxPropertyArray16ANI.BAND_WIDTH_MODE:
                        rxControlProperties.cbState = new QComboBoxViewModel();
                        rxControlProperties.cbState.SetComboBoxDataContext<Constants.WLAN_UniversalBW>();
                        cmbcbState = ControlFactory.GetQComboBox(rxControlProperties.cbState);
                        ControlFactory.AddControlInGrid(cmbcbState, grdRxControlProperties, cnt, column);
                        break;
                    case (int)RxPropertyArray16ANI.ENANI:
                        rxControlProperties.AntiNoise = new QComboBoxViewModel();
                        rxControlProperties.AntiNoise.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(rxControlProperties.AntiNoise);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdRxControlProperties, cnt, column);
                        break;

                    // Data rate values include the bandwidth offset that rx_Control_Click strips
                    // off.
                    case (int)RxPropertyArray16ANI.DATA_RATE:
                        rxControlProperties.DataRate = new QComboBoxViewModel();
                        rxControlProperties.DataRate.SetComboBoxDataContext<Constants.WLAN_UniversalDataRate>();
                        cmbDataRate = ControlFactory.GetQComboBox(rxControlProperties.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.ANTENNA:
                        rxControlProperties.Antenna = new QComboBoxViewModel();
                        rxControlProperties.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(rxControlProperties.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.RATE_BW:
                        rxControlProperties.rateBw = new QComboBoxViewModel();
                        rxControlProperties.rateBw.SetComboBoxDataContext<Constants.WLAN_UniversalRateBW>();
                        cmbRateBW = ControlFactory.GetQComboBox(rxControlProperties.rateBw);
                        ControlFactory.AddControlInGrid(cmbRateBW, grdRxControlProperties, cnt, column);
                        break;
                    case (int)RxPropertyArray16ANI.NSS:
                        rxControlProperties.nss = new QComboBoxViewModel();
                        rxControlProperties.nss.SetComboBoxDataContext<Constants.WLAN_UniversalNSS>();
                        cmbNSS = ControlFactory.GetQComboBox(rxControlProperties.nss);
                        ControlFactory.AddControlInGrid(cmbNSS, grdRxControlProperties, cnt, column);
                        break;

                    // Both chain mask rows list the same enum; rx_Control_Click places this one in
                    // bits 0 to 3 and the next one in bits 4 to 7.
                    case (int)RxPropertyArray16ANI.CHAIN_MASK:
                        rxControlProperties.chainMaskA0_B = new QComboBoxViewModel();
                        rxControlProperties.chainMaskA0_B.SetComboBoxDataContext<Constants.WLAN_CHAIN_MASK2>();
                        cmbChainMaskA0_B = ControlFactory.GetQComboBox(rxControlProperties.chainMaskA0_B);
                        ControlFactory.AddControlInGrid(cmbChainMaskA0_B, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.CHAIN_MASK_1:
                        rxControlProperties.chainMaskA1 = new QComboBoxViewModel();
                        rxControlProperties.chainMaskA1.SetComboBoxDataContext<Constants.WLAN_CHAIN_MASK2>();
                        cmbChainMaskA1 = ControlFactory.GetQComboBox(rxControlProperties.chainMaskA1);
                        ControlFactory.AddControlInGrid(cmbChainMaskA1, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.WIFISTANDARD:
                        rxControlProperties.WiFiStandard = new QComboBoxViewModel();
                        rxControlProperties.WiFiStandard.SetComboBoxDataContext<Constants.WLAN_UniversalWiFiStandard>();
                        cmbWiFiStandard = ControlFactory.GetQComboBox(rxControlProperties.WiFiStandard);
                        ControlFactory.AddControlInGrid(cmbWiFiStandard, grdRxControlProperties, cnt, column);
                        break;
                    // This combo's value is sent as ctrlFlag only for rate bandwidth selections
                    // "18", "19" and "21".
                    case (int) RxPropertyArray16ANI.PHY165CTRLFLAG:
                        rxControlProperties.phy165Mode = new QComboBoxViewModel();
                        rxControlProperties.phy165Mode.SetComboBoxDataContext<Constants.PHY165Mode>();
                        cmbphy165Mode = ControlFactory.GetQComboBox(rxControlProperties.phy165Mode);
                        ControlFactory.AddControlInGrid(cmbphy165Mode, grdRxControlProperties, cnt, column);
                        break;

                    case (int)RxPropertyArray16ANI.RX_MAC_ADDR:
                        Binding bindingRxMac = new Binding("rxMac");
                        bindingRxMac.Source = rxControlProperties;
                        tbRxMac = ControlFactory.GetQTextBox(string.Empty, bindingRxMac, 0.0, ControlFactory.ControlSize.Regular);
                        // Starts with a fixed address text so filter mode has a six-part value to
                        // parse.
                        tbRxMac.Text = "01:00:00:C0:FF:EE";
                        ControlFactory.AddControlInGrid(tbRxMac, grdRxControlProperties, cnt, column);

                        break;

                    case (int)RxPropertyArray16ANI.RX_BSSID_ADDR:
                        Binding bindingRxBssid = new Binding("rxBssid");
                        bindingRxBssid.Source = rxControlProperties;
                        tbRxBssid = ControlFactory.GetQTextBox(string.Empty, bindingRxBssid, 0.0, ControlFactory.ControlSize.Regular);
                        // Given the same starting text as the MAC box, so the six-part BSSID check
                        // passes unedited.
                        tbRxBssid.Text = "01:00:00:C0:FF:EE";
                        ControlFactory.AddControlInGrid(tbRxBssid, grdRxControlProperties, cnt, column);

                        break;
                    // Each column gets its own load button, but the handler reads entry 0
                    // regardless of which button is clicked.
                    case (int)RxPropertyArray16ANI.OFDMA_LOAD_TP_BTN:
                        QButton qload_tp = ControlFactory.GetQButton("Load TP to FW", ControlFactory.ControlColor.Dark, ControlFactory.ControlSize.Regular);
                        ControlFactory.AddControlInGrid(qload_tp, grdRxControlProperties, cnt, column);
                        qload_tp.Click += ofdma_loadtoneplan;
                        break;
                }
            } // end for cnt

            // Appended last, so the entry's list index matches the column just added.
            RxPropertiesPerPHY.Add(rxControlProperties);
        }

        /// <summary>
        /// Removes the last grid column and the last list entry together to keep them aligned; it
        /// must not be called when the list is already empty.
        /// </summary>
        private void RemoveRxControlProperties()
        {
            //Remove last column
            ControlFactory.RemoveColumnsInGrid(grdRxControlProperties, grdRxControlProperties.ColumnDefinitions.Count - 1, grdRxControlProperties.ColumnDefinitions.Count - 1);
            // Assumes the list still has an entry for the column just removed.
            RxPropertiesPerPHY.RemoveAt(RxPropertiesPerPHY.Count - 1);
        }

        private void btn_browse_toneplan_click(object sender, RoutedEventArgs e)
        {
            // The text is copied to a local because a property cannot be passed by ref.
            string txtb = ofdma_txtb.Text;
            OpenFileName(ref txtb, "Tone Plan Files(*.xml)|*.xml");
            ofdma_txtb.Text = txtb;
        }

        /// <summary>
        /// Selects the WLAN instance from entry 0, then loads the tone plan file and, if that
        /// succeeds, sends it to firmware for entry 0's PHY id.
        /// </summary>
        private void ofdma_loadtoneplan(object sender, RoutedEventArgs e)
        {
            string[] sendCommand = new string[60];
            int numCommands = 0;

            for (int i = 0; i < sendCommand.Length; i++)
                sendCommand[i] = string.Empty;

            try
            {
                // For this chipset the RF mode and PHY id block is sent and logged first, and its
                // completion status is not checked.
                if (WlanCommand.Chipset == "QC6390")
                {
                    WlanCommand.AddTLV2Create(169, ref sendCommand[numCommands++]);
                    WlanCommand.AddTLV2Param("phyRFMode", RxPropertiesPerPHY[0].RFMode.ToString(), ref sendCommand[numCommands++]);
                    WlanCommand.AddTLV2Param("phyId", RxPropertiesPerPHY[0].PhyID.ToString(), ref sendCommand[numCommands++]);
                    WlanCommand.AddTLV2Complete(ref sendCommand[numCommands++]);

                    foreach (string msg in sendCommand)
                    {
                        if (!string.IsNullOrEmpty(msg))
                            InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", msg);
                    }
                }

                // The instance is picked the same way as in rx_Control_Click: "0" for this
                // chipset, otherwise the RF mode text or the PHY id.
                if (WlanCommand.Chipset == "QC6390")
                {
                    WlanCommand.SetWLANInstance("0");
                }
                else
                {
                    string rx_Wlan_Instance = RxPropertiesPerPHY[0].RFMode.ToString();

                    if (string.IsNullOrEmpty(rx_Wlan_Instance))
                        rx_Wlan_Instance = RxPropertiesPerPHY[0].PhyID.ToString();

                    WlanCommand.SetWLANInstance(rx_Wlan_Instance);
                }

                // The load to firmware runs only when the file step returns true; a false result
                // ends the handler without any log message.
                if (OfdmaCommand.OfdmaLoadToneplanFile(ofdma_txtb.Text))
                {
                    OfdmaCommand.OfdmaLoadTonePlan(Convert.ToInt32(RxPropertiesPerPHY[0].PhyID.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a PHY id that does not parse or a missing entry 0, is
                // logged with just the exception message.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_ERROR_MESSAGE", ex.Message);
            }
        }
    }
}
