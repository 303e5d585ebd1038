/*
 * Implements a WPF control that sends GNSS RF test commands to the MSM/MDM target and writes each
 * exchange to a host log. Each button handler calls one command method. That method builds a small
 * input object from combo boxes, check boxes or text boxes and passes it, with an optional output
 * object, to TargetFactory.Target.MSMMDMTarget.CallAPI under the API name held in the button's
 * Tag. It then logs the sent text, the received text or a failure. Log lines go through a delegate
 * the host sets, so nothing is logged until it is assigned. Entering RF mode also queries the
 * engine revision, and that answer decides which constellation boxes can be edited and whether the
 * constellation command can be sent at all.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.GNSS.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using static RALNOZA.QRCT.Technologies.GNSS.Constants;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.common
{
    /// <summary>
    /// Output record for the engine revision query; QueryGnssEngineRevision hands this object to
    /// CallAPI as the output target and reads nEngineRevision from it afterwards.
    /// </summary>
    internal class GnssEngineRevisionOut
    {
        /// <summary>
        /// Single byte field; UpdateNavSetControls casts its value to eGnssEngineRevision.
        /// </summary>
        [Order(1)]
        public byte nEngineRevision { get; set; }
    }
    #region CommandClassDefinations

    /// <summary>
    /// Input record for the primary receive RF mode command; its one byte comes from the value
    /// selected in the ePrimaryRxRfMode combo.
    /// </summary>
    internal class GnssPrimaryRxRfModeIn
    {
        [Order(1)]
        public byte nPRxMode { get; set; }
    }

    /// <summary>
    /// Input record for the constellation command; NavSetConfig builds the mask bit by bit from the
    /// four check boxes, starting from zero.
    /// </summary>
    internal class NavSetConfigIn
    {
        [Order(1)]
        public byte nConstellationMask { get; set; }
    }

    /// <summary>
    /// Input record for the hardware configuration command; the four byte fields carry Order 1 to 4
    /// in declaration order, and HWConfig fills each by parsing a string, so every value must lie
    /// between 0 and 255.
    /// </summary>
    internal class HWConfigIn
    {
        [Order(1)]
        public byte nHwRfMode { get; set; }
        [Order(2)]
        public byte nHwLinearity { get; set; }
        [Order(3)]
        public byte nRxDOnTime { get; set; }
        [Order(4)]
        public byte nRxDOffTime { get; set; }
    }

    #endregion CommandClassDefinations

    /// <summary>
    /// Interaction logic for gnssCommonConfig.xaml
    /// Local class definitions are being made in the same file to remain code close to Interface Spec
    /// </summary>
    public partial class gnssCommonConfig : UserControl
    {
        /// <summary>
        /// Host-supplied callback for log lines, invoked late-bound with three arguments; it stays
        /// null until LogMessageDelegate is set, and while it is null every log line is dropped.
        /// </summary>
        private Delegate logMessageDelegate;

        #region Properties

        /// <summary>
        /// Dependency property wrapper whose registered default is Technology.GPS.
        /// </summary>
        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }


        /// <summary>
        /// Dependency property wrapper with a registered default of 0.
        /// </summary>
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Write-only: the host assigns the callback here, and the delegate it passes must accept a
        /// ControlArea, a string and an object in that order, or DynamicInvoke throws when a line
        /// is logged.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }

        /// <summary>
        /// This same instance is bound to tbRFStatus and is handed to CallAPI as the output object
        /// of the RF mode switch.
        /// </summary>
        private SARFVerifModeSwitchOut SARFVerifModeSwitchOut { get; set; }
        /// <summary>
        /// Each of these holds the view models the combo boxes are bound to; the command methods
        /// read ValueSelected from them instead of from the controls themselves.
        /// </summary>
        private GnssPrimaryRxRfModeProperties GnssPrimaryRxRfModeProperties { get; set; }
        private RFLinearityProperties RFLinearityProperties { get; set; }
        private HWConfigProperties HWConfigProperties { get; set; }

        #endregion Properties

        #region DependencyProperties

        /// <summary>
        /// Registered against gnssCommonConfig so that XAML and bindings can set Technology on the
        /// control.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
           DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(gnssCommonConfig), new PropertyMetadata(Constants.Technology.GPS));

        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(gnssCommonConfig), new PropertyMetadata(0));

        #endregion DependencyProperties

        #region Constructor

        /// <summary>
        /// InitializeComponent must come first, because InitializeGUIBind assigns DataContext to
        /// named elements that exist only after the XAML is loaded.
        /// </summary>
        public gnssCommonConfig()
        {
            InitializeComponent();
            InitializeGUIBind();
        }

        #endregion Constructor

        #region Logging

        /// <summary>
        /// Packs the arguments into an array for DynamicInvoke; the host delegate receives them as
        /// controlArea, messageType, suppliedData in that order.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            var payload = new object[] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(payload);
            }
        }

        #endregion Logging

        #region Initialization

        /// <summary>
        /// Creates one backing object per control group and sets it as the DataContext of the
        /// matching control. SetComboBoxDataContext fills each combo from an enum, and the command
        /// methods later parse the selected value as a byte. The RF status text starts as three
        /// dashes until a mode switch fills the output object.
        /// </summary>
        private void InitializeGUIBind()
        {
            SARFVerifModeSwitchOut = new SARFVerifModeSwitchOut();
            SARFVerifModeSwitchOut.RFStatus = "---";
            tbRFStatus.DataContext = SARFVerifModeSwitchOut;

            GnssPrimaryRxRfModeProperties = new GnssPrimaryRxRfModeProperties();
            GnssPrimaryRxRfModeProperties.PrimaryRxRfMode = new QComboBoxViewModel();
            GnssPrimaryRxRfModeProperties.PrimaryRxRfMode.SetComboBoxDataContext<ePrimaryRxRfMode>();
            cmbGnssPrimaryRxRfMode.DataContext = GnssPrimaryRxRfModeProperties.PrimaryRxRfMode;

            RFLinearityProperties = new RFLinearityProperties();
            RFLinearityProperties.RFLinearity = new QComboBoxViewModel();
            RFLinearityProperties.RFLinearity.SetComboBoxDataContext<eRFLinearity>();
            cmbGnssRFLinearyConf.DataContext = RFLinearityProperties.RFLinearity;

            HWConfigProperties = new HWConfigProperties();
            HWConfigProperties.HwRfMode = new QComboBoxViewModel();
            HWConfigProperties.HwRfMode.SetComboBoxDataContext<eHWRxRfMode>();
            cmbHWRfMode.DataContext = HWConfigProperties.HwRfMode;

            HWConfigProperties.HwRFLinearity = new QComboBoxViewModel();
            HWConfigProperties.HwRFLinearity.SetComboBoxDataContext<eHWRFLinearity>();
            cmbRFLinearity.DataContext = HWConfigProperties.HwRFLinearity;
            // Both delay boxes share HWConfigProperties as DataContext; HWConfig parses its
            // RxDOnTime and RxDOffTime strings.
            tbRxDOnTime.DataContext = HWConfigProperties;
            tbRxDOffTime.DataContext = HWConfigProperties;

            // Hide controls that are not supported yet
            panelExtLna.Visibility = Visibility.Hidden;
            panelRfLinearity.Visibility = Visibility.Hidden;
            panelHWConfig.Visibility = Visibility.Hidden;

        }

        #endregion Initialization

        #region GUI Event Handlers

        /// <summary>
        /// Switches into RF mode with flag 0, then queries the engine revision. SARFVerifModeSwitch
        /// catches its own exceptions and returns nothing, so the query runs even when the switch
        /// failed.
        /// </summary>
        private void enterRfMode_Click(object sender, RoutedEventArgs e)
        {
            SARFVerifModeSwitch(0);
            QueryGnssEngineRevision();
        }

        /// <summary>
        /// Flag 1 leaves RF mode; no revision query follows.
        /// </summary>
        private void exitRFMode_Click(object sender, RoutedEventArgs e)
        {
            SARFVerifModeSwitch(1);
        }

        private void configPRxMode_Click(object sender, RoutedEventArgs e)
        {
            PRxModeConfig();
        }

        private void configNavSet_Click(object sender, RoutedEventArgs e)
        {
            NavSetConfig();
        }

        /// <summary>
        /// Both LNA handlers go through ExternalLNAConfig and differ only in the flag: 0 here and 1
        /// in enableLNA_Click.
        /// </summary>
        private void disableLNA_Click(object sender, RoutedEventArgs e)
        {
            ExternalLNAConfig(0);
        }

        private void enableLNA_Click(object sender, RoutedEventArgs e)
        {
            ExternalLNAConfig(1);
        }

        private void configRFLineary_Click(object sender, RoutedEventArgs e)
        {
            RFLinearyConfig();
        }

        private void configHW_Click(object sender, RoutedEventArgs e)
        {
            HWConfig();
        }
        /// <summary>
        /// Only the entry at index 3 enables the two delay boxes. Either branch resets both boxes
        /// to "0", so every selection change discards delays typed earlier, and with any other
        /// entry both boxes stay locked at 0.
        /// </summary>
        private void cmbHWRfMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbHWRfMode.SelectedIndex != 3)
            {
                tbRxDOnTime.IsEnabled = false;
                tbRxDOnTime.Text = "0";
                tbRxDOffTime.IsEnabled = false;
                tbRxDOffTime.Text = "0";
            }
            else
            {
                tbRxDOnTime.IsEnabled = true;
                tbRxDOnTime.Text = "0";
                tbRxDOffTime.IsEnabled = true;
                tbRxDOffTime.Text = "0";
            }
        }
        #endregion GUI Event Handlers

        #region Command Executer

        /// <summary>
        /// Sends the RF mode switch with the given flag under the API name from btnEnterRFMode's
        /// Tag, so the enter and exit buttons use that same name. The Tag is read before the try
        /// block, so it must be set in XAML. A status of 1 counts as success and logs the received
        /// text; any other status or an exception logs a failure line.
        /// </summary>
        private void SARFVerifModeSwitch(byte iFlag)
        {
            String strFuncName = btnEnterRFMode.Tag.ToString();
            try
            {
                SARFVerifModeSwitchIn input = new SARFVerifModeSwitchIn();
                input.modeFlag = iFlag;
                String strSend = String.Empty;
                String strRec = String.Empty;

                byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                    CommandObjectParser.GetSortedListFromCommandObject(input), input,
                    CommandObjectParser.GetSortedListFromCommandObject(SARFVerifModeSwitchOut), SARFVerifModeSwitchOut, true, true, false);

                // The sent text is logged whatever the status, so a failed call still shows what
                // went out.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRec);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                // Only exceptions whose Source is QMSL_CommandCenter get their message logged; any
                // other exception leaves just the failure line.
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        /// <summary>
        /// Maps the revision byte onto eGnssEngineRevision and compares it by the enum's underlying
        /// values, giving three tiers of nav set controls.
        /// </summary>
        private void UpdateNavSetControls(byte nEngRevision)
        {
            eGnssEngineRevision engRevision;
            engRevision = (eGnssEngineRevision)nEngRevision;
            // Revisions below GEN8C are shown with GPS and GLONASS only. The boxes
            // and the send button are locked, so no constellation command can be sent.
            if (engRevision < eGnssEngineRevision.CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8C)
            {
                chkNavSetGPS.IsChecked = true;
                chkNavSetGPS.IsEnabled = false;
                chkNavSetGLO.IsChecked = true;
                chkNavSetGLO.IsEnabled = false;
                chkNavSetBDS.IsChecked = false;
                chkNavSetBDS.IsEnabled = false;
                chkNavSetGAL.IsChecked = false;
                chkNavSetGAL.IsEnabled = false;
                btnNavSetConfig.IsEnabled = false;
            }

            else if (engRevision < eGnssEngineRevision.CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8C_GAL)
            {
                // From GEN8C up to but not including GEN8C_GAL, the BDS box is also shown checked,
                // GAL unchecked, and everything stays locked, including the send button.
                chkNavSetGPS.IsChecked = true;
                chkNavSetGPS.IsEnabled = false;
                chkNavSetGLO.IsChecked = true;
                chkNavSetGLO.IsEnabled = false;
                chkNavSetBDS.IsChecked = true;
                chkNavSetBDS.IsEnabled = false;
                chkNavSetGAL.IsChecked = false;
                chkNavSetGAL.IsEnabled = false;
                btnNavSetConfig.IsEnabled = false;
            }
            else
            {
                // At GEN8C_GAL or later, all four boxes and the send button are enabled. The
                // checked states are left as they were, so they keep whatever an earlier, lower
                // revision forced until the user changes them.
                chkNavSetGPS.IsEnabled = true;
                chkNavSetGLO.IsEnabled = true;
                chkNavSetBDS.IsEnabled = true;
                chkNavSetGAL.IsEnabled = true;
                btnNavSetConfig.IsEnabled = true;
            }
        }

        /// <summary>
        /// Parses the selected primary receive mode as a byte and sends it with no output object,
        /// so on success only the sent text is logged.
        /// </summary>
        private void PRxModeConfig()
        {
            String strFuncName = btnPRxModeConfig.Tag.ToString();
            try
            {
                String strSend = string.Empty;
                String strRec = String.Empty;

                GnssPrimaryRxRfModeIn input = new GnssPrimaryRxRfModeIn();
                // byte.Parse throws on text that is not a whole number from 0 to 255, and the
                // general catch reports that only as a failure line.
                input.nPRxMode = byte.Parse(GnssPrimaryRxRfModeProperties.PrimaryRxRfMode.ValueSelected);

                {
                    byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                                CommandObjectParser.GetSortedListFromCommandObject(input), input, null, null, true, true, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                    if (status != 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                    }
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }


        /// <summary>
        /// The API name is fixed here rather than read from a button Tag. There is no input object;
        /// op receives the reply.
        /// </summary>
        private void QueryGnssEngineRevision()
        {
            string strFuncName = "QLIB_GPS_GEN8_Get_GNSS_Engine_Revision_long";
            try
            {
                String strSend = string.Empty;
                String strRec = String.Empty;

                GnssEngineRevisionOut op = new GnssEngineRevisionOut();

                {
                    byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                                null, null, CommandObjectParser.GetSortedListFromCommandObject(op), op, true, true, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                    if (status == 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRec);
                        // The check boxes are updated only on status 1; on failure or exception
                        // they keep their previous state and enabled flags.
                        UpdateNavSetControls(op.nEngineRevision);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                    }
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        /// <summary>
        /// Builds a constellation mask from the four check boxes and sends it with a
        /// NavSetConfigOut output object, logging the received text on status 1.
        /// </summary>
        private void NavSetConfig()
        {
            String strFuncName = btnNavSetConfig.Tag.ToString();
            try
            {
                String strSend = string.Empty;
                String strRec = String.Empty;

                NavSetConfigIn input = new NavSetConfigIn();
                input.nConstellationMask = 0;
                // IsChecked is a nullable bool, so comparing it with true treats an indeterminate
                // box as unchecked. Each box ORs in its own bit: GPS 0x01, GLO 0x02, BDS 0x10, GAL
                // 0x20. With GPS and GAL checked, the mask is 0x01 | 0x20 = 0x21; with none
                // checked it stays 0 and is still sent.
                if (chkNavSetGPS.IsChecked == true)
                {
                    input.nConstellationMask |= 0x01;
                }
                if (chkNavSetGLO.IsChecked == true)
                {
                    input.nConstellationMask |= 0x02;
                }
                if (chkNavSetBDS.IsChecked == true)
                {
                    input.nConstellationMask |= 0x10;
                }
                if (chkNavSetGAL.IsChecked == true)
                {
                    input.nConstellationMask |= 0x20;
                }

                {
                    // Of the reply, only strRec is logged; nothing reads output after the call.
                    NavSetConfigOut output = new NavSetConfigOut();
                    byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                                CommandObjectParser.GetSortedListFromCommandObject(input), input,
                                CommandObjectParser.GetSortedListFromCommandObject(output), output, true, true, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                    if (status == 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strRec);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                    }
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        /// <summary>
        /// The API name comes from btnDisableLNA's Tag for both flags, so enable and disable send
        /// the same command and differ only in nEnabled.
        /// </summary>
        private void ExternalLNAConfig(byte nEnabled)
        {
            String strFuncName = btnDisableLNA.Tag.ToString();
            try
            {
                ExternalLNAIn input = new ExternalLNAIn();
                input.nEnabled = nEnabled;

                String strSend = String.Empty;
                String strRec = String.Empty;

                byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                            CommandObjectParser.GetSortedListFromCommandObject(input), input, null, null, true, true, false);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                if (status != 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as PRxModeConfig: parse the selected linearity, send it with no
        /// output object, and log the sent text and any failure.
        /// </summary>
        private void RFLinearyConfig()
        {
            String strFuncName = btnRfLineary.Tag.ToString();
            try
            {
                String strSend = string.Empty;
                String strRec = String.Empty;

                RFLinearityIn input = new RFLinearityIn();
                input.nLinearity = byte.Parse(RFLinearityProperties.RFLinearity.ValueSelected);

                {
                    byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                                CommandObjectParser.GetSortedListFromCommandObject(input), input, null, null, true, true, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                    if (status != 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                    }
                }
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        /// <summary>
        /// Parses all four strings into HWConfigIn before anything is sent, so one bad field stops
        /// the whole command and nothing reaches the target.
        /// </summary>
        private void HWConfig()
        {
            String strFuncName = btnHWConf.Tag.ToString();
            try
            {
                String strSend = string.Empty;
                String strRec = String.Empty;

                HWConfigIn input = new HWConfigIn();
                input.nHwRfMode = byte.Parse(HWConfigProperties.HwRfMode.ValueSelected);
                input.nHwLinearity = byte.Parse(HWConfigProperties.HwRFLinearity.ValueSelected);
                input.nRxDOnTime = byte.Parse(HWConfigProperties.RxDOnTime);
                input.nRxDOffTime = byte.Parse(HWConfigProperties.RxDOffTime);

                {
                    byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(strFuncName, ref strSend, ref strRec,
                                CommandObjectParser.GetSortedListFromCommandObject(input), input, null, null, true, true, false);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);

                    if (status != 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                    }
                }
            }
            catch (FormatException fex)
            {
                // Non-numeric text lands here, and the parse message is appended to the failure
                // line. A number above 255 raises OverflowException instead and falls through to
                // the general catch, which logs only the failure line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()." + fex.Message);
            }
            catch (Exception genEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strFuncName + "()");
                if (genEx.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log,
                       "ADD_QRCT_MESSAGE", genEx.Message);
                }
            }
        }

        #endregion Command Executer
    }
}
