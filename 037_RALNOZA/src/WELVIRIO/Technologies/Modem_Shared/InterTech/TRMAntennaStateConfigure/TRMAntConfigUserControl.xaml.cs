using System;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System.Windows;
using System.Windows.Controls;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TRMAntennaStateConfigure
{
    /// <summary>
    /// Input command object for the set-port command.
    /// </summary>
    class TRMAntConfigIn
    {
        /// <summary>
        /// Order gives this property's position when the parser sorts the command object's
        /// properties.
        /// </summary>
        [Order(1)]
        public byte Port { get; set; }
    }
    /// <summary>
    /// Interaction logic for TRMAntConfigUserControl.xaml
    /// </summary>
    public partial class TRMAntConfigUserControl : UserControl
    {
        #region -Constructor-
        /// <summary>
        /// InitializeComponent must run first, because InitializeTRMAntConfigData assigns
        /// DataContexts to named elements.
        /// </summary>
        public TRMAntConfigUserControl()
        {
            InitializeComponent();
            InitializeTRMAntConfigData();
        }
        #endregion

        #region -Constructor Helper-
        /// <summary>
        /// Initializing data for Data context
        /// </summary>
        private void InitializeTRMAntConfigData()
        {
            TRMAntConfigIn = new TRMAntConfigIn();
            //Initializing the Combobox with items to set Trm Ant state
            AntennaPort = new QComboBoxViewModel();
            // The port choices and their values come from the TrmAntState enum.
            AntennaPort.SetComboBoxDataContext<Constants.TrmAntState>();
            cmbAntennaPort.DataContext = AntennaPort;
            //Initializing DataContext for Set Trm Ant state
            TRMAntConfigOut = new TRMAntConfigOut { ErrorCode = "---" };//Initial set errorcode
            tblTRMResult.DataContext = TRMAntConfigOut;
            tblTRMConfigErrorCode.DataContext = TRMAntConfigOut;

            //Initializing DataContext for Get Trm Ant state
            TRMAntGetConfigOut = new TRMAntGetConfigOut { ErrorCode = "---" };//Initial set errorcode
            tblTRMResult.DataContext = TRMAntConfigOut;
            tblErrorStatus.DataContext = TRMAntGetConfigOut;
            tblCurrentPortStatus.DataContext = TRMAntGetConfigOut;
            tblCurrentCalStatus.DataContext = TRMAntGetConfigOut;
            tblPendingPortStatus.DataContext = TRMAntGetConfigOut;
            tblPendingCalStatus.DataContext = TRMAntGetConfigOut;
        }

        #endregion

        #region -Public Delegates-
        /// <summary>
        /// Set by the host. InitiateMessageSend calls it with (ControlArea, string, object).
        /// </summary>
        private Delegate logMessageDelegate;

        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        #endregion

        #region -Private Properties-
        private TRMAntConfigIn TRMAntConfigIn { get; set; }

        private TRMAntConfigOut TRMAntConfigOut { get; set; }

        private QComboBoxViewModel AntennaPort { get; set; }

        private TRMAntGetConfigOut TRMAntGetConfigOut { get; set; }
        #endregion

        #region -Private Methods-

        /// <summary>
        /// Logging messages into the send receive view model from UI
        /// </summary>
        /// <param name="controlArea">Enum specifying the text box to which the data should be printed</param>
        /// <param name="messageType">A predefined string specifying the content type of suppliedData</param>
        /// <param name="suppliedData">Data represented in an object which will be the arguement of delegate function</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;
            // Logging is skipped silently while no delegate has been supplied.
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(args);
            }
        }
        #endregion

        #region -Button Click Events-
        /// <summary>
        /// Set Trm Ant Port state Method event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Routed event arguments</param>
        private void set_Trm_Ant_Port_state_Click(object sender, RoutedEventArgs e)
        {
            SetTrmAntennaState();
        }
        #endregion

        #region -Private Methods-
        /// <summary>
        /// Set TRM antenna state by setting the Antenna port fill the command object and done through custom defined method calling function
        /// </summary>
        private void SetTrmAntennaState()
        {
            try
            {
                //Fill the Antenna port input parameter.
                TRMAntConfigIn.Port = Convert.ToByte(AntennaPort.ToString());
                byte ret = 0;
                string outstring = string.Empty;
                string instring = string.Empty;
                //Calling API function
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetTrmANTState.Tag.ToString(), ref outstring, ref instring, CommandObjectParser.GetSortedListFromCommandObject(TRMAntConfigIn), TRMAntConfigIn,
                                                                CommandObjectParser.GetSortedListFromCommandObject(TRMAntConfigOut), TRMAntConfigOut, false, false, false);
                // The sent text is logged whatever the result. The reply is logged only on
                // success.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + outstring);
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + instring);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnSetTrmANTState.Tag.ToString());
                }

            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnSetTrmANTState.Tag.ToString());
                // Only exceptions raised from QMSL_CommandCenter have their message logged. Any
                // other exception shows just the failure line.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", exception.Message);
                }
            }
        }

        /// <summary>
        /// Get Trm Ant Port state Method event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Routed event arguments</param>
        private void get_Trm_Ant_Port_state_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte ret = 0;
                string outstring = string.Empty;
                string instring = string.Empty;
                //Calling API function
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetTrmANTState.Tag.ToString(), ref outstring, ref instring, null, null,
                                                                CommandObjectParser.GetSortedListFromCommandObject(TRMAntGetConfigOut), TRMAntGetConfigOut, false, false, false);
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + outstring);
                // A return of 1 means success, the same convention as the set command.
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + instring);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetTrmANTState.Tag.ToString());
                }
            }
            catch (Exception exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetTrmANTState.Tag.ToString());
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", exception.Message);
                }
            }
        }
        #endregion
    }
}
