/*
 * Drives AR6004 self-initialization through TargetFactory.Target.AccessPoint. It starts a run,
 * reads back two-element calibration results, and commits them to a chosen location. Channel,
 * chain mask and commit location come from three combo view models, which the constructor binds
 * and places after Constants.initChannelList runs. The channel combo shows the values of
 * Constants.channelNumbers, so FindKey maps the chosen value back to its key before numeric
 * conversion. Each handler catches exceptions and forwards only their message to the optional
 * logging delegate.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Controls;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Targets;


using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP
{
    /// <summary>
    /// Interaction logic for SELF_INIT_Settings_AR6004.xaml
    /// </summary>
    public partial class SELF_INIT_Settings_AR6004 : UserControl
    {
        #region Private Members

        private Delegate logMessageDelegate; 

        #endregion


        #region Properties

        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        } 

        #endregion


        #region Buttons

        private void SelfInit_Start_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reverse lookup of the selection; if no value matches, FindKey returns null and
                // Convert.ToUInt32(null) yields 0, so channel 0 is sent.
                string channel = FindKey(Constants.channelNumbers,selfInitChannel.ToString());
                // The chain mask entry's string form must parse as an unsigned integer; otherwise
                // Convert throws and the catch block logs the message.
                string chainmask = selfInitChainMask.ToString();
                TargetFactory.Target.AccessPoint.SelfInitStart_AR6004(Convert.ToUInt32(channel), Convert.ToUInt32(chainmask));

            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
            }
        }

        private void SelfInit_result_Click(object sender, RoutedEventArgs e)
        {
            UInt32[] OLPCGAINDELTA = new UInt32[2];
            UInt32[] ThermcalCal = new UInt32[2];
            UInt32[] PSAT_CMAC = new UInt32[2];
            UInt32[] OLPC_CMAC = new UInt32[2];
            UInt32[] OLPC_CMAC_PcDac = new UInt32[2];
            UInt32[] PSAT_CMAC_PcDac = new UInt32[2];
            UInt32[] PSAT_PARM = new UInt32[2];

            try
            {
                // Resolved exactly as in SelfInit_Start_Click, so results are requested for the
                // current selection, which may differ from the selection used when the run
                // started.
                string channel = FindKey(Constants.channelNumbers, selfInitChannel.ToString());
                string chainmask = selfInitChainMask.ToString();
                // Each out array replaces the one allocated above; the boxes read indexes 0 and 1,
                // so a shorter array throws and is logged by the catch block.
                TargetFactory.Target.AccessPoint.GetSelfInitResult_AR6004(Convert.ToUInt32(channel), Convert.ToUInt32(chainmask), out OLPCGAINDELTA, out ThermcalCal, out PSAT_CMAC, out OLPC_CMAC, out OLPC_CMAC_PcDac, out PSAT_CMAC_PcDac, out PSAT_PARM);

                OLPCGAINDELTA0.Text = OLPCGAINDELTA[0].ToString();
                OLPCGAINDELTA1.Text = OLPCGAINDELTA[1].ToString();
                
                ThermcalCal0.Text = ThermcalCal[0].ToString();
                ThermcalCal1.Text = ThermcalCal[1].ToString();
                
                PSAT_CMAC0.Text = PSAT_CMAC[0].ToString();
                PSAT_CMAC1.Text = PSAT_CMAC[1].ToString();

                OLPC_CMAC0.Text = OLPC_CMAC[0].ToString();
                OLPC_CMAC1.Text = OLPC_CMAC[1].ToString();

                OLPC_CMAC_PcDac0.Text = OLPC_CMAC_PcDac[0].ToString();
                OLPC_CMAC_PcDac1.Text = OLPC_CMAC_PcDac[1].ToString();
                PSAT_CMAC_PcDac0.Text = PSAT_CMAC_PcDac[0].ToString();
                PSAT_CMAC_PcDac1.Text = PSAT_CMAC_PcDac[1].ToString();
                
                
                PSAT_PARM0.Text = PSAT_PARM[0].ToString();
                PSAT_PARM1.Text = PSAT_PARM[1].ToString();

            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
            }
            
            
        }

        private void SelfInitCommit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                
                // The selected Commit_Location_Ar6004 entry must render as a number from 0 to 255
                // to fit in a byte.
                byte location = Convert.ToByte(InitCommitLocation.ToString());
                TargetFactory.Target.AccessPoint.SelfInitCommit_AR6004(location);

            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
            }

        }


        #endregion




        #region Constructor 

        /// <summary>
        /// Each view model is bound to its list in AddSelfInitProperties and read back through
        /// ToString in the click handlers.
        /// </summary>
        QComboBoxViewModel selfInitChannel = new QComboBoxViewModel();
        QComboBoxViewModel selfInitChainMask = new QComboBoxViewModel();
        QComboBoxViewModel InitCommitLocation = new QComboBoxViewModel();

        public SELF_INIT_Settings_AR6004()
        {
            InitializeComponent();
            // Runs before AddSelfInitProperties, which binds Constants.channelNumbers to the
            // channel combo box.
            Constants.initChannelList();
            AddSelfInitProperties(); 
        } 
        #endregion


        #region Helpers

        /// <summary>
        /// Linear scan comparing each value's string form with val; it returns the key of the first
        /// match in enumeration order, or null if nothing matches. For an entry 7 → "A",
        /// FindKey(dict, "A") returns "7". When values repeat, only the first enumerated key can be
        /// found.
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

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] arguments = { controlArea, messageType, suppliedData };

            // With no delegate assigned the message is dropped; otherwise the delegate is invoked
            // with controlArea, messageType and suppliedData in that order.
            if (logMessageDelegate != null)
            {
                (logMessageDelegate).DynamicInvoke(arguments);
            }
        }

        private void AddSelfInitProperties()
        {
            selfInitChannel.SetComboBoxDataContext(Constants.channelNumbers);
            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(selfInitChannel), grdSelfInitProperties, 9, 1);

            // Channel goes to (9, 1) and chain mask to (10, 1) of grdSelfInitProperties, while
            // commit location goes into the separate grdSelfInitCommitProperties grid.
            selfInitChainMask.SetComboBoxDataContext<Constants.TWO_CHAINS_MASK>();
            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(selfInitChainMask), grdSelfInitProperties, 10, 1);

            InitCommitLocation.SetComboBoxDataContext<Constants.Commit_Location_Ar6004>();
            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(InitCommitLocation), grdSelfInitCommitProperties, 1, 1);
        } 
        #endregion
    }
}
