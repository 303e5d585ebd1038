//============================================================================
/// @file Rx_manual_select.xaml.cs
///
/// @brief Rx operational mode control code
//============================================================================

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows.Threading;
using System.IO;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    /// <summary>
    /// Interaction logic for Rx_manual_select.xaml
    /// </summary>
    public partial class Rx_manual_select : UserControl
    {
        /// <summary>
        /// A WPF user control that lays out a grid of receive settings and, on a button click,
        /// turns the selections into a WLAN TLV command through WlanCommand, logging each command
        /// part and the result through a caller-supplied delegate. When a wlanConfig.bin file is in
        /// the working directory, its bytes are parsed into per-domain channel lists, and picking a
        /// domain narrows the HT-mode and channel combo boxes to that domain, with the choice kept
        /// in the current user's registry. The constructor must first build the controls, then read
        /// the domains, and only then attach the selection handlers. Panel state is saved and
        /// restored as named panels of property/value pairs that map back onto grid cells. Nothing
        /// is logged until LogMessageDelegate is set.
        /// </summary>
        private Delegate logMessageDelegate;
        private const string PANEL_NAME = "RX_MANUAL_SELECT_";
        /// <summary>
        /// View models behind the combo boxes. The send and panel-save paths read most selections
        /// from these properties, and the reg-domain code rebinds the Channel, Channel2 and HTMode
        /// models when it restores the full lists.
        /// </summary>
        private RxControlProperties RxControlProperties = new RxControlProperties();
        private ComboBox cmbChannel;
        private ComboBox cmbChannel2;
        private ComboBox cmbRXMode;
        private ComboBox cmbHTMode;
        private ComboBox cmbAntiNoise;
        private ComboBox cmbDataRate;
        private ComboBox cmbAntenna;
        private ComboBox cmbRxChain;
        private TextBox tbRxMac;
        private TextBox tbRxBssid;
        private CheckBox chkSpectralScan;
        /// <summary>
        /// Shared buffer for the channel list built by loadRegDomainRxChannels. It is cleared at
        /// the start of each reload, so it only ever holds the most recent list.
        /// </summary>
        private ArrayList ArrList_ComboBox = new ArrayList();

        // registry key to store user WLAN RX settings
        const string WlanRxRegKey = @"Software\Talvavan\QRCT\WLANRX";

        // Reg Domain stuff
        private bool RegDomainEnabled = false;
        /// <summary>
        /// Registry key under the current user hive where the last selected regulatory domain name
        /// is stored as the string value named by WlanRegKeyRegDomain.
        /// </summary>
        const string WlanRegKey = @"Software\Talvavan\QRCT\WLAN";
        const string WlanRegKeyRegDomain = @"LastRegDomain";
        /// <summary>
        /// Filled once by initRegDomainList, in the order the entries appear in the file. An empty
        /// list means no domain file was read, and the domain selector is disabled.
        /// </summary>
        private List<RegDomainEntry> RegDomains = new List<RegDomainEntry>();
        /// <summary>
        /// One regulatory domain. Its channel numbers are kept as decimal strings, one array per
        /// bandwidth, and any array may be empty.
        /// </summary>
        private struct RegDomainEntry
        {
            public string regDomain;
            public string[] channels20MHz;
            public string[] channels40MHz;
            public string[] channels80MHz;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Rx_manual_select()
        {
            // The order here matters. Combo boxes are built first because initRegDomainControl
            // rewrites cmbHTMode and the channel boxes, and handlers are attached last so that the
            // initial domain selection neither saves the registry value nor triggers a second
            // channel reload.
            InitializeComponent();
            // Fills Constants.channelNumbers, which the channel combo boxes, FindKey and the
            // reg-domain channel lookups all read from.
            Constants.initChannelList();
            AddRxControlProperties();
            initRegDomainControl();
            // cbRegDomain comes from the XAML, while cmbHTMode and cmbRXMode exist only after
            // AddRxControlProperties has run. If those two were not created there, these
            // subscriptions would throw.
            cbRegDomain.SelectionChanged += cbRegDomain_SelectedIndexChanged;
            cmbHTMode.SelectionChanged += cbHTMode_SelectedIndexChanged;
            cmbRXMode.SelectionChanged += cbRXMode_SelectedIndexChanged;
        }

        /// <summary>
        /// Sets the delegate to send message to the log interface
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                // Stored as a plain Delegate and invoked dynamically by InitiateMessageSend. Until
                // it is set, every log and error message from this control is dropped.
                logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Delete all elements of ComboBox Items
        /// </summary>
        private void ClearItems()
        {
            ArrList_ComboBox.Clear();

        }

        /// <summary>
        /// Count Number of ComboBox Items
        /// </summary>
        /// <returns>number of items</returns>
        private int Count()
        {
            return ArrList_ComboBox.Count;
        }
        /// <summary>
        /// Send the WLAN SetWLANMode to DM Service
        /// </summary>
        private void rx_Control_Click(object sender, RoutedEventArgs e)
        {
            /// Length of command
            byte commandLength = 0;

            // Builds the command in fixed slots: 0 is the header, 1 to 11 are parameters, and 12
            // is the completion. Each slot is filled through a ref string by WlanCommand, and any
            // slot left empty is skipped when logging.
            try
            {
                /// Array of strings which represent the command
                string[] commandArray = new string[15];
                /// Loading the array with empty strings
                for (int i = 0; i < commandArray.Length; i++)
                {
                    commandArray[i] = string.Empty;
                }
                string duration = "0";
                // Convert.ToInt32 turns a null SelectedValue into 0, so an empty data-rate
                // selection is sent as rate 0 with bandwidth "0".
                int rate = Convert.ToInt32(cmbDataRate.SelectedValue);
                // The selected data-rate value folds a bandwidth code into its hundreds: 1200
                // and above gives bandwidth 0, 1100–1199 gives 50, and 1000–1099 gives 51, with the
                // offset removed. For example, 1105 becomes rate 5 with bandwidth "50". Values
                // under 1000 pass through with bandwidth 0. The order of the tests matters,
                // because 1200 and above also satisfy the lower bounds.
                if (rate >= 1200)
                {
                    rate = rate - 1200;
                    duration = "0";
                }
                else if (rate >= 1100)
                {
                    rate = rate - 1100;
                    duration = "50";
                }
                else if (rate >= 1000)
                {
                    rate = rate - 1000;
                    duration = "51";
                }
                else
                {
                    duration = "0";
                }
                String chipset = WlanCommand.Chipset;
                // For the listed chipsets, rate values 2, 3, 4 and 5 are permuted as 3→2, 5→3, 2→4
                // and 4→5, and all other values pass through. For example, a selected 1105 first
                // becomes 5 with bandwidth "50", then 3 here.
                if (chipset == "AR9561" || chipset == "AR9531" || chipset == "AR9551" || chipset == "AR9300" || chipset == "AR9287" || chipset == "QCN5500")
                {
                    // For Talvavan WLAN chipsets, revert back the HT40- and HT40+
                    if (rate == 3)
                    {
                        rate = 2;
                    }
                    else if (rate == 5)
                    {
                        rate = 3;
                    }
                    else if (rate == 2)
                    {
                        rate = 4;
                    }
                    else if (rate == 4)
                    {
                        rate = 5;
                    }
                }

                Constants.HTMode htMode;
                // If the selected value does not parse, TryParse leaves htMode at the enum's
                // default value of zero, and that value then goes through the switch below.
                Enum.TryParse(cmbHTMode.SelectedValue.ToString(), out htMode);
                int wlanMode;
                // The DSRC, No_HT, HT20 and CCK variants for 5 and 10 collapse into the three base
                // WLAN modes. Any other HT mode is sent as its own enum integer.
                switch (htMode)
                {
                    case Constants.HTMode.DSRC5:
                    case Constants.HTMode.DSRC10:
                    case Constants.HTMode.DSRC20:
                    case Constants.HTMode.No_HT_5:
                    case Constants.HTMode.No_HT_10:
                        wlanMode = (int)Constants.WlanMode.WLAN_MODE_NO_HT;
                        break;
                    case Constants.HTMode.HT20_5:
                    case Constants.HTMode.HT20_10:
                        wlanMode = (int)Constants.WlanMode.WLAN_MODE_HT20;
                        break;
                    case Constants.HTMode.CCK_5:
                    case Constants.HTMode.CCK_10:
                        wlanMode = (int)Constants.WlanMode.WLAN_MODE_CCK;
                        break;
                    default:
                        wlanMode = (int)htMode;
                        break;
                }
                /// Adds the TLV length before sending the command 
                WlanCommand.AddTLVCreate((int)Constants.WLANCONTROLSTRUCTDUMMY.WLANFTM_CMD, ref commandArray[0]);

                // The channel view model holds a displayed value, and FindKey maps it back to the
                // dictionary key that is sent. A value missing from the dictionary yields null
                // here.
                string channel = FindKey<int, int>(QRCT.Technologies.WLAN.Controls.Common.Constants.channelNumbers, this.RxControlProperties.Channel.ToString());
                string channel2 = FindKey<int, int>(QRCT.Technologies.WLAN.Controls.Common.Constants.channelNumbers, this.RxControlProperties.Channel2.ToString());

                /// Adds the different element in the command 
                WlanCommand.AddTLVParam("channel", channel, ref commandArray[1]);
                // The second channel is added only when the HT-mode text is BW80p80, so slot 2
                // stays empty otherwise and is skipped in the log.
                if (cmbHTMode.Text == "BW80p80")
                {
                    WlanCommand.AddTLVParam("channel2", channel2, ref commandArray[2]);
                }
                WlanCommand.AddTLVParam("rxMode", this.RxControlProperties.RxMode.ToString(), ref commandArray[3]);
                WlanCommand.AddTLVParam("rateMask", rate.ToString(), ref commandArray[4]);
                WlanCommand.AddTLVParam("bandwidth", duration, ref commandArray[5]);
                WlanCommand.AddTLVParam("wlanMode", wlanMode.ToString() , ref commandArray[6]);
                WlanCommand.AddTLVParam("antenna", this.RxControlProperties.Antenna.ToString(), ref commandArray[7]);
                WlanCommand.AddTLVParam("enANI", this.RxControlProperties.AntiNoise.ToString(), ref commandArray[8]);
                WlanCommand.AddTLVParam("rxChain", this.RxControlProperties.RxChain.ToString(), ref commandArray[9]);
                // RX mode "1" requires a destination MAC and BSSID, the same condition
                // cbRXMode_SelectedIndexChanged uses to enable their text boxes.
                if (this.RxControlProperties.RxMode.ToString() == "1")
                {
                    // Expects six colon-separated hex octets, for example "0A:1B:2C:3D:4E:5F"
                    // gives bytes 0x0A through 0x5F. Any part that is not valid hex, or exceeds
                    // 0xFF, throws and lands in the generic catch below.
                    String[] macID = tbRxMac.Text.Split(':');
                    if (macID.Length != 6)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Length of rx MAC should be 6 bytes !");
                        // Returning here skips AddTLVComplete, so a half-built command is neither
                        // completed nor logged, and only this error reaches the log.
                        return;
                    }
                    byte[] addr = new byte[6];
                    addr[0] = Convert.ToByte(macID[0], 16);
                    addr[1] = Convert.ToByte(macID[1], 16);
                    addr[2] = Convert.ToByte(macID[2], 16);
                    addr[3] = Convert.ToByte(macID[3], 16);
                    addr[4] = Convert.ToByte(macID[4], 16);
                    addr[5] = Convert.ToByte(macID[5], 16);
                    WlanCommand.AddTLVParamBlock("addr", addr, addr.Length, ref commandArray[10]);

                    String[] bssidID = tbRxBssid.Text.Split(':');
                    if (bssidID.Length != 6)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Length of rx BSSID should be 6 bytes !");
                        return;
                    }
                    byte[] bssid = new byte[6];
                    bssid[0] = Convert.ToByte(bssidID[0], 16);
                    bssid[1] = Convert.ToByte(bssidID[1], 16);
                    bssid[2] = Convert.ToByte(bssidID[2], 16);
                    bssid[3] = Convert.ToByte(bssidID[3], 16);
                    bssid[4] = Convert.ToByte(bssidID[4], 16);
                    bssid[5] = Convert.ToByte(bssidID[5], 16);
                    WlanCommand.AddTLVParamBlock("bssid", bssid, bssid.Length, ref commandArray[11]);
                }

                if (chipset == "QC6174")
                {
                    if (chkSpectralScan.IsChecked.ToString() == "True")
                    {
                        WlanCommand.AddTLVParam("spectralScan", "1", ref commandArray[7]);
                    }
                }   

                /// Completes the command by adding the TLV length 
                commandLength = WlanCommand.AddTLVComplete(ref commandArray[12]);

                /// Logs each non-empty part of the command
                foreach (string s in commandArray)
                {
                    // Slots 13 and 14 are never written in this method, and unused optional slots
                    // stay empty, so the loop skips all of them.
                    if (!string.IsNullOrEmpty(s))
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", s);
                    }
                }
                /// A result of 1 means the command succeeded.
                if (commandLength == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");

                }
                else
                {
                    // The button's Tag supplies the command name that appears in every failure
                    // message.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + this.btnRxControl.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException wlanTestInputException)
            {
                // Input errors carry their own message, which is appended to the failure line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + this.btnRxControl.Tag.ToString() + "() : " + wlanTestInputException.Message);

            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + this.btnRxControl.Tag.ToString() + "()");
                // A second line with the exception text is logged only when the exception's Source
                // is QMSL_CommandCenter. All other exceptions log just the generic failure line.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exception.Message);
                }

            }
        }

        /// <summary>
        /// Switches between restricted and full lists whenever the user picks a domain, then
        /// persists the choice. It is attached only after construction, so it runs solely for later
        /// selection changes.
        /// </summary>
        private void cbRegDomain_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            string regDomain = "";
            if (cbRegDomain.SelectedItem != null)
            {
                regDomain = cbRegDomain.SelectedItem.ToString();
            }
            // The check ignores case, so any name containing "unrestricted" turns filtering off.
            // An empty selection gives "", which leaves filtering on.
            if (regDomain.ToUpper().Contains("UNRESTRICTED"))
            {
                RegDomainEnabled = false;
            }
            else
            {
                RegDomainEnabled = true;
            }
            if (RegDomainEnabled)
            {
                // Update channels and htmode combo boxes
                LoadRegDomainHtModeRx(ref cmbHTMode, (int)Controls.WLAN_Tasks.Constants.WLANTASKCONTROLS.WLANTASKGUI_BANDWIDTH);
                // The HT list is rebuilt first because the channel lists are chosen from the
                // selected HT mode. The explicit reloads also cover the case where resetting the
                // HT selection raises no change event.
                loadRegDomainRxChannels(ref cmbChannel);
                loadRegDomainRxChannels(ref cmbChannel2);
            }
            else
            {
                // Restores the full channel and HT-mode lists. New combo boxes are created and
                // added at grid rows 2, 3 and 4 in place of the earlier ones. The new HT-mode box
                // gets the SelectionChanged handler that the constructor attached to the earlier one.
                this.RxControlProperties.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                grdRxControlProperties.Children.Remove(cmbChannel);
                cmbChannel = ControlFactory.GetQComboBox(this.RxControlProperties.Channel);
                ControlFactory.AddControlInGrid(cmbChannel, grdRxControlProperties, 2, 1);
                cmbChannel.SelectedIndex = 0;

                this.RxControlProperties.Channel2.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                grdRxControlProperties.Children.Remove(cmbChannel2);
                cmbChannel2 = ControlFactory.GetQComboBox(this.RxControlProperties.Channel2);
                ControlFactory.AddControlInGrid(cmbChannel2, grdRxControlProperties, 3, 1);
                cmbChannel2.SelectedIndex = 0;

                this.RxControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                // The handler is detached before the box is dropped, so the discarded combo box
                // can no longer trigger channel reloads.
                cmbHTMode.SelectionChanged -= cbHTMode_SelectedIndexChanged;
                grdRxControlProperties.Children.Remove(cmbHTMode);
                cmbHTMode = ControlFactory.GetQComboBox(this.RxControlProperties.HTMode);
                ControlFactory.AddControlInGrid(cmbHTMode, grdRxControlProperties, 4, 1);
                // The index is set while no handler is attached, and RegDomainEnabled is already
                // false, so this reset does not reload any channels.
                cmbHTMode.SelectedIndex = 0;
                cmbHTMode.SelectionChanged += cbHTMode_SelectedIndexChanged;
            }
            // Saved on every change, including unrestricted names, so the next start restores
            // exactly this selection.
            saveRegDomainSetting(regDomain);
        }

        /// <summary>
        /// Channel choices depend on the bandwidth implied by the HT mode, so they are rebuilt on
        /// each HT change, but only while a restricting domain is selected.
        /// </summary>
        private void cbHTMode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (RegDomainEnabled)
            {
                loadRegDomainRxChannels(ref cmbChannel);
                loadRegDomainRxChannels(ref cmbChannel2);
            }
        }

        /// <summary>
        /// Enables the MAC and BSSID boxes only for RX mode "1", matching the case in which
        /// rx_Control_Click reads them. Before the first change they keep their default enabled
        /// state.
        /// </summary>
        private void cbRXMode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.RxControlProperties.RxMode.ToString() == "1")
            {
                tbRxMac.IsEnabled = true;
                tbRxBssid.IsEnabled = true;
            }
            else
            {
                tbRxMac.IsEnabled = false;
                tbRxBssid.IsEnabled = false;
            }
        }

        /// <summary>
        /// Find the element with sepcific value in the dictionary and returns the key
        /// </summary>
        /// <typeparam name="Key">Key of the Dictionary</typeparam>
        /// <typeparam name="Value">Value of the Dictionary</typeparam>
        /// <param name="Datasource">Dictionary base of static data source</param>
        /// <param name="val">value to be find in Dictionary</param>
        /// <returns>Key corresponding to Value "val"</returns>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            // A linear search that compares each value's string form with val and returns the
            // first matching key's string. For example, with {1→10, 2→20}, "20" returns "2" and
            // "30" returns null.
            foreach (KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                    return pair.Key.ToString();
            }
            return null;
        }
        /// <summary>
        /// Packs the payload as area, message type and data, in that order. The delegate must
        /// accept exactly these three arguments or DynamicInvoke throws.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] messagePayload = new object[3];
            messagePayload[0] = controlArea;
            messagePayload[1] = messageType;
            messagePayload[2] = suppliedData;
            // Only send a message to the log if a delegate exists
            if (logMessageDelegate != null)
            {
                // DynamicInvoke runs the handler synchronously on the calling thread.
                logMessageDelegate.DynamicInvoke(messagePayload);
            }
        }

        /// <summary>
        ///  Save Current panel state to the panelcollection
        /// </summary>
        /// <returns>panelcollection type, include panel information</returns>
        public PanelCollection SavePanelState()
        {
            // Filled by the helper through ref, but not read again in this method.
            int count = 0; // count the property number in this panel

            PanelCollection pc = new PanelCollection();
            List<List<PropertySet>> lCmdlist = new List<List<PropertySet>>();

            // Groups the view-model properties into one or more property lists, and each list
            // becomes its own panel.
            TestUtilities.PrepareWLANDebugCommandByteArray_V3<RxControlProperties>(lCmdlist, this.RxControlProperties, ref count);

            for (int i = 0; i < lCmdlist.Count; i++)
            {
                List<PropertySet> lProperyList = lCmdlist[i];
                // Panels are named by list position, for example "RX_MANUAL_SELECT_0" and
                // "RX_MANUAL_SELECT_1", which is the naming that LoadPanelState looks up.
                panel commandpanel = new panel(PANEL_NAME + i);
                for (int propindex = 0; propindex < lProperyList.Count; propindex++)
                {
                    // Each entry is stored with the property type as its key and the property
                    // value as its text.
                    commandpanel.Add_UIData(lCmdlist[i][propindex].PropType.ToString(), lCmdlist[i][propindex].PropValue.ToString());
                }
                pc.Add_Panel(commandpanel);
            }
            return pc;
        }
        /// <summary>
        /// load panel state from panelcollecton
        /// </summary>
        /// <param name="pc">panelcollection type, include panel information</param>
        /// <returns></returns>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Looks for at most ten panels, from "RX_MANUAL_SELECT_0" to "RX_MANUAL_SELECT_9", and
            // skips any that are absent.
            for (int j = 0; j < 10; j++)
            {
                panel p = pc.GetPanel(PANEL_NAME + j);
                if (p != null)
                {
                    // Keys "0" to "10" are tried in each panel, and only non-empty values are
                    // applied.
                    for (int i = 0; i <= 10; i++)
                    {
                        // Key i maps to grid row i - 2, and panel j maps to column j + 1. For
                        // example, key "5" in panel 0 addresses row 3, column 1.
                        UIElement UIctrl = ControlFactory.GetControlFromGrid(grdRxControlProperties, i - 2, j + 1);
                        if (p.GetValue(i.ToString()).Length > 0)
                        {
                            try
                            {
                                // A cell that is not a combo box, or a value that is not an
                                // integer, throws here and is reported by the catch below. The
                                // remaining keys are still processed.
                                ComboBox combobox = (ComboBox)UIctrl;
                                string uivalue = p.GetValue(i.ToString());
                                // The stored value is applied as a selected index, not as an item
                                // value.
                                SetComboBoxValue(combobox, Convert.ToInt32(uivalue));

                                // Also writes the raw value into the matching view model, so the
                                // send and save paths see it even if the combo box binding does
                                // not push it.
                                switch (i)
                                {
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_STRUCT_HEADER_MODE_CONFIG_TYPE:
                                        this.RxControlProperties.RFMode.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_HEADER_PHY_TYPE:
                                        this.RxControlProperties.PhyID.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_RXMODE:
                                        this.RxControlProperties.RxMode.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_CHANNEL:
                                        this.RxControlProperties.Channel.ValueSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_CHANNEL2:
                                        this.RxControlProperties.Channel2.ValueSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_HT_MODE:
                                        this.RxControlProperties.HTMode.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_ANI_ENABLE:
                                        this.RxControlProperties.AntiNoise.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_RATE_MASK:
                                        this.RxControlProperties.DataRate.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_ANTENNA:
                                        this.RxControlProperties.Antenna.ItemSelected = uivalue;
                                        break;
                                    case (int)Constants.CUSTOM1_PROP_TYPEID.QTYPE_SET_PARAMS_MODE_RX_RX_CHAIN_MASK:
                                        this.RxControlProperties.RxChain.ValueSelected = uivalue;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            catch (Exception ex)
                            {
                                // Errors are shown in a dialog rather than the log, and loading
                                // continues with the next key.
                                MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                }
            }
            // Returns true whatever happens, since individual failures are only reported in
            // dialogs.
            return true;
        }

        #region "Functions to handle accessible Events from worker threads."

        /// <summary>
        /// Signature used to re-queue SetComboBoxValue onto the UI thread.
        /// </summary>
        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Sets a value in the combo boxes.
        /// This is declared as a delegate since it is an agent that will be 
        /// called from different threads.
        /// </summary>
        /// <param name="cb">The combo box whose selected index is set.</param>
        /// <param name="value">A UI value.</param>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            // Only the thread that owns the combo box may change it, so the index is set directly
            // only on that thread.
            if (cb.Dispatcher.CheckAccess())
            {
                cb.SelectedIndex = value;
            }
            else
            {
                SetComboBoxValueCB setValueCallback = new SetComboBoxValueCB(SetComboBoxValue);
                // From any other thread the call is queued asynchronously to this control's
                // dispatcher and runs again there, so it returns before the selection is actually
                // applied.
                this.Dispatcher.BeginInvoke(setValueCallback, new object[] { cb, value });
            }
        }
        #endregion

        // Enable the second channel when user chooses BW80p80 from the HTMode combo
        private void HTMode_PropertyChanged(object sender, EventArgs e)
        {
            if (cmbHTMode.Text == "BW80p80")
            {
                cmbChannel2.IsEnabled = true;
            }
        }

        private void AddRxControlProperties()
        {
            // Adds one auto-sized column for the properties, and all controls below go into this
            // new column.
            grdRxControlProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            int columnNumber = grdRxControlProperties.ColumnDefinitions.Count - 1;
            // Row 0 holds the header, so each property's row number equals its loop value.
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties", ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), grdRxControlProperties, 0, columnNumber);

            /// This loops thru the properties to be configured
            /// in the RX operational mode. 
            /// The UI Control is defined in ModuleLib 
            /// and populated with the enums defined in the WLAN_Tasks.cs Constants class
            for (int i = 1; i <= 12; i++)
            {
                /// Case statement used to populate the UI Control with the correct
                /// appropriate enums from the WLAN_Tasks.cs Constants class
                #region "RX"
                switch (i)
                {
                    // Each loop value that equals an RXCONTROLS constant creates that control at
                    // the row of the same number. Values without a matching case add nothing.
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_MODE:
                        this.RxControlProperties.RxMode = new QComboBoxViewModel();
                        this.RxControlProperties.RxMode.SetComboBoxDataContext<Controls.WLAN_Tasks.Constants.RXMODE>();
                        // cmbRXMode must be created here because the constructor subscribes to its
                        // SelectionChanged right after this method.
                        cmbRXMode = ControlFactory.GetQComboBox(this.RxControlProperties.RxMode);
                        ControlFactory.AddControlInGrid(cmbRXMode, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_CHANNEL:
                        this.RxControlProperties.Channel = new QComboBoxViewModel();
                        // Starts with the full channel dictionary. initRegDomainControl may later
                        // replace these items with a domain's list.
                        this.RxControlProperties.Channel.SetComboBoxDataContext<int, int>(QRCT.Technologies.WLAN.Controls.Common.Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(this.RxControlProperties.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_CHANNEL2:
                        this.RxControlProperties.Channel2 = new QComboBoxViewModel();
                        this.RxControlProperties.Channel2.SetComboBoxDataContext<int, int>(QRCT.Technologies.WLAN.Controls.Common.Constants.channelNumbers);
                        cmbChannel2 = ControlFactory.GetQComboBox(this.RxControlProperties.Channel2);
                        ControlFactory.AddControlInGrid(cmbChannel2, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_HT_MODE:
                        this.RxControlProperties.HTMode = new QComboBoxViewModel();
                        this.RxControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                        // cmbHTMode is later rebound by LoadRegDomainHtModeRx, or replaced when
                        // unrestricted lists are restored.
                        cmbHTMode = ControlFactory.GetQComboBox(this.RxControlProperties.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_ANI_ENABLE:
                        this.RxControlProperties.AntiNoise = new QComboBoxViewModel();
                        this.RxControlProperties.AntiNoise.SetComboBoxDataContext<Controls.WLAN_Tasks.Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(this.RxControlProperties.AntiNoise);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_RATE_MASK:
                        this.RxControlProperties.DataRate = new QComboBoxViewModel();
                        // The data-rate values from this enum are the ones that rx_Control_Click
                        // splits into a rate and a bandwidth code.
                        this.RxControlProperties.DataRate.SetComboBoxDataContext<Controls.WLAN_Tasks.Constants.WLAN_RATE_MANUAL>();
                        cmbDataRate = ControlFactory.GetQComboBox(this.RxControlProperties.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_ANTENNA:
                        this.RxControlProperties.Antenna = new QComboBoxViewModel();
                        this.RxControlProperties.Antenna.SetComboBoxDataContext<Controls.WLAN_Tasks.Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(this.RxControlProperties.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_RX_CHAIN_MASK:
                        this.RxControlProperties.RxChain = new QComboBoxViewModel();
                        this.RxControlProperties.RxChain.SetComboBoxDataContext<Controls.WLAN_Tasks.Constants.CHAIN_MASK>();
                        cmbRxChain = ControlFactory.GetQComboBox(this.RxControlProperties.RxChain);
                        ControlFactory.AddControlInGrid(cmbRxChain, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_PADDR:
                        // The default text is already in the colon-separated hex form that
                        // rx_Control_Click requires.
                        tbRxMac = new TextBox();
                        tbRxMac.Text = "01:00:00:C0:FF:EE";
                        ControlFactory.AddControlInGrid(tbRxMac, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_RX_PBSSID:
                        tbRxBssid = new TextBox();
                        tbRxBssid.Text = "01:00:00:C0:FF:EE";
                        ControlFactory.AddControlInGrid(tbRxBssid, grdRxControlProperties, i, columnNumber);
                        break;
                    case (int)Controls.WLAN_Tasks.Constants.RXCONTROLS.WLANTASKGUI_SPECTRAL_SCAN:
                        Binding bindingSpectralScan = new Binding("Spectral Scan"); 
                        bindingSpectralScan.Source = this.RxControlProperties;
                        // Created unchecked, and its state is read only when the chipset is
                        // QC6174.
                        chkSpectralScan = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindingSpectralScan, VerticalAlignment.Center, HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkSpectralScan, grdRxControlProperties, i, columnNumber);
                        break;
                }
                #endregion
            }
        }

        // store Reg Domain setting in the windows registry
        private void saveRegDomainSetting(String regDomain)
        {
            // Opens the key for writing and creates it if it is missing, so the first save works
            // on a clean profile.
            Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(WlanRegKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (myKey == null)
               myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(WlanRegKey);
            if (myKey != null)
            {
                // Overwrites the previous name. An empty selection stores an empty string.
                myKey.SetValue(WlanRegKeyRegDomain, regDomain);
            }
        }

        /// <summary>
        /// Returns "" when the key is missing. If the key exists but the value is missing,
        /// RegistryKey.GetValue returns null, which matches no domain name.
        /// </summary>
        private String getRegDomainSetting()
        {
            Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(WlanRegKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (myKey != null)
            {
                return (String)myKey.GetValue(WlanRegKeyRegDomain);
            }
            return "";
        }

        private void initRegDomainControl()
        {
            // load wlanConfig.bin from the current folder. If it doesn't exist,
            // disable the region domain control.
            try
            {
                byte[] wlanConfigFile = null;
                // The relative path is resolved against the process working directory, not against
                // the assembly location.
                if (File.Exists("wlanConfig.bin"))
                {
                    wlanConfigFile = File.ReadAllBytes("wlanConfig.bin");
                    // Throws on a checksum mismatch. That exception is logged below, and the
                    // selector set-up continues with whatever entries were parsed.
                    initRegDomainList(wlanConfigFile);
                }
                // Without entries the selector is disabled and the channel and HT boxes keep their
                // full lists.
                if (RegDomains.Count == 0)
                {
                    cbRegDomain.IsEnabled = false;
                    return;
                }
            }
            catch (Exception e)
            {
                // Runs during construction, before any caller can set LogMessageDelegate.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", e.Message);
            }

            cbRegDomain.Items.Clear();

            int selectIdx = 0;
            // Restores the last saved domain. If the saved name is not found, or is null or empty,
            // the first entry stays selected, for example index 0 when the saved name matches
            // nothing.
            String selectString = getRegDomainSetting();
            int currentIdx = 0;

            foreach (RegDomainEntry r in RegDomains)
            {
                cbRegDomain.Items.Add(r.regDomain);
                // The comparison is exact and case-sensitive.
                if (selectString == r.regDomain)
                {
                    selectIdx = currentIdx;
                }
                currentIdx++;
            }

            // The selection handler is not attached yet, so this neither saves the setting nor
            // reloads anything by itself, and the same logic is therefore repeated below.
            cbRegDomain.SelectedIndex = selectIdx;

            string regDomain = "";
            if (cbRegDomain.SelectedItem != null)
            {
                regDomain = cbRegDomain.SelectedItem.ToString();
            }
            // Uses the same unrestricted test as cbRegDomain_SelectedIndexChanged, so the start-up
            // state matches what a user selection would give.
            if (regDomain.ToUpper().Contains("UNRESTRICTED"))
            {
                RegDomainEnabled = false;
            }
            else
            {
                RegDomainEnabled = true;
            }
            if (RegDomainEnabled)
            {
                // Update channels and htmode combo boxes
                LoadRegDomainHtModeRx(ref cmbHTMode, (int)Controls.WLAN_Tasks.Constants.WLANTASKCONTROLS.WLANTASKGUI_BANDWIDTH);
                loadRegDomainRxChannels(ref cmbChannel);
                loadRegDomainRxChannels(ref cmbChannel2);
            }
        }
        /// <summary>
        /// Parser states for wlanConfig.bin: two checksum bytes, then repeated sections of a domain
        /// name, bandwidth names and channel pairs, each channel list closed by 0xFF plus one extra
        /// byte.
        /// </summary>
        enum rdConfigParseState
        {
            GetChecksumLow,
            GetChecksumHigh,
            GetDomainName,
            GetBWName,
            GetChannelLowByte,
            GetChannelHighByte,
            GetFF
        }
        /// <summary>
        /// Layout after the checksum: a zero-terminated domain name, then zero-terminated bandwidth
        /// names, each followed by little-endian 16-bit channels, a 0xFF terminator and one skipped
        /// byte. For example, 'A',0,'B','W','2','0',0,0x01,0x00,0xFF,x gives domain "A" with BW20
        /// channel 1.
        /// </summary>
        private void initRegDomainList(byte[] configFile)
        {
            List<char> domainName = new List<char>();
            List<char> bwName = new List<char>();
            string curDomainName = "";
            string curBWName = "";
            List<int> ch20 = new List<int>();
            List<int> ch40 = new List<int>();
            List<int> ch80 = new List<int>();
            int currentChannel = 0;
            UInt16 checksum = 0;

            rdConfigParseState parseState = rdConfigParseState.GetChecksumLow;
            foreach (byte b in configFile)
            {
                switch (parseState)
                {
                    case rdConfigParseState.GetChecksumLow:
                        // The checksum is stored little-endian, so this byte is its low half.
                        checksum = b;
                        parseState = rdConfigParseState.GetChecksumHigh;
                        break;
                    case rdConfigParseState.GetChecksumHigh:
                        // Verification happens once, as soon as both checksum bytes are read. A
                        // mismatch throws before any entry is added.
                        checksum += (UInt16)(b << 8);
                        if (calcChecksum(configFile) != checksum)
                        {
                            throw new Exception("Checksum failure on wlanconfig.bin");
                        }
                        parseState = rdConfigParseState.GetDomainName;
                        break;
                    case rdConfigParseState.GetDomainName:
                        if (b == 0)
                        {
                            // A zero byte ends the name. Bytes are mapped to chars one to one, so
                            // only single-byte characters come through intact.
                            curDomainName = new String(domainName.ToArray());
                            if (curDomainName == "")
                            {
                                // An empty domain name, meaning a zero byte where a name should
                                // begin, ends parsing. Running out of bytes also ends it, and a
                                // partly read entry is then discarded.
                                return;
                            }
                            domainName.Clear();
                            parseState = rdConfigParseState.GetBWName;
                        }
                        else
                        {
                            domainName.Add(Convert.ToChar(b));
                        }
                        break;
                    case rdConfigParseState.GetBWName:
                        if (b == 0)
                        {
                            // Only "BW20", "BW40" and "BW80" collect channels. Channel pairs under
                            // any other name are read and dropped.
                            curBWName = new String(bwName.ToArray());
                            bwName.Clear();
                            parseState = rdConfigParseState.GetChannelLowByte;
                        }
                        else
                        {
                            bwName.Add(Convert.ToChar(b));
                        }
                        break;
                    case rdConfigParseState.GetChannelLowByte:
                        // A low byte of 255 ends the channel list, so channel values whose low
                        // byte is 0xFF cannot be encoded.
                        if (b == 255)
                        {
                            if (curBWName == "BW80")
                            {
                                // An entry is stored only when a BW80 list closes, so each
                                // domain's section must end with its BW80 list. The three lists
                                // are cleared only here, after being stored.
                                RegDomainEntry r;
                                r.regDomain = curDomainName;
                                r.channels20MHz = getChannelListStrArray(ch20);
                                r.channels40MHz = getChannelListStrArray(ch40);
                                r.channels80MHz = getChannelListStrArray(ch80);
                                RegDomains.Add(r);
                                ch20.Clear();
                                ch40.Clear();
                                ch80.Clear();
                            }
                            parseState = rdConfigParseState.GetFF;
                        }
                        else
                        {
                            currentChannel = b;
                            parseState = rdConfigParseState.GetChannelHighByte;
                        }
                        break;
                    case rdConfigParseState.GetChannelHighByte:
                        // Little-endian join: low byte 0x24 and high byte 0x00 give channel 36.
                        currentChannel += (b << 8);
                        switch (curBWName)
                        {
                            case "BW20":
                                ch20.Add(currentChannel);
                                break;
                            case "BW40":
                                ch40.Add(currentChannel);
                                break;
                            case "BW80":
                                ch80.Add(currentChannel);
                                break;
                        }
                        parseState = rdConfigParseState.GetChannelLowByte;
                        break;
                    case rdConfigParseState.GetFF:
                        // After BW80 the next field is a new domain name, and after any other
                        // bandwidth it is the next bandwidth name of the same domain.
                        if (curBWName == "BW80")
                        {
                            parseState = rdConfigParseState.GetDomainName;
                        }
                        else
                        {
                            parseState = rdConfigParseState.GetBWName;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// XORs the little-endian 16-bit words that follow the two checksum bytes, then inverts the
        /// result. For example, bytes 01 02 03 04 give 0x0201 ^ 0x0403 = 0x0602, and inverted this
        /// is 0xF9FD.
        /// </summary>
        private UInt16 calcChecksum(byte[] configFile)
        {
            int csSum = 0;

            for (int i = 2; i < configFile.Length; i += 2)
            {
                UInt16 b = configFile[i];
                b = (ushort)(b + (configFile[i + 1] << 8));
                csSum ^= b;
            }
            // Inverting with 0xFFFF means a body with no words after the checksum gives 0xFFFF.
            csSum ^= 0XFFFF;
            return (UInt16)(csSum & 0xffff);
        }

        /// <summary>
        /// Converts channel numbers to decimal strings in the same order, for example [1, 6]
        /// becomes ["1", "6"]. An empty list gives an empty array.
        /// </summary>
        private string [] getChannelListStrArray(List<int> channels)
        {
            string[] ch20Str = new string[channels.Count];
            int idx2 = 0;
            foreach (int c in channels)
            {
                ch20Str[idx2] = c.ToString();
                idx2++;
            }
            return ch20Str;
        }
        /// <summary>
        /// Rebinds the given channel box with the selected domain's channels for the bandwidth
        /// implied by the current HT mode. If no domain matches, the box is left untouched.
        /// </summary>
        private void loadRegDomainRxChannels(ref ComboBox cmbRxCh)
        {
            RegDomainEntry regData;
            string curMode = "";
            if (cmbHTMode.SelectedItem != null)
            {
                curMode = cmbHTMode.SelectedItem.ToString();
            }

            // Placeholder entry. Its empty name marks that no domain matched the selection.
            regData.regDomain = "";
            regData.channels20MHz = new string[1];
            regData.channels40MHz = new string[1];
            regData.channels80MHz = new string[1];

            
            foreach (RegDomainEntry r in RegDomains)
            {
                // Matches the selected item by exact name, and the first match wins.
                if (r.regDomain == (string)cbRegDomain.SelectedItem)
                {
                    regData = r;
                    break;
                }
            }
            // The shared buffer is cleared only when a domain matched, so a failed lookup keeps
            // the previous list.
            if (regData.regDomain != "")
            {
                ArrList_ComboBox.Clear();
                // Checks are substring matches in this order, so "VHT40+" and "VHT40-" also select
                // the 40 MHz list, and any mode with no 40 or 80 marker falls back to 20 MHz.
                if (curMode.Contains("HT40"))
                {
                    foreach (string s in regData.channels40MHz)
                    {
                        // Each stored channel number is used as a key into channelNumbers, and the
                        // pair carries both the number and its display value. A number missing
                        // from the dictionary throws KeyNotFoundException.
                        string comboCh = Constants.channelNumbers[Convert.ToInt32(s)].ToString();
                        ArrList_ComboBox.Add(new CFtmDataPair(s, comboCh));
                    }
                }
                else if (curMode.Contains("HT80") || curMode.Contains("BW80p80"))
                {
                    foreach (string s in regData.channels80MHz)
                    {
                        string comboCh = Constants.channelNumbers[Convert.ToInt32(s)].ToString();
                        ArrList_ComboBox.Add(new CFtmDataPair(s, comboCh));
                    }
                }
                else
                {
                    foreach (string s in regData.channels20MHz)
                    {
                        // A 20 MHz channel containing "2484" is left out only when the mode is not
                        // CCK and the domain name contains "JAPAN", ignoring case. It is kept in
                        // every other case.
                        if (!s.Contains("2484") || curMode.ToUpper().Contains("CCK") || !cbRegDomain.SelectedItem.ToString().ToUpper().Contains("JAPAN"))
                        {
                            string comboCh = Constants.channelNumbers[Convert.ToInt32(s)].ToString();
                            ArrList_ComboBox.Add(new CFtmDataPair(s, comboCh));
                        }
                    }
                }
                ControlFactory.ComboDataBind(cmbRxCh, ArrList_ComboBox);
                // The first channel is selected when any exist. An empty list clears the shown
                // text instead.
                if (cmbRxCh.Items.Count > 0)
                {
                    cmbRxCh.SelectedIndex = 0;
                }
                else
                {
                    cmbRxCh.Text = "";
                }
            }
        }

        /// <summary>
        /// Offers only the HT modes whose bandwidth has channels in the selected domain, as fixed
        /// name/value pairs in three groups of 20, 40 and 80 MHz.
        /// </summary>
        private void LoadRegDomainHtModeRx(ref ComboBox cmbHtMode, int guiIdx)
        {
            RegDomainEntry regData;
            regData.regDomain = "";
            regData.channels20MHz = new string[1];
            regData.channels40MHz = new string[1];
            regData.channels80MHz = new string[1];

            foreach (RegDomainEntry r in RegDomains)
            {
                if (r.regDomain == (string)cbRegDomain.SelectedItem)
                {
                    regData = r;
                    break;
                }
            }


            // A local list, kept separate from the ArrList_ComboBox field, so rebuilding HT modes
            // does not disturb the channel buffer.
            ArrayList ArrList_ComboBox = new ArrayList();

            // Each group appears only if its array is non-empty. For example, a domain with 20 and
            // 40 MHz channels but an empty 80 MHz array gets eight modes and no BW80p80.
            if (regData.channels20MHz.Length != 0)
            {
                ArrList_ComboBox.Add(new CFtmDataPair("No HT", "0"));
                ArrList_ComboBox.Add(new CFtmDataPair("HT20", "1"));
                ArrList_ComboBox.Add(new CFtmDataPair("CCK", "4"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT20", "5"));
            }
            if (regData.channels40MHz.Length != 0)
            {
                ArrList_ComboBox.Add(new CFtmDataPair("HT40+", "2"));
                ArrList_ComboBox.Add(new CFtmDataPair("HT40-", "3"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT40+", "6"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT40-", "7"));
            }
            if (regData.channels80MHz.Length != 0)
            {
                ArrList_ComboBox.Add(new CFtmDataPair("VHT80_0", "8"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT80_1", "9"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT80_2", "10"));
                ArrList_ComboBox.Add(new CFtmDataPair("VHT80_3", "11"));
                ArrList_ComboBox.Add(new CFtmDataPair("BW80p80", "12"));
            }
            ControlFactory.ComboDataBind(cmbHtMode, ArrList_ComboBox);
            // Selects the first offered mode. While cbHTMode_SelectedIndexChanged is attached and
            // a domain restricts the lists, this can trigger a channel reload.
            cmbHtMode.SelectedIndex = 0;
        }

    }
}
