/*
 * Hosts a WPF panel that runs one XO factory calibration call on the MSM/MDM target and shows its
 * results. The constructor binds every input and result text box to one shared XOFacCalProperties
 * object, and the XTAL mode combo box to its own view model. When Start is clicked, StartXOFacCal
 * parses the text inputs into an XOFacCalIn object and calls the API named by the Start button's
 * Tag. On success it copies each XOFacCalOut field back into the shared properties as text.
 * Progress and failures go out through an optional logging delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;

using RALNOZA.QRCT.Technologies.GNSS.Common;
using RALNOZA.QRCT.ModuleLib;


namespace RALNOZA.QRCT.Technologies.GNSS.Controls.XOFacCal
{
    /// <summary>
    /// Interaction logic for XOFacCalControl.xaml
    /// </summary>
    public partial class XOFacCalControl : UserControl
    {
        /// <summary>
        /// Defaults to GPS when no value is set on the control.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(RALNOZA.QRCT.Technologies.GNSS.Constants.Technology),
            typeof(XOFacCalControl), new PropertyMetadata(RALNOZA.QRCT.Technologies.GNSS.Constants.Technology.GPS));

        public RALNOZA.QRCT.Technologies.GNSS.Constants.Technology Technology
        {
            get { return (RALNOZA.QRCT.Technologies.GNSS.Constants.Technology)GetValue(TechnologyProperty); }
            set { this.SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Defaults to 0 when no value is set.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int), typeof(XOFacCalControl),
            new PropertyMetadata(0));

        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { this.SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Stays null until a host sets it; while null, every log message is silently dropped.
        /// </summary>
        private Delegate logMessageDelegate = null;

        /// <summary>
        /// Write-only, so only the host supplies the delegate. It must accept (ControlArea, string,
        /// object), because DynamicInvoke checks the arguments at run time.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { this.logMessageDelegate = value; }
        }

        /// <summary>
        /// This one instance is shared as the DataContext of all result and input text boxes, so
        /// setting its properties is how values reach the screen.
        /// </summary>
        private XOFacCalProperties XOFacCalProperties
        {
            get;
            set;
        }

        public XOFacCalControl()
        {
            // InitializeComponent must run first so that the named controls exist before
            // InitializeGUIBind assigns their DataContext.
            InitializeComponent();
            InitializeGUIBind();
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            if (this.logMessageDelegate != null)
                this.logMessageDelegate.DynamicInvoke(new object[] { controlArea, messageType, suppliedData });
        }

        private void InitializeGUIBind()
        {
            XOFacCalProperties = new XOFacCalProperties();

            tbCenterFreq.DataContext = XOFacCalProperties;
            tbFreqOffest.DataContext = XOFacCalProperties;
            tbPowerLevel.DataContext = XOFacCalProperties;

            // The combo box gets its own view model filled from the eXOFalCal_XTALType enum; its
            // ValueSelected is later parsed as a byte.
            XOFacCalProperties.cmbXTALMode = new RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel();
            XOFacCalProperties.cmbXTALMode.SetComboBoxDataContext<RALNOZA.QRCT.Technologies.GNSS.Constants.eXOFalCal_XTALType>();
            cmbXTALMode.DataContext = XOFacCalProperties.cmbXTALMode;
            tbPreFreqError.DataContext = XOFacCalProperties;
            tbPostFreqError.DataContext = XOFacCalProperties;
            tbPreTemp.DataContext = XOFacCalProperties;
            tbPostTemp.DataContext = XOFacCalProperties;
            tbC3.DataContext = XOFacCalProperties;
            tbC2.DataContext = XOFacCalProperties;
            tbC1.DataContext = XOFacCalProperties;
            tbC0.DataContext = XOFacCalProperties;
            tbT0.DataContext = XOFacCalProperties;
            tbT0P.DataContext = XOFacCalProperties;
            tbP.DataContext = XOFacCalProperties;
            tbCNo.DataContext = XOFacCalProperties;
            tbPreXoTrim.DataContext = XOFacCalProperties;
            tbPostXoTrim.DataContext = XOFacCalProperties;
            tbFailReason.DataContext = XOFacCalProperties;
            tbBranenoInd.DataContext = XOFacCalProperties;
        }

        private void StartXOFacCal()
        {
            // The Start button's Tag must hold the API name. It is read before the try block, so
            // an exception here is not logged as "Failed".
            string apiName = this.btnStart.Tag.ToString();
            try
            {
                XOFacCalIn objXOFacCalCmdIn = new XOFacCalIn();

                // Parse throws on empty, non-numeric or out-of-range text. For example, a
                // CenterFreq of "-5" overflows UInt32. The catch below turns any such exception
                // into a single "Failed: name()" log line, and no API call is made.
                objXOFacCalCmdIn.nCenterFreq = UInt32.Parse(this.XOFacCalProperties.CenterFreq);
                objXOFacCalCmdIn.nFreqOffset = Int32.Parse(this.XOFacCalProperties.FreqOffest);
                objXOFacCalCmdIn.nPowerLevel = Int32.Parse(this.XOFacCalProperties.PowerLevel);
                objXOFacCalCmdIn.nXTALType = byte.Parse(this.XOFacCalProperties.cmbXTALMode.ValueSelected);

                // A fresh output object is created on each run, so no results from an earlier run
                // are reused.
                XOFacCalOut objXOFacCalCmdOut = new XOFacCalOut();
                string strSend = string.Empty, strReceive = string.Empty;

                /* Call QMSL API */
                byte apiResult = TargetFactory.Target.MSMMDMTarget.CallAPI(
                apiName,
                ref strSend,
                ref strReceive,
                CommandObjectParser.GetSortedListFromCommandObject(objXOFacCalCmdIn),
                objXOFacCalCmdIn,
                CommandObjectParser.GetSortedListFromCommandObject(objXOFacCalCmdOut),
                objXOFacCalCmdOut,
                true,
                true,
                false);

                // The sent text is logged whatever the outcome; the received text is logged only
                // when apiResult is 1.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend);
                /* Check for return status */
                if (apiResult == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceive);

                    // Numbers are converted with ToString under the current culture, so doubles
                    // such as the temperatures may show a comma as the decimal separator.
                    this.XOFacCalProperties.PreFreqError = objXOFacCalCmdOut.nPreXoFreqError.ToString();
                    this.XOFacCalProperties.PostFreqError = objXOFacCalCmdOut.nPostXoFreqError.ToString();
                    this.XOFacCalProperties.PreTemp = objXOFacCalCmdOut.dInitTemp.ToString();
                    this.XOFacCalProperties.PostTemp = objXOFacCalCmdOut.dFinalTemp.ToString();
                    this.XOFacCalProperties.C3 = objXOFacCalCmdOut.nC3.ToString();
                    this.XOFacCalProperties.C2 = objXOFacCalCmdOut.nC2.ToString();
                    this.XOFacCalProperties.C1 = objXOFacCalCmdOut.nC1.ToString();
                    this.XOFacCalProperties.C0 = objXOFacCalCmdOut.nC0.ToString();
                    this.XOFacCalProperties.T0 = objXOFacCalCmdOut.dT0.ToString();
                    this.XOFacCalProperties.T0P = objXOFacCalCmdOut.dT0P.ToString();
                    this.XOFacCalProperties.P = objXOFacCalCmdOut.nP.ToString();
                    this.XOFacCalProperties.CNo = objXOFacCalCmdOut.nCNo.ToString();
                    this.XOFacCalProperties.PreXoTrim = objXOFacCalCmdOut.nPreXoTrim.ToString();
                    this.XOFacCalProperties.PostXoTrim = objXOFacCalCmdOut.nPostXoTrim.ToString();
                    this.XOFacCalProperties.FailReason = objXOFacCalCmdOut.strFailReason;
                    this.XOFacCalProperties.BranenoInd = objXOFacCalCmdOut.strQualityIndication;
                }
                else
                {
                    // When any result other than 1 is returned, the result fields keep the values
                    // from the last successful run.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName + "()");
                }
            }
            catch (Exception err)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName + "()");

                // The exception message is logged only when its Source is exactly
                // "QMSL_CommandCenter". Parse errors carry a different Source, so only the generic
                // failure line appears for them.
                if (err.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", err.Message);
            }
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            StartXOFacCal();
        }

        private void RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            // The combo box is reset on its own by index, which selects its first entry.
            this.XOFacCalProperties.ResetInputProperties();
            this.cmbXTALMode.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Input record for the calibration call. Each property carries an Order value from 0 to 3, and
    /// the object is passed both as itself and through GetSortedListFromCommandObject.
    /// </summary>
    class XOFacCalIn
    {
        [Order(0)]
        public UInt32 nCenterFreq { get; set; }

        [Order(1)]
        public Int32 nFreqOffset { get; set; }

        [Order(2)]
        public Int32 nPowerLevel { get; set; }

        [Order(3)]
        public Byte nXTALType { get; set; }
    }

    /// <summary>
    /// Output record filled by the API call. Its Order values run from 1 to 16, and each field maps
    /// to one property of XOFacCalProperties in StartXOFacCal.
    /// </summary>
    class XOFacCalOut
    {
        [Order(1)]
        public Int32 nPreXoFreqError { get; set; }

        [Order(2)]
        public Int32 nPostXoFreqError { get; set; }

        [Order(3)]
        public double dInitTemp { get; set; }

        [Order(4)]
        public double dFinalTemp { get; set; }

        [Order(5)]
        public Int32 nC3 { get; set; }

        [Order(6)]
        public Int32 nC2 { get; set; }

        [Order(7)]
        public Int32 nC1 { get; set; }

        [Order(8)]
        public Int32 nC0 { get; set; }

        [Order(9)]
        public double dT0 { get; set; }

        [Order(10)]
        public double dT0P { get; set; }

        [Order(11)]
        public Int32 nP { get; set; }

        [Order(12)]
        public Int32 nCNo { get; set; }

        [Order(13)]
        public Byte nPreXoTrim { get; set; }

        [Order(14)]
        public Byte nPostXoTrim { get; set; }

        [Order(15)]
        public string strFailReason { get; set; }

        [Order(16)]
        public string strQualityIndication { get; set; }

        /// <summary>
        /// The two strings start empty, so if they are never assigned, the fail-reason and quality
        /// boxes show empty text rather than null.
        /// </summary>
        public XOFacCalOut()
        {
            this.strFailReason = "";
            this.strQualityIndication = "";
        }
    }


}
