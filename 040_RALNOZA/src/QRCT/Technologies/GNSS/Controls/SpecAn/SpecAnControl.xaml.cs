/*
 * Collects the settings for a GNSS IQ/FFT capture, packs them into a SpecAnStartIQIn and sends
 * them to the target through MSMMDMTarget.CallAPI. The constructor binds every text box to one
 * shared SpecAnStartIQProperties instance, and the handlers read and write their strings through
 * it. Start and Stop both go through StartIQTestCollectResults, which first sends a timeout
 * command and then the collect command. Choosing a collect mode enables fields and preloads sample
 * and integration values, and ComputeTimeout derives a timeout from those values. All results and
 * failures go out through the optional log delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SpecAn
{
    public partial class SpecAnControl : UserControl
    {
        /// <summary>
        /// The default is GPS when no value has been set.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(SpecAnControl), new PropertyMetadata(Constants.Technology.GPS));
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(SpecAnControl), new PropertyMetadata(0));

        public static string FILTER = "Bin files (*.bin)|*.bin|All files(*.*)|*.*";
        /// <summary>
        /// These names only seed the save dialogs, and SpecAnStartIQProperties receives a path only
        /// after the user confirms a dialog.
        /// </summary>
        public static string DEFAULT_IQ_FILENAME = "gnss_iq_collect.bin";
        public static string DEFAULT_FFT_FILENAME = "gnss_fft_collect.bin";
        /// <summary>
        /// The delegate is invoked late-bound with three arguments (ControlArea, string, object) in
        /// that order, so its signature must accept them or DynamicInvoke throws.
        /// </summary>
        private Delegate logMessageDelegate;
        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }

        /// <summary>
        /// A single instance is created in InitializeGUIBind and shared by all bound text boxes, so
        /// edits in the UI and writes from the handlers meet here as strings.
        /// </summary>
        private SpecAnStartIQProperties SpecAnStartIQProperties {get; set;}

        public SpecAnControl()
        {
            InitializeComponent();
            InitializeGUIBind();
        }

        /// <summary>
        /// When no delegate has been set, nothing is logged and the call returns quietly. An
        /// exception thrown by the delegate reaches the caller wrapped by DynamicInvoke.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[3]
        {
                controlArea,
                messageType,
                suppliedData
        };
            if (logMessageDelegate == null)
                return;
            logMessageDelegate.DynamicInvoke(args);
        }

        /// <summary>
        /// This must run after InitializeComponent because it touches named elements. The
        /// collect-mode combo gets its own view model filled from the eIQTestCollectMode enum,
        /// while the text boxes share the properties object.
        /// </summary>
        private void InitializeGUIBind()
        {
            SpecAnStartIQProperties = new SpecAnStartIQProperties();

            SpecAnStartIQProperties.cmbCollectMode = new QComboBoxViewModel();
            SpecAnStartIQProperties.cmbCollectMode.SetComboBoxDataContext<Constants.eIQTestCollectMode>();
            cmbGnssSpecAnCollectMode.DataContext = SpecAnStartIQProperties.cmbCollectMode;

            tbRfStatusLogRate.DataContext = SpecAnStartIQProperties;
            tbGLOR1Channel.DataContext = SpecAnStartIQProperties;
            tbGLOHWChannel.DataContext = SpecAnStartIQProperties;
            tbKiloSample.DataContext = SpecAnStartIQProperties;
            tbIntegrations.DataContext = SpecAnStartIQProperties;
            tbCenterFreqNB.DataContext = SpecAnStartIQProperties;
            tbIQFile.DataContext = SpecAnStartIQProperties;
            tbFFTFile.DataContext = SpecAnStartIQProperties;

            // These five grid rows are collapsed to zero height, but GetControlFlagValue still
            // reads the matching check boxes, so their IsChecked values are sent.
            gdl_FFTDMLogging.Height = new GridLength(0);
            gdl_HanningWindow.Height = new GridLength(0);
            gdl_CalCN0andFreq.Height = new GridLength(0);
            gdl_CN0MeasAllCons.Height = new GridLength(0);
            gdl_AutoExitSARF.Height = new GridLength(0);

            tbTestTimeout.DataContext = SpecAnStartIQProperties;
        }

        /// <summary>
        /// A status other than 1 is logged as a failure. The exception message is logged only when
        /// its source is QMSL_CommandCenter. Failures are not passed back, so the caller goes on
        /// regardless.
        /// </summary>
        private void SetTestTimeOutCall(ulong nTimeOutType, ulong nTimeOutValue)
        {
            string cmdName = "QLIB_ConfigureTimeOut";
            try
            {
                SetTimeOutIn inputData = new SetTimeOutIn();
                inputData.nTimeOutType = nTimeOutType;
                inputData.nTimeOutValue = nTimeOutValue;

                string sentMessage = string.Empty;
                string responseMessage = string.Empty;

                byte status = RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.CallAPI(cmdName, ref sentMessage, ref responseMessage, Common.CommandObjectParser.GetSortedListFromCommandObject(inputData), inputData, null, null, true, true, false);
                InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentMessage);
                if (status != 1)
                    InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + cmdName + "()");
            }
            catch (Exception ex)
            {
                InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + cmdName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(RALNOZA.QRCT.ModuleLib.Interfaces.ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
            }
            
        }

            /// <summary>
            /// The command name comes from btnStart's Tag for both Start and Stop. Every field is
            /// parsed before any call is made, so empty, non-numeric or out-of-range text (for
            /// example "200" for the sbyte GLO R1 channel) throws, is logged, and sends nothing.
            /// </summary>
            private void StartIQTestCollectResults(byte testControl)
        {
            string cmdName = btnStart.Tag.ToString();

            try
            {
                SpecAnStartIQIn inputData = new SpecAnStartIQIn();
                inputData.nTestControl = testControl;
                inputData.nFlag = GetControlFlagValue();
                // The retransmit number is fixed at 1 here and is not taken from the UI.
                inputData.nRetransmitPackNum = 1;
                inputData.nRFStatusLogRate = byte.Parse(SpecAnStartIQProperties.RfStatusLogRate);
                inputData.nCollectMode = byte.Parse(SpecAnStartIQProperties.cmbCollectMode.ValueSelected);
                inputData.nGloR1Chan = sbyte.Parse(SpecAnStartIQProperties.GLOR1Channel);
                inputData.nGloHWChan = byte.Parse(SpecAnStartIQProperties.GLOHWChannel);
                inputData.nSampleCount1K = ushort.Parse(SpecAnStartIQProperties.KiloSample);
                inputData.nIntegrations = byte.Parse(SpecAnStartIQProperties.Integrations);
                inputData.lCenterFreqNBIQ = int.Parse(SpecAnStartIQProperties.CenterFreqNB);
                inputData.strFFTFileName = SpecAnStartIQProperties.FFTFileName;
                inputData.strIQFileName = SpecAnStartIQProperties.IQFileName;

                // Timeout type 10 is sent right before the collect so that it applies to that
                // call. The timeout text is parsed as ulong, so a negative value fails the whole
                // start.
                SetTestTimeOutCall(10, ulong.Parse(SpecAnStartIQProperties.TestTimeout));

                string sentMessage = string.Empty;
                string responseMessage = string.Empty;

                byte status = TargetFactory.Target.MSMMDMTarget.CallAPI(cmdName, ref sentMessage, ref responseMessage, Common.CommandObjectParser.GetSortedListFromCommandObject(inputData), inputData, null, null, true, true, false);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentMessage);
                if (status != 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + cmdName + "()");
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + cmdName + "()");
                if (e.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", e.Message);
            }
        }

        /// <summary>
        /// Builds the flag word by OR-ing bits. Bit value 8 is always set, and each check box adds
        /// its own bit. With the defaults from RestoreDefaults (only IQ logging checked) the result
        /// is 8|1 = 9, and checking FFT logging too gives 11.
        /// </summary>
        private ushort GetControlFlagValue()
        {
            ushort ctrlValue = 0;
            ctrlValue |= 8;
            
            if((bool)chkIQDMLogging.IsChecked)
            { ctrlValue |= 1; }

            if ((bool)chkFFTDMLogging.IsChecked)
            { ctrlValue |= 2; }

            if ((bool)chkHanningWindow.IsChecked)
            { ctrlValue |= 4; }

            if ((bool)chkCalCN0andFreq.IsChecked)
            { ctrlValue |= 16; }

            if ((bool)chkCN0MeasAllCons.IsChecked)
            { ctrlValue |= 32; }

            if ((bool)chkAutoExitSARF.IsChecked)
            { ctrlValue |= 64; }

            return ctrlValue;
        }

        /// <summary>
        /// Select IQ File(*.bin) to save the GNSS FFT/IQ DM collected data.
        /// </summary>
        private void SelectIQFile_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling leaves the current IQ file name unchanged, and any exception from the
            // dialog is swallowed.
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = FILTER;
            dlg.FileName = DEFAULT_IQ_FILENAME;
            try
            {
                if ((bool)dlg.ShowDialog())
                {
                    SpecAnStartIQProperties.IQFileName = dlg.FileName;
                }
                else
                    return;                
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Select FFT File(*.bin) to save the GNSS FFT/IQ DM collected data.
        /// </summary>
        private void SelectFFTFile_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the IQ dialog, but this one stores the chosen path as the FFT file
            // name.
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = FILTER;
            dlg.FileName = DEFAULT_FFT_FILENAME;
            try
            {
                if ((bool)dlg.ShowDialog())
                {
                    SpecAnStartIQProperties.FFTFileName = dlg.FileName;
                }
                else
                    return;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Picks a formula by collect mode. Modes 5, 8, 27 and 28 give KiloSample*1000+5000, so 60
        /// gives 65000. Modes 16 and 26 give a fixed 25000. Other modes give
        /// KiloSample*Integrations*1500/256 + Integrations*1000 with integer division, so 256 and
        /// 10 give 15000+10000 = 25000.
        /// </summary>
        private void ComputeTimeout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToInt32 treats null as 0, but it throws on non-numeric or out-of-range
                // text. That lands in the catch below, which logs the failure and leaves the
                // timeout as it was.
                int lSampleCount = Convert.ToInt32(SpecAnStartIQProperties.KiloSample);
                // Widening to long makes the product in the default formula use long arithmetic.
                long lIteration = Convert.ToInt32(SpecAnStartIQProperties.Integrations);
                long lNewTimeout;

                // A null or non-numeric mode value makes byte.Parse throw, which lands in the same
                // catch.
                switch (byte.Parse(SpecAnStartIQProperties.cmbCollectMode.ValueSelected))
                {
                    case 5:
                    case 8:
                    case 27:
                    case 28:
                        lNewTimeout = (lSampleCount * 1000) + 5000;
                        break;

                    case 16:
                    case 26:
                        lNewTimeout = 25000;
                        break;

                    default:
                        lNewTimeout = (lSampleCount * lIteration * 1500 / 256) + (lIteration * 1000);
                        break;
                }

                SpecAnStartIQProperties.TestTimeout = Convert.ToString(lNewTimeout);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: ComputeTimeout()");
            }
        }

        /// <summary>
        /// Test control 0 starts the collect.
        /// </summary>
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            StartIQTestCollectResults(0);
        }

        /// <summary>
        /// Stop sends test control 1 but sends all current fields too, so it needs the same valid
        /// input as Start.
        /// </summary>
        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            StartIQTestCollectResults(1);
        }

        /// <summary>
        /// Three independent switches run on the selected mode. The narrowband centre frequency is
        /// enabled only for 8 and 28, and the GLO channels only for 3. Disabling a box does not
        /// clear its text, so StartIQTestCollectResults still parses it.
        /// </summary>
        private void cmbGnssSpecAnCollectMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (byte.Parse(SpecAnStartIQProperties.cmbCollectMode.ValueSelected))
            {
                case 8:
                case 28:
                    tbCenterFreqNB.IsEnabled = true;
                    break;

                default:
                    tbCenterFreqNB.IsEnabled = false;
                    break;
            }
            switch (byte.Parse(SpecAnStartIQProperties.cmbCollectMode.ValueSelected))
            {
                case 3:
                   
                    tbGLOR1Channel.IsEnabled = true;
                    tbGLOHWChannel.IsEnabled = true;
                    break;

                default:
                    tbGLOR1Channel.IsEnabled = false;
                    tbGLOHWChannel.IsEnabled = false;
                    break;
            }

            // Modes 16 and 26 change only Integrations and keep the current KiloSample, while
            // modes without a case leave both values as they are.
            switch (byte.Parse(SpecAnStartIQProperties.cmbCollectMode.ValueSelected))
            {
                case 1:
                case 4:
                    SpecAnStartIQProperties.KiloSample = "256"; 
                    SpecAnStartIQProperties.Integrations = "10";
                    break;

                case 3:
                    SpecAnStartIQProperties.KiloSample = "128";
                    SpecAnStartIQProperties.Integrations = "10";
                    break;

                case 5:
                case 8:
                    SpecAnStartIQProperties.KiloSample = "60";
                    SpecAnStartIQProperties.Integrations = "1";
                    break;

                case 16:
                case 26:
                    SpecAnStartIQProperties.Integrations = "20";
                    break;

                case 17:
                    SpecAnStartIQProperties.KiloSample = "256";
                    SpecAnStartIQProperties.Integrations = "10"; 
                    break;

                case 18:
                    SpecAnStartIQProperties.KiloSample = "512";
                    SpecAnStartIQProperties.Integrations = "10";
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the bound values, selects the first collect mode and restores the check boxes, so
        /// the next flag word is 9.
        /// </summary>
        private void RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            SpecAnStartIQProperties.ResetProperties();
            SpecAnStartIQProperties.cmbCollectMode.IndexSelected = 0;
            chkIQDMLogging.IsChecked = true;
            chkFFTDMLogging.IsChecked = false;
            chkHanningWindow.IsChecked = false;
            chkCalCN0andFreq.IsChecked = false;
            chkCN0MeasAllCons.IsChecked = false;
            chkAutoExitSARF.IsChecked = false;
        }
    }
}
