using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// Interaction logic for StartBerSessionUserControl.xaml
    /// </summary>
    public partial class StartBerSessionUserControl : UserControl
    {
        #region Private Object Declarations

        private Delegate messageSendDelegate;

        #endregion Private Object Declarations

        #region Public Members

        #region Fields
        /// <summary>
        /// Gets or sets the Start Session Command.
        /// </summary>
        public string StartSessionCommand { get; set; }

        /// <summary>
        /// Gets or sets the TechnologyTitle.
        /// </summary>
        public string TechnologyTitle { get; set; }
        #endregion

        #region Delgates
        /// <summary>
        /// Required for setting up message send delegate.
        /// </summary>
        public Delegate MessageSendDelegate { set { messageSendDelegate = value; } }
        #endregion
        #endregion Public Members

        #region Properties

        /// <summary>
        /// Gets or sets the value for the Start BER Session parameters
        /// </summary>
        private StartBerSessionIn StartBerSessionIn { get; set; }

        /// <summary>
        /// Gets or sets the mode ID.
        /// </summary>
        public string ModeID { get; set; }

        /// <summary>
        /// Gets or sets the value for the FTM Set Mode ID class
        /// </summary>
        private FTMSetModeID FTMSetModeID { get; set; }

        #endregion Properties

        #region Event handlers

        /// <summary>
        /// Executes the send command of the Start Session request.
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event parameters.</param>
        private void ns_Start_Ber_Session_Click(object sender, RoutedEventArgs e)
        {
            SetUpWcdmaStart();
        }
        #endregion Event handlers

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="StartBerSessionUserControl"/> class
        /// </summary>
        public StartBerSessionUserControl()
        {
            InitializeClassMembers();
        }

        /// <summary>
        /// Initialize the parameters for this user control
        /// </summary>
        /// <param name="ModeID">The Mode ID.</param>
        /// <param name="DefaultChannel">The Default Channel.</param>
        public void Init(string ModeID, ushort DefaultChannel)
        {
            // DefaultChannel is not used. The ModeID string has to match a member name of
            // QMSL_FTM_MODE_ID, or the parse in SetUpWcdmaStart throws.
            this.ModeID = ModeID;
        }

        /// <summary>
        /// Applies technology specific settings e.g. setting up the Channel type and the filter that needs
        /// to be applied for a specific technology.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            // A null or empty title becomes "", so the heading gets a trailing space. Each call
            // appends again, for example "Start BER Session LTE LTE" after two calls.
            if (String.IsNullOrEmpty(TechnologyTitle))
                TechnologyTitle = String.Empty;
            tblTitle.Text = tblTitle.Text + " " + TechnologyTitle;
        }
        #endregion Construction

        #region Private Methods

        /// <summary>
        /// Initializes the this class object.
        /// </summary>
        private void InitializeClassMembers()
        {
            InitializeComponent();
            BindControls();
        }

        /// <summary>
        /// Binds the user controls.
        /// </summary>
        private void BindControls()
        {
            // txbStartBerSession binds to this instance, and the same object is later serialized
            // into the start request.
            this.StartBerSessionIn = new StartBerSessionIn();
            this.StartBerSessionIn.Init();

            txbStartBerSession.DataContext = this.StartBerSessionIn;

            this.FTMSetModeID = new FTMSetModeID();

            // This assigns the property to itself. ModeID stays null until Init is called.
            ModeID = ModeID;
        }

        /// <summary>
        /// Send the messages to be parsed and displayed.
        /// </summary>
        /// <param name="controlArea">The control area to be handling the message.</param>
        /// <param name="messageType">The method name to be called for message handling by the target ui.</param>
        /// <param name="suppliedData">The data to be displayed in the target ui.</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] temparray = new object[] { controlArea, messageType, suppliedData };

            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(temparray);
            }
        }

        /// <summary>
        /// Prepare to send the Start Session parameters.
        /// </summary>
        private void SetUpWcdmaStart()
        {
            try
            {
                // Checked before any API call, so a missing command reaches the catch without
                // setting the mode. ex.Source is this assembly in that case, so only "Failed:" is
                // logged.
                if (String.IsNullOrEmpty(StartSessionCommand))
                    throw new ArgumentNullException("StartSessionCommand cannot be null");

                byte apiStatus = 0;

                string strAPIRequest = string.Empty;
                string strAPIResponse = string.Empty;

                // Enum.Parse throws on a null or unknown ModeID, and then the start command is
                // never sent.
                apiStatus = FTMSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)Enum.Parse(typeof(Constants.QMSL_FTM_MODE_ID),ModeID), ref strAPIRequest, ref strAPIResponse);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strAPIRequest);
                // The mode reply is logged no matter what status came back.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strAPIResponse);


                // The same strings are reused for the second call, so they are reset to keep the
                // first exchange out of the second log entry.
                strAPIRequest = string.Empty;
                strAPIResponse = string.Empty;

                // The two statuses are combined with bitwise AND, not compared separately. Success
                // requires the result to equal E_SUCCESS, so whether a mode failure shows depends
                // on how the status bits combine.
                apiStatus &= TargetFactory.Target.MSMMDMTarget.CallAPI(StartSessionCommand, ref strAPIRequest, ref strAPIResponse, CommandObjectParser.GetSortedListFromCommandObject(this.StartBerSessionIn), this.StartBerSessionIn, null, null, false, false, false);
                // Blank lines are collapsed in the logged request only; the request that was sent
                // is not changed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strAPIRequest.Replace("\r\n\r\n", "\r\n"));

                if (apiStatus == (byte)API_STATUS.E_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strAPIResponse);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + StartSessionCommand);
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + StartSessionCommand);
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion Private Methods

    }
}
