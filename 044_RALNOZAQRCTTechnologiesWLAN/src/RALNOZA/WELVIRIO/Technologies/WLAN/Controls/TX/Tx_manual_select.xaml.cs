/*
 * Builds a grid of WLAN transmit settings bound to one shared TxControlProperties object, and
 * turns those settings into a TLV command when the Tx button is clicked. Optionally it narrows the
 * power-control, HT-mode and channel choices using reg domain entries parsed from wlanConfig.bin.
 * The constructor's order matters: the channel table is filled, then the grid controls are
 * created, then the reg domain combo is filled, and only then are the selection handlers attached.
 * SavePanelState and LoadPanelState write the settings to and read them from named panels. Log and
 * error text goes out through a caller-supplied delegate, and nothing is sent when none is set.
 */
namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.IO;
    using Microsoft.Win32;
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;


    public partial class Tx_manual_select : UserControl
    {
        /// <summary>
        /// States of the wlanConfig.bin parser, in file order: two checksum bytes, a
        /// zero-terminated domain name, then one or more blocks. Each block is a zero-terminated
        /// bandwidth name, little-endian channel pairs ended by a 0xFF low byte, and one extra byte
        /// that is skipped.
        /// </summary>
        private enum rdConfigParseState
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
        /// One reg domain read from the file, with its channel lists held as decimal strings. An
        /// entry is built only when the BW80 block of a domain ends, so every list comes from the
        /// same domain section.
        /// </summary>
        private struct RegDomainEntry
        {
            public string   regDomain;
            public string[] channels20MHz;
            public string[] channels40MHz;
            public string[] channels80MHz;
        };

        #region private members
        /// <summary>
        /// Holds every setting the grid edits. Combo settings live in QComboBoxViewModel members,
        /// and text and check settings are string properties that the grid binds to by name.
        /// SavePanelState and tx_Control_Click both read from here.
        /// </summary>
        private TxControlProperties txControlProperties = new TxControlProperties();

        /// <summary>
        /// Scratch list that LoadRegDomainTxChannels refills for each channel combo; Count()
        /// reports its size after the refill.
        /// </summary>
        private ArrayList ArrList_ComboBox = new ArrayList();

        /// <summary>
        /// Filled only by initRegDomainList, in file order. When it stays empty, the reg domain
        /// combo is disabled and the default lists stay in place.
        /// </summary>
        List<RegDomainEntry> RegDomains = new List<RegDomainEntry>(); 

        /// <summary>
        /// These fields are first assigned in AddTxControlProperties.
        /// cbRegDomain_SelectedIndexChanged replaces the channel, power-control and HT-mode combos
        /// with new instances, so these fields must always point at the control that is currently
        /// in the grid.
        /// </summary>
        private ComboBox cmbChannel;
        private ComboBox cmbChannel2;
        private ComboBox cmbTXMode;
        private ComboBox cmbHTMode;
        private ComboBox cmbAntiNoise;
        private ComboBox cmbDataRate;
        private ComboBox cmbAntenna;
        private ComboBox cmbTxChain;
        private TextBox txbTxPower;
        private ComboBox cmbShortGuard;
        private TextBox txbDutyCycle;
        private TextBox txbNumPackets;
        private ComboBox cmbScramblerOff;
        private TextBox txbAIFSN;
        private TextBox txbPacketSize;
        private ComboBox cmbBroadcast;
        private TextBox txbAggregate;
        private TextBox txbGain_Index;
        private TextBox txbDAC_Gain;
        private TextBox txbPA_CFG;
        private ComboBox cmbTPCM;
        private CheckBox chkDPDMode;
        private CheckBox chkSTBC;
        private CheckBox chkLDPC;
        private CheckBox chkHeavyClip;
        private ComboBox cmbTxPattern;
        /// <summary>
        /// True when the selected reg domain name does not contain "UNRESTRICTED" in any letter
        /// case, including when nothing is selected. When true, the HT-mode handler rebuilds the
        /// channel lists.
        /// </summary>
        private bool RegDomainEnabled;

        #endregion

        /// <summary>
        /// The constructor order matters. Constants.initChannelList must run before the channel
        /// view models read Constants.channelNumbers. The grid must exist before
        /// initRegDomainControl uses cmbTPCM, cmbHTMode and the channel combos. The handlers are
        /// attached last, so the selections made during setup do not run them.
        /// </summary>
        public Tx_manual_select()
        {
            InitializeComponent();
            Constants.initChannelList();
            AddTxControlProperties();
            initRegDomainControl();
            cbRegDomain.SelectionChanged += new SelectionChangedEventHandler(cbRegDomain_SelectedIndexChanged);
            cmbHTMode.SelectionChanged += new SelectionChangedEventHandler(cbHTMode_SelectedIndexChanged);
        }

        /// <summary>
        /// Reverse lookup in a dictionary. It compares each value's ToString() text with val and
        /// returns the key of the first matching pair as text, or null when no value matches.
        /// tx_Control_Click uses it to turn a channel view model's text back into its
        /// Constants.channelNumbers key.
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach(KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                {
                    return pair.Key.ToString();
                }
            }
            return null;
        }

        private void ClearItems()
        {
            ArrList_ComboBox.Clear();
        }

        /// <summary>
        /// Size of the scratch list, checked right after ComboDataBind to decide between selecting
        /// the first channel and clearing the text.
        /// </summary>
        private int Count()
        {
            return ArrList_ComboBox.Count;
        }

        #region Log File Control

        /// <summary>
        /// Set only through the write-only property below. InitiateMessageSend calls it with three
        /// arguments, so the delegate must take a ControlArea, a string and an object, or
        /// DynamicInvoke throws.
        /// </summary>
        private Delegate logMessageDelegate;
        public Delegate LogMessageDelegate
        {
            set
            {
                this.logMessageDelegate = value;
            }
        }

        #endregion

        /// <summary>
        /// Packs the area, the message type tag and the payload in the order the log delegate
        /// expects. When no delegate has been assigned, the message is silently dropped.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] arguments = { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                this.logMessageDelegate.DynamicInvoke(arguments);
            }
        }

        /// <summary>
        /// Prefix of the panel names. A suffix of 0 or 1 is added, giving "TX_MANUAL_SELECT_0" and
        /// "TX_MANUAL_SELECT_1", which are the two names LoadPanelState looks up.
        /// </summary>
        private const string PANEL_NAME = "TX_MANUAL_SELECT_";

        /// <summary>
        /// Save panel from last GUI session
        /// </summary>
        public PanelCollection SavePanelState()
        {
            // Passed by ref to the test utility, which advances it while it builds the property
            // lists; the value is not used here afterward.
            int count = 0;
            PanelCollection pc = new PanelCollection();
            List<List<PropertySet>> TestList = new List<List<PropertySet>>();

            // Fills TestList with one PropertySet list per group, taken from txControlProperties.
            // Each inner list becomes one panel below.
            TestUtilities.PrepareWLANDebugCommandByteArray_V3<TxControlProperties>(TestList, txControlProperties, ref count);

            // Store my local data in the panel - get configuration on test for storage
            for (int i = 0; i<TestList.Count; i++)
            {
                List<PropertySet> Items = TestList[i];

                // Panel i gets the name PANEL_NAME plus i, so the first list is stored as
                // "TX_MANUAL_SELECT_0".
                panel p = new panel(PANEL_NAME + i.ToString());

                for (int j = 0; j < Items.Count; j++)
                {
                    // The key is the text of PropType. LoadPanelState looks values up by the
                    // decimal strings "0" to "28", so a saved item comes back only if its PropType
                    // text is one of those strings.
                    p.Add_UIData(TestList[i][j].PropType.ToString(), Items[j].PropValue.ToString());
                }
                pc.Add_Panel(p);
            }

            return pc;
        }

        /// <summary>
        /// Load panel from last GUI session
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Two panels are read, with suffix 0 and suffix 1, and each is applied to its own
            // column pair in the grid. A missing panel is skipped.
            for (int chain = 0; chain < 2; chain++)
            {
                panel p = pc.GetPanel(PANEL_NAME + chain.ToString());

                if (null != p)
                {
                    for (int i = 0; i <= 28; i++)
                    {
                        UIElement c;
                        // Items 0 to 16 map to row i-1 in column chain+1, and items 17 and up map
                        // to row i-16 in column chain+4. For example, item 3 with chain 0 is row
                        // 2, column 1, which holds cmbChannel. Item 18 with chain 0 is row 2,
                        // column 4, which holds cmbAntenna.
                        if (i >= 17)
                        {
                            c = ControlFactory.GetControlFromGrid(grdTxControlProperties, (i - 16), (chain + 4));
                        }
                        else
                        {
                            c = ControlFactory.GetControlFromGrid(grdTxControlProperties, (i - 1), (chain + 1));
                        }

                        // An empty stored value leaves both the control and the property
                        // unchanged.
                        if (p.GetValue(i.ToString()).Length > 0)
                        {
                            try
                            {
                                // The indexes listed here are text boxes or check boxes. Every
                                // other index is a combo box whose stored value is an item
                                // position, parsed as an int and applied as SelectedIndex.
                                if ((i != 6) &&
                                   (i != 11) &&
                                   (i != 12) &&
                                   (i != 13) &&
                                   (i != 16) &&
                                   (i != 17) &&
                                   (i != 21) &&
                                   (i != 22) &&
                                   (i != 23) &&
                                   (i != 24) &&
                                   (i != 25) &&
                                   (i != 26) &&
                                   (i != 27) &&
                                   (i != 30) &&
                                   (i != 31))
                                {
                                    ComboBox cmb = (ComboBox)c;
                                    string val = p.GetValue(i.ToString());
                                    // A non-numeric value makes Convert.ToInt32 throw
                                    // FormatException, and a control of another type makes the
                                    // cast above throw. Either error is shown by the catch below,
                                    // and the loop then moves on to the next index.
                                    SetComboBoxValue(cmb, Convert.ToInt32(val));
                                    // Besides moving the combo, the raw stored text is also copied
                                    // into the matching view model, as ItemSelected or
                                    // ValueSelected depending on the setting.
                                    switch (i)
                                    {
                                        case 0:                                        
                                            txControlProperties.RFMode.ItemSelected = val;                                            
                                            break;
                                        case 1:                                        
                                            txControlProperties.PhyID.ItemSelected = val;                                            
                                            break;
                                        case 2:                                        
                                            txControlProperties.TxMode.ValueSelected = val;                                            
                                            break;
                                        case 3:                                        
                                            txControlProperties.Channel.ValueSelected = val;                                            
                                            break;
                                        case 4:                                                                                   
                                            txControlProperties.Channel2.ValueSelected = val;                                            
                                            break;
                                        case 5:                                        
                                            txControlProperties.TxPowerControl.ItemSelected = val;                                            
                                            break;                                        
                                        case 7:
                                            txControlProperties.HTMode.ItemSelected = val;
                                            break;
                                        case 8:                                        
                                            txControlProperties.DataRate.ItemSelected = val;                                            
                                            break;
                                        case 9:
                                            txControlProperties.TxPattern.ItemSelected = val;
                                            break;
                                        case 10:                                        
                                            txControlProperties.ShortGuard.ItemSelected = val;
                                            break;
                                        case 14:                                        
                                            txControlProperties.ANI.ItemSelected = val;
                                            break;
                                        case 15:                                       
                                            txControlProperties.Scrambler.ItemSelected = val;                                            
                                            break;
                                        case 18:                                        
                                            txControlProperties.Antenna.ItemSelected = val;                                            
                                            break;
                                        case 19:                                        
                                            txControlProperties.TXChain.ValueSelected = val;                                            
                                            break;
                                        case 20:                                        
                                            txControlProperties.Broadcast.ItemSelected = val;                                            
                                            break;                                        
                                        case 28:                                        
                                            txControlProperties.Channel_Bonding.ItemSelected = val;                                            
                                            break;
                                        case 29:                                        
                                            txControlProperties.payloadType.ItemSelected = val;                                            
                                            break;
                                        case 32:                                               
                                            txControlProperties.RF_GAIN.ItemSelected = val;                                            
                                            break;
                                        case 33:                                        
                                            txControlProperties.DIG_GAIN.ItemSelected = val;                                            
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    string val = p.GetValue(i.ToString());

                                    // Text and check settings are copied straight into their
                                    // string properties on txControlProperties.
                                    switch (i)
                                    {
                                        case 6:                                        
                                            txControlProperties.TxPower = val;                                         
                                            break;
                                        case 11:                                        
                                            txControlProperties.Aggregate = val;                                           
                                            break;
                                        case 12:                                        
                                            txControlProperties.DutyCycle = val;                                            
                                            break;
                                        case 13:                                        
                                            txControlProperties.NumPackets = val;                                            
                                            break;
                                        case 16:                                        
                                            txControlProperties.AIFSN = val;                                            
                                            break;
                                        case 17:                                       
                                            txControlProperties.PacketSize = val;                                            
                                            break;
                                        case 21:                                        
                                            txControlProperties.LDPC = val;                                            
                                            break;
                                        case 22:                                        
                                            txControlProperties.STBC = val;                                            
                                            break;
                                        case 23:                                        
                                            txControlProperties.DPDMode = val;                                           
                                            break;
                                        case 24:                                        
                                            txControlProperties.HeavyClip = val;                                            
                                            break;
                                        case 25:                                        
                                            txControlProperties.GainIndex = val;
                                            break;
                                        case 26:                                        
                                            txControlProperties.DACGain = val;                                           
                                            break;
                                        case 27:                                       
                                            txControlProperties.PACFG = val;                                           
                                            break;
                                        case 30:                                        
                                            txControlProperties.FCS = val;                                            
                                            break;
                                        case 31:                                       
                                            txControlProperties.Spacing = val;                                            
                                            break;
                                        default:
                                            break;
                                    }
                                    // Indexes 21 to 24 are the LDPC, STBC, DPD and heavy-clip
                                    // check boxes. Only the exact text "0" unchecks a box; any
                                    // other non-empty text, such as "1" or "False", checks it.
                                    if ((i == 21) || (i == 22) || (i == 23) || (i == 24))
                                    {
                                        CheckBox chbx = (CheckBox)c;
                                        if (val == "0")
                                        {
                                            chbx.IsChecked = false;
                                        }
                                        else
                                        {
                                            chbx.IsChecked = true;
                                        }
                                    }
                                    else
                                    {
                                        // The remaining indexes are text boxes, and they show the
                                        // stored text unchanged.
                                        TextBox txb = (TextBox)c;
                                        txb.Text = val;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Each failing index raises its own message box, so several bad
                                // values produce several dialogs during one load.
                                MessageBox.Show(e.ToString());
                            }
                        }
                    }
                }
            }
            // Always returns true; problems with single values are reported only through message
            // boxes.
            return true;
        }

        delegate void SetComboBoxValueCB(ComboBox cb, int value);
        /// <summary>
        /// Sets a combo's SelectedIndex from any thread. Off the UI thread the call is queued with
        /// BeginInvoke, so the selection changes later and not before this method returns.
        /// </summary>
        public void SetComboBoxValue(ComboBox cb, int value)
        {
            if(!cb.Dispatcher.CheckAccess())
            {
                // Called on a different thread
                SetComboBoxValueCB d = new SetComboBoxValueCB(SetComboBoxValue);
                this.Dispatcher.BeginInvoke(d, cb, value);
            }
            else
            {
                //Called on the same thread
                cb.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Lays out the grid: a header in row 0, the first set of settings in rows 1 to 15 of
        /// column 1, and the second set in rows 1 to 11 of column 4. Combo settings get a new view
        /// model filled from an enum or from the channel table. Text and check settings are bound
        /// by property name to txControlProperties.
        /// </summary>
        private void AddTxControlProperties()
        {
            int chain = 1;  // Use the first column for control name and all other settings for the 1st chain

            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties",
                ControlFactory.ControlColor.Light,
                null,
                0,
                System.Windows.VerticalAlignment.Center,
                System.Windows.HorizontalAlignment.Left),
                grdTxControlProperties,
                0,
                chain);

            // The row number drives the switch, so each case both picks the setting and places it
            // in that grid row. LoadPanelState relies on these exact positions.
            for (int i = 1; i <= 15; i++)
            {
                switch (i)
                {
                    case 1:
                        // A fresh view model is created here, so any earlier value of TxMode on
                        // txControlProperties is replaced.
                        txControlProperties.TxMode = new QComboBoxViewModel();
                        txControlProperties.TxMode.SetComboBoxDataContext<Constants.TxMode>();
                        cmbTXMode = ControlFactory.GetQComboBox(txControlProperties.TxMode);
                        ControlFactory.AddControlInGrid(cmbTXMode, grdTxControlProperties, i, chain);
                        break;

                    case 2:
                        // Filled from Constants.channelNumbers, which is why the constructor calls
                        // initChannelList first.
                        txControlProperties.Channel = new QComboBoxViewModel();
                        txControlProperties.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(txControlProperties.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, grdTxControlProperties, i, chain);
                        break;

                    case 3:
                        // The second channel uses the same channel table. tx_Control_Click sends
                        // it only when the HT mode text is "BW80p80".
                        txControlProperties.Channel2 = new QComboBoxViewModel();
                        txControlProperties.Channel2.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel2 = ControlFactory.GetQComboBox(txControlProperties.Channel2);
                        ControlFactory.AddControlInGrid(cmbChannel2, grdTxControlProperties, i, chain);
                        break;

                    case 4:
                        // Default power-control list built from the TxPowerMode enum. In
                        // restricted reg domain mode, LoadRegDomainTxPowerControl rebinds this
                        // combo to a fixed list of three entries.
                        txControlProperties.TxPowerControl = new QComboBoxViewModel();
                        txControlProperties.TxPowerControl.SetComboBoxDataContext<Constants.TxPowerMode>();
                        cmbTPCM = ControlFactory.GetQComboBox(txControlProperties.TxPowerControl);
                        ControlFactory.AddControlInGrid(cmbTPCM, grdTxControlProperties, i, chain);
                        break;

                    case 5:
                        // The binding path must match the property name on txControlProperties
                        // exactly; a wrong path is not caught when the code compiles.
                        Binding bindingTxPower = new Binding("TxPower");
                        bindingTxPower.Source = txControlProperties;
                        txbTxPower = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingTxPower,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbTxPower, grdTxControlProperties, i, chain);
                        break;

                    case 6:
                        // cmbHTMode must exist before the constructor attaches
                        // cbHTMode_SelectedIndexChanged to it, and before the reg domain code
                        // reads its selection.
                        txControlProperties.HTMode = new QComboBoxViewModel();
                        txControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                        cmbHTMode = ControlFactory.GetQComboBox(txControlProperties.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, grdTxControlProperties, i, chain);
                        break;

                    case 7:
                        txControlProperties.DataRate = new QComboBoxViewModel();
                        txControlProperties.DataRate.SetComboBoxDataContext<Constants.WLAN_DataRate>();
                        cmbDataRate = ControlFactory.GetQComboBox(txControlProperties.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, grdTxControlProperties, i, chain);
                        break;

                    case 8:
                        txControlProperties.TxPattern = new QComboBoxViewModel();
                        txControlProperties.TxPattern.SetComboBoxDataContext<Constants.TxPattern>();
                        cmbTxPattern = ControlFactory.GetQComboBox(txControlProperties.TxPattern);
                        ControlFactory.AddControlInGrid(cmbTxPattern, grdTxControlProperties, i, chain);
                        break;

                    case 9:
                        txControlProperties.ShortGuard = new QComboBoxViewModel();
                        txControlProperties.ShortGuard.SetComboBoxDataContext<Constants.ShortGuard>();
                        cmbShortGuard = ControlFactory.GetQComboBox(txControlProperties.ShortGuard);
                        ControlFactory.AddControlInGrid(cmbShortGuard, grdTxControlProperties, i, chain);
                        break;

                    case 10:
                        Binding bindingAggregate = new Binding("Aggregate");
                        bindingAggregate.Source = txControlProperties;
                        txbAggregate = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingAggregate,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAggregate, grdTxControlProperties, i, chain);
                        break;

                    case 11:
                        Binding bindingDutyCycle = new Binding("DutyCycle");
                        bindingDutyCycle.Source = txControlProperties;
                        txbDutyCycle = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingDutyCycle,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDutyCycle, grdTxControlProperties, i, chain);
                        break;

                    case 12:
                        Binding bindingNumPackets = new Binding("NumPackets");
                        bindingNumPackets.Source = txControlProperties;
                        txbNumPackets = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingNumPackets,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbNumPackets, grdTxControlProperties, i, chain);
                        break;

                    case 13:
                        txControlProperties.ANI = new QComboBoxViewModel();
                        txControlProperties.ANI.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(txControlProperties.ANI);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdTxControlProperties, i, chain);
                        break;

                    case 14:
                        txControlProperties.Scrambler = new QComboBoxViewModel();
                        txControlProperties.Scrambler.SetComboBoxDataContext<Constants.scramblerOFF>();
                        cmbScramblerOff = ControlFactory.GetQComboBox(txControlProperties.Scrambler);
                        ControlFactory.AddControlInGrid(cmbScramblerOff, grdTxControlProperties, i, chain);
                        break;

                    case 15:
                        Binding bindingAIFSN = new Binding("AIFSN");
                        bindingAIFSN.Source = txControlProperties;
                        txbAIFSN = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingAIFSN,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbAIFSN, grdTxControlProperties, i, chain);
                        break;

                    default:
                        break;

                }

            }

            chain = 4;  // Use the first column for control name and all other settings for the 2nd chain
            // Only cases 1 to 11 create controls here, so rows 12 to 15 of this column stay empty.
            for (int i = 1; i <= 15; i++)
            {
                switch (i)
                {
                    case 1:
                        Binding bindingPacketSize = new Binding("PacketSize");
                        bindingPacketSize.Source = txControlProperties;
                        txbPacketSize = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingPacketSize,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPacketSize, grdTxControlProperties, i, chain);
                        break;

                    case 2:
                        txControlProperties.Antenna = new QComboBoxViewModel();
                        txControlProperties.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(txControlProperties.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdTxControlProperties, i, chain);
                        break;

                    case 3:
                        txControlProperties.TXChain = new QComboBoxViewModel();
                        txControlProperties.TXChain.SetComboBoxDataContext<Constants.CHAIN_MASK>();
                        cmbTxChain = ControlFactory.GetQComboBox(txControlProperties.TXChain);
                        ControlFactory.AddControlInGrid(cmbTxChain, grdTxControlProperties, i, chain);
                        break;

                    case 4:
                        txControlProperties.Broadcast = new QComboBoxViewModel();
                        txControlProperties.Broadcast.SetComboBoxDataContext<Constants.Broadcast>();
                        cmbBroadcast = ControlFactory.GetQComboBox(txControlProperties.Broadcast);
                        ControlFactory.AddControlInGrid(cmbBroadcast, grdTxControlProperties, i, chain);
                        break;

                    case 5:
                        // The check boxes bind their state to string properties. tx_Control_Click
                        // later overwrites those properties with the IsChecked text, "True" or
                        // "False".
                        Binding bindingLDPC = new Binding("LDPC");
                        bindingLDPC.Source = txControlProperties;
                        chkLDPC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light,
                                                            false,
                                                            bindingLDPC,
                                                            System.Windows.VerticalAlignment.Center,
                                                            System.Windows.HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkLDPC, grdTxControlProperties, i, chain);
                        break;

                    case 6:
                        Binding bindingSTBC = new Binding("STBC");
                        bindingSTBC.Source = txControlProperties;
                        chkSTBC = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light,
                                                            false,
                                                            bindingSTBC,
                                                            System.Windows.VerticalAlignment.Center,
                                                            System.Windows.HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkSTBC, grdTxControlProperties, i, chain);
                        break;

                    case 7:
                        Binding bindingDPDMode = new Binding("DPDMode");
                        bindingDPDMode.Source = txControlProperties;
                        chkDPDMode = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light,
                                                            false,
                                                            bindingDPDMode,
                                                            System.Windows.VerticalAlignment.Center,
                                                            System.Windows.HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkDPDMode, grdTxControlProperties, i, chain);
                        break;

                    case 8:
                        Binding bindingHeavyClip = new Binding("HeavyClip");
                        bindingHeavyClip.Source = txControlProperties;
                        chkHeavyClip = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light,
                                                            false,
                                                            bindingHeavyClip,
                                                            System.Windows.VerticalAlignment.Center,
                                                            System.Windows.HorizontalAlignment.Center);
                        ControlFactory.AddControlInGrid(chkHeavyClip, grdTxControlProperties, i, chain);
                        break;

                    case 9:
                        // The gain index, DAC gain and PA config text boxes are sent only on the
                        // power-control branch that sends tpcm "4".
                        Binding bindingGainIndex = new Binding("GainIndex");
                        bindingGainIndex.Source = txControlProperties;
                        txbGain_Index = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingGainIndex,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbGain_Index, grdTxControlProperties, i, chain);
                        break;

                    case 10:
                        Binding bindingDACGain = new Binding("DACGain");
                        bindingDACGain.Source = txControlProperties;
                        txbDAC_Gain = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingDACGain,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbDAC_Gain, grdTxControlProperties, i, chain);
                        break;

                    case 11:
                        Binding bindingPACFG = new Binding("PACFG");
                        bindingPACFG.Source = txControlProperties;
                        txbPA_CFG = ControlFactory.GetQTextBox(string.Empty,
                                                            bindingPACFG,
                                                            0,
                                                            ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txbPA_CFG, grdTxControlProperties, i, chain);
                        break;
          
                    default:
                        break;
                }                
            }            
        }

        /// <summary>
        /// Registry path under HKEY_CURRENT_USER where the last chosen reg domain name is kept as
        /// the string value named by WlanRegKeyRegDomain.
        /// </summary>
        private const string WlanRegKey = @"Software\Talvavan\WELVIRIO\WLAN";
        private const string WlanRegKeyRegDomain = "LastRegDomain";
        /// <summary>
        /// Opens the key for writing and creates it when it is missing, then stores the name. An
        /// empty name is stored as-is, and on the next start it matches no entry, so the first
        /// entry is selected.
        /// </summary>
        private void saveRegDomainSetting( string regDomain)
        {
            RegistryKey localkey = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (localkey == null)
            {
                localkey = Registry.CurrentUser.CreateSubKey(WlanRegKey);
            }

            if (localkey != null)
            {
                localkey.SetValue(WlanRegKeyRegDomain, regDomain);
            }
        }

        /// <summary>
        /// Returns "" when the key is missing. When the key exists but the value does not, GetValue
        /// returns null; null matches no domain name, so initRegDomainControl falls back to the
        /// first entry.
        /// </summary>
        private string getRegDomainSetting()
        {
            RegistryKey localkey = Registry.CurrentUser.OpenSubKey(WlanRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

            if (localkey != null)
            {
                return (string)localkey.GetValue(WlanRegKeyRegDomain);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Loads the reg domain list from wlanConfig.bin, a relative path that resolves against the
        /// process's current directory. It then fills the combo and selects the saved name. When
        /// the file is missing or yields no entries, the combo is disabled and the enum-based lists
        /// from AddTxControlProperties stay in place.
        /// </summary>
        private void initRegDomainControl()
        {
            try
            {
                byte[] configFile = null;

                if (File.Exists(@"wlanConfig.bin"))
                {
                    configFile = File.ReadAllBytes("wlanConfig.bin");
                    initRegDomainList(configFile);
                }
                // Also reached when the file exists but holds no complete domain, for example when
                // it starts with an empty name.
                if (RegDomains.Count == 0)
                {
                    cbRegDomain.IsEnabled = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                // A parse error, such as a checksum mismatch, is logged. The code then falls
                // through to fill the combo with whatever entries were added before the error.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
            }
            cbRegDomain.Items.Clear();

            // Stays 0 unless the saved name matches. With duplicate names, the loop does not stop,
            // so the last match wins.
            int defaultIndex = 0;

            string savedRegDomain = getRegDomainSetting();
            int i = 0;
            foreach (var regDomEntry in RegDomains)
            {
                cbRegDomain.Items.Add(regDomEntry.regDomain);
                if (savedRegDomain == regDomEntry.regDomain)
                {
                    defaultIndex = i;
                }
                i++;
            }

            cbRegDomain.SelectedIndex = defaultIndex;

            string selectedItemStr = "";
            if(cbRegDomain.SelectedItem != null)
            {
                selectedItemStr = cbRegDomain.SelectedItem.ToString();
            }
            // A name containing "UNRESTRICTED" in any letter case turns filtering off; any other
            // name, or no selection, turns it on.
            RegDomainEnabled = selectedItemStr.ToUpper().Contains("UNRESTRICTED")? false : true;
            if (RegDomainEnabled)
            {
                // The HT-mode list is rebuilt before the channel lists because
                // LoadRegDomainTxChannels picks the 20, 40 or 80 MHz list from cmbHTMode's current
                // selection.
                LoadRegDomainTxPowerControl(ref this.cmbTPCM);
                LoadRegDomainHtModeTx(ref this.cmbHTMode,1);
                LoadRegDomainTxChannels(ref this.cmbChannel);
                LoadRegDomainTxChannels(ref this.cmbChannel2);
            }
        }

        /// <summary>
        /// Single-pass state machine over the whole file. The checksum is checked as soon as the
        /// second byte is read, so a bad file throws before any entry is added. The channel lists
        /// collect across a domain's blocks and are committed and cleared only at the end of its
        /// BW80 block.
        /// </summary>
        private void initRegDomainList(byte[] configFile)
        {
            List< Char > strBuilder = new List< Char >();
            List<char> strBuilder2 = new List<char>();
            String domainName = "" ;
            String bandwidthName = "";
            List<int> channelList20MHz = new List<int>();
            List<int> channelList40MHz = new List<int>();
            List<int> channelList80MHz = new List<int>();
            int channel = 0;
            UInt16 checksum = 0;

            rdConfigParseState parseState = rdConfigParseState.GetChecksumLow;

            foreach (byte configByte in configFile)
            {
                switch (parseState)
                {
                case rdConfigParseState.GetChecksumLow:
                    checksum = configByte;
                    parseState = rdConfigParseState.GetChecksumHigh;
                    break;
                case rdConfigParseState.GetChecksumHigh:
                    // Little-endian header: bytes 0x34 then 0x12 give 0x1234, which must equal
                    // calcChecksum over the rest of the file.
                    checksum = (UInt16)(checksum + (configByte<<8));
                    if (calcChecksum(configFile) != checksum)
                    {
                        throw new Exception("Checksum failure on wlanconfig.bin");
                    }
                    parseState = rdConfigParseState.GetDomainName;
                    break;
                case rdConfigParseState.GetDomainName:
                    // A zero ends the name. A zero right at the start of a domain gives an empty
                    // name, which ends parsing; that is how the list of domains is closed.
                    if (configByte == 0)
                    {
                        domainName = new string(strBuilder.ToArray());
                        if (domainName == "")
                        {
                            return;
                        }
                        strBuilder.Clear();
                        parseState = rdConfigParseState.GetBWName;
                    }
                    else
                    {
                        // Each byte becomes the char with the same numeric value, so names are
                        // read one byte per character.
                        strBuilder.Add(Convert.ToChar(configByte));
                    }
                    break;
                case rdConfigParseState.GetBWName:
                    if (configByte == 0)
                    {
                        // The bandwidth name decides which list the following channels join. Only
                        // "BW20", "BW40" and "BW80" are collected; channels under any other name
                        // are dropped.
                        bandwidthName = new string(strBuilder2.ToArray());
                        strBuilder2.Clear();
                        parseState = rdConfigParseState.GetChannelLowByte;
                    }
                    else
                    {
                        strBuilder2.Add(Convert.ToChar(configByte));
                    }
                    break;
                case rdConfigParseState.GetChannelLowByte:
                    // A low byte of 0xFF marks the end of the list, so a channel whose low byte is
                    // 0xFF cannot be stored in this format.
                    if (configByte == 0xFF)
                    {
                        // A domain is committed only at the end of a BW80 block. A domain without
                        // one never returns to the name state, and the bytes that follow are read
                        // as another bandwidth name.
                        if (bandwidthName == "BW80")
                        {
                            var regDomEntry = new RegDomainEntry();
                            regDomEntry.regDomain = domainName;
                            regDomEntry.channels20MHz = getChannelListStrArray(channelList20MHz);
                            regDomEntry.channels40MHz = getChannelListStrArray(channelList40MHz);
                            regDomEntry.channels80MHz = getChannelListStrArray(channelList80MHz);

                            RegDomains.Add(regDomEntry);
                            channelList20MHz.Clear();
                            channelList40MHz.Clear();
                            channelList80MHz.Clear();
                        }
                        // The byte after the 0xFF marker is consumed without being read.
                        parseState = rdConfigParseState.GetFF;
                    }
                    else
                    {
                        channel = configByte;
                        parseState = rdConfigParseState.GetChannelHighByte;
                    }
                    break;
                case rdConfigParseState.GetChannelHighByte:
                    // Adds the high byte: bytes 0x24 then 0x00 give 36, and 0x01 then 0x01 give
                    // 257.
                    channel += (configByte << 8);

                    switch (bandwidthName)
                    {
                    case "BW20":
                        channelList20MHz.Add(channel);
                        break;
                    case "BW40":
                        channelList40MHz.Add(channel);
                        break;
                    case "BW80":
                        channelList80MHz.Add(channel);
                        break;
                    }
                    parseState = rdConfigParseState.GetChannelLowByte;
                    break;
                case rdConfigParseState.GetFF:
                    // Once a BW80 block ends, the next bytes start a new domain; after any other
                    // block, the next bytes are another bandwidth name.
                    if (bandwidthName == "BW80")
                    {
                        parseState = rdConfigParseState.GetDomainName;
                    }
                    else
                    {
                        parseState = rdConfigParseState.GetBWName;
                    }
                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// XORs the file as little-endian 16-bit words, starting after the two checksum bytes, then
        /// inverts all 16 bits. For example, words 0x0001 and 0x0010 XOR to 0x0011, and 0xFFFF ^
        /// 0x0011 gives 0xFFEE.
        /// </summary>
        private UInt16 calcChecksum(byte[] configFile)
        {
            ushort checksum = 0;
            // Reads two bytes per step, so the file length must be even; an odd length makes
            // configFile[ii+1] throw IndexOutOfRangeException, which initRegDomainControl catches
            // and logs.
            for(int ii = 2; ii<configFile.Length; ii += 2)
            {
                ushort configWord = configFile[ii];
                configWord += (ushort)(configFile[ii+1] << 8);
                checksum ^= configWord;
            }
            UInt16 cs = (UInt16)(0xFFFF ^ (checksum & 0xFFFF));
            return cs;
        }

        /// <summary>
        /// Turns channel numbers into decimal strings in the same order. An empty list gives an
        /// empty array, which LoadRegDomainHtModeTx takes to mean that bandwidth has no modes.
        /// </summary>
        private String[] getChannelListStrArray(List<Int32> channels)
        {
            String[] channelStrArray = new String[channels.Count];
            int ii = 0;
            foreach (Int32 channel in channels)
            {
                channelStrArray[ii] = channel.ToString();
                ii++;
            }
            return channelStrArray;
        }

        /// <summary>
        /// In restricted mode, the power-control, HT-mode and channel lists are rebuilt from the
        /// new domain. In unrestricted mode, the full enum and channel-table lists come back.
        /// Either way, the chosen name is saved for the next start.
        /// </summary>
        private void cbRegDomain_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectedItemStr = "";
            if (cbRegDomain.SelectedItem != null)
            {
                selectedItemStr = cbRegDomain.SelectedItem.ToString();
            }
            RegDomainEnabled = selectedItemStr.ToUpper().Contains("UNRESTRICTED") ? false : true; 
            if (RegDomainEnabled)
            {
                LoadRegDomainTxPowerControl(ref this.cmbTPCM);
                LoadRegDomainHtModeTx(ref this.cmbHTMode, 1);
                LoadRegDomainTxChannels(ref this.cmbChannel);
                LoadRegDomainTxChannels(ref this.cmbChannel2);
            }
            else
            {
                #region regDomain default channel bonding settings
                // Rows 2, 3, 4 and 6 of column 1 are the cells AddTxControlProperties first used
                // for these controls; the new combos take the place of the earlier ones.
                txControlProperties.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                grdTxControlProperties.Children.Remove(cmbChannel);
                cmbChannel = ControlFactory.GetQComboBox(txControlProperties.Channel);
                ControlFactory.AddControlInGrid(cmbChannel, grdTxControlProperties, 2, 1);
                cmbChannel.SelectedIndex = 0;

                txControlProperties.Channel2.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                grdTxControlProperties.Children.Remove(cmbChannel2);
                cmbChannel2 = ControlFactory.GetQComboBox(txControlProperties.Channel2);
                ControlFactory.AddControlInGrid(cmbChannel2, grdTxControlProperties, 3, 1);
                cmbChannel2.SelectedIndex = 0;

                txControlProperties.TxPowerControl.SetComboBoxDataContext<Constants.TxPowerMode>();
                grdTxControlProperties.Children.Remove(cmbTPCM);
                cmbTPCM = ControlFactory.GetQComboBox(txControlProperties.TxPowerControl);
                ControlFactory.AddControlInGrid(cmbTPCM, grdTxControlProperties, 4, 1);
                cmbTPCM.SelectedIndex = 0;

                txControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode>();
                // The handler is moved from the old HT combo to the new one only after
                // SelectedIndex is set, so the initial selection does not trigger a channel
                // reload.
                cmbHTMode.SelectionChanged -= new SelectionChangedEventHandler(cbHTMode_SelectedIndexChanged);
                grdTxControlProperties.Children.Remove(cmbHTMode);
                cmbHTMode = ControlFactory.GetQComboBox(txControlProperties.HTMode);
                ControlFactory.AddControlInGrid(cmbHTMode, grdTxControlProperties, 6, 1);
                cmbHTMode.SelectedIndex = 0;
                cmbHTMode.SelectionChanged += new SelectionChangedEventHandler(cbHTMode_SelectedIndexChanged);

                #endregion
            }
            // Saved even when nothing is selected, in which case the stored name is "".
            saveRegDomainSetting(selectedItemStr);
        }

        /// <summary>
        /// Only in restricted mode do HT-mode changes reload both channel combos, so that the
        /// channel lists match the bandwidth of the new mode.
        /// </summary>
        private void cbHTMode_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (RegDomainEnabled)
            {
                LoadRegDomainTxChannels(ref this.cmbChannel);
                LoadRegDomainTxChannels(ref this.cmbChannel2);
            }
        }

        /// <summary>
        /// Finds the entry whose name equals the selected reg domain and binds the list for the
        /// current HT mode to cmbTxCh. When no entry matches, the placeholder keeps an empty name
        /// and the combo is left untouched.
        /// </summary>
        private void LoadRegDomainTxChannels(ref ComboBox cmbTxCh)
        {
            RegDomainEntry regDom;
            String selectedHTMode = "";
            if (cmbHTMode.SelectedItem != null)
            {
                selectedHTMode = cmbHTMode.SelectedItem.ToString();
            }
            regDom.regDomain = "";
            regDom.channels20MHz = new String[1];
            regDom.channels40MHz = new String[1];
            regDom.channels80MHz = new String[1];
            foreach (var _regDom in RegDomains)
            {
                if (_regDom.regDomain == (string) cbRegDomain.SelectedItem)
                {
                    regDom = _regDom;
                    break;
                }
            }
            if (regDom.regDomain != "")
            {
                ArrList_ComboBox.Clear();

                // This is a substring check, so "HT40+", "HT40-", "VHT40+" and "VHT40-" all pick
                // the 40 MHz list.
                if (selectedHTMode.Contains("HT40"))
                {
                    foreach (String channelStr in regDom.channels40MHz)
                    {
                        // Each channel is paired with its Constants.channelNumbers value. A
                        // channel from the file that is missing from that table makes the indexer
                        // throw KeyNotFoundException.
                        String channelFreq = Constants.channelNumbers[Convert.ToInt32(channelStr)].ToString();
                        ArrList_ComboBox.Add(new CFtmDataPair(channelStr, channelFreq));
                    }
                }
                else
                if (selectedHTMode.Contains("HT80") || selectedHTMode.Contains("BW80p80"))
                {
                    foreach (String channelStr in regDom.channels80MHz)
                    {
                        String channelFreq = Constants.channelNumbers[Convert.ToInt32(channelStr)].ToString();
                        ArrList_ComboBox.Add(new CFtmDataPair(channelStr, channelFreq));
                    }
                }
                else
                {
                    foreach (String channelStr in regDom.channels20MHz)
                    {
                        // An entry is skipped when three things hold together: its text contains
                        // "2484", the HT mode name lacks "CCK" in any letter case, and the domain
                        // name contains "JAPAN" in any letter case. With a CCK mode the entry
                        // stays.
                        if ((channelStr.Contains("2484") && (selectedHTMode.ToUpper().Contains("CCK") == false))
                            && (cbRegDomain.SelectedItem.ToString().ToUpper().Contains("JAPAN")))
                        {
                            continue;
                        }
                        String channelFreq = Constants.channelNumbers[Convert.ToInt32(channelStr)].ToString();
                        ArrList_ComboBox.Add(new CFtmDataPair(channelStr, channelFreq));
                    }
                }
                ControlFactory.ComboDataBind(cmbTxCh, ArrList_ComboBox);
                // An empty list, for example a domain with no 40 MHz channels while an HT40 mode
                // is selected, leaves the combo with no selection and blank text.
                if (Count() > 0)
                {
                    cmbTxCh.SelectedIndex = 0;
                }
                else
                {
                    cmbTxCh.Text = "";
                }
            }
        }

        /// <summary>
        /// Restricted mode replaces the enum list with three fixed entries whose values "2", "3"
        /// and "5" are among the strings tx_Control_Click tests to choose its power parameters. The
        /// first entry is selected.
        /// </summary>
        private void LoadRegDomainTxPowerControl(ref ComboBox cmbTxPowerControl)
        {
            ArrayList ArrList = new ArrayList();
            ArrList.Clear();
            ArrList.Add(new CFtmDataPair("TxPowerAuto", "2"));
            ArrList.Add(new CFtmDataPair("TxPowerForce_CLPC", "3"));
            ArrList.Add(new CFtmDataPair("TxPowerForce_OLPC", "5"));
            ControlFactory.ComboDataBind(cmbTxPowerControl, ArrList);
            cmbTxPowerControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists only the HT modes whose bandwidth has channels in the selected domain. When no
        /// entry matches, the placeholder arrays have length 1, so every group is listed.
        /// </summary>
        private void LoadRegDomainHtModeTx(ref ComboBox cmbHtMode, int guiIdx)
        {
            RegDomainEntry regDom;

            regDom.regDomain = "";
            regDom.channels20MHz = new String[1];
            regDom.channels40MHz = new String[1];
            regDom.channels80MHz = new String[1];
            foreach (var _regDom in RegDomains)
            {
                if (_regDom.regDomain == (string)cbRegDomain.SelectedItem)
                {
                    regDom = _regDom;
                    break;
                }
            }

            ArrayList ArrList = new ArrayList();

            // A domain whose BW20 block has no channels gets no 20 MHz modes; in that case the
            // first item offered is an HT40 mode.
            if (regDom.channels20MHz.Length > 0)
            {
                ArrList.Add(new CFtmDataPair("No HT", "0"));
                ArrList.Add(new CFtmDataPair("HT20", "1"));
                ArrList.Add(new CFtmDataPair("CCK", "4"));
                ArrList.Add(new CFtmDataPair("VHT20", "5"));
            }
            if (regDom.channels40MHz.Length > 0)
            {
                ArrList.Add(new CFtmDataPair("HT40+", "2"));
                ArrList.Add(new CFtmDataPair("HT40-", "3"));
                ArrList.Add(new CFtmDataPair("VHT40+", "6"));
                ArrList.Add(new CFtmDataPair("VHT40-", "7"));
            }
            if (regDom.channels80MHz.Length > 0)
            {
                ArrList.Add(new CFtmDataPair("VHT80_0", "8"));
                ArrList.Add(new CFtmDataPair("VHT80_1", "9"));
                ArrList.Add(new CFtmDataPair("VHT80_2", "10"));
                ArrList.Add(new CFtmDataPair("VHT80_3", "11"));
                ArrList.Add(new CFtmDataPair("BW80p80", "12"));
            }

            // Bind data ...
            ControlFactory.ComboDataBind(cmbHtMode, ArrList);
            cmbHtMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the grid values into txControlProperties, then fills fixed slots of a 30-entry
        /// command array: the create header, channels, modes, power parameters, rate, the other
        /// settings and flags, with the completion in slot 25. It then logs every slot and reports
        /// success when AddTLVComplete returns 1.
        /// </summary>
        private void tx_Control_Click(object sender, RoutedEventArgs e)
        {
            byte checkStatus = 0;
            try
            {
                String[] COMMAND = new String[30];
                String bwStr;
                int wlanMode_final;

                // Every slot starts as an empty string, so slots that are never filled are still
                // logged, as blank messages.
                for (int i = 0; i < COMMAND.Length; i++)
                {
                    COMMAND[i] = String.Empty;
                }

                // Bit masks that are ORed into flags when the matching check box is on. flags
                // already starts with the bits of 0x18 set.
                uint STBC = 0x00000001;
                uint FEC_CODING = 0x00000002;
                uint CL = 0x00000080;
                uint DPD = 0x00000004;
                uint flags = 0x00000018;
                int rate_index;

                // A selected value that is not numeric makes Convert.ToInt32 throw
                // FormatException, which the last catch logs as a failure.
                rate_index = Convert.ToInt32(cmbDataRate.SelectedValue);
                // A rate value from 1200 is brought back into range with bandwidth "0"; from 1100
                // to 1199 it gets "50"; from 1000 to 1099 it gets "51". For example, 1105 becomes
                // rate index 5 with bandwidth "50", and exactly 1200 gives index 0 with "0".
                if (rate_index >= 1200)
                {
                    rate_index = rate_index - 1200;
                    bwStr = "0";
                }
                else
                {
                    if (rate_index >= 1100)
                    {
                        rate_index = rate_index - 1100;
                        bwStr = "50";
                    }
                    else
                    {
                        if (rate_index >= 1000)
                        {
                            rate_index = rate_index - 1000;
                            bwStr = "51";
                        }
                        else
                        {
                            bwStr = "0";
                        }
                    }
                    
                }
                string type = cmbHTMode.SelectedValue.ToString();
                Constants.HTMode enumtype;
                // TryParse accepts either an enum member name or its numeric text. When parsing
                // fails, enumtype keeps the enum's zero value and still goes through the switch.
                Enum.TryParse<Constants.HTMode>(type, out enumtype);
                // The DSRC and 5/10 variants fold onto a base mode: the DSRC and No_HT_5/10 names
                // become 0, HT20_5/10 become 1, and CCK_5/10 become 4. Any other mode is sent as
                // its own numeric enum value.
                switch(enumtype){
                    case Constants.HTMode.DSRC5:
                    case Constants.HTMode.DSRC10:
                    case Constants.HTMode.DSRC20:
                    case Constants.HTMode.No_HT_5:
                    case Constants.HTMode.No_HT_10:
                        wlanMode_final = 0;
                        break;
                    case Constants.HTMode.HT20_5:
                    case Constants.HTMode.HT20_10:
                        wlanMode_final = 1;
                        break;
                    case Constants.HTMode.CCK_5:
                    case Constants.HTMode.CCK_10:
                        wlanMode_final = 4;
                        break;
                    default:
                        wlanMode_final = (int)enumtype;
                        break;
                }
                
                string Chipset = RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.Chipset;
                // The grid values are copied in before the command is built, so the flag tests
                // below see the current check box states. IsChecked gives "True" or "False", or ""
                // when it is null.
                txControlProperties.TxPower = this.txbTxPower.Text;
                txControlProperties.DutyCycle = this.txbDutyCycle.Text;
                txControlProperties.NumPackets = this.txbNumPackets.Text;
                txControlProperties.AIFSN = this.txbAIFSN.Text;
                txControlProperties.PacketSize = this.txbPacketSize.Text;
                txControlProperties.Aggregate = this.txbAggregate.Text;
                txControlProperties.GainIndex = this.txbGain_Index.Text;
                txControlProperties.DACGain = this.txbDAC_Gain.Text;
                txControlProperties.PACFG = this.txbPA_CFG.Text;
                txControlProperties.DPDMode = this.chkDPDMode.IsChecked.ToString();
                txControlProperties.STBC = this.chkSTBC.IsChecked.ToString();
                txControlProperties.LDPC = this.chkLDPC.IsChecked.ToString();
                txControlProperties.HeavyClip = this.chkHeavyClip.IsChecked.ToString();

                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVCreate(1, ref COMMAND[0]);
                // Both lookups run every time, but the second channel is sent only for BW80p80. A
                // lookup that finds no match passes null as the parameter value.
                string intChannelID = Tx_manual_select.FindKey<int, int>(Constants.channelNumbers, txControlProperties.Channel.ToString());
                string intChannel2ID = Tx_manual_select.FindKey<int, int>(Constants.channelNumbers, txControlProperties.Channel2.ToString());
                WlanCommand.AddTLVParam("channel", intChannelID, ref COMMAND[1]);
                // This compares the HT combo's displayed text exactly, so only the "BW80p80" item
                // adds channel2 in slot 2.
                if (cmbHTMode.Text == "BW80p80")
                {
                    RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("channel2", intChannel2ID, ref COMMAND[2]);
                }
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("txMode", txControlProperties.TxMode.ToString(), ref COMMAND[3]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("wlanMode", wlanMode_final.ToString(), ref COMMAND[4]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("bandwidth", bwStr, ref COMMAND[5]);
                // The power-control value picks the power parameters. "3", "4" and "5" send
                // txPower0 with tpcm "0". "2" sends only tpcm "2". "0" and "6" send tpcm "4" with
                // the gain index and DAC gain. Any other value adds no power parameters.
                if (txControlProperties.TxPowerControl.ToString() == "3" || txControlProperties.TxPowerControl.ToString() == "4" || txControlProperties.TxPowerControl.ToString() == "5")
                {
                    RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("txPower0", txControlProperties.TxPower, ref COMMAND[6]);
                    RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("tpcm", "0", ref COMMAND[7]);
                }
                else
                {
                    if (txControlProperties.TxPowerControl.ToString() == "2")
                    {
                        RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("tpcm", "2", ref COMMAND[6]);  // hardcode for new 8916 FW
                    }
                    else
                    { 
                        if (txControlProperties.TxPowerControl.ToString() == "0" || txControlProperties.TxPowerControl.ToString() == "6")
                        {
                            RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("tpcm", "4", ref COMMAND[6]);  // hardcode for new 8916 FW
                            RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("gainIdx", this.txbGain_Index.Text, ref COMMAND[6]);
                            RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("dacGain", this.txbDAC_Gain.Text, ref COMMAND[6]);
                            // paConfig goes into slot 7 only for the five chipset strings listed;
                            // for every other chipset the PA config text box is not sent.
                            if ((Chipset == "QC6174") || (Chipset == "QC9900") || (Chipset == "QC9984") || (Chipset == "QC9886") || (Chipset == "IPQ4019"))
                            {
                                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("paConfig", this.txbPA_CFG.Text, ref COMMAND[7]);
                            }
                        }
                    }
                }
                // Sent after the rate offset has been removed; for example, a selected value of
                // 1105 goes out as "5".
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("rateBitIndex0", rate_index.ToString(), ref COMMAND[8]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("enANI", txControlProperties.ANI.ToString(), ref COMMAND[9]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("scramblerOff", txControlProperties.Scrambler.ToString(), ref COMMAND[10]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("aifsn", this.txbAIFSN.Text, ref COMMAND[11]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("agg", this.txbAggregate.Text, ref COMMAND[12]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("dutyCycle", this.txbDutyCycle.Text, ref COMMAND[13]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("pktLen0", this.txbPacketSize.Text, ref COMMAND[14]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("antenna", txControlProperties.Antenna.ToString(), ref COMMAND[15]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("txChain0", txControlProperties.TXChain.ToString(), ref COMMAND[16]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("broadcast", txControlProperties.Broadcast.ToString(), ref COMMAND[17]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("shortGuard", txControlProperties.ShortGuard.ToString(), ref COMMAND[18]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("numPackets", txControlProperties.NumPackets.ToString(), ref COMMAND[19]);
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("txPattern", txControlProperties.TxPattern.ToString(), ref COMMAND[20]);
                // The flags are combined and then sent in decimal. For example, with DPD and LDPC
                // checked, 0x18 | 0x04 | 0x02 = 0x1E, which goes out as "30".
                if (txControlProperties.DPDMode == "True")
                {
                    flags = flags | DPD;
                }
                if (txControlProperties.STBC == "True")
                {
                    flags = flags | STBC;
                }
                if (txControlProperties.LDPC == "True")
                {
                    flags = flags | FEC_CODING;
                }
                if (txControlProperties.HeavyClip == "True")
                {
                    flags = flags | CL;
                }
                
                RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVParam("flags", flags.ToString(), ref COMMAND[21]);
                // The completion goes into slot 25, so slots 22 to 24 and 26 to 29 stay empty. The
                // returned status decides which result message is logged.
                checkStatus = RALNOZA.QRCT.Technologies.WLAN.Controls.Common.WlanCommand.AddTLVComplete(ref COMMAND[25]);

                // All 30 slots are logged in order, one message each, whether filled or not.
                foreach (String packet in COMMAND)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", packet);
                }

                if (checkStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                {
                    // The failure text uses the button's Tag, so btnTxControl must have a Tag set,
                    // or ToString throws inside this branch.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException wlanTestInput)
            {
                // Input errors get their own message appended after the button's Tag name.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "() : " + wlanTestInput.Message);
            }
            catch (Exception exc)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                // The exception's own message is logged as well, but only when its Source equals
                // the one library name tested here; for other sources only the generic failure
                // line is logged.
                if (exc.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exc.Message);
                }

            }
        }
    }
}
