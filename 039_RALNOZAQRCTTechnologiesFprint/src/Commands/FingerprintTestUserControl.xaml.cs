/*
 * Runs fingerprint functional tests, calibrations and digital tests, and sets or reads numbered
 * test parameters, from a WPF control. Each button handler passes a command name, taken from the
 * clicked element's Tag, to QMCCHelper.ExecuteQMCCCommand. It also passes the matching input and
 * output parameter objects and the host's InitiateMessageSend delegate. Results come back as
 * PropertyChanged events on the output objects, and the handlers copy them into text boxes.
 * Choosing an entry in the parameter dropdown writes its ID into both the set and get inputs, so
 * later set/get clicks act on that parameter.
 */
namespace RALNOZA.QRCT.Technologies.Fprint.Commands
{
    using System.Windows;
    using System.Windows.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.Technologies.Fprint.Common;
    using RALNOZA.QRCT.Technologies.Fprint.Parameters;
    using RALNOZA.QRCT.Technologies.Fprint.TestParameters;

    public partial class FingerprintTestUserControl : UserControl, ICommunication
    {
        /// <summary>
        /// Shared input for both functional tests and calibrations, so one timeout value from
        /// txtTimeout governs both kinds of command.
        /// </summary>
        private ExecuteTestInParams exec_input_parameters;
        /// <summary>
        /// Receives results of functional and digital tests; its PropertyChanged handler mirrors
        /// them into txtTestResult.
        /// </summary>
        private ExecuteTestOutParams exec_output_parameters;

        /// <summary>
        /// Its ID comes from the dropdown selection and its value from txtValue's TextChanged
        /// events, wired in the constructor.
        /// </summary>
        private SetTestParameterInParams set_test_parameter_input;
        private GetTestParameterInParams get_test_parameter_input;
        private GetTestParameterOutParams get_test_parameter_output;

        private ExecuteDigitalTestOutParams digital_test_out_parameters;
        /// <summary>
        /// Kept apart from exec_output_parameters so calibration results land in
        /// txtCalibrationResult instead of the test result box.
        /// </summary>
        private ExecuteTestOutParams exec_cal_output_parameters;

        /// <summary>
        /// Supplied by the hosting application and forwarded unchanged to every command.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Dropdown contents, in display order; the first number is the ID sent with set/get
        /// commands. IDs run 1 to 76 with no entry for 71, so from ID 72 on the array index no
        /// longer equals ID minus one.
        /// </summary>
        private TestParameter[] testParameters =
        {
            new TestParameter(  1, "TEST_TFT_START", "mV"),
            new TestParameter(  2, "TEST_TFT_END", "mV"),
            new TestParameter(  3, "TEST_TFT_STEP", "mV"),
            new TestParameter(  4, "TEST_TFT_MEDIAN_LL", "mV"),
            new TestParameter(  5, "TEST_TFT_MEDIAN_UL", "mV"),
            new TestParameter(  6, "TEST_RX_START", "mV"),
            new TestParameter(  7, "TEST_RX_END", "mV"),
            new TestParameter(  8, "TEST_RX_STEP", "mV"),
            new TestParameter(  9, "TEST_RX_MEDIAN_LL", "mV"),
            new TestParameter( 10, "TEST_RX_MEDIAN_UL", "mV"),
            new TestParameter( 11, "TEST_TX_MEDIAN_LL", "mV"),
            new TestParameter( 12, "TEST_TX_MEDIAN_UL", "mV"),
            new TestParameter( 13, "TEST_NOISE_TBOFF_LL", "mV"),
            new TestParameter( 14, "TEST_NOISE_TBOFF_UL", "mV"),
            new TestParameter( 15, "TEST_NOISE_TBON_LL", "mV"),
            new TestParameter( 16, "TEST_NOISE_TBON_UL", "mV"),
            new TestParameter( 17, "TEST_IQ_LL", "Score x1000"),
            new TestParameter( 18, "TEST_IQ_UL", "Score x1000"),
            new TestParameter( 19, "TEST_TEMP_AMBIENT", "0.1 °C"),
            new TestParameter( 20, "TEST_DBIAS_START", "mV"),
            new TestParameter( 21, "TEST_DBIAS_END", "mV"),
            new TestParameter( 22, "TEST_DBIAS_STEP", "mV"),
            new TestParameter( 23, "TEST_FREQ_START", "kHz"),
            new TestParameter( 24, "TEST_FREQ_END", "Khz"),
            new TestParameter( 25, "TEST_FREQ_STEP", "kHz"),
            new TestParameter( 26, "TEST_RGD_START", "ns"),
            new TestParameter( 27, "TEST_RGD_END", "ns"),
            new TestParameter( 28, "TEST_RGD_STEP", "ns"),
            new TestParameter( 29, "TEST_SNR_LL", "SNR x1000"),
            new TestParameter( 30, "TEST_SNR_UL", "SNR x1000"),
            new TestParameter( 31, "SCAN_MODE", ""),
            new TestParameter( 32, "TEST_DBIAS_BACKOFF", "mV"),
            new TestParameter( 33, "TEST_BGE_FREQUENCY_STEP_SIZE", "KHz"),
            new TestParameter( 34, "TEST_BGE_NUM_FREQUENCY_STEPS", ""),
            new TestParameter( 35, "TEST_BGE_RGD_STEP_SIZE", "Clock cycles"),
            new TestParameter( 36, "TEST_BGE_NUM_RGD_STEPS", ""),
            new TestParameter( 37, "TEST_BGE_NUM_BASIS_VECTORS", ""), 
            new TestParameter( 38, "TEST_BGE_NUM_BASIS_SMALL_VECTORS", ""),
            new TestParameter( 39, "TEST_TEMPERATURE_REF", "0.1 °C"),
            new TestParameter( 40, "TEST_TEMPERATURE_MAX", "0.1 °C"),
            new TestParameter( 41, "TEST_IQ_MIN_ROTATION_ANGLE", "0.1 °"),
            new TestParameter( 42, "TEST_IQ_MAX_ROTATION_ANGLE", "0.1 °"),
            new TestParameter( 43, "TEST_IQ_STEP_ROTATION_ANGLE", "0.1 °"),
            new TestParameter( 44, "TEST_IQ_NUM_TEMPLATES", ""),
            new TestParameter( 45, "TEST_IQ_NUM_SCANS", "ms"),
            new TestParameter( 46, "TEST_POWER_MODE", ""),
            new TestParameter( 47, "TEST_POWER_DURATION", "ms"),
            new TestParameter( 48, "TEST_PSF_F_RANGE", "Khz"),
            new TestParameter( 49, "TEST_PSF_F_NUM_IMAGES", ""),
            new TestParameter( 50, "TEST_IQ_ENABLE_PSF", ""),
            new TestParameter( 51, "TEST_IQ_FREQ_STEP", "KHz"),
            new TestParameter( 52, "TEST_IQ_FREQ_NP", ""),
            new TestParameter( 53, "TEST_IQ_RGD_STEP", "Clock cycles"),
            new TestParameter( 54, "TEST_IQ_RGD_NP", ""),
            new TestParameter( 55, "TEST_IQ_SNR_TEMPLATE", ""),
            new TestParameter( 56, "TEST_PSF_TEMPLATE", ""),
            new TestParameter( 57, "TEST_IQ_ROTATION_TYPE", ""),
            new TestParameter( 58, "TEST_IQ_INTERPOLATION_METHOD", ""),
            new TestParameter( 59, "TEST_IQ_MIN_CORRELATION_PERCENT", ""),
            new TestParameter( 60, "TEST_PSF_CROP", ""),
            new TestParameter( 61, "TEST_PSF_CROP_X", ""),
            new TestParameter( 62, "TEST_PSF_CROP_Y", ""),
            new TestParameter( 63, "TEST_PSF_CROP_W", ""),
            new TestParameter( 64, "TEST_PSF_CROP_H", ""),
            new TestParameter( 65, "TEST_PSF_PHASE_LL", "0.001 rad + 32768"),
            new TestParameter( 66, "TEST_PSF_PHASE_UL", "0.001 rad + 32768"),
            new TestParameter( 67, "TEST_PSF_FREQUENCY", "KHz"),
            new TestParameter( 68, "FIPP_FRAME_DEPTH  ", "Pixels"),
            new TestParameter( 69, "DISABLE_CBGE", ""),
            new TestParameter( 70, "TEST_BOOST_CURR_LIMIT", ""),
            new TestParameter( 72, "TEST_RSENSE_AVERAGE_COUNT", ""),			
            new TestParameter( 73, "TEST_OTP_TYPE_ID", ""),			
            new TestParameter( 74, "TEST_IQ_TEMPLATE_TYPE", ""),			
            new TestParameter( 75, "SNR_MEAN_LINE_REMOVAL", ""),
            new TestParameter( 76, "TEST_PSF_TEMPLATE_TYPE", "")
        };

        /// <summary>
        /// Creates and wires all parameter objects before filling the dropdown. Selecting index 0
        /// there raises DrpDnTestParameter_SelectionChanged, which writes into the set/get inputs,
        /// so they must already exist.
        /// </summary>
        public FingerprintTestUserControl()
        {
            InitializeComponent();

            this.exec_input_parameters = new ExecuteTestInParams();
            // Default of 60 stays in effect until txtTimeout holds text that parses as an integer.
            this.exec_input_parameters.Timeout = 60.0;

            this.exec_output_parameters = new ExecuteTestOutParams();
            this.exec_output_parameters.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Exec_output_parameters_PropertyChanged);

            this.exec_cal_output_parameters = new ExecuteTestOutParams();
            // Calibration results get their own handler so they update a different text box.
            this.exec_cal_output_parameters.PropertyChanged += exec_cal_output_parameters_PropertyChanged;


            this.digital_test_out_parameters = new ExecuteDigitalTestOutParams();
            this.digital_test_out_parameters.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Exec_output_parameters_PropertyChanged);


            this.set_test_parameter_input = new SetTestParameterInParams();
            // Every edit of txtValue, including programmatic ones, flows into the set input. That
            // includes the value written after a get and the empty string written on selection
            // change.
            this.txtValue.TextChanged += new TextChangedEventHandler(this.set_test_parameter_input.TextChangedEventHandler);
            this.get_test_parameter_input = new GetTestParameterInParams();
            this.get_test_parameter_output = new GetTestParameterOutParams();
            // Shows the value read back by a get command.
            this.get_test_parameter_output.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Get_test_parameter_output_PropertyChanged);

            // Runs after all inputs exist; see the note on the constructor.
            this.InitializeTestParameterDropDown();

            /* TEST CODE */
            foreach (ITestParameter param in TestParameterHelper.GetAvailableTestParameters())
                param.ToString();
        }

        void exec_cal_output_parameters_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the "TestResult" notification matters; other property names are ignored. The
            // name must match what ExecuteTestOutParams raises.
            switch (e.PropertyName)
            {
                case "TestResult":
                    // Copies the full result text, overwriting any earlier calibration output.
                    this.txtCalibrationResult.Text = this.exec_cal_output_parameters.TestResults;
                    break;
            }
        }

        /// <summary>
        /// Update the display value for the get test parameter result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Get_test_parameter_output_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ParameterValue":
                    // Casting sender is valid because only get_test_parameter_output subscribes
                    // here. Writing txtValue also raises its TextChanged, so the set input picks
                    // up the value just read.
                    this.txtValue.Text = ((GetTestParameterOutParams)sender).Value.ToString();
                    break;
            }
        }

        /// <summary>
        /// to initialize test test parameter dropdown with the test parameters
        /// </summary>
        private void InitializeTestParameterDropDown()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            this.DrpDnTestParameter.Items.Clear();

            foreach (var testParam in this.testParameters)
                this.DrpDnTestParameter.Items.Add(testParam);

            // Selects the first table entry, ID 1, so the set/get inputs hold a valid ID before
            // the user picks anything.
            this.DrpDnTestParameter.SelectedIndex = 0;
        }

        /// <summary>
        /// updates test results from exec_output_parameters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Exec_output_parameters_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Reacts only to "TestResult"; other notifications from the output objects are
                // ignored.
                case "TestResult":
                    this.txtTestResult.Text = this.exec_output_parameters.TestResults;
                    break;
            }
        }

        /// <summary>
        /// Button Click event for digital tests
        /// </summary>
        private void btnDigitalTest_Click(object sender, RoutedEventArgs e)
        {
            // Digital tests send no input parameters; the command name is the clicked element's
            // Tag, which must be a string or the cast throws.
            QMCCHelper.ExecuteQMCCCommand((string)((FrameworkElement)sender).Tag, null, this.exec_output_parameters, this.InitiateMessageSend);
        }

        /// <summary>
        /// This function calls API , when user click on "Functional Tests" buttons on "FpTest" menu.
        /// </summary>
        private void ExecuteFunticonalTest(object sender, RoutedEventArgs e)
        {
            // Functional tests carry exec_input_parameters, so the current timeout applies.
            QMCCHelper.ExecuteQMCCCommand((string)((FrameworkElement)sender).Tag, this.exec_input_parameters, this.exec_output_parameters, this.InitiateMessageSend);
        }

        /// <summary>
        /// This function calls API , when user click on "calibration" buttons on "FpTest" menu.
        /// </summary>
        private void ExecuteCalibration(object sender, RoutedEventArgs e)
        {
            // Same input object as functional tests, but results go to the calibration output.
            QMCCHelper.ExecuteQMCCCommand((string)((FrameworkElement)sender).Tag, this.exec_input_parameters, this.exec_cal_output_parameters, this.InitiateMessageSend);
        }

        /// <summary>
        /// This function meant to call to notify the control by main application via binding of control "GroupName" property.
        /// </summary>
        /// <returns>bool</returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always reports the message as not handled; this control reacts only to its own
            // output objects.
            return false;
        }

        #region TestParameters
        private void btnSetTestParameter_Click(object sender, RoutedEventArgs e)
        {
            // No output object is passed, so a set command produces nothing for the UI to show.
            QMCCHelper.ExecuteQMCCCommand(this.btnSetTestParameter.Tag.ToString(),
                                                    this.set_test_parameter_input, null, this.InitiateMessageSend);
        }

        private void btnGetTestParameter_Click(object sender, RoutedEventArgs e)
        {
            // The result arrives via get_test_parameter_output's ParameterValue notification,
            // which updates txtValue.
            QMCCHelper.ExecuteQMCCCommand(this.btnGetTestParameter.Tag.ToString(),
                                                    this.get_test_parameter_input, this.get_test_parameter_output, this.InitiateMessageSend);
        }

        /// <summary>
        /// Selection change event called whenever the user selects a test paramenter
        /// </summary>
        private void DrpDnTestParameter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast holds because the dropdown is filled only from the testParameters table.
            TestParameter selected = (TestParameter)e.AddedItems[0];

            this.txtUnit.Text = selected.Unit;
            // Clearing the value avoids showing the previous parameter's value next to the new
            // one; via TextChanged it also resets the set input's value.
            this.txtValue.Text = "";
            // For example, selecting ID 19 shows "ID=19 Scaling=0.1 °C", the unit doubling as the
            // scaling note.
            this.txtDescription.Text = string.Format("ID={0} Scaling={1}", selected.ID, selected.Unit);

            // Both inputs get the same ID so set and get always address the currently selected
            // parameter.
            this.set_test_parameter_input.TestParameterID = selected.ID;
            this.get_test_parameter_input.TestParameterID = selected.ID;
        }
        #endregion

        private void txtTimeout_TextChanged(object sender, TextChangedEventArgs e)
        {
            int number = 0;
            // Text that is not an integer, such as "abc" or "1.5", leaves the previous timeout in
            // place; "30" sets it to 30. The null check covers TextChanged firing during
            // InitializeComponent, before the constructor has created exec_input_parameters.
            if (int.TryParse(this.txtTimeout.Text, out number) && this.exec_input_parameters != null)
                this.exec_input_parameters.Timeout = number;

        }
      }
}
