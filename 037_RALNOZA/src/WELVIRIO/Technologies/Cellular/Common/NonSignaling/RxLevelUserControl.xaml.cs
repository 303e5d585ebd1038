using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Windows.Controls;
using RxLevelOut = RALNOZA.QRCT.Technologies.Modem_Shared.RxLevelOut;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// Interaction logic for RxLevelUserControl.xaml
    /// </summary>
    public partial class RxLevelUserControl : UserControl
    {
        #region Private Variable/Properties

        /// <summary>
        /// Get user input from GUI of NS Rx Level command
        /// </summary>
        public string RxLevelCommand { get; set; }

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
        /// NS_Get_Rx_Level Rx Chain in QCOMBO box
        /// </summary>
        public QComboBoxViewModel RxLevelChain { get; set; }

        /// <summary>
        /// NS_Get_Rx_Level in params
        /// </summary>
        private RxLevelIn RxLevelIn { get; set; }

        /// <summary>
        /// NS_Get_Rx_Level out params
        /// </summary>
        private RxLevelOut RxLevelOut { get; set; }

        #endregion

        #region Call back

        /// <summary>
        /// NS_Get_Rx_Level button click 
        /// </summary>
        /// <param name="sender">control sender object</param>
        /// <param name="e">event variables</param>
        private void ns_Get_Rx_Level_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetUpGetRxLevel();
        }

        #endregion

        #region Class Constructor/Destructor/InitClass/BindControls
        /// <summary>
        /// Constructor of Rx Level Control
        /// </summary>
        public RxLevelUserControl()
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
            //In params for NS_Get_Rx_Level
            this.RxLevelIn = new RxLevelIn();
            //Set Rx Chain QComboBox
            this.RxLevelChain = new QComboBoxViewModel();
            // The combo box items come from the NsRxLevelChain enum, so the chain choices track
            // that enum and are not set in the XAML.
            this.RxLevelChain.SetComboBoxDataContext<Constants.NsRxLevelChain>();
            cmbRxLevelRxChain.DataContext = this.RxLevelChain;

            //Out params for NS_Get_Rx_Level
            this.RxLevelOut = new RxLevelOut();
            txbRxLevelAgc.DataContext = this.RxLevelOut;
            txbRxLeveldBm.DataContext = this.RxLevelOut;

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
        /// Set up NS_Get_Rx_Level Get
        /// </summary>
        private void SetUpGetRxLevel()
        {
            try
            {
                // An empty or unset command stops the call before the chain is read or the out
                // object is reset.
                if (string.IsNullOrEmpty(RxLevelCommand))
                    throw new ArgumentNullException("RxLevelCommand cannot be null");

                byte returnValue = 0;
                // The selected chain's text must parse as a byte. A non-numeric value or one above
                // 255 throws FormatException or OverflowException, and the catch block logs it
                // only as "Failed: " plus the command.
                this.RxLevelIn.RxLevelChain = Convert.ToByte(this.RxLevelChain.ToString());
                // The out object is reset before each call, so a failed call does not leave the
                // previous AGC and dBm readings looking current.
                this.RxLevelOut.Init();
                string sendingMsg = string.Empty, receivingMsg = string.Empty;
                // The in list comes from RxLevelIn, which already holds the chain set above. The
                // out list comes from RxLevelOut, which the AGC and dBm text blocks are bound to.
                returnValue = TargetFactory.Target.MSMMDMTarget.CallAPI(RxLevelCommand,
                                            ref sendingMsg,
                                            ref receivingMsg,
                                            CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelIn),
                                            this.RxLevelIn,
                                            CommandObjectParser.GetSortedListFromCommandObject(this.RxLevelOut),
                                            this.RxLevelOut,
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
                    InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "Failed: " + RxLevelCommand);
                }
            }
            catch (Exception exp)
            {
                InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, "Failed: " + RxLevelCommand);
                // Source can be null, for example for some exceptions from Convert or the target,
                // and calling Equals on it then throws again inside the catch block. Only
                // exceptions whose Source is QMSL_CommandCenter get their message logged.
                if (exp.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, MessageTypes.ADD_WELVIRIO_MESSAGE, exp.Message);
                }
            }
        }
        #endregion



    }
}
