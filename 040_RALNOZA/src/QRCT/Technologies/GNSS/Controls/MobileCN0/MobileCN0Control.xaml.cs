/*
 * A WPF control that lets the user choose capture settings for a GNSS carrier-to-noise (CN0)
 * measurement, sends one of two diagnostic commands to the target, and shows the returned CN0 and
 * frequency offset for each constellation. The constructor calls InitializeGUIBind, which creates
 * the combo box view models inside a MobileCN0Properties object and binds the result text boxes to
 * that same object. Start_Click clears the old outputs, then sends either the single-mode command
 * or the all-constellation command, depending on a checkbox. Both senders fill an input object,
 * pass it to CallAPI, log SEND and REC lines through the log delegate, and copy the outputs into
 * MobileCN0Properties only when the status is 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.GNSS.Common;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.MobileCN0 {
    public partial class MobileCN0Control {
        #region Dependency Property

        /// <summary>
        /// Registered with GPS as its metadata default, so an instance that never sets Technology
        /// reads back GPS.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(MobileCN0Control),
                new PropertyMetadata(Constants.Technology.GPS));

        /// <summary>
        /// Defaults to 0 when the hosting XAML or code does not set it.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(MobileCN0Control),
                new PropertyMetadata(0));

        #endregion

        public Constants.Technology Technology {
            get {
                return (Constants.Technology)GetValue(TechnologyProperty);
            }

            set {
                SetValue(TechnologyProperty, value);
            }
        }
        public int Subscription {
            get {
                return (int) GetValue(SubscriptionProperty);
            }

            set {
                SetValue(SubscriptionProperty, value);
            }
        }

        /// <summary>
        /// Called through DynamicInvoke with three arguments: a ControlArea, a message-type string
        /// and a payload. If it is left null, every log call in this control does nothing.
        /// </summary>
        private Delegate logMessageDelegate;
        public Delegate LogMessageDelegate {
            set {
                logMessageDelegate = value;
            }
        }

        private MobileCN0Properties MobileCN0Properties { get; set; }

        public MobileCN0Control() {
            InitializeComponent();
            InitializeGUIBind();
        }

        /// <summary>
        /// Packs the three values into an array for DynamicInvoke. The delegate must take exactly
        /// these parameter types in this order, or DynamicInvoke throws at runtime.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData) {
            object[] dataObj = { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(dataObj);
        }

        #region Global constants

        #region Command Name

        /// <summary>
        /// Passed as the first argument to CallAPI and repeated in the "Failed:" log lines.
        /// </summary>
        private const string cmdMobileCN0 = "QLIB_DIAG_GNSS_GET_EMBEDDED_CALCULATED_CTON";   
        private const string cmdAllConstAutoExit = "QLIB_DIAG_GNSS_GET_EMBEDDED_CALCULATED_CTON_ALL_CONSTELLATIONS";

        #endregion

        #endregion

        /// <summary>
        /// Must run after InitializeComponent, because it refers to named XAML elements. The
        /// auto-exit row starts at height 0 and stays hidden until the all-constellation checkbox
        /// is ticked.
        /// </summary>
        private void InitializeGUIBind() {
            gdl_AutoExit.Height = new GridLength(0);

            MobileCN0Properties = new MobileCN0Properties();
            MobileCN0Properties.cmbMobileCN0SrchMode = new QComboBoxViewModel();
            MobileCN0Properties.cmbMobileCN0SrchMode.SetComboBoxDataContext<Constants.eMobileCN0_CollectMode>();
            cmbMobileCN0CollectMode.DataContext = MobileCN0Properties.cmbMobileCN0SrchMode;

            MobileCN0Properties.cmbMobileCN0CaptureSize = new QComboBoxViewModel();
            MobileCN0Properties.cmbMobileCN0CaptureSize.SetComboBoxDataContext<Constants.eMobileCN0_CapSize>();
            cmbMobileCN0CapSize.DataContext = MobileCN0Properties.cmbMobileCN0CaptureSize;
            // IndexSelected chooses a position in the list built from the enum, giving a
            // preselected capture size instead of an empty selection.
            MobileCN0Properties.cmbMobileCN0CaptureSize.IndexSelected = 5;

            MobileCN0Properties.cmbMobileCN0NumIntegration = new QComboBoxViewModel();
            MobileCN0Properties.cmbMobileCN0NumIntegration.SetComboBoxDataContext<Constants.eMobileCN0_Integration>();
            cmbMobileCN0NumIntegration.DataContext = MobileCN0Properties.cmbMobileCN0NumIntegration;
            MobileCN0Properties.cmbMobileCN0NumIntegration.IndexSelected = 9;

            MobileCN0Properties.cmbGLOFreqID = new QComboBoxViewModel();
            MobileCN0Properties.cmbGLOFreqID.SetComboBoxDataContext<Constants.eGLOFreq>();
            cmbGLOFreqID.DataContext = MobileCN0Properties.cmbGLOFreqID;
            MobileCN0Properties.cmbGLOFreqID.IndexSelected = 7;

            MobileCN0Properties.cmbGLOHWID = new QComboBoxViewModel();
            MobileCN0Properties.cmbGLOHWID.SetComboBoxDataContext<Constants.eGLOHwID>();
            cmbGLOHwID.DataContext = MobileCN0Properties.cmbGLOHWID;

            // Every result and offset box shares the MobileCN0Properties object as its
            // DataContext, so the senders show results by assigning properties on that object
            // rather than on the boxes.
            tbGPSMbCN0Result.DataContext = MobileCN0Properties;
            tbGLOMbCN0Result.DataContext = MobileCN0Properties;
            tbBDSMbCN0Result.DataContext = MobileCN0Properties;
            tbGALMbCN0Result.DataContext = MobileCN0Properties;
            tbGpsL5GalE5aMbCN0Result.DataContext = MobileCN0Properties;

            tbGPSFreqOffset.DataContext = MobileCN0Properties;
            tbGLOFreqOffset.DataContext = MobileCN0Properties;
            tbBDSFreqOffset.DataContext = MobileCN0Properties;
            tbGALFreqOffset.DataContext = MobileCN0Properties;
            tbGpsL5GalE5aFreqOffset.DataContext = MobileCN0Properties;
                  
        }

        /// <summary>
        /// Sends the command for one collection mode, then writes the CN0 and offset only into the
        /// fields that the mode selects.
        /// </summary>
        private void SendMobileCN0Command() {     
            const string commandMsg = cmdMobileCN0;

            try {
                var pInObj = new MobileCN0In();

                // ValueSelected holds strings, and Parse throws on non-numeric or out-of-range
                // text. That exception is caught below and logged as a failure, so no command is
                // sent.
                pInObj.nCollectMode = Byte.Parse(MobileCN0Properties.cmbMobileCN0SrchMode.ValueSelected);
                pInObj.nSampleCount1K = UInt16.Parse(MobileCN0Properties.cmbMobileCN0CaptureSize.ValueSelected);
                pInObj.nIntegrations = UInt16.Parse(MobileCN0Properties.cmbMobileCN0NumIntegration.ValueSelected);
                // Shifts the selected value down by 8 before casting to sbyte. For example, "8"
                // becomes 0 and "0" becomes -8.
                pInObj.nGloFreqID = (sbyte)(Int32.Parse(MobileCN0Properties.cmbGLOFreqID.ValueSelected) - 8);
                pInObj.nGloHwID = Byte.Parse(MobileCN0Properties.cmbGLOHWID.ValueSelected);
      
                // The output object and its sorted field list go into CallAPI, and dCNo and
                // iFreqOffset are read from this object afterwards.
                var pOutObj = new MobileCN0Out();
                // Passed by ref so that CallAPI can hand back the sent and received command text
                // used in the SEND and REC log lines.
                var buildCmd = string.Empty;
                var recCmd = string.Empty;
                // Pass values received from cmbMobileCN0SrchMode selection
                var msgStatus =
                    TargetFactory.Target.MSMMDMTarget.CallAPI(
                        commandMsg, ref buildCmd, ref recCmd, CommandObjectParser.GetSortedListFromCommandObject(pInObj),
                        pInObj, CommandObjectParser.GetSortedListFromCommandObject(pOutObj),
                        pOutObj, true, true, false);

                // The SEND line is logged before the status is checked, so it also appears for
                // failed calls.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + buildCmd);
                // Only a status of 1 counts as success. Any other value logs a failure and leaves
                // the outputs as Start_Click reset them.
                if (msgStatus == 1) {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + recCmd);
                    // The collect mode decides which constellation's pair of fields gets the
                    // single result. For example, mode 3 fills the GLO fields. Mode 2, and any
                    // value not listed, fills nothing.
                    switch (pInObj.nCollectMode) {
                        case 2:
                            break;
                        case 1:
                            MobileCN0Properties.GPSMbCN0Result = pOutObj.dCNo.ToString();
                            MobileCN0Properties.GPSFreqOffset = pOutObj.iFreqOffset.ToString();
                            break;
                        case 3:
                            MobileCN0Properties.GLOMbCN0Result = pOutObj.dCNo.ToString();
                            MobileCN0Properties.GLOFreqOffset = pOutObj.iFreqOffset.ToString();
                            break;
                        case 17:
                            MobileCN0Properties.BDSMbCN0Result = pOutObj.dCNo.ToString();
                            MobileCN0Properties.BDSFreqOffset = pOutObj.iFreqOffset.ToString();
                            break;
                        case 18:
                            MobileCN0Properties.GALMbCN0Result = pOutObj.dCNo.ToString();
                            MobileCN0Properties.GALFreqOffset = pOutObj.iFreqOffset.ToString();
                            break;
                        case 4:
                            MobileCN0Properties.GpsL5GalE5aMbCN0Result = pOutObj.dCNo.ToString();
                            MobileCN0Properties.GpsL5GalE5aFreqOffset = pOutObj.iFreqOffset.ToString();
                            break;
                        default:
                            break;
                    }                   
                    
                }
                else {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + commandMsg + "()");
                    
                }
            }
            catch (Exception ex) {
                // The failure line is always logged. The exception text is added only when it came
                // from the "QMSL_CommandCenter" source.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + commandMsg + "()");

                if (ex.Source.Equals("QMSL_CommandCenter")) {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }            
            }
        }

        /// <summary>
        /// Requests every constellation in one call. No collect mode is sent, and an auto-exit flag
        /// taken from the checkbox is added.
        /// </summary>
        private void SendAllConstellationMobileCN0Command() {
            const string commandMsg = cmdAllConstAutoExit;

            try {
                var pInObj = new MobileCN0AllConstIn();

                pInObj.nSampleCount1K = UInt16.Parse(MobileCN0Properties.cmbMobileCN0CaptureSize.ValueSelected);
                pInObj.nIntegrations = UInt16.Parse(MobileCN0Properties.cmbMobileCN0NumIntegration.ValueSelected);
                pInObj.nGloFreqID = (sbyte)(Int32.Parse(MobileCN0Properties.cmbGLOFreqID.ValueSelected) - 8);
                pInObj.nGloHwID = Byte.Parse(MobileCN0Properties.cmbGLOHWID.ValueSelected);
                // Sends 1 when auto-exit is checked and 0 otherwise.
                pInObj.nAutoExit = chkAutoExit.IsChecked.Value ? (byte)1 : (byte)0;
                       
                var pOutObj = new MobileCN0AllConstOut();
                var buildCmd = string.Empty;
                var recCmd = string.Empty;
                var msgStatus =
                    TargetFactory.Target.MSMMDMTarget.CallAPI(
                        commandMsg, ref buildCmd, ref recCmd, CommandObjectParser.GetSortedListFromCommandObject(pInObj),
                        pInObj, CommandObjectParser.GetSortedListFromCommandObject(pOutObj),
                        pOutObj, true, true, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + buildCmd);
                if (msgStatus == 1) {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + recCmd);
                    // On success all five constellation pairs are overwritten together, unlike the
                    // single-mode path, which writes only one pair.
                    MobileCN0Properties.GPSMbCN0Result = pOutObj.dGpsCNo.ToString();
                    MobileCN0Properties.GPSFreqOffset = pOutObj.iGpsFreqOffset.ToString();
                    MobileCN0Properties.GLOMbCN0Result = pOutObj.dGloCNo.ToString();
                    MobileCN0Properties.GLOFreqOffset = pOutObj.iGloFreqOffset.ToString();
                    MobileCN0Properties.BDSMbCN0Result = pOutObj.dBdsCNo.ToString();
                    MobileCN0Properties.BDSFreqOffset = pOutObj.iBdsFreqOffset.ToString();
                    MobileCN0Properties.GALMbCN0Result = pOutObj.dGalCNo.ToString();
                    MobileCN0Properties.GALFreqOffset = pOutObj.iGalFreqOffset.ToString();
                    MobileCN0Properties.GpsL5GalE5aMbCN0Result = pOutObj.dGpsL5GalE5aCNo.ToString();
                    MobileCN0Properties.GpsL5GalE5aFreqOffset = pOutObj.iGpsL5GalE5aFreqOffset.ToString();
                                
                }
                else {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + commandMsg + "()");
                }
            }
            catch (Exception ex) {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + commandMsg + "()");

                if (ex.Source.Equals("QMSL_CommandCenter")) {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
    

        /// <summary>
        /// The reset runs first, so values from an earlier run are not left on screen when this run
        /// fails or, in single mode, fills only one pair.
        /// </summary>
        private void Start_Click(object sender, RoutedEventArgs e) {
            // To ensure good UX
            MobileCN0Properties.ResetOutputProperties();

            // The all-constellation checkbox chooses between the two commands, and the
            // collect-mode combo is ignored when it is checked.
            if (chkAllConstellation.IsChecked.Value) {
                SendAllConstellationMobileCN0Command();
            }
            else {
                SendMobileCN0Command();
            }
        }

        /// <summary>
        /// The GLONASS frequency and hardware combos are enabled only while the selected collect
        /// mode equals the GLO enum value.
        /// </summary>
        private void cmbGnssMobileCN0CollectMode_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (Byte.Parse(MobileCN0Properties.cmbMobileCN0SrchMode.ValueSelected) == (byte)Constants.eMobileCN0_CollectMode.eMobileCN0_CollectMode_GLO) {
                cmbGLOFreqID.IsEnabled = true;
                cmbGLOHwID.IsEnabled = true;
            }
            else {
                cmbGLOFreqID.IsEnabled = false;
                cmbGLOHwID.IsEnabled = false;
            }         
        }

        /// <summary>
        /// Switches the layout between the two command paths by changing row heights. A height of 0
        /// hides a row and 30 shows it.
        /// </summary>
        private void chkAllConstellation_Click(object sender, RoutedEventArgs e) {
            if (chkAllConstellation.IsChecked.Value) {
                //Hide Collection mode section
                gdl_SrchMode.Height = new GridLength(0);

                //Allow selecting GLONASS ID regardless of mode
                cmbGLOFreqID.IsEnabled = true;
                // Enabled here in every collect mode, because the all-constellation command always
                // sends the GLONASS IDs.
                cmbGLOHwID.IsEnabled = true;

                //Unhide AutoExit panel
                gdl_AutoExit.Height = new GridLength(30);
            }
            else {
                //Show Collection mode section
                gdl_SrchMode.Height = new GridLength(30);

                //Allow selecting GLONASS ID only while in GNSS GLONASS Mobile CN0 mode
                if (Byte.Parse(MobileCN0Properties.cmbMobileCN0SrchMode.ValueSelected) != (byte)Constants.eMobileCN0_CollectMode.eMobileCN0_CollectMode_GLO) {
                    // When the mode is GLO, the combos keep the enabled state set by the checked
                    // branch.
                    cmbGLOFreqID.IsEnabled = false;
                    cmbGLOHwID.IsEnabled = false;
                }

                //Hide AutoExit panel
                gdl_AutoExit.Height = new GridLength(0);
            }
        }

        
    }
    /// <summary>
    /// Input layout for the single-mode command. The Order attributes number the fields 0 to 4 in
    /// the order written, and the object goes through
    /// CommandObjectParser.GetSortedListFromCommandObject before CallAPI.
    /// </summary>
    internal class MobileCN0In
    {
        [Order(0)]
        public byte nCollectMode { get; set; }
        [Order(1)]
        public ushort nSampleCount1K { get; set; }
        [Order(2)]
        public ushort nIntegrations { get; set; }
        [Order(3)]
        public sbyte nGloFreqID { get; set; }
        [Order(4)]
        public byte nGloHwID { get; set; }
    }

    /// <summary>
    /// Output layout for the single-mode command, with Order numbers starting at 1. The double CN0
    /// and the integer offset are turned into strings with ToString for display.
    /// </summary>
    internal class MobileCN0Out
    {
        [Order(1)]
        public double dCNo { get; set; }
        [Order(2)]
        public int iFreqOffset { get; set; }
    }
}
