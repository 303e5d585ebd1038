using System;
using System.Linq;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// Interaction logic for RSCPUserControl.xaml
    /// </summary>
    public partial class RSCPUserControl : UserControl
    {
        #region Private Variable/Properties

        /// <summary>
        /// Get user input from GUI of RSCP command
        /// </summary>
        public string RscpCommand { get; set; }

        /// <summary>
        /// Message send delegate
        /// </summary>
        private Delegate messageSendDelegate;

        /// <summary>
        /// Message send delegate
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set
            {
                // Any delegate can be stored here, but InitiateMessageSend calls it with three
                // arguments (ControlArea, string, object), so a delegate with any other signature
                // fails when the next message is logged.
                messageSendDelegate = value;
            }
        }

        /// <summary>
        /// RSCP Get out params
        /// </summary>
        private RscpOut RscpOut { get; set; }
        #endregion

        #region Call back

        /// <summary>
        /// RSCP get button click 
        /// </summary>
        /// <param name="sender">control sender object</param>
        /// <param name="e">event variables</param>
        private void ns_Rscp_Get_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetUpRscpGet();
        }

        #endregion

        #region Class Constructor/Destructor/InitClass/BindControls

        /// <summary>
        /// Constructor of RSCP Control
        /// </summary>
        public RSCPUserControl()
        {
            InitializeClassMembers();
        }

        /// <summary>
        /// Intialise class members
        /// </summary>
        private void InitializeClassMembers()
        {
            InitializeComponent();
            BindControls();
        }

        /// <summary>
        /// Bind data to controls
        /// </summary>
        private void BindControls()
        {
            //Out params for RSCP Get
            this.RscpOut = new RscpOut();
            //new design Data Context
            tblEcIoRx0.DataContext = this.RscpOut;
            // All four result text blocks share one RscpOut instance, so replacing RscpOut after
            // this point leaves the display bound to the old object.
            tblRscpRx0.DataContext = this.RscpOut;
            tblEcIoRx1.DataContext = this.RscpOut;
            tblRscpRx1.DataContext = this.RscpOut;
        }
        #endregion

        #region Log
        /// <summary>
        /// Initiate message send
        /// </summary>
        /// <param name="controlArea">message id</param>
        /// <param name="messageType">message type</param>
        /// <param name="suppliedData">data for receiver</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] inputParams = { controlArea, messageType, suppliedData };
            if (this.messageSendDelegate != null)
            {
                this.messageSendDelegate.DynamicInvoke(inputParams);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Set up RSCP Get
        /// </summary>
        private void SetUpRscpGet()
        {
            try
            {
                // An empty or unset command stops the call before the target is reached and shows
                // up in the log only as the "Failed:" line from the catch block.
                if (string.IsNullOrEmpty(RscpCommand))
                    throw new ArgumentNullException("RscpCommand cannot be null");

                byte returnValue = 0;
                string sendingMsg = string.Empty, receivingMsg = string.Empty;
                // No in-parameters are passed, and the out list is built from RscpOut, so the
                // device reply fills the same object that the four Ec/Io and RSCP text blocks use
                // as their DataContext.
                returnValue = TargetFactory.Target.MSMMDMTarget.CallAPI(RscpCommand,
                                            ref sendingMsg,
                                            ref receivingMsg,
                                            null,
                                            null,
                                            CommandObjectParser.GetSortedListFromCommandObject(this.RscpOut),
                                            this.RscpOut,
                                            false);

                // The sent message is always logged, even after a failed call, so the log shows
                // what went out before the result line.
                InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "SEND: " + sendingMsg);
                if (returnValue == (byte)QmslConstants.QmslEventsStatus.QMSL_OPERATION_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "REC: " + receivingMsg);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "Failed: " + RscpCommand);
                }
            }
            catch (Exception exp)
            {
                InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "Failed: " + RscpCommand);
                // Source can be null for some exceptions, and calling Equals on it then throws a
                // second exception from inside the catch block, after the "Failed:" line has
                // already been logged.
                if (exp.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, exp.Message);
                }
            }
        }
        #endregion
    }
}
