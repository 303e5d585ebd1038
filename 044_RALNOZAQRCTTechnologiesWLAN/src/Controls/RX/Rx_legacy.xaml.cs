/*
 * A WPF panel that builds a column of combo boxes for receive-test settings, fills them back in
 * from the current user's registry, and on a button click sends a receive command to the current
 * target. The constructor builds the grid first and then restores the last saved choices into the
 * new boxes. The click handler reads the choices through the shared RxControlProperties view
 * models, picks one of two target calls from the chip box's text, then saves the choices back and
 * logs through the host's delegate. FindKey maps a channel choice back to its dictionary key, both
 * for the command and for the registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    /// <summary>
    /// Interaction logic for Rx_legacy.xaml
    /// </summary>
    public partial class Rx_legacy : System.Windows.Controls.UserControl
    {

        //Delegate for logging messages at the main window
        private Delegate logMessageDelegate;

        #region Internal Combobox controls

        /// <summary>
        /// Set only by AddRxControlProperties; getRxSelection and the click handler use them, so
        /// they stay null until that method has run.
        /// </summary>
        ComboBox cmbChannel;
        ComboBox cmbRXMode;
        ComboBox cmbHTMode;
        ComboBox cmbAntiNoise;
        ComboBox cmbAntenna;
        ComboBox cmbRxChain;
        ComboBox cmbChip;


        /// <summary>
        /// Relative to HKEY_CURRENT_USER; getRxSelection reads this key and saveRxSelection writes
        /// it.
        /// </summary>
        const string WlanRxRegKey = "Software\\Talvavan\\QRCT\\WLANRX";

        /// <summary>
        /// Holds one view model per combo box; the click handler and saveRxSelection read the
        /// user's choices from here, not from the boxes.
        /// </summary>
        RxControlProperties RxControlProperties = new RxControlProperties();

        #endregion

        #region Public Interface

        /// <summary>
        /// Write-only, and it can only be set after the constructor returns, so messages raised
        /// while the control is being built are dropped.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        public Rx_legacy()
        {
            // Order matters: the grid must exist before boxes are added to it, the channel list
            // must be filled before the Channel box is bound to it, and the boxes must exist
            // before saved values are restored into them.
            InitializeComponent();
            Constants.initChannelList();
            AddRxControlProperties();
            getRxSelection();
        }
        #endregion
        #region Private Methods

        private void rx_Control_Click(object sender, RoutedEventArgs e)
        {
            byte isSuccess = 0;
            try
            {
                string toSend = string.Empty;
                string received = string.Empty;

                // Reverse lookup from the chosen channel to its key in channelNumbers; null if
                // nothing matches.
                string strChan = FindKey(Constants.channelNumbers, RxControlProperties.Channel.ToString());

                UInt32 rxmode = Convert.ToUInt32(RxControlProperties.RxMode.ToString());
                UInt32 anti = Convert.ToUInt32(RxControlProperties.AntiNoise.ToString());
                // If FindKey returned null, Convert.ToUInt32 of a null string gives 0 rather than
                // throwing.
                UInt32 chan = Convert.ToUInt32(strChan);
                UInt32 rxant = Convert.ToUInt32(RxControlProperties.Antenna.ToString());
                UInt32 rxchain = Convert.ToUInt32(RxControlProperties.RxChain.ToString());
                // Chips are told apart by the box's exact text: only "AR6004" takes the first
                // path, and any other text takes the second.
                if (cmbChip.Text == "AR6004")
                {
                    // Chipset is what saveRxSelection writes as the "Chipset" value, so it must be
                    // set before that call.
                    WlanCommand.Chipset = "AR6004";
                    TargetFactory.Target.AccessPoint.RxPritebex(rxmode, anti, chan, rxant, rxchain);
                    
                }
                else 
                {
                    WlanCommand.Chipset = "AR6003/5";
                    // The second call takes 0 as its fourth argument and the antenna as its fifth,
                    // and it gets no receive-chain value.
                    TargetFactory.Target.AccessPoint.RxPritebex_V3(rxmode, anti, chan, 0, rxant);
                }
                isSuccess = 1;

                // Only reached if the target call did not throw, so a failed command leaves the
                // stored choices as they were.
                saveRxSelection();
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + toSend);
                if (isSuccess == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + received);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
                }
            }
            catch (WLANTestInputException ex)
            {
                // Input errors add their message to the failure line; other exceptions log the
                // bare failure line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "() : " + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnRxControl.Tag.ToString() + "()");
                // For other exceptions the message is logged only when the exception came from
                // that command module.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Linear search comparing each value's ToString() with val; returns the key of the first
        /// match in enumeration order, or null if none matches. For example, a value of "6" finds
        /// the entry whose value prints as 6 and returns that entry's key as a string.
        /// </summary>
        public static string FindKey<Key, Value>(Dictionary<Key, Value> Datasource, string val)
        {
            foreach (KeyValuePair<Key, Value> pair in Datasource)
            {
                if (pair.Value.ToString() == val)
                {
                    Key s = pair.Key;
                    return s.ToString();
                }
            }
            return null;
        }

        //Convenient method to invoke the delegate for logging messages
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The three arguments are passed positionally, so the host's delegate must take a
            // ControlArea, a string and an object, in that order; with no delegate set the message
            // is silently dropped.
            object[] parameters = new object[3];
            parameters[0] = controlArea;
            parameters[1] = messageType;
            parameters[2] = suppliedData;
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(parameters);
            }
        }

        private void getRxSelection()
        {
            // Opened read-only; if the key does not exist nothing is restored and the boxes keep
            // their defaults.
            RegistryKey rxRegKey1 = Registry.CurrentUser.OpenSubKey(WlanRxRegKey);
            if (rxRegKey1 != null)
            {
                try
                {
                    // Each value is applied only if present, so a partly filled key restores just
                    // what it has. Chipset and Channel are restored by text; the rest are restored
                    // by index.
                    if (rxRegKey1.GetValue("Chipset") != null)
                        cmbChip.Text = (string)rxRegKey1.GetValue("Chipset");

                    if (rxRegKey1.GetValue("Channel") != null)
                        cmbChannel.Text = (string)rxRegKey1.GetValue("Channel");

                    if (rxRegKey1.GetValue("RXMode") != null)
                        cmbRXMode.SelectedIndex = Convert.ToInt32(rxRegKey1.GetValue("RXMode"));

                    if (rxRegKey1.GetValue("HTMode") != null)
                        cmbHTMode.SelectedIndex = Convert.ToInt32(rxRegKey1.GetValue("HTMode"));

                    if (rxRegKey1.GetValue("AntiNoise") != null)
                        cmbAntiNoise.SelectedIndex = Convert.ToInt32(rxRegKey1.GetValue("AntiNoise"));

                    if (rxRegKey1.GetValue("Antenna") != null)
                        cmbAntenna.SelectedIndex = Convert.ToInt32(rxRegKey1.GetValue("Antenna"));

                    // Stored one higher than the index, so a stored 2 selects index 1.
                    if (rxRegKey1.GetValue("RxChain") != null)
                        cmbRxChain.SelectedIndex = Convert.ToInt32(rxRegKey1.GetValue("RxChain"))-1;

                }
                catch (Exception e)
                {
                    // Any bad value stops the remaining values from being restored; the key is
                    // still closed afterwards.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", e.Message);
                }

                rxRegKey1.Close();

            }
        }

        private void saveRxSelection()
        {
            // Opened writable; if the key is missing it is created, so the first save also makes
            // the key.
            RegistryKey rxRegKey1 = Registry.CurrentUser.OpenSubKey(WlanRxRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (rxRegKey1 == null)
            {
                rxRegKey1 = Registry.CurrentUser.CreateSubKey(WlanRxRegKey);
            }
            if (rxRegKey1 != null)
            {
                rxRegKey1.SetValue("Chipset", WlanCommand.Chipset);
                // Saved as the channel's dictionary key, found the same way as in the click
                // handler, and restored later as the Channel box's text.
                string chan = FindKey(Constants.channelNumbers, RxControlProperties.Channel.ToString());
                rxRegKey1.SetValue("Channel", chan);
                // Written as strings; getRxSelection parses these back with Convert.ToInt32 and
                // uses them as selected indices.
                rxRegKey1.SetValue("RXMode", RxControlProperties.RxMode.ToString());
                rxRegKey1.SetValue("HTMode", RxControlProperties.HTMode.ToString());
                rxRegKey1.SetValue("AntiNoise", RxControlProperties.AntiNoise.ToString());
                rxRegKey1.SetValue("Antenna", RxControlProperties.Antenna.ToString());
                rxRegKey1.SetValue("RxChain", RxControlProperties.RxChain.ToString());
                rxRegKey1.Close();
            }
        }

        private void AddRxControlProperties()
        {
            //Create a column since it does not exist
            grdRxControlProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The column just added is the last one, and every control below is placed in it.
            int selectedColumnNumber = grdRxControlProperties.ColumnDefinitions.Count - 1;

            //Add the headings
            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Properties", ControlFactory.ControlColor.Dark, null, 0.0, System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdRxControlProperties, 0, selectedColumnNumber);
            //Add the values here

            for (int i=0; i<= 12;i++)
            {
                switch (i)
                {
                    case 0:
                        // Each case makes a fresh view model, fills its items from an enum type,
                        // or for Channel from the channel dictionary, then builds a box bound to
                        // it and stores the box in its field.
                        RxControlProperties.Chip = new QComboBoxViewModel();
                        RxControlProperties.Chip.SetComboBoxDataContext<Constants.Legacy_Chipsets>();
                        cmbChip = ControlFactory.GetQComboBox(RxControlProperties.Chip);
                        ControlFactory.AddControlInGrid(cmbChip, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 1:
                        RxControlProperties.RxMode = new QComboBoxViewModel();
                        RxControlProperties.RxMode.SetComboBoxDataContext<Constants.RXMODE>();
                        cmbRXMode = ControlFactory.GetQComboBox(RxControlProperties.RxMode);
                        ControlFactory.AddControlInGrid(cmbRXMode, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 2:
                        RxControlProperties.Channel = new QComboBoxViewModel();
                        RxControlProperties.Channel.SetComboBoxDataContext<int, int>(Constants.channelNumbers);
                        cmbChannel = ControlFactory.GetQComboBox(RxControlProperties.Channel);
                        ControlFactory.AddControlInGrid(cmbChannel, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 3:
                        RxControlProperties.HTMode = new QComboBoxViewModel();
                        RxControlProperties.HTMode.SetComboBoxDataContext<Constants.HTMode_Basic>();
                        cmbHTMode = ControlFactory.GetQComboBox(RxControlProperties.HTMode);
                        ControlFactory.AddControlInGrid(cmbHTMode, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 4:
                        RxControlProperties.AntiNoise = new QComboBoxViewModel();
                        RxControlProperties.AntiNoise.SetComboBoxDataContext<Constants.ENANI>();
                        cmbAntiNoise = ControlFactory.GetQComboBox(RxControlProperties.AntiNoise);
                        ControlFactory.AddControlInGrid(cmbAntiNoise, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 5:
                        RxControlProperties.Antenna = new QComboBoxViewModel();
                        RxControlProperties.Antenna.SetComboBoxDataContext<Constants.ANTENNA>();
                        cmbAntenna = ControlFactory.GetQComboBox(RxControlProperties.Antenna);
                        ControlFactory.AddControlInGrid(cmbAntenna, grdRxControlProperties, i, selectedColumnNumber);
                        break;

                    case 6:
                        RxControlProperties.RxChain = new QComboBoxViewModel();
                        RxControlProperties.RxChain.SetComboBoxDataContext<Constants.TWO_CHAINS_MASK>();
                        cmbRxChain = ControlFactory.GetQComboBox(RxControlProperties.RxChain);
                        ControlFactory.AddControlInGrid(cmbRxChain, grdRxControlProperties, i, selectedColumnNumber);
                        break;
                }
            }
        }
        #endregion
    }
}
