/*
 * Lets the user set, and read back, an antenna port state for a technology, subscription and
 * carrier on the target. Both actions fill one shared TRMAntTechConfigIn from combo box view
 * models and a carrier ID text box. Each then calls CallAPI with the API name taken from its
 * button's Tag, writing into its own output object that the result text blocks take as data
 * context. Log lines go through a delegate supplied from outside via the write-only
 * LogMessageDelegate property; while it is unset, logging is skipped. The get action does not
 * assign Port, so the input it sends carries the Port from the last set, or 0 if no set has run.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TRMAntennaStateConfigure;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Constants;
using WPF_QUserControl = RALNOZA.WPF.Controls.CustomControls.QUserControl;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TRMAntennaStateConfigure
{
    #region Classes

    /// <summary>
    /// Class representing TRM Ant Config In
    /// </summary>
    class TRMAntTechConfigIn
    {
        /// <summary>
        /// The Order values rank the fields (Technology, SubID, CarrierID, Port) for the sorted
        /// list CommandObjectParser builds and CallAPI receives.
        /// </summary>
        [Order(1)]
        public byte Technology { get; set; }
        [Order(2)]
        public byte SubID { get; set; }
        [Order(3)]
        public byte CarrierID { get; set; }
        [Order(4)]
        public byte Port { get; set; }
    }

    #endregion

    /// <summary>
    /// Interaction logic for TRMAntConfigUserControl.xaml
    /// </summary>
    public partial class TRMAntTechConfigUserControl : WPF_QUserControl
    {
        #region Members

        /// <summary>
        /// Invoked through DynamicInvoke with three arguments, so the delegate must accept
        /// (ControlArea, string, object); otherwise DynamicInvoke throws.
        /// </summary>
        System.Delegate logMessageDelegate;

        #endregion

        #region Properties

        /// <summary>
        /// A single input object is shared by the set and get actions; each one overwrites the
        /// fields it uses before calling.
        /// </summary>
        private TRMAntTechConfigIn TRMAntTechConfigIn { get; set; }

        /// <summary>
        /// Gets or sets TRM Ant Tech Set Config Out
        /// </summary>
        private TRMAntConfigOut TRMAntTechSetConfigOut { get; set; }

        /// <summary>
        /// AntennaPort - Holds AntennaPort value.
        /// </summary>
        private QComboBoxViewModel AntennaPort { get; set; }

        /// <summary>
        /// Technology - Holds Technology Type  value.
        /// </summary>
        private QComboBoxViewModel Technology { get; set; }

        /// <summary>
        /// SubID - Holds SubID value.
        /// </summary>
        private QComboBoxViewModel SubID { get; set; }

        /// <summary>
        /// TRM Technology - Holds TRM Technology Type  value.
        /// </summary>
        private QComboBoxViewModel TRMTechnology { get; set; }

        /// <summary>
        /// SubID - Holds TRM SubID value.
        /// </summary>
        private QComboBoxViewModel TRMSubID { get; set; }

        /// <summary>
        /// Gets or sets TRM Ant Tech Get Config Out
        /// </summary>
        private TRMAntGetConfigOut TRMAntTechGetConfigOut { get; set; }

        #endregion

        #region InitiateMessageSend

        /// <summary>
        /// Gets or sets the InitiateMessageSend.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            // Write-only, so outside code can supply the log delegate but cannot read it back.
            set
            {
                logMessageDelegate = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TRMAntTechConfigUserControl()
        {
            // Must come after InitializeComponent, because the setup assigns DataContext to the
            // named combo boxes and text blocks.
            InitializeComponent();

            // Initialize default values
            InitializeTRMAntConfigData();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize default values
        /// </summary>
        private void InitializeTRMAntConfigData()
        {
            /// Allocating TRM Ant Tech Configure In
            TRMAntTechConfigIn = new TRMAntTechConfigIn();

            // Prepare Antenna Port
            AntennaPort = new QComboBoxViewModel();
            // Each view model is filled from a Constants type. The set panel and the get panel use
            // separate view model instances, even where they share a type, so their selections
            // stay independent.
            AntennaPort.SetComboBoxDataContext<Constants.TrmAntState>();
            cmbAntennaPort.DataContext = AntennaPort;

            // Prepare Technology
            Technology = new QComboBoxViewModel();
            Technology.SetComboBoxDataContext<Constants.TRMTechnology>();
            cmbTechnology.DataContext = Technology;

            // Prepare Sub Id
            SubID = new QComboBoxViewModel();
            SubID.SetComboBoxDataContext<Constants.SubscriptionID>();
            cmbSub.DataContext = SubID;

            // Prepare TRM Technology
            TRMTechnology = new QComboBoxViewModel();
            TRMTechnology.SetComboBoxDataContext<Constants.TRMTechnology>();
            cmbTRMTechnology.DataContext = TRMTechnology;

            // Prepare TRM Sub Id
            TRMSubID = new QComboBoxViewModel();
            TRMSubID.SetComboBoxDataContext<Constants.SubscriptionID>();
            cmbTRMSub.DataContext = TRMSubID;

             /// Allocating TRM Ant Tech Set Configure Out
           TRMAntTechSetConfigOut = new TRMAntConfigOut() { ErrorCode = "---" };
            // ErrorCode starts as "---" so the bound blocks have a value before any call; the
            // result and error code blocks share the set output object.
            tblTRMResult.DataContext = TRMAntTechSetConfigOut;
            tblTRMConfigErrorCode.DataContext = TRMAntTechSetConfigOut;

            /// Allocating TRM Ant Tech Get Configure Out
            TRMAntTechGetConfigOut = new TRMAntGetConfigOut() { ErrorCode = "---" };
            // All five status blocks share the get output object, so one get call supplies every
            // value they show.
            tblErrorStatus.DataContext = TRMAntTechGetConfigOut;
            tblCurrentPortStatus.DataContext = TRMAntTechGetConfigOut;
            tblCurrentCalStatus.DataContext = TRMAntTechGetConfigOut;
            tblPendingPortStatus.DataContext = TRMAntTechGetConfigOut;
            tblPendingCalStatus.DataContext = TRMAntTechGetConfigOut;
        }

        /// <summary>
        /// Initiate Message Send
        /// </summary>
        /// <param name="controlArea"></param>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, Object suppliedData)
        {
            // The null check makes the log delegate optional; without it, each log call is
            // dropped.
            if (logMessageDelegate != null)
            {
                // DynamicInvoke is late-bound; an exception thrown inside the delegate reaches the
                // caller wrapped in a TargetInvocationException.
                logMessageDelegate.DynamicInvoke(controlArea, messageType, suppliedData);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Sets trm antennna state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void set_Trm_Ant_Port_state_Click(object sender, RoutedEventArgs e)
        {
            SetTrmAntennaState();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Set TRM antenna state.
        /// </summary>
        private void SetTrmAntennaState()
        {
            try
            {
                byte iCallAPIStatus = 0;
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // Each value must parse as decimal text from 0 to 255; e.g. "3" gives 3, while
                // "256" throws OverflowException and non-numeric text throws FormatException. Both
                // land in the catch below, which logs only the generic failure line unless the
                // exception's Source matches.
                this.TRMAntTechConfigIn.Port = System.Convert.ToByte(AntennaPort.ToString());
                this.TRMAntTechConfigIn.Technology = System.Convert.ToByte(Technology.ToString());
                this.TRMAntTechConfigIn.SubID = System.Convert.ToByte(SubID.ToString());
                this.TRMAntTechConfigIn.CarrierID = System.Convert.ToByte(tbCarrierID.Text);
                // Call the API
                iCallAPIStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetTrmANTStateByTech.Tag.ToString(), ref strSend, ref strReceived, CommandObjectParser.GetSortedListFromCommandObject(TRMAntTechConfigIn), this.TRMAntTechConfigIn, CommandObjectParser.GetSortedListFromCommandObject(TRMAntTechSetConfigOut), TRMAntTechSetConfigOut);

                // The SEND line is logged whatever the outcome; a status of 1 then logs the
                // received string, and any other value logs the API name as failed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                if (iCallAPIStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetTrmANTStateByTech.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnSetTrmANTStateByTech.Tag.ToString());
                // Every exception logs the failure line with the API name; only one whose Source
                // is "QMSL_CommandCenter" also has its message logged.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets trm antennna state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void get_Trm_Ant_Port_state_Click(object sender, RoutedEventArgs e)
        {
            // Runs the get path; any input or call failure is logged inside GetTrmAntennaState
            // rather than raised.
            GetTrmAntennaState();
        }
        #region Private Method

        /// <summary>
        /// Get TRM antenna state.
        /// </summary>
        private void GetTrmAntennaState()
        {
            try
            {
                byte iCallAPIStatus = 0;
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // Only Technology, SubID and CarrierID are set from the get panel; Port keeps
                // whatever the last set wrote into the shared input object.
                this.TRMAntTechConfigIn.Technology = System.Convert.ToByte(TRMTechnology.ToString());
                this.TRMAntTechConfigIn.SubID = System.Convert.ToByte(TRMSubID.ToString());
                this.TRMAntTechConfigIn.CarrierID = System.Convert.ToByte(tbTRMCarrierID.Text);
                // Call the API
                iCallAPIStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetTrmANTStateByTech.Tag.ToString(), ref strSend, ref strReceived, CommandObjectParser.GetSortedListFromCommandObject(TRMAntTechConfigIn), this.TRMAntTechConfigIn, CommandObjectParser.GetSortedListFromCommandObject(TRMAntTechGetConfigOut), TRMAntTechGetConfigOut);

                // Logging follows the same pattern as the set path: SEND first, then REC on a
                // status of 1, or Failed with the Tag name.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                if (iCallAPIStatus == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetTrmANTStateByTech.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // The Tag of the get button names the failed API here, as it does in the call
                // above.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGetTrmANTStateByTech.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion
    }
}
