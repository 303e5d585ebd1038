/*
 * Hosts the IQ capture panel: it collects capture settings from bound controls, sends one capture
 * command to the target, and shows the returned configuration values and a frequency-domain
 * preview. All state lives in one IQCaptureProperties instance that the controls bind to, plus an
 * IQCaptureIn/IQCaptureOut pair used for the API call. A button click builds IqCaptureIn from the
 * properties, calls the target, then ParseIQCaptureOutput copies IqCaptureOut back into the
 * properties and, when sample bytes arrived, into IQCaptureSet. The preview dialog and the CSV
 * export both read IQCaptureSet, so they depend on a capture that has already succeeded.
 * SavePanelState and LoadPanelState move the same settings to and from panels named IQ_CAPTURE_
 * plus an index.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture
{
    public partial class IQCaptureUserControl
    {
        #region Variable Declaration

        /// <summary>
        /// Technology defaults to LTE. SetUpIQCapture sends it to the target as the enum's integer
        /// value converted to a string, and SaveIQCaptureCsv uses its enum name when saving.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology",
                typeof(Constants.Technology),
                typeof(IQCaptureUserControl),
                new PropertyMetadata(Constants.Technology.LTE));

        /// <summary>
        /// Defaults to 0. SetUpIQCapture copies it into IqCaptureProperties.SubscriptionIndex as
        /// text before every capture.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription",
                typeof(int),
                typeof(IQCaptureUserControl),
                new PropertyMetadata(0));

        /// <summary>
        /// Receives log lines through InitiateMessageSend. While it is null, every log message from
        /// this control is dropped without error.
        /// </summary>
        Delegate logMessageDelegate;

        /// <summary>
        /// Prefix for saved panel names. SavePanelState appends the list index (IQ_CAPTURE_0,
        /// IQ_CAPTURE_1, …), and LoadPanelState searches for suffixes 0 through 9.
        /// </summary>
        public const string PANEL_NAME = "IQ_CAPTURE_";

        #endregion

        #region Properties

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

        /// <summary>
        /// Write-only setter. The delegate assigned here must take three parameters in the order
        /// ControlArea, message type string, data object, because InitiateMessageSend calls it
        /// through DynamicInvoke.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { this.logMessageDelegate = value; }
        }

        /// <summary>
        /// Request object for the capture API. Its Properties byte array and NumProperties count
        /// are rebuilt on every capture from IqCaptureProperties.
        /// </summary>
        private IQCaptureIn IqCaptureIn
        {
            get;
            set;
        }

        /// <summary>
        /// Response object filled by the capture API. ParseIQCaptureOutput reads its Properties and
        /// IqValues only when their counts match the NumProperties and NumIqValues fields.
        /// </summary>
        private IQCaptureOut IqCaptureOut
        {
            get;
            set;
        }

        /// <summary>
        /// The single settings object shared by the controls, the command builder and the response
        /// parser. Every binding set in InitializeIQCaptureData points at this instance or at its
        /// combo-box view models.
        /// </summary>
        private IQCaptureProperties IqCaptureProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to the command-array builder in SetUpIQCapture on each capture. The builder
        /// receives this same list instance every time.
        /// </summary>
        private List<PropertySet> IqCapturePropertySets
        {
            get;
            set;
        }

        /// <summary>
        /// Built only after a response carrying IQ sample bytes has been parsed. Until then it
        /// holds no data, and both the chart preview and the CSV export read it.
        /// </summary>
        private IQSet IQCaptureSet
        {
            get;
            set;
        }

        private IQCaptureChartWindow IQCaptureChartWindow
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the CSV target folder and is the DataContext of txtCsvSaveLocation, so the text
        /// box displays whatever folder the browse and save paths write here.
        /// </summary>
        public FileSaveLocations FileSaveLocations
        {
            get;
            set;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Sends the capture command with the current settings. All of its results are reported
        /// through the log delegate.
        /// </summary>
        private void iq_Capture_Click(object sender, RoutedEventArgs e)
        {
            this.SetUpIQCapture();
        }

        private void browse_Csv_Click(object sender, RoutedEventArgs e)
        {
            this.BrowseCsvLocation();
        }

        private void save_Csv_Click(object sender, RoutedEventArgs e)
        {
            this.SaveIQCaptureCsv();
        }

        /// <summary>
        /// Opens the enlarged chart for the most recent capture.
        /// </summary>
        private void chart_preview_click(object sender, MouseButtonEventArgs e)
        {
            this.PrepareIQChartPreview();
        }

        #endregion

        #region Constructors

        public IQCaptureUserControl()
        {
            // InitializeComponent must run first because InitializeIQCaptureData sets DataContext
            // on the named controls it creates.
            InitializeComponent();
            this.InitializeIQCaptureData();

            this.FileSaveLocations = new FileSaveLocations();
            // Default export folder. The browse and save paths fall back to this same literal when
            // folder validation throws.
            this.FileSaveLocations.IqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            txtCsvSaveLocation.DataContext = this.FileSaveLocations;
        }
        #endregion

        /// <summary>
        /// Returns immediately and leaves every setting unchanged for any technology.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            return;
        }

        /// <summary>
        /// Serializes the current settings into a PanelCollection. Each property set becomes one
        /// UIData entry whose name is the property type and whose value is the property value, both
        /// as strings.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            int lastoffset = 0;
            // Wraps the single settings object in a list because the generic builder works on
            // lists of property objects.
            PanelCollection pc = new PanelCollection();
            List<IQCaptureProperties> IqCapturePropertiesList = new List<IQCaptureProperties>() { this.IqCaptureProperties };
            List<List<PropertySet>> IqCapturePropertySetsList = new List<List<PropertySet>>();
            // The builder fills IqCapturePropertySetsList. Each inner list becomes one panel named
            // PANEL_NAME plus its position in the outer list.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2<IQCaptureProperties>(IqCapturePropertySetsList,IqCapturePropertiesList,ref lastoffset);
            for (int i = 0; i < IqCapturePropertySetsList.Count; i++)
            {
                List<PropertySet> subPropertySetsList = IqCapturePropertySetsList[i];
                panel _p = new panel(PANEL_NAME + i.ToString());
                for (int j = 0; j < subPropertySetsList.Count; j++)
                {
                    _p.Add_UIData(subPropertySetsList[j].PropType.ToString(), subPropertySetsList[j].PropValue.ToString());
                }
                pc.Add_Panel(_p);
            }
            // Entries named 6, 7 and 8 hold the Get Config, Acquire and Fetch flags. Their
            // "true"/"false" text is rewritten to "1"/"0" because LoadPanelState treats only "1"
            // as checked. Example: "true" → Convert.ToBoolean gives true → Convert.ToInt32 gives 1
            // → stored as "1".
            if (pc.Panel[0].UIData!=null)
            {
                for (int i = 0; i < pc.Panel[0].UIData.Length; i++)
                {
                    if (pc.Panel[0].UIData[i].name == "6")
                        pc.Panel[0].UIData[i].value = Convert.ToInt32(Convert.ToBoolean(IqCaptureProperties.IqCaptureActionGetConfig)).ToString();
                    if (pc.Panel[0].UIData[i].name == "7")
                        pc.Panel[0].UIData[i].value = Convert.ToInt32(Convert.ToBoolean(IqCaptureProperties.IqCaptureActionAcquire)).ToString();
                    if (pc.Panel[0].UIData[i].name == "8")
                        pc.Panel[0].UIData[i].value = Convert.ToInt32(Convert.ToBoolean(IqCaptureProperties.IqCaptureActionFetch)).ToString();
                }
            }
            return pc;
        }

        /// <summary>
        /// Restores settings from panels IQ_CAPTURE_0 through IQ_CAPTURE_9 and skips any name that
        /// is missing. Every found panel writes into the same IqCaptureProperties, so when several
        /// panels exist the last one processed determines the final values. Panel i drives grid
        /// column i + 1, and rows 0–8 are Tx carrier, Rx carrier, RFM device, Get Config, Acquire,
        /// Fetch, capture source, sample size and data format. The method always returns true.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {

            for (int i = 0; i < 10; i++)
            {
                panel _p = pc.GetPanel(PANEL_NAME + i.ToString());
                if (_p != null)
                {
                    UIElement wpfObject = null;

                    #region Tx Carrier

                    // Keys are the integer values of the property-type enum as strings, matching
                    // the names SavePanelState wrote. An empty value clears the selection to -1
                    // instead of keeping the previous one.
                    if (_p.GetValue(((int)Constants.IqCapturePropertyTypes.TxCarrier).ToString()).Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 0, i + 1);
                        ComboBox txCarrierComboBox = (ComboBox)wpfObject;
                        txCarrierComboBox.SelectedIndex = Convert.ToInt32(_p.GetValue(((int)Constants.IqCapturePropertyTypes.TxCarrier).ToString()));
                        // The index is read back from the combo box after it is set, so the view
                        // model stores the index the control actually accepted.
                        IqCaptureProperties.TxCarrier.IndexSelected = txCarrierComboBox.SelectedIndex;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 0, i + 1);
                        ComboBox txCarrierComboBox = (ComboBox)wpfObject;
                        txCarrierComboBox.SelectedIndex = -1;
                        IqCaptureProperties.TxCarrier.IndexSelected = -1;
                    }

                    #endregion

                    #region Rx Carrier

                    if (_p.GetValue(((int)Constants.IqCapturePropertyTypes.RxCarrier).ToString()).Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 1, i + 1);
                        ComboBox rxCarrierComboBox = (ComboBox)wpfObject;
                        rxCarrierComboBox.SelectedIndex = Convert.ToInt32(_p.GetValue(((int)Constants.IqCapturePropertyTypes.RxCarrier).ToString()));
                        IqCaptureProperties.RxCarrier.IndexSelected = rxCarrierComboBox.SelectedIndex;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 1, i + 1);
                        ComboBox rxCarrierComboBox = (ComboBox)wpfObject;
                        rxCarrierComboBox.SelectedIndex = -1;
                        IqCaptureProperties.RxCarrier.IndexSelected = -1;
                    }

                    #endregion

                    #region RFM Device

                    if (_p.GetValue(((int)Constants.IqCapturePropertyTypes.RfmDevice).ToString()).Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 2, i + 1);
                        TextBox rfmDeviceTextBox = (TextBox)wpfObject;
                        rfmDeviceTextBox.Text = _p.GetValue(((int)Constants.IqCapturePropertyTypes.RfmDevice).ToString());
                        // The text box and the model receive the same string, and an empty saved
                        // value blanks both.
                        IqCaptureProperties.RfmDevice = rfmDeviceTextBox.Text;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 2, i + 1);
                        TextBox rfmDeviceTextBox = (TextBox)wpfObject;
                        rfmDeviceTextBox.Text = "";
                        IqCaptureProperties.RfmDevice = "";
                    }

                    #endregion

                    #region Get Config

                    // Key 6 matches the Get Config entry that SavePanelState rewrites. Any value
                    // other than "1", including "0", leaves the box unchecked and the model set to
                    // "false".
                    if (_p.GetValue("6").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 3, i + 1);
                        CheckBox getIQCaptureGetConfigCheckBox = (CheckBox)wpfObject;

                        if (_p.GetValue("6") == "1")
                        {
                            getIQCaptureGetConfigCheckBox.IsChecked = true;
                            IqCaptureProperties.IqCaptureActionGetConfig = "true";
                        }
                        else
                        {
                            getIQCaptureGetConfigCheckBox.IsChecked = false;
                            IqCaptureProperties.IqCaptureActionGetConfig = "false";
                        }
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 3, i + 1);
                        CheckBox getIQCaptureGetConfigCheckBox = (CheckBox)wpfObject;
                        getIQCaptureGetConfigCheckBox.IsChecked = false;
                        IqCaptureProperties.IqCaptureActionGetConfig = "false";
                    }

                    #endregion

                    #region Acquire

                    // Key 7 is the Acquire flag and follows the same "1"-only rule as Get Config.
                    if (_p.GetValue("7").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 4, i + 1);
                        CheckBox getIQCaptureAcquireCheckBox = (CheckBox)wpfObject;

                        if (_p.GetValue("7") == "1")
                        {
                            getIQCaptureAcquireCheckBox.IsChecked = true;
                            IqCaptureProperties.IqCaptureActionAcquire = "true";
                        }
                        else
                        {
                            getIQCaptureAcquireCheckBox.IsChecked = false;
                            IqCaptureProperties.IqCaptureActionAcquire = "false";
                        }
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 4, i + 1);
                        CheckBox getIQCaptureAcquireCheckBox = (CheckBox)wpfObject;
                        getIQCaptureAcquireCheckBox.IsChecked = false;
                        IqCaptureProperties.IqCaptureActionAcquire = "false";
                    }
                    #endregion

                    #region Fetch

                    // Key 8 is the Fetch flag and follows the same "1"-only rule.
                    if (_p.GetValue("8").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 5, i + 1);
                        CheckBox getIQCaptureFetchCheckBox = (CheckBox)wpfObject;

                        if (_p.GetValue("8") == "1")
                        {
                            getIQCaptureFetchCheckBox.IsChecked = true;
                            IqCaptureProperties.IqCaptureActionFetch = "true";
                        }
                        else
                        {
                            getIQCaptureFetchCheckBox.IsChecked = false;
                            IqCaptureProperties.IqCaptureActionFetch = "false";
                        }
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 5, i + 1);
                        CheckBox getIQCaptureFetchCheckBox = (CheckBox)wpfObject;
                        getIQCaptureFetchCheckBox.IsChecked = false;
                        IqCaptureProperties.IqCaptureActionFetch = "false";
                    }
                    #endregion

                    #region Capture Source

                    // Keys 9, 10 and 11 hold saved combo-box indices for capture source, sample
                    // size and data format in grid rows 6, 7 and 8. A missing value resets the
                    // selection to -1.
                    if (_p.GetValue("9").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 6, i + 1);
                        ComboBox iqCaptureSourceComboBox = (ComboBox)wpfObject;
                        iqCaptureSourceComboBox.SelectedIndex = Convert.ToInt32(_p.GetValue("9"));
                        IqCaptureProperties.IqCaptureSourceValue.IndexSelected = iqCaptureSourceComboBox.SelectedIndex;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 6, i + 1);
                        ComboBox iqCaptureSourceComboBox = (ComboBox)wpfObject;
                        iqCaptureSourceComboBox.SelectedIndex = -1;
                        IqCaptureProperties.IqCaptureSourceValue.IndexSelected = -1;
                    }

                    #endregion

                    #region Sample Size

                    // Sample size index, restored into grid row 7 and the SampleSize view model.
                    if (_p.GetValue("10").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 7, i + 1);
                        ComboBox sampleSizeComboBox = (ComboBox)wpfObject;
                        sampleSizeComboBox.SelectedIndex = Convert.ToInt32(_p.GetValue("10"));
                        IqCaptureProperties.SampleSize.IndexSelected = sampleSizeComboBox.SelectedIndex;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 7, i + 1);
                        ComboBox sampleSizeComboBox = (ComboBox)wpfObject;
                        sampleSizeComboBox.SelectedIndex = -1;
                        IqCaptureProperties.SampleSize.IndexSelected = -1;
                    }

                    #endregion

                    #region IQ Data Format

                    // Data format index, restored into grid row 8 and the IqDataFormatValue view
                    // model.
                    if (_p.GetValue("11").Length > 0)
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 8, i + 1);
                        ComboBox iqDataFormatComboBox = (ComboBox)wpfObject;
                        iqDataFormatComboBox.SelectedIndex = Convert.ToInt32(_p.GetValue("11"));
                        IqCaptureProperties.IqDataFormatValue.IndexSelected = iqDataFormatComboBox.SelectedIndex;
                    }
                    else
                    {
                        wpfObject = ControlFactory.GetControlFromGrid(grdIQCaptureProperties, 8, i + 1);
                        ComboBox iqDataFormatComboBox = (ComboBox)wpfObject;
                        iqDataFormatComboBox.SelectedIndex = -1;
                        IqCaptureProperties.IqDataFormatValue.IndexSelected = -1;
                    }

                    #endregion
                }
            }

            return true;
        }

        #region Private Methods

        /// <summary>
        /// Every log message from this control passes through here. The argument order must match
        /// the delegate's parameters because DynamicInvoke binds them by position.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = { controlArea, messageType, suppliedData };

            if (this.logMessageDelegate != null)
            {
                this.logMessageDelegate.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Creates the shared settings object, gives each combo box its own view model filled from
        /// an enum, and binds the check boxes and result text blocks directly to the settings
        /// object.
        /// </summary>
        private void InitializeIQCaptureData()
        {
            this.IqCaptureProperties = new IQCaptureProperties();
            // Init runs before the combo-box view models are assigned, so those five fields end up
            // with the fresh instances created below.
            this.IqCaptureProperties.Init();

            this.IqCaptureProperties.TxCarrier = new QComboBoxViewModel();
            this.IqCaptureProperties.TxCarrier.SetComboBoxDataContext<Constants.Carriers>();
            this.cmbTxCarrier.DataContext = this.IqCaptureProperties.TxCarrier;

            this.IqCaptureProperties.RxCarrier = new QComboBoxViewModel();
            this.IqCaptureProperties.RxCarrier.SetComboBoxDataContext<Constants.Carriers>();
            this.cmbRxCarrier.DataContext = this.IqCaptureProperties.RxCarrier;

            this.IqCaptureProperties.IqCaptureSourceValue = new QComboBoxViewModel();
            this.IqCaptureProperties.IqCaptureSourceValue.SetComboBoxDataContext<Constants.IqCaptureSource>();
            this.cmbIqCaptureSource.DataContext = this.IqCaptureProperties.IqCaptureSourceValue;

            this.IqCaptureProperties.SampleSize = new QComboBoxViewModel();
            this.IqCaptureProperties.SampleSize.SetComboBoxDataContext<Constants.IqCaptureSampleSize>();
            this.cmbSampleSize.DataContext = this.IqCaptureProperties.SampleSize;

            this.IqCaptureProperties.IqDataFormatValue = new QComboBoxViewModel();
            this.IqCaptureProperties.IqDataFormatValue.SetComboBoxDataContext<Constants.IqCaptureDataFormat>();
            this.cmbIqCaptureDataFormat.DataContext = this.IqCaptureProperties.IqDataFormatValue;

            this.txbRfmDevice.DataContext = this.IqCaptureProperties;
            this.chkGetConfig.DataContext = this.IqCaptureProperties;
            this.chkAcquire.DataContext = this.IqCaptureProperties;
            this.chkFetch.DataContext = this.IqCaptureProperties;
            this.tblMaxSampleSize.DataContext = this.IqCaptureProperties;
            this.tblSampleDataFormat.DataContext = this.IqCaptureProperties;
            this.tblMaxDiagSize.DataContext = this.IqCaptureProperties;
            this.tblSamplingFrequency.DataContext = this.IqCaptureProperties;
            this.tblSampleOffset.DataContext = this.IqCaptureProperties;
            this.tblNumSampleBytes.DataContext = this.IqCaptureProperties;

            this.IqCapturePropertySets = new List<PropertySet>();
            this.IqCaptureIn = new IQCaptureIn();

            this.IqCaptureOut = new IQCaptureOut();
            // "---" is what the error-code text blocks display until a response replaces it.
            this.IqCaptureOut.ErrorCode = "---";
            this.IqCaptureOut.ErrorCodeSpecific = "---";
            // Empty lists, not null, so the count comparisons in ParseIQCaptureOutput have
            // something to compare against before any response arrives.
            this.IqCaptureOut.Properties = new List<long>();
            this.IqCaptureOut.IqValues = new List<byte>();
            this.tblIqCaptureErrorCode.DataContext = this.IqCaptureOut;
            this.tblIqCaptureErrorCodeSpecific.DataContext = this.IqCaptureOut;
        }

        /// <summary>
        /// Flow: copy common fields → check the Fetch precondition → build the request bytes → call
        /// the target → log the send → parse the response on success. Failures are logged rather
        /// than thrown.
        /// </summary>
        private void SetUpIQCapture()
        {
            byte out_API_SUCCESS = 0;
            int TotalNumProperties = 0;

            try
            {
                // Fill the common properties
                this.IqCaptureProperties.SubscriptionIndex = this.Subscription.ToString(); ;
                // Technology is sent as the enum's integer value in text form, not as its name.
                this.IqCaptureProperties.Technology = ((int)this.Technology).ToString();

                // Wrap properties into a list
                List<IQCaptureProperties> propertyList = new List<IQCaptureProperties>();
                propertyList.Add(this.IqCaptureProperties);

                #region For FETCH
                // A Fetch request without Get Config needs the sampling frequency from an earlier
                // Get Config response. While that value is still 0, the method logs a warning and
                // returns before any command is sent.
                if ((this.IqCaptureProperties.SamplingFrequency == 0) && (this.chkGetConfig.IsChecked == false) && (this.chkFetch.IsChecked == true))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Warning: Sampling Frequency = " + this.IqCaptureProperties.SamplingFrequency + " Please perform Get Config Action to get sampling frequency value before performing Fetch Action.");
                    return;
                }
                #endregion

                // Convert properies list to byte array in the prescribed format
                this.IqCaptureIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<IQCaptureProperties>(IqCapturePropertySets, propertyList, ref TotalNumProperties);

                // Save the total number of property types included in the command
                this.IqCaptureIn.NumProperties = Convert.ToUInt32(TotalNumProperties);

                string commandSent = string.Empty;
                string responseReceived = string.Empty;

                // Invoke the API
                out_API_SUCCESS = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnIqCapture.Tag.ToString(), ref commandSent, ref responseReceived,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(this.IqCaptureIn), this.IqCaptureIn,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(this.IqCaptureOut), this.IqCaptureOut,
                                                                        true,
                                                                        true,
                                                                        false);

                // Log sent
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandSent);

                // CallAPI returns 1 on success. Any other value logs only the API name, which
                // comes from the capture button's Tag, and leaves IqCaptureOut unparsed.
                if (out_API_SUCCESS == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseReceived);

                    // Runs only after a successful call, so the parser always sees a response
                    // filled in by this call.
                    ParseIQCaptureOutput();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnIqCapture.Tag.ToString() + "()");
                }
            }
            catch (RFTestInputException ex1)
            {
                // Input exceptions from the command builder are logged together with their
                // message.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnIqCapture.Tag.ToString() + "() : " + ex1.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnIqCapture.Tag.ToString() + "()");
                // Other exceptions always log the generic failure line, and their message is
                // logged as well only when their Source is the command-center library named here.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies the response into the settings object and, when sample bytes are present, builds
        /// IQCaptureSet, analyzes it and adds a preview graph. Any exception in this work is caught
        /// and logged as a single parse failure.
        /// </summary>
        private void ParseIQCaptureOutput()
        {
            try
            {
                if (this.chkGetConfig.IsChecked == true)
                {
                    // With Get Config checked, Init resets the settings before the returned values
                    // are applied, so configuration values the response does not include go back
                    // to their initial state.
                    this.IqCaptureProperties.Init();
                }

                #region IQ Capture Parameters

                // Properties is a flat list of (type, value) pairs, and it is used only when
                // NumProperties equals the list length. Example: four entries give i = 0 and i =
                // 2, which means two pairs. Types not listed in the switch are skipped.
                if ((this.IqCaptureOut.NumProperties > 0) && (this.IqCaptureOut.NumProperties == (ulong)this.IqCaptureOut.Properties.Count))
                {
                    for (int i = 0; i < this.IqCaptureOut.Properties.Count; i += 2)
                    {
                        uint type = Convert.ToUInt32(this.IqCaptureOut.Properties[i]);
                        long val = Convert.ToInt64(this.IqCaptureOut.Properties[i + 1]);

                        switch ((Constants.IqCapturePropertyTypes)type)
                        {
                            case Constants.IqCapturePropertyTypes.SampleSize:
                                {
                                    this.IqCaptureProperties.MaxSampleSize = val;
                                }
                                break;
                            case Constants.IqCapturePropertyTypes.IqDataFormatType:
                                {
                                    this.IqCaptureProperties.SampleDataFormat = val;
                                }
                                break;
                            case Constants.IqCapturePropertyTypes.SamplingFrequency:
                                {
                                    // This is the value the Fetch guard in SetUpIQCapture checks
                                    // before it allows a Fetch without Get Config.
                                    this.IqCaptureProperties.SamplingFrequency = val;
                                }
                                break;
                            case Constants.IqCapturePropertyTypes.MaxDiagSize:
                                {
                                    this.IqCaptureProperties.MaxDiagSize = val;
                                }
                                break;
                            case Constants.IqCapturePropertyTypes.SampleOffset:
                                {
                                    this.IqCaptureProperties.SampleOffset = val;
                                }
                                break;
                            case Constants.IqCapturePropertyTypes.NumberOfSampleBytes:
                                {
                                    this.IqCaptureProperties.NumberOfSampleBytes = val;
                                }
                                break;
                        }
                    }
                }
                #endregion

                #region IQResult

                // Sample bytes are processed only when the reported count is positive and equals
                // the number of bytes received. Otherwise the previous IQCaptureSet and the
                // preview are left unchanged.
                if (IqCaptureOut.NumIqValues > 0 && ((long)IqCaptureOut.NumIqValues == IqCaptureOut.IqValues.Count))
                {
                    IQCaptureSet = new IQSet();
                    IQCaptureSet.IQRaw = IqCaptureOut.IqValues.ToArray();
                    IQCaptureSet.MaxSampleSize = Convert.ToInt32(IqCaptureProperties.MaxSampleSize);
                    // Format and sample count are converted from the view models' string forms, so
                    // those strings must parse as integers. If they don't, the catch below logs a
                    // parse failure.
                    IQCaptureSet.SampleDataFormat = Convert.ToInt32(IqCaptureProperties.IqDataFormatValue.ToString());
                    IQCaptureSet.NumberOfSamples = Convert.ToInt32(IqCaptureProperties.SampleSize.ToString());
                    IQCaptureSet.SamplingFrequency = Convert.ToDouble(IqCaptureProperties.SamplingFrequency);

                    // Frequencies and IQDataF are read right after this call to draw the preview.
                    RFTestUtilities.AnalyzeIqSamples(IQCaptureSet);

                    // Enables CSV export and replaces the placeholder message with the
                    // expand-chart link once data exists.
                    btnSaveToCsv.IsEnabled = true;
                    txbIqCaptureMessage.Visibility = Visibility.Collapsed;
                    txbIqCaptureExpandChart.Visibility = Visibility.Visible;
                    EVNEZO.CustomControls.QChart.QGraph qGraph = RFTestUtilities.LoadFDomainPreviewImage(IQCaptureSet.Frequencies.ToList(), IQCaptureSet.IQDataF.ToList());
                    // The new graph is added to GraphGrid.Children without removing earlier
                    // children, so each successful capture adds another graph.
                    GraphGrid.Children.Add(qGraph);
                }

                #endregion

            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to parse IQ capture output");
            }
        }

        /// <summary>
        /// Opens the chart dialog with one tab, "Plot-01", holding one series labelled "Tx" built
        /// from the most recent IQCaptureSet. Any failure, including having no capture yet, is
        /// logged as a chart-load failure.
        /// </summary>
        private void PrepareIQChartPreview()
        {
            try
            {
                string tabName = "Plot-01";
                Dictionary<string, Dictionary<string, ChartMeasureModel>> aggregator = new Dictionary<string, Dictionary<string, ChartMeasureModel>>();
                Dictionary<string, ChartMeasureModel> entry = new Dictionary<string, ChartMeasureModel>();
                entry.Add("Tx", new ChartMeasureModel(IQCaptureSet));
                aggregator.Add(tabName, entry);
                RFTestUtilities.ShowIQCaptureDialog(aggregator);
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");
            }
        }

        /// <summary>
        /// The folder dialog starts at C:\ and allows creating new folders. On OK, the selected
        /// path is validated and stored, and Cancel leaves the current folder as it was.
        /// </summary>
        private void BrowseCsvLocation()
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog Dialog = new System.Windows.Forms.FolderBrowserDialog();
                Dialog.Description = "Please select folder: ";
                Dialog.SelectedPath = "C:\\";
                Dialog.ShowNewFolderButton = true;
                if (System.Windows.Forms.DialogResult.OK == Dialog.ShowDialog())
                {
                    FileSaveLocations.IqCaptureCsvSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(Dialog.SelectedPath);
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to select folder");
                // If validation or the dialog throws, the export folder is reset to the
                // constructor's default.
                FileSaveLocations.IqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            }
        }

        /// <summary>
        /// Validates the export folder, falling back to the default path if validation throws, then
        /// writes the latest IQCaptureSet as CSV. Success, a false result and exceptions each
        /// produce their own log line.
        /// </summary>
        private void SaveIQCaptureCsv()
        {
            try
            {
                FileSaveLocations.IqCaptureCsvSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(FileSaveLocations.IqCaptureCsvSaveLocation);
            }
            catch
            {
                FileSaveLocations.IqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            }

            //Save files.
            try
            {
                // The technology name is passed as the third argument, followed by an empty string
                // and null for the last two parameters.
                bool isSaved = RFTestUtilities.SaveIqSamplesToCsv(IQCaptureSet, FileSaveLocations.IqCaptureCsvSaveLocation, Technology.ToString(), "", null);
                if (isSaved)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ".csv files saved to: " + FileSaveLocations.IqCaptureCsvSaveLocation);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to save IQ data to .csv");
                }

            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to save csv");
            }
        }
        #endregion
    }
}
