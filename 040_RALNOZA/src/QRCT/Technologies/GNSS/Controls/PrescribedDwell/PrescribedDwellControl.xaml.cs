/*
 * A WPF control that collects prescribed-dwell search settings for the GPS, GLO, BDS and GAL
 * groups and sends them to the target as one request. The constructor creates one
 * PrescribedDwellProperties object and binds the text boxes and combo box view models to it.
 * Start_Click reads that object and the checkboxes, parses every field into a PrescribedDwellIn
 * and calls the API named by btnStart.Tag. Results and failures are passed to the host through
 * LogMessageDelegate. RestoreDefaults_Click resets the same state, and each group's Enabled
 * checkbox turns that group's inputs on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.GNSS;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.GNSS.Common;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.PrescribedDwell
{
    public partial class PrescribedDwellControl : UserControl
    {
        #region constructor
        public PrescribedDwellControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the named XAML elements it touches are
            // only created there. In the reverse order they would still be null and the first
            // DataContext assignment would throw.
            InitializeGUIBind();
        }
        #endregion

        #region Variables and Properties

        /// <summary>
        /// Registered as a dependency property so the host can set or bind it from XAML; it
        /// defaults to GPS until something assigns it.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(PrescribedDwellControl), new PropertyMetadata(Constants.Technology.GPS));
        /// <summary>
        /// Defaults to 0 when the host sets nothing.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(PrescribedDwellControl), new PropertyMetadata(0));
        /// <summary>
        /// Called through DynamicInvoke with three positional arguments (ControlArea, string,
        /// object), so the host's delegate must accept exactly those, in that order.
        /// </summary>
        Delegate logMessageDelegate;

        /// <summary>
        /// The one view model shared by every text box, which also owns the combo box view models.
        /// It is created in InitializeGUIBind, read by SendPrescribedDwellCommand and reset by
        /// RestoreDefaults_Click, so it must exist before any button is clicked.
        /// </summary>
        private PrescribedDwellProperties PrescribedDwellProperties
        {
            get;
            set;
        }

        public Constants.Technology Technology
        {
            // Reads through GetValue, so a value set by binding or XAML is what callers see.
            get { return (Constants.Technology)this.GetValue(TechnologyProperty); }
            set { this.SetValue(TechnologyProperty, value); }
        }

        public int Subscription
        {
            get { return (int)this.GetValue(SubscriptionProperty); }
            set { this.SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// The delegate to log all GNSS Commands
        /// </summary>
        public Delegate LogMessageDelegate
        {
            // Write-only. Each assignment replaces the previous delegate rather than adding to it.
            set { logMessageDelegate = value; }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Packs the three values into an array in the order the delegate expects. DynamicInvoke
        /// matches them by position through reflection, so a delegate with a different parameter
        /// list throws here.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] parameters = new object[3];
            parameters[0] = controlArea;
            parameters[1] = messageType;
            parameters[2] = suppliedData;
            // Until the host assigns a delegate, log messages are dropped without any error.
            if(logMessageDelegate != null) logMessageDelegate.DynamicInvoke(parameters);
        }
        #endregion

        #region helpers
        /// <summary>
        /// Text boxes all get the same properties object as DataContext, so each box's XAML binding
        /// path picks its own field. Combo boxes instead get their own QComboBoxViewModel, filled
        /// from an enum type, and their selection is read back through ValueSelected.
        /// </summary>
        private void InitializeGUIBind()
        {
            this.PrescribedDwellProperties = new PrescribedDwellProperties();

            //bind combobox itemssource
            this.PrescribedDwellProperties.cmbDRxFlag = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            // No starting index is set here, but RestoreDefaults_Click sets index 0 for this
            // combo.
            this.PrescribedDwellProperties.cmbDRxFlag.SetComboBoxDataContext<Constants.ePD_DRxFlagExternal>();
            this.cmbGnssPDDRxFlag.DataContext = this.PrescribedDwellProperties.cmbDRxFlag;
            
            this.tbSeqNum.DataContext = this.PrescribedDwellProperties;
            
            //bind GPS controls
            this.tbGPSSvID.DataContext = this.PrescribedDwellProperties;
            
            //glo config
            this.PrescribedDwellProperties.cmbGLOFreq = new QComboBoxViewModel();
            this.PrescribedDwellProperties.cmbGLOFreq.SetComboBoxDataContext<Constants.eGLOFreq>();
            this.cmbGLOFreq.DataContext = this.PrescribedDwellProperties.cmbGLOFreq;
            // RestoreDefaults_Click sets the same index, so the two must be kept in step.
            // SendPrescribedDwellCommand subtracts 8 from the selected value when it builds
            // nGloFreqK.
            this.PrescribedDwellProperties.cmbGLOFreq.IndexSelected = 8;

            this.tbBDSSvID.DataContext = this.PrescribedDwellProperties;
            this.tbGALSvID.DataContext = this.PrescribedDwellProperties;
            this.tbGLOHwChan.DataContext = this.PrescribedDwellProperties;

            this.tbGPSDopplerCenterFreq.DataContext = this.PrescribedDwellProperties;
            this.tbGLODopplerCenterFreq.DataContext = this.PrescribedDwellProperties;
            this.tbBDSDopplerCenterFreq.DataContext = this.PrescribedDwellProperties;
            this.tbGALDopplerCenterFreq.DataContext = this.PrescribedDwellProperties;

            this.tbGPSDopplerWin.DataContext = this.PrescribedDwellProperties;
            this.tbGLODopplerWin.DataContext = this.PrescribedDwellProperties;
            this.tbBDSDopplerWin.DataContext = this.PrescribedDwellProperties;
            this.tbGALDopplerWin.DataContext = this.PrescribedDwellProperties;

            this.tbGPSCodePhaseCenter.DataContext = this.PrescribedDwellProperties;
            this.tbGLOCodePhaseCenter.DataContext = this.PrescribedDwellProperties;
            this.tbBDSCodePhaseCenter.DataContext = this.PrescribedDwellProperties;
            this.tbGALCodePhaseCenter.DataContext = this.PrescribedDwellProperties;

            this.tbGPSCodePhaseWin.DataContext = this.PrescribedDwellProperties;
            this.tbGLOCodePhaseWin.DataContext = this.PrescribedDwellProperties;
            this.tbBDSCodePhaseWin.DataContext = this.PrescribedDwellProperties;
            this.tbGALCodePhaseWin.DataContext = this.PrescribedDwellProperties;
            
            this.PrescribedDwellProperties.cmbGPSSrchMode = new QComboBoxViewModel();
            this.PrescribedDwellProperties.cmbGPSSrchMode.SetComboBoxDataContext<Constants.ePD_GPSSrchMode>();
            this.cmbGPSSrchMode.DataContext = this.PrescribedDwellProperties.cmbGPSSrchMode;
            // The search-mode start indices (GPS 0, GLO 1, BDS 4, GAL 1) are repeated in
            // RestoreDefaults_Click. Changing one place without the other makes a reset differ
            // from a fresh control.
            this.PrescribedDwellProperties.cmbGPSSrchMode.IndexSelected = 0;

            this.PrescribedDwellProperties.cmbGLOSrchMode = new QComboBoxViewModel();
            this.PrescribedDwellProperties.cmbGLOSrchMode.SetComboBoxDataContext<Constants.ePD_GLOSrchMode>();
            this.cmbGLOSrchMode.DataContext = this.PrescribedDwellProperties.cmbGLOSrchMode;
            this.PrescribedDwellProperties.cmbGLOSrchMode.IndexSelected = 1;

            this.PrescribedDwellProperties.cmbBDSSrchMode = new QComboBoxViewModel();
            this.PrescribedDwellProperties.cmbBDSSrchMode.SetComboBoxDataContext<Constants.ePD_BDSSrchMode>();
            this.cmbBDSSrchMode.DataContext = this.PrescribedDwellProperties.cmbBDSSrchMode;
            this.PrescribedDwellProperties.cmbBDSSrchMode.IndexSelected = 4;

            this.PrescribedDwellProperties.cmbGALSrchMode = new QComboBoxViewModel();
            this.PrescribedDwellProperties.cmbGALSrchMode.SetComboBoxDataContext<Constants.ePD_GALSrchMode>();
            this.cmbGALSrchMode.DataContext = this.PrescribedDwellProperties.cmbGALSrchMode;
            this.PrescribedDwellProperties.cmbGALSrchMode.IndexSelected = 1;

            this.tbGPSNumPostD.DataContext = this.PrescribedDwellProperties;
            this.tbGLONumPostD.DataContext = this.PrescribedDwellProperties;
            this.tbBDSNumPostD.DataContext = this.PrescribedDwellProperties;
            this.tbGALNumPostD.DataContext = this.PrescribedDwellProperties;
            
            this.tbGPSPFA.DataContext = this.PrescribedDwellProperties;
            this.tbGLOPFA.DataContext = this.PrescribedDwellProperties;
            this.tbBDSPFA.DataContext = this.PrescribedDwellProperties;
            this.tbGALPFA.DataContext = this.PrescribedDwellProperties;

            this.tbGPSReserved.DataContext = this.PrescribedDwellProperties;
            this.tbGLOReserved.DataContext = this.PrescribedDwellProperties;
            this.tbDwellCount.DataContext = this.PrescribedDwellProperties;
            this.tbTotalNumOfDwell.DataContext = this.PrescribedDwellProperties;
            this.tbPassDwellCount.DataContext = this.PrescribedDwellProperties;
            this.tbReserved.DataContext = this.PrescribedDwellProperties;

            // Hide rows:Search Mode, Number of Post D, PFA, Reserved
            gdl_SrchMode.Height = new System.Windows.GridLength(0);
            // A zero row height hides these rows, but their text boxes stay bound and are still
            // parsed and sent. Their defaults must therefore stay parseable, or every Start fails.
            gdl_NumPostD.Height = new System.Windows.GridLength(0);
            gdl_PFA.Height = new System.Windows.GridLength(0);
            gdl_Reserved.Height = new System.Windows.GridLength(0);
            // Hidden keeps the grid's layout space, unlike Collapsed.
            gd_MoreDwellSetting.Visibility = Visibility.Hidden;
        }
        #endregion

        #region button click event
        /// <summary>
        /// Fills the request in a fixed order and calls the target once. Every field of every group
        /// is parsed whether or not that group is enabled. Empty text, non-digits or an
        /// out-of-range value throws FormatException or OverflowException before CallAPI runs; for
        /// example, "256" fails for a byte field and "-1" fails for a uint field. The catch below
        /// handles these, so only a "Failed" line is logged and nothing is sent.
        /// </summary>
        private void SendPrescribedDwellCommand()
        {
            // btnStart.Tag holds the API name and must be set in XAML. It is read outside the try,
            // so a null Tag throws out of the click handler instead of being logged.
            string ApiName = btnStart.Tag.ToString();

            try
            {
                PrescribedDwellIn Req = new PrescribedDwellIn();
                
                // IsChecked is a nullable bool. .Value throws if a checkbox is ever left in the
                // indeterminate state, and that throw lands in the catch below.
                Req.nCmdGps = chkGpsEnabled.IsChecked.Value?(byte)1:(byte)0;
                Req.nCmdGlo = chkGloEnabled.IsChecked.Value?(byte)1:(byte)0;

                // The parse uses the current culture and accepts only digits within the target
                // type's range.
                Req.qSeqNum = uint.Parse(this.PrescribedDwellProperties.SequenceNumber);
                Req.nGpsRxDFlag  = byte.Parse(this.PrescribedDwellProperties.cmbDRxFlag.ValueSelected);
                Req.nGpsAutomatic = chkGpsAutomatic.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGpsTruncate = chkGpsTruncate.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGpsRandomize = chkGpsRandomize.IsChecked.Value ? (byte)1 : (byte)0;

                //GPS
                Req.nGpsSvId = byte.Parse(this.PrescribedDwellProperties.GPSSvID);
                // The Doppler centre is parsed as signed Int32 so it can be negative, while the
                // window and code-phase fields are unsigned.
                Req.qGpsDoppHz = Int32.Parse(this.PrescribedDwellProperties.GPSDopplerCenterFreq);
                Req.qGpsDoppWinHz = uint.Parse(this.PrescribedDwellProperties.GPSDopplerWin);
                Req.qGpsCP_CenterChipX40 = uint.Parse(this.PrescribedDwellProperties.GPSCodePhaseCenter);
                Req.wGpsCP_Win_ChipX1 = ushort.Parse(this.PrescribedDwellProperties.GPSCodePhaseWin);
                Req.nGpsSrchMode = byte.Parse(this.PrescribedDwellProperties.cmbGPSSrchMode.ValueSelected);
                Req.wGpsNumPostD =ushort.Parse(this.PrescribedDwellProperties.GPSNumPostD);
                Req.nGpsPFA = byte.Parse(this.PrescribedDwellProperties.GPSPFA);
                Req.qGpsReserved = uint.Parse(this.PrescribedDwellProperties.GPSReserved);

                //GLO
                Req.nGloAutomatic = chkGloAutomatic.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGloTruncate = chkGloTruncate.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGloRandomize = chkGloRandomize.IsChecked.Value ? (byte)1 : (byte)0;
                // Converts the selected value to a signed offset. Selected "8" gives 0, "0" gives
                // -8 and "14" gives 6. The cast to sbyte is unchecked by default, so a result
                // outside -128..127 would wrap rather than throw.
                Req.nGloFreqK = (sbyte)(int.Parse(this.PrescribedDwellProperties.cmbGLOFreq.ValueSelected) - 8);
                Req.qGloDoppHz = Int32.Parse(this.PrescribedDwellProperties.GLODopplerCenterFreq);
                Req.qGloDoppWinHz = uint.Parse(this.PrescribedDwellProperties.GLODopplerWin);
                Req.qGloCP_CenterChipX40 = uint.Parse(this.PrescribedDwellProperties.GLOCodePhaseCenter);
                Req.wGloCP_Win_ChipX1 = ushort.Parse(this.PrescribedDwellProperties.GLOCodePhaseWin);
                Req.nGloSrchMode = byte.Parse(this.PrescribedDwellProperties.cmbGLOSrchMode.ValueSelected);
                Req.wGloNumPostD = ushort.Parse(this.PrescribedDwellProperties.GLONumPostD);
                Req.nGloHWChan = byte.Parse(this.PrescribedDwellProperties.GLOHwChan);
                Req.nGloPFA = byte.Parse(this.PrescribedDwellProperties.GLOPFA);
                Req.qGloReserved = uint.Parse(this.PrescribedDwellProperties.GLOReserved);

                Req.wDwellCnt = ushort.Parse(this.PrescribedDwellProperties.DwellCount);
                Req.wTotalNumDwells = ushort.Parse(this.PrescribedDwellProperties.TotalNumOfDwell);
                Req.wPassDwellCnt = ushort.Parse(this.PrescribedDwellProperties.PassDwellCount);
                Req.qReserved = uint.Parse(this.PrescribedDwellProperties.Reserved);

                // The BDS and GAL groups have no Randomize or Reserved inputs, so their request
                // fields are limited to Enabled, Automatic, Truncate and the numeric settings.
                Req.nCmdBds = chkBdsEnabled.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nBdsAutomatic = chkBdsAutomatic.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nBdsTruncate = chkBdsTruncate.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nBdsSvId = byte.Parse(this.PrescribedDwellProperties.BDSSvID);
                // The BDS Doppler value is taken from the same kind of centre-frequency text box
                // as GPS and goes into the field named qBdsDoppMPS.
                Req.qBdsDoppMPS = Int32.Parse(this.PrescribedDwellProperties.BDSDopplerCenterFreq);
                Req.qBdsDoppWinHz = uint.Parse(this.PrescribedDwellProperties.BDSDopplerWin);
                Req.qBdsCP_CenterChipX40 = uint.Parse(this.PrescribedDwellProperties.BDSCodePhaseCenter);
                Req.wBdsCP_Win_ChipX1 = ushort.Parse(this.PrescribedDwellProperties.BDSCodePhaseWin);
                Req.nBdsSrchMode = byte.Parse(this.PrescribedDwellProperties.cmbBDSSrchMode.ValueSelected);
                Req.wBdsNumPostD = ushort.Parse(this.PrescribedDwellProperties.BDSNumPostD);
                Req.nBdsPFA = byte.Parse(this.PrescribedDwellProperties.BDSPFA);

                Req.nCmdGal = chkGalEnabled.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGalAutomatic = chkGalAutomatic.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGalTruncate = chkGalTruncate.IsChecked.Value ? (byte)1 : (byte)0;
                Req.nGalSvId = byte.Parse(this.PrescribedDwellProperties.GALSvID);
                Req.qGalDoppMPS = Int32.Parse(this.PrescribedDwellProperties.GALDopplerCenterFreq);
                Req.qGalDoppWinHz = uint.Parse(this.PrescribedDwellProperties.GALDopplerWin);
                Req.qGalCP_CenterChipX40 = uint.Parse(this.PrescribedDwellProperties.GALCodePhaseCenter);
                Req.wGalCP_Win_ChipX1 = ushort.Parse(this.PrescribedDwellProperties.GALCodePhaseWin);
                Req.nGalSrchMode = byte.Parse(this.PrescribedDwellProperties.cmbGALSrchMode.ValueSelected);
                Req.wGalNumPostD = ushort.Parse(this.PrescribedDwellProperties.GALNumPostD);
                Req.nGalPFA = byte.Parse(this.PrescribedDwellProperties.GALPFA);
            
                // Both strings are passed by ref so CallAPI can fill them; stringOut is what gets
                // logged as the sent command.
                String stringOut = String.Empty;
                string result = String.Empty;
                //Method call
                byte bRetVal = TargetFactory.Target.MSMMDMTarget.CallAPI(ApiName, ref stringOut, ref result, CommandObjectParser.GetSortedListFromCommandObject(Req), Req);
                // Logged before the result check, so the SEND line appears whether or not the call
                // succeeded.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + stringOut);

                if (1 != bRetVal)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + ApiName + "()");
                }
            }
            catch (Exception ex)
            {
                // Every exception logs the same failure line. The exception text is added only
                // when its Source is "QMSL_CommandCenter", so parse errors show just "Failed".
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + ApiName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        /// <summary>
        /// Click only triggers the send; all input is read inside SendPrescribedDwellCommand.
        /// </summary>
        private void Start_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Constructs and sends the handler using the GUI info
            SendPrescribedDwellCommand();
        }

        private void RestoreDefaults_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // ResetProperties restores the bound text values. The combo indices and checkbox
            // states are set afterwards because they are not held as plain properties of that
            // object.
            PrescribedDwellProperties.ResetProperties();
            PrescribedDwellProperties.cmbDRxFlag.IndexSelected = 0;
            this.PrescribedDwellProperties.cmbGLOFreq.IndexSelected = 8;
            this.PrescribedDwellProperties.cmbGPSSrchMode.IndexSelected = 0;
            this.PrescribedDwellProperties.cmbGLOSrchMode.IndexSelected = 1;
            this.PrescribedDwellProperties.cmbBDSSrchMode.IndexSelected = 4;
            this.PrescribedDwellProperties.cmbGALSrchMode.IndexSelected = 1;
            // Setting IsChecked in code raises Checked/Unchecked but not Click. The
            // Enable*Controls methods are therefore not called from here, and each group's
            // IsEnabled state stays as it was.
            chkGpsEnabled.IsChecked = true;
            chkGloEnabled.IsChecked = true;
            chkBdsEnabled.IsChecked = true;
            chkGalEnabled.IsChecked = true;
            chkGpsAutomatic.IsChecked = false;
            chkGloAutomatic.IsChecked = false;
            chkBdsAutomatic.IsChecked = false;
            chkGalAutomatic.IsChecked = false;
            chkGpsTruncate.IsChecked = false;
            chkGloTruncate.IsChecked = false;
            chkBdsTruncate.IsChecked = false;
            chkGalTruncate.IsChecked = false;
            chkGpsRandomize.IsChecked = false;
            chkGloRandomize.IsChecked = false;
        }

        /// <summary>
        /// Click fires on a user toggle, and by then IsChecked already holds the new state.
        /// </summary>
        private void chkGpsEnabled_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableGPSControls(chkGpsEnabled.IsChecked.Value);
        }
        /// <summary>
        /// Disabling only greys out the inputs. Their values are still parsed and sent, with
        /// nCmdGps set to 0, so a disabled field with bad text still makes Start fail.
        /// </summary>
        private void EnableGPSControls(Boolean bEnable)
        {
            this.chkGpsAutomatic.IsEnabled = bEnable;
            this.chkGpsTruncate.IsEnabled = bEnable;
            this.chkGpsRandomize.IsEnabled = bEnable;
            this.tbGPSSvID.IsEnabled = bEnable;
            this.tbGPSDopplerCenterFreq.IsEnabled = bEnable;
            this.tbGPSDopplerWin.IsEnabled = bEnable;
            this.tbGPSCodePhaseCenter.IsEnabled = bEnable;
            this.tbGPSCodePhaseWin.IsEnabled = bEnable;
            this.cmbGPSSrchMode.IsEnabled = bEnable;
            this.tbGPSNumPostD.IsEnabled = bEnable;
            this.tbGPSPFA.IsEnabled = bEnable;
            this.tbGPSReserved.IsEnabled = bEnable;
        }

        private void chkGloEnabled_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableGLOControls(chkGloEnabled.IsChecked.Value);
        }
        /// <summary>
        /// The GLO group also covers the frequency combo and the hardware channel box, which the
        /// other groups do not have.
        /// </summary>
        private void EnableGLOControls(Boolean bEnable)
        {
            this.chkGloAutomatic.IsEnabled = bEnable;
            this.chkGloTruncate.IsEnabled = bEnable;
            this.chkGloRandomize.IsEnabled = bEnable;
            this.cmbGLOFreq.IsEnabled = bEnable;
            this.tbGLOHwChan.IsEnabled = bEnable;
            this.tbGLODopplerCenterFreq.IsEnabled = bEnable;
            this.tbGLODopplerWin.IsEnabled = bEnable;
            this.tbGLOCodePhaseCenter.IsEnabled = bEnable;
            this.tbGLOCodePhaseWin.IsEnabled = bEnable;
            this.cmbGLOSrchMode.IsEnabled = bEnable;
            this.tbGLONumPostD.IsEnabled = bEnable;
            this.tbGLOPFA.IsEnabled = bEnable;
            this.tbGLOReserved.IsEnabled = bEnable;
        }

        private void chkBdsEnabled_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableBDSControls(chkBdsEnabled.IsChecked.Value);
        }
        /// <summary>
        /// Covers the BDS group's inputs; unlike GPS and GLO it has no Randomize or Reserved
        /// control.
        /// </summary>
        private void EnableBDSControls(Boolean bEnable)
        {
            this.chkBdsAutomatic.IsEnabled = bEnable;
            this.chkBdsTruncate.IsEnabled = bEnable;
            this.tbBDSSvID.IsEnabled = bEnable;
            this.tbBDSDopplerCenterFreq.IsEnabled = bEnable;
            this.tbBDSDopplerWin.IsEnabled = bEnable;
            this.tbBDSCodePhaseCenter.IsEnabled = bEnable;
            this.tbBDSCodePhaseWin.IsEnabled = bEnable;
            this.cmbBDSSrchMode.IsEnabled = bEnable;
            this.tbBDSNumPostD.IsEnabled = bEnable;
            this.tbBDSPFA.IsEnabled = bEnable;
        }

        private void chkGalEnabled_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableGALControls(chkGalEnabled.IsChecked.Value);
        }
        /// <summary>
        /// Covers the GAL group's inputs, matching the BDS set control for control.
        /// </summary>
        private void EnableGALControls(Boolean bEnable)
        {
            this.chkGalAutomatic.IsEnabled = bEnable;
            this.chkGalTruncate.IsEnabled = bEnable;
            this.tbGALSvID.IsEnabled = bEnable;
            this.tbGALDopplerCenterFreq.IsEnabled = bEnable;
            this.tbGALDopplerWin.IsEnabled = bEnable;
            this.tbGALCodePhaseCenter.IsEnabled = bEnable;
            this.tbGALCodePhaseWin.IsEnabled = bEnable;
            this.cmbGALSrchMode.IsEnabled = bEnable;
            this.tbGALNumPostD.IsEnabled = bEnable;
            this.tbGALPFA.IsEnabled = bEnable;
        }

        #endregion
    }
}
