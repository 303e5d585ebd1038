/*
 * Builds a WPF panel of WLAN transmit settings and restores the last-used choices from the current
 * user's registry. On a button click it turns those choices into unsigned integers and passes them
 * to the target access point's transmit call. The constructor has to run in order: the channel
 * list is prepared, AddTxControlProperties creates each combo box and text box in one grid column
 * and keeps them in fields, and only then can getTxSelection write saved values into them. Combo
 * boxes are backed by view models held in txControlProperties, and text boxes bind to its named
 * properties. After a transmit call that does not throw, saveTxSelection writes the settings back,
 * and results are reported through the optional log delegate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Helpers;
using Microsoft.Win32;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    public partial class Tx_legacy : UserControl
    {
        /// <summary>
        /// Receiver for log messages, set from outside through LogMessageDelegate; while it is
        /// null, InitiateMessageSend silently drops every message.
        /// </summary>
        Delegate logMessageDelegate = null;
        #region Combo Box Controls
        /// <summary>
        /// These fields stay null until AddTxControlProperties creates the controls, so no code may
        /// read them before that call has run.
        /// </summary>
        ComboBox cmbChannel = null, cmbTXMode = null, cmbHTMode = null, cmbAntiNoise = null,
        cmbDataRate = null, cmbAntenna = null, cmbTxChain = null, cmbShortGuard = null, cmbScramblerOff = null,
        cmbChip = null, cmbTPCM = null, cmbTxPattern = null;
        #endregion
        #region Text Box controls
        /// <summary>
        /// The click handler reads these text boxes' Text directly, while saveTxSelection reads the
        /// bound properties on txControlProperties instead.
        /// </summary>
        TextBox txbTxPower = null, txbDutyCycle = null, txbNumPackets = null, txbAIFSN = null, txbPacketSize = null;
        #endregion
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that getTxSelection reads and saveTxSelection writes, so
        /// the saved settings are per Windows user.
        /// </summary>
        const string WlanTxRegKey = "Software\\Talvavan\\QRCT\\WLANTX";
        /// <summary>
        /// Write-only. It can only be set after the constructor returns, so any error that
        /// getTxSelection logs during construction goes nowhere.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Handles the Control Click for the WLAN Control
        /// </summary>
        private void tx_Control_Click(object sender, RoutedEventArgs e)
        {
            // Set to 1 only when the transmit call returns without throwing.
            byte status = 0;
            try
            {
                string sentLine = string.Empty;
                string rxLine = string.Empty;
                // FindKey maps the selected channel's text back to its dictionary key. If nothing
                // matches it returns null, and Convert.ToUInt32 turns a null string into 0.
                uint channel = Convert.ToUInt32((FindKey(Constants.channelNumbers, txControlProperties.Channel.ToString())));
                uint txMode = Convert.ToUInt32(txControlProperties.TxMode.ToString());
                uint dataRate = Convert.ToUInt32(txControlProperties.DataRate.ToString());
                // Free-text values like this one throw FormatException for non-numeric text and
                // OverflowException for negative or too-large numbers; the general catch below
                // logs either as a failure.
                uint powerCtl = Convert.ToUInt32(txbTxPower.Text);
                uint antenna = Convert.ToUInt32(txControlProperties.Antenna.ToString());
                uint antiNoise = Convert.ToUInt32(txControlProperties.ANI.ToString());
                uint scramblerOff = Convert.ToUInt32(txControlProperties.Scrambler.ToString());
                uint aifsn = Convert.ToUInt32(txbAIFSN.Text);
                uint length = Convert.ToUInt32(txbPacketSize.Text);
                uint pattern = Convert.ToUInt32(txControlProperties.TxPattern.ToString());
                uint shortGuard = Convert.ToUInt32(txControlProperties.ShortGuard.ToString());
                uint iterationCount = Convert.ToUInt32(txbNumPackets.Text);
                uint htType = Convert.ToUInt32(txControlProperties.HTMode.ToString());
                uint powerCtlMode = Convert.ToUInt32(txControlProperties.TxPowerControl.ToString());
                uint TxChain = Convert.ToUInt32(txControlProperties.TXChain.ToString());
                // Only the exact chip text "AR6004" takes the call that carries TxChain. Every
                // other chip goes to TxPritebex_V4, which gets no chain argument.
                if (cmbChip.Text == "AR6004")
                    TargetFactory.Target.AccessPoint.TxPritebex(txMode, channel, dataRate, powerCtl, antenna,
                        antiNoise, scramblerOff, aifsn, length, pattern, shortGuard, iterationCount, htType, powerCtlMode, TxChain);
                else
                    TargetFactory.Target.AccessPoint.TxPritebex_V4(txMode, channel, dataRate, powerCtl, antenna,
                        antiNoise, scramblerOff, aifsn, length, pattern, shortGuard, iterationCount, htType, powerCtlMode);
                // Reached only when the target call returned; any exception skips the registry
                // save and the log lines below and goes straight to a catch.
                status = 1;

                // Saving happens after the hardware call, so settings are persisted only for a
                // call that did not throw.
                saveTxSelection();
                // sentLine and rxLine are still empty at this point, so these log entries carry
                // only their prefixes.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentLine);
                if (status == 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rxLine);
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
            }
            catch (WLANTestInputException ex)
            {
                // Input errors are logged together with their message, naming the operation
                // through the button's Tag text.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "() : " + ex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions log only a generic failure; the exception text is added only
                // when its Source is "QMSL_CommandCenter".
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnTxControl.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", (ex.Message));
            }
        }

        #region Variables

        /// <summary>
        /// Created by a field initializer, so it exists before the constructor body runs; it owns
        /// the view models and bound values that the controls, the click handler and the registry
        /// save all share.
        /// </summary>
        TxControlProperties txControlProperties = new TxControlProperties();

        #endregion

        #region Constructor /destructor

        /// <summary>
        /// The order matters: channel data must exist before the channel combo is filled, and the
        /// controls must exist before saved values are written into them.
        /// </summary>
        public Tx_legacy()
        {
            InitializeComponent();
            Constants.initChannelList();
            AddTxControlProperties();
            getTxSelection();
        }
        #endregion
        #region Member functions

        /// <summary>
        /// Linear search that returns the text of the first key whose value's ToString equals val,
        /// or null when there is no match or the dictionary is empty. For example, if an entry with
        /// key 6 has a value whose text is "2437", FindKey(dict, "2437") returns "6".
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {

            foreach (KeyValuePair<Key, Value> entry in Datasource)
            {
                if (entry.Value.ToString() == val)
                    return entry.Key.ToString();
            }
            // No match. Callers get null, not an exception.
            return null;
        }

        /// <summary>
        /// Packs the three arguments into an array and calls the delegate by late binding, so the
        /// delegate must take parameters compatible with (ControlArea, string, object) or
        /// DynamicInvoke throws.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] valueArray = { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(valueArray);
        }

        /// <summary>
        /// Restores saved choices into the controls, skipping any value that is absent. Stored
        /// values are strings, so index and value fields are parsed with Convert.ToInt32.
        /// </summary>
        private void getTxSelection()
        {
            // Opened read-only. If the subkey does not exist yet, for example on first use,
            // nothing is restored and the controls keep their defaults.
            RegistryKey Rk_WlanTx = Registry.CurrentUser.OpenSubKey(WlanTxRegKey);
            if (Rk_WlanTx != null)
            {
                try
                {
                    if (Rk_WlanTx.GetValue("Channel") != null)
                        cmbChannel.Text = (string)Rk_WlanTx.GetValue("Channel");
                    if (Rk_WlanTx.GetValue("TXMode") != null)
                        cmbTXMode.SelectedValue = Convert.ToInt32(Rk_WlanTx.GetValue("TXMode"));
                    if (Rk_WlanTx.GetValue("HTMode") != null)
                        cmbHTMode.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("HTMode"));
                    if (Rk_WlanTx.GetValue("AntiNoise") != null)
                        cmbAntiNoise.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("AntiNoise"));
                    if (Rk_WlanTx.GetValue("Antenna") != null)
                        cmbAntenna.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("Antenna"));
                    if (Rk_WlanTx.GetValue("TxChain") != null)
                        cmbTxChain.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("TxChain"))-1;
                    if (Rk_WlanTx.GetValue("NumPackets") != null)
                        txbNumPackets.Text = (string)Rk_WlanTx.GetValue("NumPackets");
                    if (Rk_WlanTx.GetValue("PacketSize") != null)
                        txbPacketSize.Text = (string)Rk_WlanTx.GetValue("PacketSize");
                    if (Rk_WlanTx.GetValue("DutyCycle") != null)
                        txbDutyCycle.Text = (string)Rk_WlanTx.GetValue("DutyCycle");
                    if (Rk_WlanTx.GetValue("TxPower") != null)
                        txbTxPower.Text = (string)Rk_WlanTx.GetValue("TxPower");
                    if (Rk_WlanTx.GetValue("ShortGuard") != null)
                        cmbShortGuard.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("ShortGuard"));
                    if (Rk_WlanTx.GetValue("ScramblerOff") != null)
                        cmbScramblerOff.SelectedIndex = Convert.ToInt32(Rk_WlanTx.GetValue("ScramblerOff"));
                    if (Rk_WlanTx.GetValue("AIFSN") != null)
                        txbAIFSN.Text = (string)Rk_WlanTx.GetValue("AIFSN");
                    // TPCM and DataRate are matched by SelectedValue as strings, TXMode by
                    // SelectedValue as an int, and the remaining combos by position.
                    if (Rk_WlanTx.GetValue("TPCM") != null)
                        cmbTPCM.SelectedValue = (string)Rk_WlanTx.GetValue("TPCM");
                    if (Rk_WlanTx.GetValue("DataRate") != null)
                        cmbDataRate.SelectedValue = (string)Rk_WlanTx.GetValue("DataRate");
                }
                catch (Exception exe)
                {
                    // One exception, for example a cast of a non-string value, stops all the reads
                    // after it; the values before it stay applied.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", exe.Message);
                }
                // Closed outside the try, so the handle is released even after a failed read.
                Rk_WlanTx.Close();
            }
        }
        /// <summary>
        /// Writes every setting as a string value. Aggregate and Broadcast are written here, but
        /// getTxSelection does not read them back.
        /// </summary>
        private void saveTxSelection()
        {

            // Asked for read/write access so that SetValue below can write to an existing key.
            RegistryKey Rk_WlanTx = Registry.CurrentUser.OpenSubKey(WlanTxRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            // if key doesn't exist, create
            if (Rk_WlanTx == null)
            {
                // CreateSubKey creates any missing parent keys along the path and opens the new
                // key for writing.
                Rk_WlanTx = Registry.CurrentUser.CreateSubKey(WlanTxRegKey);
            }
            /* Save Reg key */
            if (Rk_WlanTx != null)
            {
                // The channel is saved as its dictionary key, which getTxSelection later puts into
                // the channel combo's Text.
                string val = FindKey(Constants.channelNumbers, txControlProperties.Channel.ToString());
                Rk_WlanTx.SetValue("Channel", val);
                Rk_WlanTx.SetValue("TXMode", txControlProperties.TxMode.ToString());
                Rk_WlanTx.SetValue("HTMode", txControlProperties.HTMode.ToString());
                Rk_WlanTx.SetValue("AntiNoise", txControlProperties.ANI.ToString());
                Rk_WlanTx.SetValue("DataRate", txControlProperties.DataRate.ToString());
                Rk_WlanTx.SetValue("Antenna", txControlProperties.Antenna.ToString());
                Rk_WlanTx.SetValue("TxChain", txControlProperties.TXChain.ToString());
                Rk_WlanTx.SetValue("TxPower", txControlProperties.TxPower.ToString());
                Rk_WlanTx.SetValue("ScramblerOff", txControlProperties.Scrambler.ToString());
                Rk_WlanTx.SetValue("ShortGuard", txControlProperties.ShortGuard.ToString());
                Rk_WlanTx.SetValue("AIFSN", txControlProperties.AIFSN.ToString());
                Rk_WlanTx.SetValue("DutyCycle", txControlProperties.DutyCycle.ToString());
                Rk_WlanTx.SetValue("Aggregate", txControlProperties.Aggregate.ToString());
                Rk_WlanTx.SetValue("PacketSize", txControlProperties.PacketSize.ToString());
                Rk_WlanTx.SetValue("NumPackets", txControlProperties.NumPackets.ToString());
                Rk_WlanTx.SetValue("Broadcast", txControlProperties.Broadcast.ToString());
                Rk_WlanTx.SetValue("TPCM", txControlProperties.TxPowerControl.ToString());
                Rk_WlanTx.Close();
            }
        }
        #endregion
        #region AddTxControlProperties
        /// <summary>
        /// Creates the setting controls into a new auto-width column, one row per switch index.
        /// Each combo gets a fresh view model on txControlProperties, and each text box is bound to
        /// a property of txControlProperties.
        /// </summary>
        private void AddTxControlProperties()
        {
            this.grdTxControlProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            // Position of the column just added. For example, if the grid already had one column,
            // the count becomes 2 and every control goes into column 1.
            int colunmIndex = (this.grdTxControlProperties.ColumnDefinitions.Count - 1);
            // The loop runs to 20, but the switch only handles 0 to 16, so indexes 17 to 20 add
            // nothing. The index doubles as the grid row.
            for (int index = 0; index <= 20; index++)
            {
                switch (index)
                {
                    case 0:
                        txControlProperties.Chip = new QComboBoxViewModel();
                        txControlProperties.Chip.SetComboBoxDataContext<Constants.Legacy_Chipsets>();
                        // The created combo is kept in a field because the click handler and
                        // getTxSelection reach it through that field.
                        cmbChip = ControlFactory.GetQComboBox(txControlProperties.Chip);
                        ControlFactory.AddControlInGrid(cmbChip, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 1:
                        txControlProperties.TxMode = new QComboBoxViewModel();
                        txControlProperties.TxMode.SetComboBoxDataContext<Constants.TxMode>();
                        cmbTXMode = ControlFactory.GetQComboBox(txControlProperties.TxMode);
                        ControlFactory.AddControlInGrid(cmbTXMode, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 2:
                        txControlProperties.Channel = new QComboBoxViewModel();
                        // Filled from the channelNumbers dictionary, which the constructor fills
                        // through Constants.initChannelList before this method runs.
                        txControlProperties.Channel.SetComboBoxDataContext(Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(txControlProperties.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 3:
                        txControlProperties.TxPowerControl = new QComboBoxViewModel();
                        txControlProperties.TxPowerControl.SetComboBoxDataContext<Constants.TxPowerControl_legacy>();
                        cmbTPCM = ControlFactory.GetQComboBox(txControlProperties.TxPowerControl);
                        ControlFactory.AddControlInGrid(cmbTPCM, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 4:
                        // Text boxes use a path binding to a named property on
                        // txControlProperties, which saveTxSelection later reads back.
                        System.Windows.Data.Binding txPower = new System.Windows.Data.Binding("TxPower");
                        txPower.Source = txControlProperties;
                        txbTxPower = ControlFactory.GetQTextBox(string.Empty, txPower);
                        ControlFactory.AddControlInGrid(txbTxPower, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 5:
                        txControlProperties.HTMode = new QComboBoxViewModel();
                        txControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode_Basic>();
                        cmbHTMode = ControlFactory.GetQComboBox(txControlProperties.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 6:
                        txControlProperties.DataRate = new QComboBoxViewModel();
                        txControlProperties.DataRate.SetComboBoxDataContext<Constants.WLAN_DataRate>();
                        cmbDataRate = ControlFactory.GetQComboBox(txControlProperties.DataRate);
                        ControlFactory.AddControlInGrid(cmbDataRate, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 7:
                        txControlProperties.ShortGuard = new QComboBoxViewModel();
                        txControlProperties.ShortGuard.SetComboBoxDataContext<Constants.ShortGuard>();
                        cmbShortGuard = ControlFactory.GetQComboBox(txControlProperties.ShortGuard);
                        ControlFactory.AddControlInGrid(cmbShortGuard, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 8:
                        System.Windows.Data.Binding dutyCycle = new System.Windows.Data.Binding("DutyCycle");
                        dutyCycle.Source = txControlProperties;
                        txbDutyCycle = ControlFactory.GetQTextBox(string.Empty, dutyCycle);
                        ControlFactory.AddControlInGrid(txbDutyCycle, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 9:
                        System.Windows.Data.Binding numPackets = new System.Windows.Data.Binding("NumPackets");
                        numPackets.Source = txControlProperties;
                        txbNumPackets = ControlFactory.GetQTextBox(string.Empty, numPackets);
                        ControlFactory.AddControlInGrid(txbNumPackets, this.grdTxControlProperties, index, colunmIndex);
                        break;

                    case 10:
                        txControlProperties.ANI = new QComboBoxViewModel();
                        txControlProperties.ANI.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(txControlProperties.ANI);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 11:
                        txControlProperties.Scrambler = new QComboBoxViewModel();
                        txControlProperties.Scrambler.SetComboBoxDataContext<Constants.scramblerOFF>();
                        cmbScramblerOff = ControlFactory.GetQComboBox(txControlProperties.Scrambler);
                        ControlFactory.AddControlInGrid(cmbScramblerOff, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 12:
                        System.Windows.Data.Binding aifsn = new System.Windows.Data.Binding("AIFSN");
                        aifsn.Source = txControlProperties;
                        txbAIFSN = ControlFactory.GetQTextBox(string.Empty, aifsn);
                        ControlFactory.AddControlInGrid(txbAIFSN, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 13:
                        System.Windows.Data.Binding packetSize = new System.Windows.Data.Binding("PacketSize");
                        packetSize.Source = txControlProperties;
                        txbPacketSize = ControlFactory.GetQTextBox(string.Empty, packetSize);
                        ControlFactory.AddControlInGrid(txbPacketSize, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 14:
                        txControlProperties.Antenna = new QComboBoxViewModel();
                        txControlProperties.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(txControlProperties.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 15:
                        txControlProperties.TXChain = new QComboBoxViewModel();
                        // The chain mask choices fill this combo; the click handler passes the
                        // selected chain on only for the AR6004 chip.
                        txControlProperties.TXChain.SetComboBoxDataContext<Constants.TWO_CHAINS_MASK>();
                        cmbTxChain = ControlFactory.GetQComboBox(txControlProperties.TXChain);
                        ControlFactory.AddControlInGrid(cmbTxChain, this.grdTxControlProperties, index, colunmIndex);
                        break;
                    case 16:
                        txControlProperties.TxPattern = new QComboBoxViewModel();
                        txControlProperties.TxPattern.SetComboBoxDataContext<Constants.TxPattern>();
                        cmbTxPattern = ControlFactory.GetQComboBox(txControlProperties.TxPattern);
                        ControlFactory.AddControlInGrid(cmbTxPattern, this.grdTxControlProperties, index, colunmIndex);
                        break;
                }
            }
        }

        #endregion
    }
}
