/*
 * Builds a WPF panel where each grid column after the label column holds one PHY's receive
 * settings, and turns those settings into TLV command strings when the receive button is clicked.
 * AddRxControlProperties and RemoveRxControlProperties add or drop a column together with its
 * RxControlProperties entry, so grid column k always pairs with list index k-1. Choosing an RF
 * mode on the first column sets the shared WlanCommand.phyRfMode to DBS or nonDBS and grows or
 * shrinks the grid to two PHY columns or one. rx_Control_Click then reads that mode and the list
 * to send one RF-mode command plus one receive command per active PHY. All log output goes through
 * a caller-supplied delegate. SavePanelState and LoadPanelState store and restore the combo
 * selections as named panels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    /// <summary>
    /// Interaction logic for RX_Helium.xaml
    /// </summary>
    public partial class Rx_Helium : UserControl
    {
        /// <summary>
        /// Set through LogMessageDelegate and called by InitiateMessageSend with three arguments
        /// (ControlArea, message type string, payload), so any delegate assigned must accept
        /// exactly that signature.
        /// </summary>
        Delegate logMessageDelegate = null;

        /// <summary>
        /// Saved panels are named this prefix plus the zero-based PHY index, for example
        /// RX_AUTO_DETECT_0 and RX_AUTO_DETECT_1.
        /// </summary>
        const string PANEL_NAME = "RX_AUTO_DETECT_";

        /// <summary>
        /// These fields are overwritten by every AddRxControlProperties call, so they point at the
        /// combo boxes of the most recently added column only.
        /// </summary>
        ComboBox cmbPhyId;
        ComboBox cmbChannel;
        ComboBox cmbChannel2;
        ComboBox cmbRFMode;
        ComboBox cmbRXMode;
        ComboBox cmbHTMode;
        ComboBox cmbAntiNoise;
        ComboBox cmbDataRate;
        ComboBox cmbAntenna;
        ComboBox cmbRxChain;
        /// <summary>
        /// The unsuffixed text boxes belong to grid column 1 (first PHY) and the "1" versions to
        /// the second PHY column; rx_Control_Click picks between them by loop index.
        /// </summary>
        TextBox tbRxMac;
        TextBox tbRxMac1;
        TextBox tbRxBssid;
        TextBox tbRxBssid1;
        
        private const String WlanRxRegKey = @"Software\Talvavan\QRCT\WLANRX";

        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Entry k holds the view models bound to grid column k+1; the list and the grid columns
        /// are only changed together, by AddRxControlProperties and RemoveRxControlProperties.
        /// </summary>
        List<RxControlProperties> RxPropertiesPerPHY { get; set; }


        /// <summary>
        /// Sends command 169 with the first PHY's RF mode, then one command 117 per PHY holding its
        /// receive settings, logging each built string. In DBS mode a second PHY column must
        /// already exist, since index 1 is read at once. Early returns on a bad MAC or BSSID skip
        /// the final success or failure message.
        /// </summary>
        private void rx_Control_Click(object sender, RoutedEventArgs e)
        {
            byte retVal = 0;
            // Each TLV call fills one slot. PHY 0 needs at most 3 slots for command 169 plus 1
            // create, 11 parameters, 2 address blocks and 1 complete, 18 in all, so 30 slots leave
            // headroom.
            string[] cmd = new string[30];
            int cmdStep = 0;
            for (int i = 0; i < cmd.Length; i++)
                cmd[i] = String.Empty;
            try
            {
                // rxPhyID2 is only refreshed in DBS mode; the loop below checks the DBS mode again
                // before going on to the second PHY, so a stale value is not used in nonDBS mode.
                if (WlanCommand.phyRfMode == "DBS")
                {
                    WlanCommand.rxPhyID2 = (RxPropertiesPerPHY[1].PhyID).ToString();
                }
                WlanCommand.AddTLV2Create(169, ref cmd[cmdStep++]);
                WlanCommand.AddTLV2Param("phyRFMode", RxPropertiesPerPHY[0].RFMode.ValueSelected, ref cmd[cmdStep++]);
                // retVal is overwritten by each later AddTLV2Complete, so the success check after
                // the loop reflects only the last command completed.
                retVal = WlanCommand.AddTLV2Complete(ref cmd[cmdStep++]);
                WlanCommand.rxPhyID = (RxPropertiesPerPHY[0].PhyID).ToString();
                // Sent as the flags parameter in decimal form, so 0x30 appears as "48" in the
                // command.
                uint cw = 0x30 ;
                String[] bandwidth = new String[2];
                Constants.HTMode _HTMode;
                int[] wlanmode = new int[2];

                for (int j = 0; j < 2; j++)
                {
                    // The data rate carries a bandwidth offset. For example, 1205 gives rate mask
                    // 5 and bandwidth 0, 1105 gives 5 and 50, and 1005 gives 5 and 51. Exactly
                    // 1200 gives rate mask 0 and bandwidth 0. Values below
                    // 1000 pass through unchanged with bandwidth 0.
                    int rate_mask = Convert.ToInt32((RxPropertiesPerPHY[j].DataRate).ToString());

                    if (rate_mask >= 1200)
                    {
                        rate_mask -= 1200;
                        bandwidth[j] = Convert.ToString(0);
                    }
                    else if (rate_mask >= 1100)
                    {
                        rate_mask -= 1100;
                        bandwidth[j] = Convert.ToString(50);
                    }
                    else if (rate_mask >= 1000)
                    {
                        rate_mask -= 1000;
                        bandwidth[j] = Convert.ToString(51);
                    }
                    else
                        bandwidth[j] = Convert.ToString(0);


                    // The return value of TryParse is ignored; when the text does not parse,
                    // _HTMode is left at zero and falls through the switch with that value.
                    Enum.TryParse((RxPropertiesPerPHY[j].HTMode).ToString(), out _HTMode);

                    // Several HT modes are collapsed to one wlanMode code: the DSRC and No_HT
                    // variants give 0, the HT20 variants give 1, the CCK variants give 4, and
                    // every other mode sends its own enum number.
                    switch (_HTMode)
                    {
                        case Constants.HTMode.DSRC5:
                        case Constants.HTMode.DSRC10:
                        case Constants.HTMode.DSRC20:
                        case Constants.HTMode.No_HT_5:
                        case Constants.HTMode.No_HT_10:
                            wlanmode[j] = 0;
                            break;
                        case Constants.HTMode.HT20_5:
                        case Constants.HTMode.HT20_10:
                            wlanmode[j] = 1;
                            break;
                        case Constants.HTMode.CCK_5:
                        case Constants.HTMode.CCK_10:
                            wlanmode[j] = 4;
                            break;
                        default:
                            wlanmode[j] = (int)_HTMode;
                            break;
                    }



                    WlanCommand.AddTLV2Create(117, ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("phyId", (RxPropertiesPerPHY[j].PhyID).ToString(), ref cmd[cmdStep++]);
                    // FindKey maps the selected channel value back to its key in
                    // Constants.channelNumbers; when no entry matches it returns null and that
                    // null is passed as the channel parameter.
                    String temp = FindKey<int, int>(Constants.channelNumbers, (RxPropertiesPerPHY[j].Channel).ToString());
                    WlanCommand.AddTLV2Param("channel", temp, ref cmd[cmdStep++]);

                    // The second channel is only added for modes whose name contains "80p80" or
                    // "160", so other modes use one fewer slot in cmd.
                    if ((_HTMode).ToString().Contains("80p80") || (_HTMode).ToString().Contains("160"))
                    {
                        String temp2 = FindKey<int, int>(Constants.channelNumbers, (RxPropertiesPerPHY[j].Channel2).ToString());
                        WlanCommand.AddTLV2Param("channel2", temp2, ref cmd[cmdStep++]);
                    }
                    
                    WlanCommand.AddTLV2Param("rxMode", (RxPropertiesPerPHY[j].RxMode).ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("rateMask", rate_mask.ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("bandwidth", bandwidth[j], ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("wlanMode", wlanmode[j].ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("antenna", (RxPropertiesPerPHY[j].Antenna).ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("enANI", (RxPropertiesPerPHY[j].AntiNoise).ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("rxChain", (RxPropertiesPerPHY[j].RxChain).ToString(), ref cmd[cmdStep++]);
                    WlanCommand.AddTLV2Param("flags", cw.ToString(), ref cmd[cmdStep++]);

                    // Station and BSSID addresses are only sent when the receive mode value is
                    // "1".
                    if ((RxPropertiesPerPHY[j].RxMode).ToString() == "1")
                    {
                        // The text must hold six colon-separated parts, each parsed as
                        // hexadecimal; a part that is not valid hex or exceeds FF throws and is
                        // reported by the general catch below.
                        String[] staAddr = (j == 0) ? tbRxMac.Text.Split(':') : tbRxMac1.Text.Split(':');
                        if (staAddr.Length != 6)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Length of rx MAC should be 6 bytes !");
                            // If this happens on the second PHY, the first PHY's command has
                            // already been built and logged.
                            return;
                        }
                        else
                        {
                            byte[] sta_addr = new byte[6];
                            sta_addr[0] = Convert.ToByte(staAddr[0], 16);
                            sta_addr[1] = Convert.ToByte(staAddr[1], 16);
                            sta_addr[2] = Convert.ToByte(staAddr[2], 16);
                            sta_addr[3] = Convert.ToByte(staAddr[3], 16);
                            sta_addr[4] = Convert.ToByte(staAddr[4], 16);
                            sta_addr[5] = Convert.ToByte(staAddr[5], 16);
                            WlanCommand.AddTLV2ParamBlock("staAddr", sta_addr, sta_addr.Length, ref cmd[cmdStep++]);
                        }

                        String[] bssId = (j == 0) ? tbRxBssid.Text.Split(':') : tbRxBssid1.Text.Split(':');
                        if (bssId.Length != 6)
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Length of rx BSSID should be 6 bytes !");
                            return;
                        }
                        else
                        {
                            byte[] bss_id = new byte[6];
                            bss_id[0] = Convert.ToByte(bssId[0], 16);
                            bss_id[1] = Convert.ToByte(bssId[1], 16);
                            bss_id[2] = Convert.ToByte(bssId[2], 16);
                            bss_id[3] = Convert.ToByte(bssId[3], 16);
                            bss_id[4] = Convert.ToByte(bssId[4], 16);
                            bss_id[5] = Convert.ToByte(bssId[5], 16);
                            WlanCommand.AddTLV2ParamBlock("bssid", bss_id, bss_id.Length, ref cmd[cmdStep++]);
                        }
                    }
                    retVal = WlanCommand.AddTLV2Complete(ref cmd[cmdStep++]);
                    // On the first pass this also logs the three command-169 strings, because cmd
                    // is not cleared until after this loop.
                    foreach (string command_str in cmd)
                    {
                        if (!string.IsNullOrEmpty(command_str))
                        {
                            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", command_str);
                        }
                    }
                    // Clearing and resetting the step lets the second PHY's command reuse the
                    // array from slot 0 without old strings being logged again.
                    Array.Clear(cmd, 0, cmd.Length);
                    cmdStep = 0;

                    // The second pass runs only in DBS mode with a second PHY ID; otherwise the
                    // loop ends after PHY 0.
                    if ((WlanCommand.phyRfMode == "DBS") && !string.IsNullOrEmpty(WlanCommand.rxPhyID2))
                    {
                        continue;
                    }
                    break;
                }
                    
                // A value of 1 from the last AddTLV2Complete is treated as success.
                if (retVal == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
                }
               
            }
            catch (WLANTestInputException ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "() : " + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
                // The exception text is only logged when the exception came from that source;
                // other exceptions log only the generic failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
           }
           
        }

        /// <summary>
        /// Scans the dictionary in enumeration order and returns the first key whose value's string
        /// form equals val, or null when none does. For example, if the entry {5, 36} exists,
        /// passing "36" returns "5".
        /// </summary>
        public static String FindKey<Key, Value>(Dictionary<Key, Value> Datasource, String val)
        {
            foreach (var item in Datasource)
            {
                if (item.Value.ToString() == val)
                {
                    return (item.Key).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Packs the three arguments into an object array and invokes the stored delegate
        /// late-bound; when no delegate has been set the message is dropped.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, String messageType, Object suppliedData)
        {
            var obj = new Object[] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(obj);
            }
        }

        /// <summary>
        /// Must run before AddRxControlProperties, which appends to this list.
        /// </summary>
        private void InitializeRxControlData()
        {
            RxPropertiesPerPHY = new List<RxControlProperties>();
        }

        /// <summary>
        /// The order matters: InitializeComponent creates the grid, the list must exist before the
        /// first column is added, and the channel list is initialised before the first column binds
        /// its channel combo boxes to Constants.channelNumbers.
        /// </summary>
        public Rx_Helium()
        {
            InitializeComponent();
            InitializeRxControlData();
            Constants.initChannelList();
            AddRxControlProperties();
        }

        /// <summary>
        /// Collects the property sets from RxPropertiesPerPHY through TestUtilities and stores
        /// inner list i as panel RX_AUTO_DETECT_i, keyed by each property's type name with its
        /// value as text.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int index = 0;
            List<List<PropertySet>> PropsToBeSaved_List = new List<List<PropertySet>>();
            PanelCollection pc = new PanelCollection();
            TestUtilities.PrepareWLANDebugCommandByteArray_V2<RxControlProperties>(PropsToBeSaved_List, RxPropertiesPerPHY, ref index);

            for (int i = 0; i < PropsToBeSaved_List.Count; i++)
            {
                List<PropertySet> PropsToBeSaved = PropsToBeSaved_List[i];
                panel p = new panel(String.Concat(PANEL_NAME, i.ToString()));
                for (int j = 0; j < PropsToBeSaved.Count; j++)
                    p.Add_UIData((PropsToBeSaved[j].PropType).ToString(), (PropsToBeSaved[j].PropValue).ToString());

                pc.Add_Panel(p);
            }
            return pc;            
        }

        /// <summary>
        /// Rebuilds the grid from saved panels: it strips every PHY column, adds a column for each
        /// of panels 0 and 1 that exists, and copies the saved values into the combo boxes and view
        /// models. It always returns true.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Each removal also drops the matching list entry, so this leaves only the label
            // column and an empty list.
            while (grdRxControlProperties.ColumnDefinitions.Count > 1)
            {
                RemoveRxControlProperties();
            }

            for (int i = 0; i < 2; i++)
            {
                panel p = pc.GetPanel(String.Concat(PANEL_NAME, i.ToString()));
                if (p != null)
                {
                    AddRxControlProperties();
                    // Rows 0 to 12 match the order AddRxControlProperties uses, with column i+1
                    // for saved panel i; the switch below relies on rows 1 to 10 being RFMode
                    // through RxChain in that order.
                    for (int j = 0; j <= 12; j++)
                    {
                        UIElement element = ControlFactory.GetControlFromGrid(grdRxControlProperties, j, i + 1);

                        if (p.GetValue(j.ToString()).Length > 0)
                        {
                            try
                            {
                                ComboBox cb = (ComboBox)element;
                                String val = p.GetValue(j.ToString());
                                // The saved text is taken as a selected index, so the item lists
                                // must still be in the same order as when the panel was saved.
                                SetComboBoxValue(cb, Convert.ToInt32(val));
                                switch(j)
                                {
                                    case 1:
                                        RxPropertiesPerPHY[i].RFMode.ValueSelected = val;
                                        break;
                                    case 2:
                                        RxPropertiesPerPHY[i].PhyID.ValueSelected = val;
                                        break;
                                    case 3:
                                        RxPropertiesPerPHY[i].RxMode.ValueSelected = val;
                                        break;
                                    case 4:
                                        RxPropertiesPerPHY[i].Channel.ValueSelected = val;
                                        break;
                                    case 5:
                                        RxPropertiesPerPHY[i].Channel2.ValueSelected = val;
                                        break;
                                    case 6:
                                        RxPropertiesPerPHY[i].HTMode.ValueSelected = val;
                                        break;
                                    case 7:
                                        RxPropertiesPerPHY[i].AntiNoise.ValueSelected = val;
                                        break;
                                    case 8:
                                        RxPropertiesPerPHY[i].DataRate.ValueSelected = val;
                                        break;
                                    case 9:
                                        RxPropertiesPerPHY[i].Antenna.ValueSelected = val;
                                        break;
                                    case 10:
                                        RxPropertiesPerPHY[i].RxChain.ValueSelected = val;
                                        break;
                                }                                
                            }
                            catch (Exception e)
                            {
                                // Any failed cast or conversion for a row is shown in a message
                                // box and loading goes on with the next row.
                                MessageBox.Show(e.ToString());
                            }

                        }

                    }
                }
            }
            // More than two columns means the label column plus two PHY columns, and the last PHY
            // column is then removed.
            if (grdRxControlProperties.ColumnDefinitions.Count > 2)
            {
                RemoveRxControlProperties();
            }
            return true;
        }

        /// <summary>
        /// Sets the index directly on the combo box's own thread; otherwise it queues the same
        /// method on this control's dispatcher and returns before the selection has changed.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB method = new SetComboBoxValueCB(SetComboBoxValue);
                this.Dispatcher.BeginInvoke(method, cb, value);
            }
        }

        delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Swaps each PHY's data-rate item list to match its HT mode value: "4" gives CCK rates,
        /// "1" HT20 rates and "0" legacy OFDM rates; other values keep the current list. The second
        /// PHY is only visited when the first PHY's RF mode is "1", and it must then exist in the
        /// list.
        /// </summary>
        private void HTMode_PropertyChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < 2; i++)
            {
                if (RxPropertiesPerPHY[i].HTMode.ValueSelected.Equals("4"))
                {
                    RxPropertiesPerPHY[i].DataRate.SetComboBoxDataContext<Constants.DataRate_CCK>();
                }

                else if (RxPropertiesPerPHY[i].HTMode.ValueSelected.Equals("1"))
                {
                    RxPropertiesPerPHY[i].DataRate.SetComboBoxDataContext<Constants.DataRate_HT20>();
                }

                else if (RxPropertiesPerPHY[i].HTMode.ValueSelected.Equals("0"))
                {
                    RxPropertiesPerPHY[i].DataRate.SetComboBoxDataContext<Constants.DataRate_OFDMLegacy>();
                }

                if (RxPropertiesPerPHY[0].RFMode.ValueSelected != "1")
                {
                    break;
                }
            }
        }

        /// <summary>
        /// RF mode values 1, 4, 5 and 6 mean DBS. For example, picking "4" while the grid has two
        /// columns (label plus one PHY) adds a second PHY column, and picking "0" with three
        /// columns removes it again.
        /// </summary>
        private void RFMode_PropertyChanged(object sender, EventArgs e)
        {
            if(RxPropertiesPerPHY[0].RFMode.ValueSelected == "1" || RxPropertiesPerPHY[0].RFMode.ValueSelected == "4" || RxPropertiesPerPHY[0].RFMode.ValueSelected == "5" ||  RxPropertiesPerPHY[0].RFMode.ValueSelected == "6")
            {
                // phyRfMode is a shared static that rx_Control_Click reads to decide whether to
                // send a second PHY command.
                WlanCommand.phyRfMode = "DBS";
            }
            else
            {
                WlanCommand.phyRfMode = "nonDBS";
            }

            if (WlanCommand.phyRfMode == "DBS" && grdRxControlProperties.ColumnDefinitions.Count == 2)
            {
                AddRxControlProperties();
            }
            else if (WlanCommand.phyRfMode != "DBS" && grdRxControlProperties.ColumnDefinitions.Count == 3)
            {
                RemoveRxControlProperties();
            }
        }

        /// <summary>
        /// Appends one grid column with a PHY header in row 0 and controls in rows 1 to 12, and
        /// appends the matching RxControlProperties. Rows 1 to 10 are combo boxes bound to new view
        /// models and rows 11 and 12 are address text boxes.
        /// </summary>
        private void AddRxControlProperties()
        {
            RxControlProperties rxControlProperty = new RxControlProperties();
            grdRxControlProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The new column's index, 1 for the first PHY and 2 for the second, decides which text
            // box fields rows 11 and 12 fill.
            int gridColumnIndex = grdRxControlProperties.ColumnDefinitions.Count - 1;
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("PHY"),grdRxControlProperties, 0, gridColumnIndex);
            

            // Autogeneration highly dependent on the Controls being added to grid in a sequence.
            // Controls aren't Juggled later.
            for (var j = 1; j <= 12; j++)
			{
                switch(j)
                {
                    case 1:
                        rxControlProperty.RFMode = new QComboBoxViewModel();
                        rxControlProperty.RFMode.SetComboBoxDataContext<Constants.RFMode>();
                        // Only the RF mode view model is hooked to a change handler, so only that
                        // selection can add or remove PHY columns.
                        rxControlProperty.RFMode.PropertyChanged += RFMode_PropertyChanged;
                        cmbRFMode = ControlFactory.GetQComboBox(rxControlProperty.RFMode);
                        ControlFactory.AddControlInGrid(cmbRFMode, grdRxControlProperties, j, gridColumnIndex);
                        break;
                    case 2:
                        rxControlProperty.PhyID = new QComboBoxViewModel();
                        rxControlProperty.PhyID.SetComboBoxDataContext<Constants.PHYID>();
                        cmbPhyId = ControlFactory.GetQComboBox(rxControlProperty.PhyID);
                        ControlFactory.AddControlInGrid(cmbPhyId, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 3:
                        rxControlProperty.RxMode = new QComboBoxViewModel();
                        rxControlProperty.RxMode.SetComboBoxDataContext<Constants.RXMODE>();
                        cmbRXMode = ControlFactory.GetQComboBox(rxControlProperty.RxMode);
                        ControlFactory.AddControlInGrid(cmbRXMode, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 4:
                        rxControlProperty.Channel = new QComboBoxViewModel();
                        // Both channel rows bind to the same Constants.channelNumbers dictionary
                        // that rx_Control_Click later searches with FindKey.
                        rxControlProperty.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(rxControlProperty.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 5:
                        rxControlProperty.Channel2 = new QComboBoxViewModel();
                        rxControlProperty.Channel2.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel2 = ControlFactory.GetQComboBox(rxControlProperty.Channel2);
                        ControlFactory.AddControlInGrid(cmbChannel2, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 6:
                        rxControlProperty.HTMode = new QComboBoxViewModel();
                        rxControlProperty.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                        cmbHTMode = ControlFactory.GetQComboBox(rxControlProperty.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, grdRxControlProperties, j, gridColumnIndex);
                        break;
                    case 7:
                        rxControlProperty.AntiNoise = new QComboBoxViewModel();
                        rxControlProperty.AntiNoise.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(rxControlProperty.AntiNoise);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 8:
                        rxControlProperty.DataRate = new QComboBoxViewModel();
                        rxControlProperty.DataRate.SetComboBoxDataContext<Constants.WLAN_RATE_AUTO>();
                        cmbDataRate = ControlFactory.GetQComboBox(rxControlProperty.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 9:
                        rxControlProperty.Antenna = new QComboBoxViewModel();
                        rxControlProperty.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(rxControlProperty.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 10:
                        rxControlProperty.RxChain = new QComboBoxViewModel();
                        rxControlProperty.RxChain.SetComboBoxDataContext<Constants.CHAIN_MASK>();
                        cmbRxChain = ControlFactory.GetQComboBox(rxControlProperty.RxChain);
                        ControlFactory.AddControlInGrid(cmbRxChain, grdRxControlProperties, j, gridColumnIndex); 
                        break;
                    case 11:
                        // Column 1 fills the first-PHY fields; any other column overwrites the
                        // second-PHY fields, which rx_Control_Click reads for loop index 1.
                        if (gridColumnIndex == 1)
                        {
                            tbRxMac = new TextBox();
                            tbRxMac.Text = "01:00:00:C0:FF:EE";
                            ControlFactory.AddControlInGrid(tbRxMac, grdRxControlProperties, j, gridColumnIndex);
                        }
                        else
                        {
                            tbRxMac1 = new TextBox();
                            tbRxMac1.Text = "01:00:00:C0:FF:EE";
                            ControlFactory.AddControlInGrid(tbRxMac1, grdRxControlProperties, j, gridColumnIndex);
                        }
                        break;
                    case 12:
                        if (gridColumnIndex == 1)
                        {
                            tbRxBssid = new TextBox();
                            tbRxBssid.Text = "01:00:00:C0:FF:EE";
                            ControlFactory.AddControlInGrid(tbRxBssid, grdRxControlProperties, j, gridColumnIndex);
                        }
                        else
                        {
                            tbRxBssid1 = new TextBox();
                            tbRxBssid1.Text = "01:00:00:C0:FF:EE";
                            ControlFactory.AddControlInGrid(tbRxBssid1, grdRxControlProperties, j, gridColumnIndex);
                        }
                        break;
                }
            }
            // Added last so that the list index of this entry equals gridColumnIndex minus 1.
            RxPropertiesPerPHY.Add(rxControlProperty);
        }

        /// <summary>
        /// Removes the last grid column and the last list entry together to keep them paired; with
        /// an empty list RemoveAt throws ArgumentOutOfRangeException.
        /// </summary>
        private void RemoveRxControlProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdRxControlProperties, grdRxControlProperties.ColumnDefinitions.Count - 1, grdRxControlProperties.ColumnDefinitions.Count - 1);
            RxPropertiesPerPHY.RemoveAt(RxPropertiesPerPHY.Count - 1);
        }
    }
}
