/*
 * A WPF control that builds an SV tracking command from its form and sends it to the MSM/MDM
 * target. The constructor loads the XAML and then binds the combo boxes and text boxes to one
 * SvTrackProperties instance. Start and Stop each parse a command byte from their own combo box
 * and pass it to SendSVTrakcingCommand. That method copies the form into an SvTrackIn, calls the
 * API named by the Start button's Tag, and reports the outcome through the delegate the host
 * supplies. Restore Defaults resets the form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.GNSS.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SvTrack
{
    /// <summary>
    /// Interaction logic for SVTrackControl.xaml
    /// </summary>
    public partial class SvTrackControl : UserControl
    {
        /// <summary>
        /// Stays null until the host sets LogMessageDelegate; until then every log message is
        /// dropped.
        /// </summary>
        private Delegate logMessageDelegate;
        /// <summary>
        /// Created in InitializeGUIBind; it backs the five text boxes and holds the three combo box
        /// view models.
        /// </summary>
        SvTrackProperties SvTrackProperties { get; set; }

        #region Constructor
        public SvTrackControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it assigns DataContext to named elements
            // that exist only after the XAML is loaded.
            InitializeGUIBind();
        }
        #endregion

        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Defaults to GPS when nothing sets it.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(SvTrackControl),
       new PropertyMetadata(Constants.Technology.GPS));

        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(SvTrackControl),
       new PropertyMetadata(0));

        /// <summary>
        /// Write-only; the delegate must take (ControlArea, string, object), because
        /// InitiateMessageSend calls DynamicInvoke with exactly those three arguments in that
        /// order.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }

        #region Internal

        /// <summary>
        /// Function to send a message to the host through the log delegate
        /// </summary>
        private void InitiateMessageSend(
            ControlArea controlArea,
            string messageType,
            object suppliedData)
        {
            object[] userParams = new object[] { 
                                controlArea, 
                                messageType, 
                                suppliedData 
                                };
            // With no delegate set, the message is silently skipped.
            if (logMessageDelegate != null)
                logMessageDelegate.DynamicInvoke(userParams);
        }

        private void InitializeGUIBind()
        {
            SvTrackProperties = new SvTrackProperties();
            SvTrackProperties.cmbTestMode = new QComboBoxViewModel();
            // Fills the combo box from the enum type passed as the type argument; the same is done
            // for the start and stop command combo boxes below.
            SvTrackProperties.cmbTestMode.SetComboBoxDataContext<Constants.eSVTrackingTestMode>();
            cmbGnssSVTraclTestMode.DataContext = SvTrackProperties.cmbTestMode;

            // All five text boxes share this one object, so SendSVTrakcingCommand reads their
            // current text from its string properties.
            tbGpsSvID.DataContext = SvTrackProperties;
            tbGLOFreqID.DataContext = SvTrackProperties;
            tbGLOHWChannel.DataContext = SvTrackProperties;
            tbBDSSvID.DataContext = SvTrackProperties;
            tbGALSvID.DataContext = SvTrackProperties;

            SvTrackProperties.cmbTrackingStartStateCommand = new QComboBoxViewModel();
            SvTrackProperties.cmbTrackingStartStateCommand.SetComboBoxDataContext<Constants.eSVTrackingStartStateCommand>();
            cmbSVTrackingStartStateCommand.DataContext = SvTrackProperties.cmbTrackingStartStateCommand;

            SvTrackProperties.cmbTrackingStopStateCommand = new QComboBoxViewModel();
            SvTrackProperties.cmbTrackingStopStateCommand.SetComboBoxDataContext<Constants.eSVTrackingStopStateCommand>();
            cmbSVTrackingStopStateCommand.DataContext = SvTrackProperties.cmbTrackingStopStateCommand;
        }

        /// <summary>
        /// Start and Stop both call the same API, named by btnStart.Tag, and differ only in the
        /// command byte.
        /// </summary>
        private void SendSVTrakcingCommand(byte command)
        {
            // Read before the try so the catch can name the API in its failure message.
            string ApiName = btnStart.Tag.ToString();
            try
            {
                SvTrackIn item = new SvTrackIn();
                // byte.Parse throws on non-numeric text or on values outside 0–255 (for example
                // "300"); the catch below then logs a failure and nothing is sent.
                item.nTestMode = byte.Parse(SvTrackProperties.cmbTestMode.ValueSelected);
                item.nGloHwChan = byte.Parse(SvTrackProperties.GLOHWChannel);
                item.nGpsOrSbasSvId = byte.Parse(SvTrackProperties.GPSSvID);
                // Parsed as sbyte, so negative IDs such as "-7" are accepted, within -128 to 127.
                item.nGloFreqId = sbyte.Parse(SvTrackProperties.GLOFreqID);
                // Each checkbox becomes 1 when checked and 0 otherwise; a null IsChecked throws
                // here and is logged by the catch.
                item.nGpsSbasBitEdgeAction = chkGPSBypassBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nGloBypassDataBit = chkGLOBypassBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nGloBypassMeanderBit = chkGLOBypassMeanerBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nGloBypassTimeMarkBit = chkGLOBypassTimeMarkBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nStrackingStateCommand = command; 
                item.nBdsSvId = byte.Parse(SvTrackProperties.BDSSvID);
                item.nBdsBypassDataBitEdg = chkBDSBypassBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nBdsBypassNHCode = chkBDSBypassNHCode.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                item.nGalSvId = byte.Parse(SvTrackProperties.GALSvID);
                item.nGalBypassDataBitEdg = chkGALBypassBED.IsChecked.Value ? (byte)0x01 : (byte)0x00;
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // The returned byte is the call status; strSend and strReceived are filled through
                // ref.
                byte Command = TargetFactory.Target.MSMMDMTarget.CallAPI(ApiName, ref strSend, ref strReceived, CommandObjectParser.GetSortedListFromCommandObject(item), item);
                // The sent text is logged whether or not the call succeeded; the received text is
                // not logged.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);
                // Any status other than 1 counts as failure.
                if (Command != 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + ApiName + "()");
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + ApiName + "()");
                // Only exceptions whose Source is QMSL_CommandCenter also have their message
                // logged; parse errors produce just the generic failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region Control Events
        private void cmbGnssSVTraclTestMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cmbSVTrackingStartStateCommand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cmbSVTrackingStopStateCommand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            // The selected value must parse as a byte, or the exception leaves this handler, since
            // this parse sits outside SendSVTrakcingCommand's try.
            byte commandCode = byte.Parse(SvTrackProperties.cmbTrackingStartStateCommand.ValueSelected);
            SendSVTrakcingCommand(commandCode);

        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            // Same as Start, but takes the code from the stop command combo box.
            byte commandCode = byte.Parse(SvTrackProperties.cmbTrackingStopStateCommand.ValueSelected);
            SendSVTrakcingCommand(commandCode);
        }

        private void RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            // After this, each combo box shows its first entry and all seven bypass boxes are
            // checked, so the next send carries 1 in every bypass field.
            SvTrackProperties.ResetProperties();
            SvTrackProperties.cmbTestMode.IndexSelected = 0;
            SvTrackProperties.cmbTrackingStartStateCommand.IndexSelected = 0;
            SvTrackProperties.cmbTrackingStopStateCommand.IndexSelected = 0;
            chkGPSBypassBED.IsChecked = true;
            chkGLOBypassBED.IsChecked = true;
            chkGLOBypassMeanerBED.IsChecked = true;
            chkGLOBypassTimeMarkBED.IsChecked = true;
            chkBDSBypassBED.IsChecked = true;
            chkBDSBypassNHCode.IsChecked = true;
            chkGALBypassBED.IsChecked = true;
        }
        #endregion
    }

    /// <summary>
    /// The SvTrackIn object is passed both to CommandObjectParser.GetSortedListFromCommandObject
    /// and to CallAPI itself. Its Order values run from 1 to 14 with no gaps. Every field is a byte
    /// except nGloFreqId, which is signed.
    /// </summary>
    class SvTrackIn
    {
        [Order(1)]
        public byte nTestMode
        {
            set;
            get;
        }

        [Order(2)]
        public byte nGloHwChan
        {
            set;
            get;
        }

        [Order(3)]
        public byte nGpsOrSbasSvId
        {
            set;
            get;
        }

        [Order(4)]
        public sbyte nGloFreqId
        {
            set;
            get;
        }

        [Order(5)]
        public byte nGpsSbasBitEdgeAction
        {
            set;
            get;
        }

        [Order(6)]
        public byte nGloBypassDataBit
        {
            set;
            get;
        }

        [Order(7)]
        public byte nGloBypassMeanderBit
        {
            set;
            get;
        }

        [Order(8)]
        public byte nGloBypassTimeMarkBit
        {
            set;
            get;
        }

        /// <summary>
        /// Set from whichever of Start or Stop was clicked; every other field comes from the form.
        /// </summary>
        [Order(9)]
        public byte nStrackingStateCommand
        {
            set;
            get;
        }

        [Order(10)]
        public byte nBdsSvId
        {
            set;
            get;
        }

        [Order(11)]
        public byte nBdsBypassDataBitEdg
        {
            set;
            get;
        }

        [Order(12)]
        public byte nBdsBypassNHCode
        {
            set;
            get;
        }

        [Order(13)]
        public byte nGalSvId
        {
            set;
            get;
        }

        [Order(14)]
        public byte nGalBypassDataBitEdg
        {
            set;
            get;
        }
    }
}
