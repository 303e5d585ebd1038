using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// Interaction logic for SeBerUserControl.xaml
    /// </summary>
    public partial class SeBerUserControl : UserControl
    {
        #region Private Object Declarations

        private Delegate messageSendDelegate;

        #endregion Private Object Declarations

        #region Public Members

        #region Delgates
        /// <summary>
        /// Required for setting up message send delegate.
        /// </summary>
        public Delegate MessageSendDelegate { set { messageSendDelegate = value; } }
        #endregion

        #region View Model variables
        /// <summary>
        /// Gets or sets the value for the Single Ended BER Num Reports
        /// </summary>
        public QComboBoxViewModel SingleEndedBerNumReports { get; set; }

        /// <summary>
        /// Gets or sets the value for the Single Ended BER PN Type
        /// </summary>
        public QComboBoxViewModel SingleEndedBerPnType { get; set; }

        /// <summary>
        /// Gets or sets the value for the Ber Loopback type
        /// </summary>
        public QComboBoxViewModel SingleEndedBerLoopbackType { get; set; }

        /// <summary>
        /// Gets or sets the value for the Ber MCS type
        /// </summary>
        public QComboBoxViewModel SingleEndedBerMCS { get; set; }
        #endregion


        #endregion Public Members

        #region Properties

        /// <summary>
        /// Gets or sets the value for the Single Ended BER log in parameters
        /// </summary>
        private SingleEndedBerIn SingleEndedBerIn { get; set; } 

        #endregion Properties

        #region Event handlers

        /// <summary>
        /// Executes the send command of the Single Ended BER Start Log request.
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event parameters.</param>
        private void ns_Single_Ended_Ber_Start_Log_Click(object sender, RoutedEventArgs e)
        {
            SetUpSingleEndedBerStartLog();
        }

        /// <summary>
        /// Executes the send command of the Single Ended BER Stop Log request.
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event parameters.</param>
        private void ns_Single_Ended_Ber_Stop_Log_Click(object sender, RoutedEventArgs e)
        {
            SetUpSingleEndedBerStopLog();
        }

        /// <summary>
        /// Executes when changing the Loopback combobox selection.
        /// Toggling on/off the Mcs selection based on the combobox selection
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event parameters.</param>
        private void ns_Se_Ber_Loopback_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the combo box is first bound, before the grid has
            // finished loading; the toggle is skipped until then, so the MCS row keeps the
            // SharedSizeGroup set in the XAML.
            if (!this.IsLoaded)
                return;
            try
            {
                // If sender is not a ComboBox, cmb is null and the DataContext read below throws;
                // the catch turns this into a side panel message.
                ComboBox cmb = sender as ComboBox;

                int SelectedValue;
                QComboBoxViewModel cmbConvert = (QComboBoxViewModel)((cmb).DataContext);
                // The view model's ToString is expected to give the selected value as an integer
                // string. Anything else makes Convert throw, which ends up in the catch.
                SelectedValue = Convert.ToInt32(cmbConvert.ToString());

                ToggleMcs(SelectedValue);
               
            }
            catch (Exception)
            {
                // A failed conversion only reports to the side panel, so the MCS row stays as it
                // was.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle MCS");
            }
        }  
        #endregion Event handlers

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SeBerUserControl"/> class
        /// </summary>
        public SeBerUserControl()
        {
            InitializeClassMembers();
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
            // SingleEndedBerIn has to exist before the checkbox and threshold text boxes are bound
            // to it below, and it is sent as-is when Start Log is pressed.
            this.SingleEndedBerIn = new SingleEndedBerIn();
            this.SingleEndedBerIn.Init();

            SingleEndedBerNumReports = new QComboBoxViewModel();
            // Each combo box gets its own items from one Constants enum. The selected item's
            // ToString is later converted to a number for the request.
            SingleEndedBerNumReports.SetComboBoxDataContext<Constants.SeBerReportsPerLog>();
            cmbSingleEndedBerNumReports.DataContext = SingleEndedBerNumReports;

            SingleEndedBerPnType = new QComboBoxViewModel();
            SingleEndedBerPnType.SetComboBoxDataContext<Constants.SeBerPnSeqType>();
            cmbSingleEndedBerPnType.DataContext = SingleEndedBerPnType;

            chkSingleEndedBerInvertPnStream.DataContext = this.SingleEndedBerIn;
            txbSingleEndedBerAcqThreshold.DataContext = this.SingleEndedBerIn;
            txbSingleEndedBerAcqLostThreshold.DataContext = this.SingleEndedBerIn;

            SingleEndedBerLoopbackType = new QComboBoxViewModel();
            SingleEndedBerLoopbackType.SetComboBoxDataContext<Constants.SeBerLoopbackType>();
            cmbSingleEndedBerLoopbackType.DataContext = SingleEndedBerLoopbackType;

            SingleEndedBerMCS = new QComboBoxViewModel();
            SingleEndedBerMCS.SetComboBoxDataContext<Constants.SeBerMCS>();
            cmbSingleEndedBerMCS.DataContext = SingleEndedBerMCS;
        }

        /// <summary>
        /// Send the messages to be parsed and displayed.
        /// </summary>
        /// <param name="controlArea">The control area to be handling the message.</param>
        /// <param name="messageType">The method name to be called for message handling by the target ui.</param>
        /// <param name="suppliedData">The data to be displayed in the target ui.</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The array order (area, message type, data) has to match the parameters of whatever
            // delegate is assigned, because DynamicInvoke binds them by position.
            object[] temparray = new object[] {controlArea, messageType, suppliedData};

            // Until MessageSendDelegate is set, every message is silently dropped.
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(temparray);
            }
        }

        /// <summary>
        /// Prepare to send the Single Ended BER start log parameters.
        /// </summary>
        private void SetUpSingleEndedBerStartLog()
        {
            try
            {
                byte apiStatus = 0;
                // The combo selections are copied into SingleEndedBerIn only here, right before
                // sending. The invert flag and thresholds are already in it through binding.
                // NumReports, PnType and Mcs are converted to UInt16 and Loopback to UInt32, so a
                // value outside that range throws and is caught below.
                SingleEndedBerIn.NumReports = Convert.ToUInt16(SingleEndedBerNumReports.ToString());
                SingleEndedBerIn.PnType = Convert.ToUInt16(SingleEndedBerPnType.ToString());
                SingleEndedBerIn.Loopback = Convert.ToUInt32(SingleEndedBerLoopbackType.ToString());
                SingleEndedBerIn.Mcs = Convert.ToUInt16(SingleEndedBerMCS.ToString());

                string strAPIRequest = string.Empty;
                string strAPIResponse = string.Empty;
                
                // The button Tag (e.g. "FTM_SE_BER_START_LOG") names the command. Renaming the Tag
                // in XAML changes which API is called.
                apiStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartSingleEndedBERLog.Tag.ToString(), ref strAPIRequest, ref strAPIResponse, CommandObjectParser.GetSortedListFromCommandObject(this.SingleEndedBerIn), this.SingleEndedBerIn, null, null, false, false, false);
                // The request text is logged before the status check, so it shows up even when the
                // call fails.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strAPIRequest);

                if (apiStatus == (byte)API_STATUS.E_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strAPIResponse);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartSingleEndedBERLog.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartSingleEndedBERLog.Tag.ToString());
                // The exception text is shown only when it comes from QMSL_CommandCenter. If
                // Source is null, Equals throws inside the catch block.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Prepare to send the Single Ended BER stop log parameters.
        /// </summary>
        private void SetUpSingleEndedBerStopLog()
        {
            try
            {
                byte apiStatus = 0;

                string strAPIRequest = string.Empty;
                string strAPIResponse = string.Empty;
                
                // Stop Log sends no parameters: the parameter list and the command object are both
                // null.
                apiStatus = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStopSingleEndedBERLog.Tag.ToString(), ref strAPIRequest, ref strAPIResponse, null, null, null, null, false, false, false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strAPIRequest);

                if (apiStatus == (byte)API_STATUS.E_SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strAPIResponse);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopSingleEndedBERLog.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStopSingleEndedBERLog.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Toggle the MCS based on the given arguments
        /// </summary>
        /// <param name="Selection">The selection index in the ber loopback type combobox</param>
        private void ToggleMcs(int Selection)
        {
            // The int is cast straight to the enum. A value with no matching member goes to
            // default and shows the row.
            switch ((Constants.SeBerLoopbackType)Selection)
            {
                case Constants.SeBerLoopbackType.WCDMA_RMC122K:
                case Constants.SeBerLoopbackType.WCDMA_RMC64K:
                case Constants.SeBerLoopbackType.GSM_C:
                case Constants.SeBerLoopbackType.GSM_A:
                case Constants.SeBerLoopbackType.GSM_B:
                case Constants.SeBerLoopbackType.WCDMA_RMC384K:
                case Constants.SeBerLoopbackType.TDSCDMA_RMC12p2K:
                case Constants.SeBerLoopbackType.TDSCDMA_RMC64K:
                case Constants.SeBerLoopbackType.TDSCDMA_RMC144K:
                case Constants.SeBerLoopbackType.TDSCDMA_RMC384K:
                    // Row 6 holds the MCS combo box. Moving that row in XAML breaks this index.
                    // Hiding it needs both a different shared size group and a zero height.
                    grdSingleEndedBer.RowDefinitions[6].SharedSizeGroup = "HideSeBerRow";
                    grdSingleEndedBer.RowDefinitions[6].Height = new GridLength(0);
                    break;


                case Constants.SeBerLoopbackType.EGPRS_SRB_4:
                default:
                    // Only the group is restored here, not the height. After a row has been
                    // hidden, its Height stays at 0.
                    grdSingleEndedBer.RowDefinitions[6].SharedSizeGroup = "SeBerRow";
                    break;
            }
        } 
        #endregion Private Methods

    }
}
