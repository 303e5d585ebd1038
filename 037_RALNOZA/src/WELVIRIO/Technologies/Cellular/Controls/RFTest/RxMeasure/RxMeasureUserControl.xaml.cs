/*
 * Builds and runs a WPF panel for receive (Rx) measurements. Each carrier is one grid column of
 * input and result controls bound to an RxMeasureProperties object in
 * RxMeasurePropertiesPerCarrier, and list index i always pairs with grid column i + 1 because
 * column 0 holds the row labels. SetUpRxMeasure packs the per-carrier settings into RxMeasureIn
 * and calls the target. ParseRxMeasureOutput then walks the returned type/value pairs back into
 * those objects, scaling values and slicing raw IQ bytes into IQSet entries. Captured or
 * .bin-loaded IQ data can be charted, previewed or written to CSV, panel state is saved and
 * restored as named panels, and unit drop-downs rescale displayed results in place.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using System.Windows.Data;
using System.Timers;
using System.Text;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using EVNEZO.CustomControls.QChart;
using WinForms = System.Windows.Forms;
using RALNOZA.QRCT.ImageLibrary;
using static RALNOZA.QRCT.ModuleLib.Controls.ControlFactory;
using System.Linq.Expressions;

using RALNOZA.QRCT.ModuleLib.Helpers;
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure
{
    public partial class RxMeasureUserControl : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        #region Structure
        /// <summary>
        /// Number of property rows built for each carrier column; AddRxMeasureProperties fills rows
        /// 1 through this value, below the "Group" label it puts in row 0.
        /// </summary>
        private const int NUM_RX_MEASURE_PROPERITES = 50;
        /// <summary>
        /// Grid row holding the RFM device text box (case 3 in AddRxMeasureProperties);
        /// TextBlock_Drop and LoadPanelState write into it.
        /// </summary>
        private const int RFM_DEVICE_ROW = 3;
        private const int PATH_INDEX_ROW = 1;
        private const int SIG_PATH_ROW = 3;
        /// <summary>
        /// Grid row of the expected Rx AGC text box (case 4 in AddRxMeasureProperties), filled from
        /// panel key "3" on load.
        /// </summary>
        private const int EXPECTED_AGC_ROW = 4;
        /// <summary>
        /// Grid row 18 holds the RxSlot text box built by case 18 in AddRxMeasureProperties;
        /// LoadPanelState writes key "14" here, and ApplyTechnologySpecificSettings hides this row
        /// together with row 19 outside GSM.
        /// </summary>
        private const int OVERRIDE_LNA_GAIN_STATE_ROW = 18;
        private const int SIGNAL_TYPE_ROW = 7;
        private const int GSM_DATA_TYPE_ROW = 8;
        /// <summary>
        /// Row of the "fetch raw IQ samples" check box; LoadPanelState also uses this value as its
        /// upper bound, so it restores panels numbered 0 through 9 at most.
        /// </summary>
        private const int AGC_ROW = 10;
        /// <summary>
        /// Row of the no-tone estimated sensitivity action check box (case 11), restored from panel
        /// key "10".
        /// </summary>
        private const int NBEE_ROW = 11;
        /// <summary>
        /// Row of the Rx frequency error action check box (case 12), restored from panel key "41";
        /// checking it enables rows 13 and 48 of the same column.
        /// </summary>
        private const int Measured_RSSI_ROW = 12;
        #endregion

        #region data
        /// <summary>
        /// Grid rows that the four collapsible statistics groups show or hide. The constructor
        /// fills each list with the three rows that follow its expander row (32, 36, 40 and 44).
        /// </summary>
        List<int> RxAGCRows { get; set; }
        List<int> CtoNRows { get; set; }
        List<int> SensitivityRows { get; set; }
        List<int> NotoneSensitivityRows { get; set; }
        /// <summary>
        /// Holds one expanded flag per statistics group. Each expander click handler negates a flag
        /// here and passes the result to ToggleExpandRxMeasure.
        /// </summary>
        RxMeasureExpanderStatus RxMeasureExpanderStatus { get; set; }
        #endregion

        #region =========== Dependency Properties
        /// <summary>
        /// Identifies the Technology property.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(RxMeasureUserControl), new PropertyMetadata(Constants.Technology.LTE));
        /// <summary>
        /// Technology of the measurement, LTE by default. Only GSM keeps the RxSlot and NumBursts
        /// rows visible; its numeric value goes into the request, and its name becomes part of the
        /// CSV file names.
        /// </summary>
        public Constants.Technology Technology
        {
            get { return (Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Identifies the Subscription property.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(RxMeasureUserControl), new PropertyMetadata(0));
        /// <summary>
        /// Subscription sent with each request, converted to an unsigned integer in SetUpRxMeasure.
        /// </summary>
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Identifies the SubTechnology property.
        /// </summary>
        public static readonly DependencyProperty SubTechnologyProperty = DependencyProperty.Register("SubTechnology", typeof(int), typeof(RxMeasureUserControl), new PropertyMetadata(0));
        /// <summary>
        /// Only the value 1 has an effect: SetUpRxMeasure then stamps each carrier's SubTechnology
        /// with "1", and any other value clears it to null before the command is built.
        /// </summary>
        public int SubTechnology
        {
            get { return (int)GetValue(SubTechnologyProperty); }
            set { SetValue(SubTechnologyProperty, value); }
        }
        #endregion

        #region data
        /// <summary>
        /// Request object kept across measurements; SetUpRxMeasure overwrites Subscription,
        /// Technology, Properties and NumProperties on each call.
        /// </summary>
        private RxMeasureIn RxMeasureIn { get; set; }
        /// <summary>
        /// Response object filled by the target call. The error code text blocks are bound to it,
        /// and ParseRxMeasureOutput reads its flat property list and raw IQ buffers.
        /// </summary>
        private RxMeasureOut RxMeasureOut { get; set; }
        /// <summary>
        /// One entry per carrier column, in column order. Entries are only appended by
        /// AddRxMeasureProperties and only removed from the end by RemoveRxMeasureProperties, which
        /// keeps index i matched to grid column i + 1.
        /// </summary>
        private List<RxMeasureProperties> RxMeasurePropertiesPerCarrier { get; set; }
        /// <summary>
        /// Scratch list handed to the byte-array builder together with the per-carrier list when a
        /// request is prepared.
        /// </summary>
        private List<PropertySet> RxMeasurePropertySets { get; set; }
        private IQCaptureChartWindow RxMeasIQCaptureChartWindow { get; set; }
        /// <summary>
        /// Destination folder for IQ CSV files, bound to the save location text box and reset to
        /// the default logs folder whenever a folder selection or validation fails.
        /// </summary>
        public FileSaveLocations FileSaveLocations { get; set; }
        /// <summary>
        /// Reuses the save-location type for the load side: its RxIqCaptureCsvSaveLocation holds
        /// either a single .bin file path or a folder of .bin files to read from.
        /// </summary>
        public FileSaveLocations FileLoadLocations { get; set; }
        /// <summary>
        /// Single IQ holder for data read from .bin files, kept apart from the per-carrier list.
        /// Each call to RetrieveRxMeasureProperties reloads it, including once per file in the
        /// batch worker.
        /// </summary>
        private RxMeasureProperties RxMeasureProperties { get; set; }
        /// <summary>
        /// Decoded debug entries in the order they arrive across the whole response, not per
        /// carrier. Index n here lines up with index n in the DebugInfo1 and DebugInfo2 lists and
        /// with IQ set n.
        /// </summary>
        private List<DebugInfo> DebugInfoProperties { get; set; }
        private List<DebugInfo1> DebugInfo1Properties { get; set; }
        private List<DebugInfo2> DebugInfo2Properties { get; set; }
        public bool IsHEWorkFlow { get; set; }
        /// <summary>
        /// Logging callback; InitiateMessageSend invokes it with (ControlArea, message type string,
        /// data), and messages are dropped while it is null.
        /// </summary>
        public Delegate LogMessageDelegate;
        /// <summary>
        /// True while the shown data comes from a .bin file or folder rather than a live
        /// measurement. SaveIQCaptureCsv and PrepareIQChartPreview use it to choose their data
        /// source, and a successful measurement sets it back to false.
        /// </summary>
        private bool isLoadBinSave;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because InitializeRxMeasureData sets data contexts
        /// on named XAML controls and initialises the unit drop-downs.
        /// </summary>
        public RxMeasureUserControl()
        {
            InitializeComponent();
            InitializeRxMeasureData();

            FileSaveLocations = new FileSaveLocations();
            FileLoadLocations = new FileSaveLocations();
            // The CSV save location starts at a fixed logs folder; the browse and save paths fall
            // back to the same folder when they fail.
            this.FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs";
            txtRxIqCsvSaveLocation.DataContext = this.FileSaveLocations;
            txtRxIqCsvLoadLoc.DataContext = this.FileLoadLocations;
            // Any edit of the save location enables the save button, which starts disabled until a
            // chart, folder or location makes saving possible.
            this.txtRxIqCsvSaveLocation.TextChanged += new TextChangedEventHandler(txtRxIqCsvSaveLocation_TextChanged);
            btnRxIqSaveToCsv.IsEnabled = false;

            // Each list holds the Min, Max and StdDev rows that follow one expander row built in
            // AddRxMeasureProperties, e.g. rows 33 to 35 follow the Rx AGC expander in row 32.
            RxAGCRows = new List<int>() { 33, 34, 35 };
            CtoNRows = new List<int>() { 37, 38, 39 };
            SensitivityRows = new List<int>() { 41, 42, 43 };
            NotoneSensitivityRows = new List<int>() { 45, 46, 47 };

            // All twelve statistics rows are gathered and collapsed at start-up; passing a null
            // expander makes ToggleExpandRxMeasure skip the arrow icon update.
            List<int> rowsToExpand = new List<int>(RxAGCRows.Count + CtoNRows.Count + SensitivityRows.Count + NotoneSensitivityRows.Count);
            rowsToExpand.AddRange(RxAGCRows);
            rowsToExpand.AddRange(CtoNRows);
            rowsToExpand.AddRange(SensitivityRows);
            rowsToExpand.AddRange(NotoneSensitivityRows);
            ToggleExpandRxMeasure(false, rowsToExpand, null);

            // The click handlers flip flags in this object and pass the new value as the expand
            // argument, so its starting values decide whether the first click on a group expands
            // or collapses it.
            this.RxMeasureExpanderStatus = new RxMeasureExpanderStatus();
            this.RxMeasureExpanderStatus.Init();
        }

        /// <summary>
        /// Applies Technology Specific Settings
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            // For every technology other than GSM, rows 18 (RxSlot) and 19 (NumBursts) are hidden
            // by moving them to the "HideRxMeas" size group with zero height. After that, a
            // carrier column is added, so each call of this method adds one more column.
            if (!Technology.Equals(Constants.Technology.GSM))
            {
                this.grdRxMeasureProperties.RowDefinitions[OVERRIDE_LNA_GAIN_STATE_ROW].SharedSizeGroup = "HideRxMeas";
                this.grdRxMeasureProperties.RowDefinitions[OVERRIDE_LNA_GAIN_STATE_ROW].Height = new GridLength(0);

                this.grdRxMeasureProperties.RowDefinitions[19].SharedSizeGroup = "HideRxMeas";
                this.grdRxMeasureProperties.RowDefinitions[19].Height = new GridLength(0);
            }

            // Adds the first carrier column, so the panel opens with one carrier ready to edit.
            AddRxMeasureProperties();
        }

        #region UI Controls Events
        private void rx_Measure_Add_Properties(object sender, RoutedEventArgs e)
        {
            AddRxMeasureProperties();
        }

        private void rx_Measure_Remove_Properties(object sender, RoutedEventArgs e)
        {
            RemoveRxMeasureProperties();
        }

        private void rx_Measure_Click(object sender, RoutedEventArgs e)
        {
            SetUpRxMeasure();
        }

        private void browse_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            BrowseCsvLocation();
        }

        private void save_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            SaveIQCaptureCsv();
        }

        /// <summary>
        /// Handles the Checked event of the row-31 radio button in each carrier column. The
        /// button's grid column minus one gives the carrier index, e.g. column 2 maps to carrier 1.
        /// Charts load only for a selected carrier; otherwise, or if loading throws (such as when
        /// no IQ data has been analysed), the radio button is unchecked again and a message is
        /// logged.
        /// </summary>
        private void rx_iq_column_select_click(object sender, RoutedEventArgs e)
        {
            RadioButton rbSelectGroup = sender as RadioButton;
            try
            {
                // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate button
                // does nothing.
                bool IsChecked = Convert.ToBoolean(rbSelectGroup.IsChecked);
                if (IsChecked)
                {
                    int selectedCarrier = Convert.ToInt32(rbSelectGroup.GetValue(Grid.ColumnProperty));
                    int index = selectedCarrier - 1;
                    if (Convert.ToBoolean(this.RxMeasurePropertiesPerCarrier[index].SelectCarrier))
                    {
                        LoadRxIqCharts(index);
                    }
                    else
                    {
                        rbSelectGroup.IsChecked = false;
                        InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                            "Could not load IQ charts. Select carrier is not enabled.");
                    }

                }
            }
            catch (Exception ex)
            {
                rbSelectGroup.IsChecked = false;
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to load IQ charts.");
            }

        }

        private void rx_meas_chart_preview_click(object sender, MouseButtonEventArgs e)
        {
            PrepareIQChartPreview();
        }

        /// <summary>
        /// Finds which of the thirteen unit drop-downs raised the event by comparing references
        /// with the named controls. The selected unit, converted to double, is passed on as the
        /// multiplier for the matching result field.
        /// </summary>
        private void rx_measure_response_unit_changed(object sender, UnitSelectionEventArgs e)
        {
            try
            {
                TextDropDown senderUnitType = sender as TextDropDown;

                if (this.unitConvRxAgc == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.RxAGC);
                }
                else if (this.unitConvEstSens == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.EstimatedSensitivity);
                }
                else if (this.unitConvCToN == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.CtoN);
                }
                else if (this.unitConvNoEstSens == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.NoToneEstimatedSensitivity);
                }
                else if (this.unitSpurLevel == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.SpurLevel);
                }
                else if (this.unitConvRxAGCMin == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.RxAGCMin);
                }
                else if (this.unitConvRxAGCMax == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.RxAGCMax);
                }
                else if (this.unitConvRxAGCStddev == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.RxAGCStddev);
                }
                else if (this.unitConvSensitivityMin == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.SensitivityMin);
                }
                else if (this.unitConvSensitivityMax == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.SensitivityMax);
                }
                else if (this.unitConvSensitivityStddev == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.SensitivityStddev);
                }
                else if (this.unitConvNotoneSensitivityMin == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityMin);
                }
                else if (this.unitConvNotoneSensitivityMax == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityMax);
                }
                else if (this.unitConvNotoneSensitivityStddev == senderUnitType)
                {
                    ConvertRxMeasureUnits(Convert.ToDouble(e.SelectedUnit), Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityStddev);
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to change Rx Measure unit");
            }
        }

        private void load_Rx_Meas_Bin_Click(object sender, RoutedEventArgs e)
        {
            LoadGraphFromBinFile();
        }

        private void browse_Rx_Meas_Bin_File_Click(object sender, RoutedEventArgs e)
        {
            BrowseBinLocation();
        }

        /// <summary>
        /// Accepts a path description dropped as XML text. The text is written into a memory stream
        /// and deserialised as PathInfo2, with DTD processing prohibited and no resolver. The grid
        /// is then cut to one carrier column, and the path's PRx RFM device name is written into
        /// that column's RFM device box.
        /// </summary>
        private void TextBlock_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string strDropped = (string)e.Data.GetData(DataFormats.StringFormat);
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Modem_Shared.PathInfo2));
                MemoryStream ms = new MemoryStream();
                var writer = new StreamWriter(ms);
                writer.Write(strDropped);
                writer.Flush();
                ms.Position = 0;
                // These reader settings refuse DTDs and give the reader no resolver, so the
                // dropped text cannot pull in external entities.
                var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                Modem_Shared.PathInfo2 objPathInfo = (Modem_Shared.PathInfo2)xmlSerializer.Deserialize(System.Xml.XmlReader.Create(ms, readerSettings));

                // More than one column means at least one carrier exists beside the label column.
                // Answering No leaves the grid untouched and stops the drop.
                if(grdRxMeasureProperties.ColumnDefinitions.Count > 1)
                {
                    MessageBoxResult questionMsg = MessageBox.Show("Do you want to remove existig path(s)? ", "Radio Configure", MessageBoxButton.YesNo);
                    if(questionMsg == MessageBoxResult.Yes)
                    {
                        while (grdRxMeasureProperties.ColumnDefinitions.Count > 1) RemoveRxMeasureProperties();
                    }
                    else if(questionMsg == MessageBoxResult.No)
                    {
                        MessageBox.Show("No path is removed.  Please add the path manually !");
                        return;
                    }
                }

                // This loop cuts the grid to the label column when the question was not asked or
                // answered Yes; after a Yes it finds nothing left to remove.
                while (grdRxMeasureProperties.ColumnDefinitions.Count > 1)
                {
                    RemoveRxMeasureProperties();
                }

                // This loop runs exactly once, so a drop always produces a single carrier column.
                for (int pathcount = 0; pathcount < 1; pathcount++)
                {
                    AddRxMeasureProperties();
                }

                // Column 1 is the first carrier column and RFM_DEVICE_ROW holds its RFM device
                // text box.
                UIElement rfmDevice = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, RFM_DEVICE_ROW, 1);
                TextBox tb1 = (TextBox)rfmDevice;
                tb1.Text = objPathInfo.PRx.RFM_Device;
                tb1.Focus();
            }
        }

        private void browse_Rx_Meas_Bin_Folder_Click(object sender, RoutedEventArgs e)
        {
            BrowseBinFolderLocation();
        }

        private void txtRxIqCsvSaveLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.btnRxIqSaveToCsv.IsEnabled = true;
        }

        /// <summary>
        /// Handles edits of the load location. A path without ".bin" is taken as a folder and
        /// enables CSV saving (batch conversion). A path with ".bin" enables Load and disables
        /// saving until the file has been loaded. In both cases the text is copied into
        /// FileLoadLocations, where the load and batch code read it.
        /// </summary>
        private void txtRxIqCsvLoadLoc_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender as TextBox).Text.Contains(".bin"))
            {
                this.btnRxIqSaveToCsv.IsEnabled = true;
            }
            else
            {
                this.btnRxIqLoad.IsEnabled = true;
                this.btnRxIqSaveToCsv.IsEnabled = false;
            }
            FileLoadLocations.RxIqCaptureCsvSaveLocation = this.txtRxIqCsvLoadLoc.Text;
        }

        /// <summary>
        /// Runs on the progress timer's thread-pool thread, so the log call is marshalled to the UI
        /// thread with Dispatcher.Invoke. UserState carries the zero-based index of the file in
        /// progress, which equals the number of files finished before it.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Saved " + e.UserState + " files to " + FileSaveLocations.RxIqCaptureCsvSaveLocation + " path");
            });
        }

        /// <summary>
        /// Re-enables CSV saving, which SaveIQCaptureCsv disabled when it started the batch worker.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) 
        {
            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "File processing completed...");
            this.btnRxIqSaveToCsv.IsEnabled = true;
        }

        /// <summary>
        /// Batch worker body, run off the UI thread. It resets a fixed progress log file, then for
        /// each .bin file in the load folder reads the IQ data into the shared RxMeasureProperties,
        /// analyses it, appends a log entry, and writes a CSV on the UI thread. A 5 s timer reports
        /// progress while the loop runs.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string filePath = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs\RxMeasure_IQDataProcessing.log";
            // The log is either created empty or deleted here, so each batch starts a fresh log;
            // File.AppendText below creates it again when it is missing.
            if (!File.Exists(filePath))
            {
                // Create a file to write to.
                File.Create(filePath).Dispose();
            }
            else
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    fs.Dispose();
                }

                File.Delete(filePath);
            }

            // Only the top level of the folder is searched, and only names matching "*.bin".
            string[] binFiles = Directory.GetFiles(FileLoadLocations.RxIqCaptureCsvSaveLocation, "*.bin");
            int completedFileIndex = 0;

            // System.Timers.Timer raises Elapsed on a thread-pool thread; the lambda captures
            // completedFileIndex, so each tick reports the loop's current position.
            System.Timers.Timer progressTimer = new System.Timers.Timer();
            progressTimer.Interval = 5000;
            progressTimer.Elapsed += (src, evt) =>
            {
                worker_ProgressChanged(null, new ProgressChangedEventArgs(0, completedFileIndex));
            };
            progressTimer.Start();

            for (int i = 0; i < binFiles.Length; ++i)
            {
                completedFileIndex = i;
                var currBin = binFiles[completedFileIndex];
                // Loads into the shared this.RxMeasureProperties; the next file overwrites it, so
                // each file must be fully saved before the loop moves on.
                RetrieveRxMeasureProperties(currBin);
                RFTestUtilities.AnalyzeIqSamples(RxMeasureProperties.RxIqSetPerCarrier[0]);

                using (StreamWriter sw = File.AppendText(filePath))
                { Log(currBin + "File processing is in progress", sw); }

                // Dispatcher.Invoke waits until the CSV for this file is written, which keeps the
                // shared data stable until the next iteration reloads it. The file name stem is
                // the .bin name without its extension, e.g. "cap_FS30.72_DF1.bin" gives
                // "cap_FS30.72_DF1".
                Dispatcher.Invoke(() =>
                { RFTestUtilities.SaveIqSamplesToCsv(RxMeasureProperties.RxIqSetPerCarrier[0], FileSaveLocations.RxIqCaptureCsvSaveLocation,
                       this.Technology.ToString(), "", currBin.Split('\\').Last().Replace(".bin", "")); });
            }
            progressTimer.Stop();
        }
        #endregion

        #region Operations

        /// <summary>
        /// Serialises the panel into a PanelCollection. The debug byte-array builder yields one
        /// property-set list per carrier, and each list becomes panel "RX_MEASURE_&lt;n&gt;" whose
        /// entries are named by property type. Each carrier then gets a "0" entry for its select
        /// flag, and existing action entries are overwritten with the check box states as "1" or
        /// "0".
        /// </summary>
        public PanelCollection SavePanelState()
        {
            string PANEL_NAME = "RX_MEASURE_";

            int pc = 0;
            PanelCollection pcl = new PanelCollection();

            List<List<PropertySet>> PropertySetPerCarrier = new List<List<PropertySet>>();
            // Fills PropertySetPerCarrier with one list per carrier; pc is a running count passed
            // by reference.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(PropertySetPerCarrier, RxMeasurePropertiesPerCarrier, ref pc);

            for (int lc = 0; lc < PropertySetPerCarrier.Count(); lc++)
            {
                List<PropertySet> psl = PropertySetPerCarrier[lc];
                panel p = new panel(PANEL_NAME + lc.ToString());

                for (int lr = 0; lr < psl.Count; lr++)
                {
                    p.Add_UIData(psl[lr].PropType.ToString(), psl[lr].PropValue.ToString());
                }

                pcl.Add_Panel(p);
            }

            // Assumes the collection holds at least one panel per carrier, since panel i is paired
            // with carrier i by position.
            for (int i = 0; i < RxMeasurePropertiesPerCarrier.Count; i++)
            {
                // Carriers whose panel has no UI data are skipped, so they get no "0" entry and no
                // action overrides.
                if (pcl.Panel[i].UIData != null)
                {
                    // Stores the select flag as "1" or "0" through bool → int → string, e.g. true
                    // gives "1".
                    pcl.Panel[i].Add_UIData("0", Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].SelectCarrier)).ToString());

                    // Only entries already in the panel are rewritten; an action whose name was
                    // not produced by the builder is not added here. The numbers are the same keys
                    // LoadPanelState reads back, e.g. "4" holds ActionMeasureRxAgc.
                    for (int j = 0; j < pcl.Panel[i].UIData.Length; j++)
                    {
                        if (pcl.Panel[i].UIData[j].name == "4")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureRxAgc)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "5")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureLnaGainState)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "6")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureEstimatedSensitivity)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "7")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureCtoN)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "8")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasurePeakFrequency)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "9")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionFetchRawIqSamples)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "10")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureNoToneEstimatedSensitivity)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "41")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionMeasureRXFrequencyError)).ToString();
                        }
                        else if (pcl.Panel[i].UIData[j].name == "44")
                        {
                            pcl.Panel[i].UIData[j].value = Convert.ToInt32(Convert.ToBoolean(RxMeasurePropertiesPerCarrier[i].ActionApplyFrequencyCorrectionToTXPLL)).ToString();
                        }
                    }
                }
            }

            return pcl;
        }

        /// <summary>
        /// Rebuilds the grid from saved panels. All carrier columns are removed, then panels
        /// RX_MEASURE_0 to RX_MEASURE_9 are looked up in order, and each found panel adds a column
        /// whose controls and bound object are filled from its non-empty entries. Because panel i
        /// writes to list index i and column i + 1, saved panels must be numbered contiguously from
        /// 0. It always returns true.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            // Removes from the right until only the label column is left, which also empties
            // RxMeasurePropertiesPerCarrier.
            for (; this.grdRxMeasureProperties.ColumnDefinitions.Count > 1;)
                RemoveRxMeasureProperties();

            string PANEL_NAME = "RX_MEASURE_";

            for (int i = 0; i < AGC_ROW; i++)
            {
                panel p = pc.GetPanel(PANEL_NAME + i.ToString());

                if (p != null)
                {
                    AddRxMeasureProperties();
                    UIElement ctrl = null;

                    // Key "1" is the carrier combo index in row 2; it is copied into the view
                    // model as well as onto the combo box.
                    if (p.GetValue(1.ToString()).Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 2, i + 1);
                        ComboBox cb = (ComboBox)ctrl;
                        cb.SelectedIndex = Convert.ToInt32(p.GetValue(1.ToString()));
                        RxMeasurePropertiesPerCarrier[i].RxCarrier.IndexSelected = cb.SelectedIndex;
                    }

                    // Key "2" is the RFM device name, written to the row-3 text box and to the
                    // carrier object.
                    if (p.GetValue(2.ToString()).Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, RFM_DEVICE_ROW, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue(2.ToString());
                        RxMeasurePropertiesPerCarrier[i].RfmDevice = tb.Text;
                    }

                    // Key "3" is the expected Rx AGC for row 4.
                    if (p.GetValue(3.ToString()).Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, EXPECTED_AGC_ROW, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue(3.ToString());
                        RxMeasurePropertiesPerCarrier[i].ExpectedRxAgc = tb.Text;
                    }

                    // Key "16" restores the override LNA gain state text box in row 20.
                    if (p.GetValue(16.ToString()).Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 20, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue(16.ToString());
                        RxMeasurePropertiesPerCarrier[i].OverrideLNAGainState = tb.Text;
                    }

                    // Key "14" is the RxSlot, shown in row 18 (OVERRIDE_LNA_GAIN_STATE_ROW).
                    if (p.GetValue("14").Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, OVERRIDE_LNA_GAIN_STATE_ROW, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue("14");
                        RxMeasurePropertiesPerCarrier[i].RxSlot = tb.Text;
                    }

                    // Key "15" is NumBursts in row 19.
                    if (p.GetValue("15").Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 19, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue("15");
                        RxMeasurePropertiesPerCarrier[i].NumBursts = tb.Text;
                    }

                    // Key "28" is NumAverages in row 14.
                    if (p.GetValue("28").Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 14, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue("28");
                        RxMeasurePropertiesPerCarrier[i].NumAverages = tb.Text;
                    }

                    if (p.GetValue("16").Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 20, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue("16");
                        RxMeasurePropertiesPerCarrier[i].OverrideLNAGainState = tb.Text;
                    }

                    // Key "42" is the input CW tone frequency in row 48; that box stays disabled
                    // unless the row-12 check box gets checked below.
                    if (p.GetValue("42").Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 48, i + 1);
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = p.GetValue("42");
                        RxMeasurePropertiesPerCarrier[i].InputCWToneFreq = tb.Text;
                    }

                    // Action flags follow one pattern: an empty value leaves the default, "1"
                    // checks the box and sets the flag, and any other non-empty value clears both.
                    // Keys 4 to 10 map to rows 5 to 11, key 41 to row 12 and key 44 to row 13.
                    string val_4;
                    val_4 = p.GetValue(4.ToString());

                    if (val_4.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 5, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_4 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureRxAgc = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureRxAgc = false;
                        }
                    }

                    string val_5;
                    val_5 = p.GetValue(5.ToString());

                    if (val_5.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 6, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_5 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureLnaGainState = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureLnaGainState = false;
                        }
                    }

                    string val_6;
                    val_6 = p.GetValue("6");

                    if (val_6.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 7, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_6 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureEstimatedSensitivity = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureEstimatedSensitivity = false;
                        }
                    }

                    string val_7;
                    val_7 = p.GetValue("7");

                    if (val_7.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 8, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_7 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureCtoN = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureCtoN = false;
                        }
                    }

                    string val_8;
                    val_8 = p.GetValue("8");

                    if (val_8.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 9, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_8 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasurePeakFrequency = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasurePeakFrequency = false;
                        }
                    }

                    string val_9;
                    val_9 = p.GetValue("9");

                    if (val_9.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, AGC_ROW, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_9 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionFetchRawIqSamples = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionFetchRawIqSamples = false;
                        }
                    }

                    string val_10;
                    val_10 = p.GetValue("10");

                    if (val_10.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, NBEE_ROW, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_10 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureNoToneEstimatedSensitivity = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureNoToneEstimatedSensitivity = false;
                        }
                    }

                    string val_41;
                    val_41 = p.GetValue("41");

                    // Checking the row-12 box raises its Checked event, whose handler enables the
                    // row-13 check box and the row-48 text box of this column before key "44" is
                    // applied.
                    if (val_41.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, Measured_RSSI_ROW, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_41 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureRXFrequencyError = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionMeasureRXFrequencyError = false;
                        }
                    }

                    string val_44;
                    val_44 = p.GetValue("44");

                    if (val_44.Length > 0)
                    {
                        ctrl = ControlFactory.GetControlFromGrid(grdRxMeasureProperties, 13, i + 1);
                        CheckBox cb = (CheckBox)ctrl;
                        if (val_44 == "1")
                        {
                            cb.IsChecked = true;
                            RxMeasurePropertiesPerCarrier[i].ActionApplyFrequencyCorrectionToTXPLL = true;
                        }
                        else
                        {
                            cb.IsChecked = false;
                            RxMeasurePropertiesPerCarrier[i].ActionApplyFrequencyCorrectionToTXPLL = false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collapses all four statistics groups and sets their arrows to the collapsed icon; the
        /// expander flags in RxMeasureExpanderStatus are left as they are.
        /// </summary>
        public void ToggleExpand()
        {
            ToggleExpandRxMeasure(false, RxAGCRows, imgRxAGCExpander);
            ToggleExpandRxMeasure(false, CtoNRows, imgCtoNExpander);
            ToggleExpandRxMeasure(false, SensitivityRows, imgSensitivityExpander);
            ToggleExpandRxMeasure(false, NotoneSensitivityRows, imgNotoneSensitivityExpander);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Wraps the three values in an argument array for DynamicInvoke, so the delegate must
        /// accept (ControlArea, string, object) in that order. A null delegate makes logging a
        /// no-op.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = { controlArea, messageType, suppliedData };

            if (LogMessageDelegate != null)
            {
                LogMessageDelegate.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Initializes Rx measure controls
        /// </summary>
        private void InitializeRxMeasureData()
        {
            // Creates the empty per-carrier list and request and response objects, binds the error
            // code text blocks, and sets up the multiplier table for each result-unit drop-down.
            RxMeasurePropertiesPerCarrier = new List<RxMeasureProperties>();
            RxMeasurePropertySets = new List<PropertySet>();

            //RxMeasure In
            RxMeasureIn = new RxMeasureIn();

            RxMeasureOut = new RxMeasureOut();
            // The error code text blocks show "---" until a response fills these fields.
            this.RxMeasureOut.ErrorCode = "---";
            this.RxMeasureOut.ErrorCodeSpecific = "---";
            // The response lists start empty so that count checks in ParseRxMeasureOutput compare
            // against real lists rather than null.
            this.RxMeasureOut.Properties = new List<long>();
            this.RxMeasureOut.BytesPerIqBlob = new List<uint>();
            this.RxMeasureOut.TotalRawIqData = new List<byte>();
            tblRxMeasureErrorCode.DataContext = RxMeasureOut;
            tblRxMeasureErrorCodeSpecific.DataContext = RxMeasureOut;

            #region RxMeasure Response Unit Initialization
            // Each drop-down gets a name → multiplier table and starts on index 0. Rx AGC arrives
            // in tenths and is shown scaled by 0.1. Choosing the "dBm10" entry multiplies the
            // shown value by 10 and the "dBm" entry by 0.1, e.g. -85.50 becomes -855.00 and
            // returns to -85.50.
            Dictionary<string, double> unitMultiplierListRxAgc = new Dictionary<string, double>
                                    {{ "dBm", 0.1 }, { "dBm10", 10 }};
            int indexRxAgc = 0;
            this.unitConvRxAgc.InitializeControls(unitMultiplierListRxAgc, indexRxAgc);
            this.unitConvRxAgc.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            // Sensitivity arrives in hundredths and is shown scaled by 0.01, so this pair converts
            // with 0.01 and 100, e.g. -102.50 ↔ -10,250.00.
            Dictionary<string, double> unitMultiplierListEstSens = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexEstSens = 0;
            this.unitConvEstSens.InitializeControls(unitMultiplierListEstSens, indexEstSens);
            this.unitConvEstSens.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            // Carrier-to-noise and spur level use the same 0.01/100 pair under dB labels.
            Dictionary<string, double> unitMultiplierListCToN = new Dictionary<string, double>
                                    {{ "dB", 0.01 }, { "dB100", 100 }};
            int indexCToN = 0;
            this.unitConvCToN.InitializeControls(unitMultiplierListCToN, indexCToN);
            this.unitConvCToN.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListNoEstSens = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexNoEstSens = 0;
            this.unitConvNoEstSens.InitializeControls(unitMultiplierListNoEstSens, indexNoEstSens);
            this.unitConvNoEstSens.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierSpurLevel = new Dictionary<string, double>
                                    {{ "dB", 0.01 }, { "dB100", 100 }};
            int indexSpurLevel = 0;
            this.unitSpurLevel.InitializeControls(unitMultiplierSpurLevel, indexSpurLevel);
            this.unitSpurLevel.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            // Creates the single holder used for .bin-file data.
            this.RxMeasureProperties = new RxMeasureProperties();

            // The Rx AGC statistics use the 0.1/10 pair of tenths, labelled "dBm100" as they
            // stand.
            Dictionary<string, double> unitMultiplierListRxAGCMin = new Dictionary<string, double>
                                    {{ "dBm", 0.1 }, { "dBm100", 10 }};
            int indexRxAGCMin = 0;
            this.unitConvRxAGCMin.InitializeControls(unitMultiplierListRxAGCMin, indexRxAGCMin);
            this.unitConvRxAGCMin.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListRxAGCMax = new Dictionary<string, double>
                                    {{ "dBm", 0.1 }, { "dBm100", 10 }};
            int indexRxAGCMax = 0;
            this.unitConvRxAGCMax.InitializeControls(unitMultiplierListRxAGCMax, indexRxAGCMax);
            this.unitConvRxAGCMax.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListRxAGCStddev = new Dictionary<string, double>
                                    {{ "dBm", 0.1 }, { "dBm100", 10 }};
            int indexRxAGCStddev = 0;
            this.unitConvRxAGCStddev.InitializeControls(unitMultiplierListRxAGCStddev, indexRxAGCStddev);
            this.unitConvRxAGCStddev.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            // The sensitivity and no-tone sensitivity statistics use the hundredths pair 0.01/100.
            Dictionary<string, double> unitMultiplierListSensitivityMin = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexSensitivityMin = 0;
            this.unitConvSensitivityMin.InitializeControls(unitMultiplierListSensitivityMin, indexSensitivityMin);
            this.unitConvSensitivityMin.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListSensitivityMax = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexSensitivityMax = 0;
            this.unitConvSensitivityMax.InitializeControls(unitMultiplierListSensitivityMax, indexSensitivityMax);
            this.unitConvSensitivityMax.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListSensitivityStddev = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexSensitivityStddev = 0;
            this.unitConvSensitivityStddev.InitializeControls(unitMultiplierListSensitivityStddev, indexSensitivityStddev);
            this.unitConvSensitivityStddev.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListNotoneSensitivityMin = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexNotoneSensitivityMin = 0;
            this.unitConvNotoneSensitivityMin.InitializeControls(unitMultiplierListNotoneSensitivityMin, indexNotoneSensitivityMin);
            this.unitConvNotoneSensitivityMin.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListNotoneSensitivityMax = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexNotoneSensitivityMax = 0;
            this.unitConvNotoneSensitivityMax.InitializeControls(unitMultiplierListNotoneSensitivityMax, indexNotoneSensitivityMax);
            this.unitConvNotoneSensitivityMax.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            Dictionary<string, double> unitMultiplierListNotoneSensitivityStddev = new Dictionary<string, double>
                                    {{ "dBm", 0.01 }, { "dBm100", 100 }};
            int indexNotoneSensitivityStddev = 0;
            this.unitConvNotoneSensitivityStddev.InitializeControls(unitMultiplierListNotoneSensitivityStddev, indexNotoneSensitivityStddev);
            this.unitConvNotoneSensitivityStddev.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(rx_measure_response_unit_changed);

            // These lists are replaced with new ones before each parse in SetUpRxMeasure so that
            // debug indices restart at 0 for every response.
            this.DebugInfoProperties = new List<DebugInfo>();
            this.DebugInfo1Properties = new List<DebugInfo1>();
            this.DebugInfo2Properties = new List<DebugInfo2>();

            #endregion
        }

        /// <summary>
        /// Add Rx Measure Properties
        /// </summary>
        private void AddRxMeasureProperties()
        {
            // Appends one carrier column. A fresh RxMeasureProperties is cleared, a new auto-width
            // column is added, row 0 gets the "Group" label, and rows 1 to 50 each get one control
            // bound to that object by property name. The object is appended to the list last, so
            // its index equals the new column minus one. The add/remove buttons are then updated.
            RxMeasureProperties rop = new RxMeasureProperties();
            rop.ClearMeasVal();

            //Add Column
            grdRxMeasureProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Index of the new column, e.g. with the label column and two carriers present the
            // third carrier lands in column 3.
            int col = grdRxMeasureProperties.ColumnDefinitions.Count - 1;

            //Create Group GUI
            TextBlock tbGroup = ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left);

            //Add Group GUI
            ControlFactory.AddControlInGrid(tbGroup, grdRxMeasureProperties, 0, col);

            for (int i = 1; i <= NUM_RX_MEASURE_PROPERITES; i++)
            {
                switch (i)
                {
                    case 1:
                        {
                            // The select check box is bound to SelectCarrier; the parser, unit
                            // conversion and chart loading skip carriers whose flag is false.
                            Binding bindCarrier = new Binding("SelectCarrier");
                            bindCarrier.Source = rop;
                            CheckBox qcb = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, true, bindCarrier, VerticalAlignment.Center, HorizontalAlignment.Center);
                            ControlFactory.AddControlInGrid(qcb, grdRxMeasureProperties, i, col);
                        }
                        break;
                    case 2:
                        // The carrier combo box is always filled from the LTECarriers enum,
                        // whatever Technology is set.
                        rop.RxCarrier = new QComboBoxViewModel();
                        rop.RxCarrier.SetComboBoxDataContext<Constants.LTECarriers>();
                        ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(rop.RxCarrier), this.grdRxMeasureProperties, i, col);
                        break;
                    case 3:  //Row - Rfm Device
                        Binding bindRfmDevice = new Binding("RfmDevice");
                        bindRfmDevice.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindRfmDevice, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 4:  // Row - Exptected AGC
                        Binding bindExpectedAGC = new Binding("ExpectedRxAgc");
                        bindExpectedAGC.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindExpectedAGC, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 5:  // Row - Measure Rx AGC
                        Binding bindMeasureRxAGCAction = new Binding("ActionMeasureRxAgc");
                        bindMeasureRxAGCAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureRxAGCAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 6:  // Row - Measure LNA Gain State
                        Binding bindMeasureLnaGainStateAction = new Binding("ActionMeasureLnaGainState");
                        bindMeasureLnaGainStateAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureLnaGainStateAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 7:  // Row - Measure Estimated Sensitivity
                        Binding bindMeasureEstimatedSensitivityAction = new Binding("ActionMeasureEstimatedSensitivity");
                        bindMeasureEstimatedSensitivityAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureEstimatedSensitivityAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 8:  // Row - Measure CtoN
                        Binding bindMeasureCtoNAction = new Binding("ActionMeasureCtoN");
                        bindMeasureCtoNAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureCtoNAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 9:  // Row - Measure Peak Frequency
                        Binding bindMeasurePeakFrequencyAction = new Binding("ActionMeasurePeakFrequency");
                        bindMeasurePeakFrequencyAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasurePeakFrequencyAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 10:  // Row - Fetch Raw IQ Samples
                        Binding bindFetchRawIQSamplesAction = new Binding("ActionFetchRawIqSamples");
                        bindFetchRawIQSamplesAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindFetchRawIQSamplesAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 11:  // Row - Measure No Tone Sensitivity
                        Binding bindMeasureNoToneEstimatedSensitivityAction = new Binding("ActionMeasureNoToneEstimatedSensitivity");
                        bindMeasureNoToneEstimatedSensitivityAction.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureNoToneEstimatedSensitivityAction, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 12:  // Row - Measure RX Frequency Error
                        Binding bindMeasureRXFrequencyErrorAction = new Binding("ActionMeasureRXFrequencyError");
                        bindMeasureRXFrequencyErrorAction.Source = rop;
                        // Both Checked and Unchecked go to one handler, which reads IsChecked to
                        // decide whether to enable or reset the correction controls in rows 13 and
                        // 48.
                        CheckBox cbFrequencyCorrection = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindMeasureRXFrequencyErrorAction, VerticalAlignment.Center, HorizontalAlignment.Left);
                        cbFrequencyCorrection.Checked += new RoutedEventHandler(cbFrequencyCorrection_Checked);
                        cbFrequencyCorrection.Unchecked += new RoutedEventHandler(cbFrequencyCorrection_Checked);
                        ControlFactory.AddControlInGrid(cbFrequencyCorrection, this.grdRxMeasureProperties, i, col);
                        break;
                    case 13:  // Row - Apply frequency correction to TX PLL
                        Binding bindApplyFrequencyCorrectionToTXPLLAction = new Binding("ActionApplyFrequencyCorrectionToTXPLL");
                        bindApplyFrequencyCorrectionToTXPLLAction.Source = rop;
                        CheckBox cbApplyFrequencyCorrection = ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, bindApplyFrequencyCorrectionToTXPLLAction, VerticalAlignment.Center, HorizontalAlignment.Left);
                        // Starts disabled; cbFrequencyCorrection_Checked enables it only while the
                        // row-12 box of the same column is checked.
                        cbApplyFrequencyCorrection.IsEnabled = false;
                        ControlFactory.AddControlInGrid(cbApplyFrequencyCorrection, this.grdRxMeasureProperties, i, col);
                        break;
                    case 14:  // Row - Num Averages
                        Binding bindNumAverages = new Binding("NumAverages");
                        bindNumAverages.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindNumAverages, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 15:  // Row - Spur Num
                        Binding bindSpurNum = new Binding("SpurNum");
                        bindSpurNum.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindSpurNum, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 16:  // Row - Spur Level Offset 
                        // Row 16 gets a nested one-row grid with one 35-pixel cell showing "---".
                        // ParseRxMeasureOutput writes spur frequency offsets into its last cell
                        // and appends a new one for each spur.
                        Grid ctrlGridL16 = new Grid();
                        ControlFactory.AddControlInGrid(ctrlGridL16, this.grdRxMeasureProperties, i, col);

                        Grid spurLevelcolDef = ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, i, col) as Grid;
                        spurLevelcolDef.RowDefinitions.Add(new RowDefinition());
                        spurLevelcolDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLevelcolDef, 0, 0);
                        (ControlFactory.GetControlFromGrid(spurLevelcolDef, 0, 0) as TextBlock).Text = "---";
                        break;
                    case 17:  // Row - Spur Level 
                        // Row 17 is the matching nested grid for spur levels, filled the same way
                        // as row 16.
                        Grid ctrlGridL17 = new Grid();
                        ControlFactory.AddControlInGrid(ctrlGridL17, this.grdRxMeasureProperties, i, col);

                        Grid spurLeveloffcolDef = ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, i, col) as Grid;
                        spurLeveloffcolDef.RowDefinitions.Add(new RowDefinition());
                        spurLeveloffcolDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });

                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLeveloffcolDef, 0, 0);
                        (ControlFactory.GetControlFromGrid(spurLeveloffcolDef, 0, 0) as TextBlock).Text = "---";
                        break;
                    case 18:  // Row - RxSlot
                        Binding bindRxSlot = new Binding("RxSlot");
                        bindRxSlot.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindRxSlot, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 19:  // Row - Num Bursts
                        Binding bindNumBursts = new Binding("NumBursts");
                        bindNumBursts.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindNumBursts, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 20:  // Row - Record override LNA Gain State
                        Binding bindOverrideLNAGainState = new Binding("OverrideLNAGainState");
                        bindOverrideLNAGainState.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindOverrideLNAGainState, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    case 21:  // Row - Measured Rx AGC
                        Binding bindMeasuredRxAGC = new Binding("MeasuredRxAgc");
                        bindMeasuredRxAGC.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredRxAGC, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 22:  // Row - Measured LNA Gain State
                        Binding bindMeasuredLNAGainState = new Binding("MeasuredLnaGainState");
                        bindMeasuredLNAGainState.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredLNAGainState, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 23:  // Row - Type of gain control done by receiver
                        Binding bindReceiverGainControlType = new Binding("ReceiverGainControlType");
                        bindReceiverGainControlType.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindReceiverGainControlType, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 24:  // Row - Measured Estimated Sensitivity
                        Binding bindMeasuredEstimatedSensitivity = new Binding("MeasuredEstimatedSensitivity");
                        bindMeasuredEstimatedSensitivity.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredEstimatedSensitivity, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 25:  // Row - Measured CtoN
                        Binding bindMeasuredCtoN = new Binding("MeasuredCtoN");
                        bindMeasuredCtoN.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredCtoN, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 26:  // Row - Measured Peak Frequency
                        Binding bindMeasuredPeakFrequency = new Binding("MeasuredPeakFrequency");
                        bindMeasuredPeakFrequency.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredPeakFrequency, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 27:  // Row - Number of IQ samples
                        Binding bindNumberOfIqSamples = new Binding("NumberOfIqSamples");
                        bindNumberOfIqSamples.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindNumberOfIqSamples, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 28:  // Row - Measured No Tone SEnsitivity
                        Binding bindMeasuredNoToneEstimatedSensitivity = new Binding("MeasuredNoToneEstimatedSensitivity");
                        bindMeasuredNoToneEstimatedSensitivity.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindMeasuredNoToneEstimatedSensitivity, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 29:  // Row - IQ data format
                        Binding bindIqDataFormat = new Binding("IqDataFormat");
                        bindIqDataFormat.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindIqDataFormat, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 30:  // Row - Sampling frequency
                        Binding bindSamplingFrequency = new Binding("SamplingFrequency");
                        bindSamplingFrequency.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindSamplingFrequency, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 31:  // Row - RxMeasureIq
                        // Radio buttons in the RxMeasureIq group form one choice across all
                        // columns; checking one loads the IQ chart for that column's carrier.
                        RadioButton rbRxLoadIqCols = ControlFactory.GetQRadioButton(Constants.ControlGroup.RxMeasureIq, ControlFactory.ControlColor.Light, false, null, VerticalAlignment.Center, HorizontalAlignment.Left);
                        rbRxLoadIqCols.Checked += new RoutedEventHandler(rx_iq_column_select_click);
                        ControlFactory.AddControlInGrid(rbRxLoadIqCols, this.grdRxMeasureProperties, i, col);
                        break;
                    case 32:  // Row - RxAGC Expander
                        // A click on this separator row toggles the Rx AGC statistics rows 33 to
                        // 35; the other expander rows 36, 40 and 44 work the same way for their
                        // groups.
                        StackPanel stckRxAGC = new StackPanel();
                        stckRxAGC.PreviewMouseDown += new MouseButtonEventHandler(RxAGC_Expand_Click);
                        stckRxAGC.VerticalAlignment = VerticalAlignment.Center;
                        stckRxAGC.Children.Add(new Separator());
                        ControlFactory.AddControlInGrid(stckRxAGC, this.grdRxMeasureProperties, i, col);
                        break;
                    case 33:  // Row - RxAGC Min
                        Binding bindRXAGCMin = new Binding("RXAGCMin");
                        bindRXAGCMin.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindRXAGCMin, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 34:  // Row - RxAGC Max
                        Binding bindRXAGCMax = new Binding("RXAGCMax");
                        bindRXAGCMax.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindRXAGCMax, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 35:  // Row - RxAGC StdDev
                        Binding bindRXAGCStdDev = new Binding("RXAGCStdDev");
                        bindRXAGCStdDev.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindRXAGCStdDev, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 36:  // Row - CtoN Expander
                        StackPanel stckCtoN = new StackPanel();
                        stckCtoN.PreviewMouseDown += new MouseButtonEventHandler(CtoN_Expand_Click);
                        stckCtoN.VerticalAlignment = VerticalAlignment.Center;
                        stckCtoN.Children.Add(new Separator());
                        ControlFactory.AddControlInGrid(stckCtoN, this.grdRxMeasureProperties, i, col);
                        break;
                    case 37:  // Row - CtoN Min
                        Binding bindCTONMin = new Binding("CTONMin");
                        bindCTONMin.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindCTONMin, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 38:  // Row - CtoN Max
                        Binding bindCTONMax = new Binding("CTONMax");
                        bindCTONMax.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindCTONMax, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 39:  // Row - CtoN StdDev
                        Binding bindCTONStdDev = new Binding("CTONStdDev");
                        bindCTONStdDev.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindCTONStdDev, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 40:  // Row - Sensitivity Expander
                        StackPanel stckSensitivity = new StackPanel();
                        stckSensitivity.PreviewMouseDown += new MouseButtonEventHandler(Sensitivity_Expand_Click);
                        stckSensitivity.VerticalAlignment = VerticalAlignment.Center;
                        stckSensitivity.Children.Add(new Separator());
                        ControlFactory.AddControlInGrid(stckSensitivity, this.grdRxMeasureProperties, i, col);
                        break;
                    case 41:  // Row - Sensitivity Min
                        Binding bindSensitivityMin = new Binding("SensitivityMin");
                        bindSensitivityMin.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindSensitivityMin, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 42:  // Row - Sensitivity Max
                        Binding bindSensitivityMax = new Binding("SensitivityMax");
                        bindSensitivityMax.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindSensitivityMax, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 43:  // Row - Sensitivity StdDev
                        Binding bindSensitivityStddev = new Binding("SensitivityStddev");
                        bindSensitivityStddev.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindSensitivityStddev, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 44:  // Row - No Tone Sensitivity Expander
                        StackPanel stckNotoneSensitivity = new StackPanel();
                        stckNotoneSensitivity.PreviewMouseDown += new MouseButtonEventHandler(NotoneSensitivity_Expand_Click);
                        stckNotoneSensitivity.VerticalAlignment = VerticalAlignment.Center;
                        stckNotoneSensitivity.Children.Add(new Separator());
                        ControlFactory.AddControlInGrid(stckNotoneSensitivity, this.grdRxMeasureProperties, i, col);
                        break;
                    case 45:  // Row - No Tone Sensitivity Min
                        Binding bindNotoneSensitivityMin = new Binding("NoToneSensitivityMin");
                        bindNotoneSensitivityMin.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindNotoneSensitivityMin, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 46:  // Row - No Tone Sensitivity Max
                        Binding bindNotoneSensitivityMax = new Binding("NoToneSensitivityMax");
                        bindNotoneSensitivityMax.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindNotoneSensitivityMax, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 47:  // Row - No Tone Sensitivity StdDev
                        Binding bindNotoneSensitivityStddev = new Binding("NoToneSensitivityStdDev");
                        bindNotoneSensitivityStddev.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindNotoneSensitivityStddev, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 48: // Row - Input CW Tone Frequency
                        Binding bindInputCWToneFreq = new Binding("InputCWToneFreq");
                        bindInputCWToneFreq.Source = rop;
                        TextBox tbCWInputFreq = ControlFactory.GetQTextBox(string.Empty, bindInputCWToneFreq, 0, ControlFactory.ControlSize.Short);
                        // The CW tone frequency box starts disabled and is enabled with the row-12
                        // check box.
                        tbCWInputFreq.IsEnabled = false;
                        ControlFactory.AddControlInGrid(tbCWInputFreq, this.grdRxMeasureProperties, i, col);
                        break;
                    case 49:  // Row - Rx Frequency Error
                        Binding bindRXFrequencyError = new Binding("RXFrequencyError");
                        bindRXFrequencyError.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, bindRXFrequencyError, 0, VerticalAlignment.Center, HorizontalAlignment.Left), this.grdRxMeasureProperties, i, col);
                        break;
                    case 50:  // Row - Number of CW tones
                        Binding bindNumOfCWTones = new Binding("NumOfCWTones");
                        bindNumOfCWTones.Source = rop;
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBox(string.Empty, bindNumOfCWTones, 0, ControlFactory.ControlSize.Short), this.grdRxMeasureProperties, i, col);
                        break;
                    default:
                        break;
                }
            }
            // Appended only after all controls exist, so list index and column index stay aligned.
            RxMeasurePropertiesPerCarrier.Add(rop);

            try
            {
                // A failure to update the add/remove buttons is only logged; the column and its
                // object stay added.
                RFTestUtilities.ToggleAddRemoveButton(grdRxMeasureProperties, btnAddRxMeasureProperties, btnRemoveRxMeasureProperties, 11, 2);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Works on the column of the box that raised the event. When checked, the row-13 check box
        /// and row-48 text box of that column are enabled. When unchecked, row 13 is unchecked and
        /// disabled, the carrier's CW tone frequency is cleared to null and row 48 is disabled. For
        /// example, a box in column 2 clears carrier 1's value.
        /// </summary>
        private void cbFrequencyCorrection_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox clickedCheckBox = (sender as CheckBox);
            int col = Grid.GetColumn(clickedCheckBox);
            
            CheckBox cbApplyFrequencyCorrectionToTxPLL = ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 13, col) as CheckBox;
            TextBox tBoxInputCWFreq = ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 48, col) as TextBox;

            if (Convert.ToBoolean(clickedCheckBox.IsChecked))
            {
                cbApplyFrequencyCorrectionToTxPLL.IsEnabled = true;
                tBoxInputCWFreq.IsEnabled = true;
            }
            else 
            {
                cbApplyFrequencyCorrectionToTxPLL.IsChecked = false;
                cbApplyFrequencyCorrectionToTxPLL.IsEnabled = false;

                this.RxMeasurePropertiesPerCarrier[col - 1].InputCWToneFreq = null;

                tBoxInputCWFreq.IsEnabled = false;
            }
        }

        /// <summary>
        /// Removed Rx Measure Properties
        /// </summary>
        private void RemoveRxMeasureProperties()
        {
            // Removes only the rightmost column (first and last index are the same) and the last
            // list entry, keeping both aligned. Callers in this file check that a carrier column
            // exists before calling.
            RemoveColumnsInGrid(this.grdRxMeasureProperties, this.grdRxMeasureProperties.ColumnDefinitions.Count - 1, this.grdRxMeasureProperties.ColumnDefinitions.Count - 1);
            this.RxMeasurePropertiesPerCarrier.RemoveAt(this.RxMeasurePropertiesPerCarrier.Count - 1);

            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdRxMeasureProperties, btnAddRxMeasureProperties, btnRemoveRxMeasureProperties, 11, 2);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Sends one Rx measure request for all carriers and parses the reply. Each carrier is
        /// stamped with the sub-technology and multitone flags, the property byte array is built,
        /// and the API is called with the command name and the field lists of the request and
        /// response objects. On success, the spur grids are reset, the debug lists are recreated
        /// and the output is parsed. Failures are logged with the button's Tag as the command name.
        /// </summary>
        private void SetUpRxMeasure()
        {
            byte result = 0;
            int numProperties = 0;
            string supplyCommand = String.Empty;
            try
            {
                this.RxMeasureIn.Subscription = Convert.ToUInt32(this.Subscription);
                this.RxMeasureIn.Technology = Convert.ToUInt32(this.Technology);
                // supplyCommand is reassigned for every carrier, so the command sent is the one
                // chosen for the last carrier in the list. For example, carriers with 4 tones and
                // then 1 tone send the Tag command. An empty list leaves it empty.
                foreach (var rxMeasureTemp in this.RxMeasurePropertiesPerCarrier)
                {
                    if (this.SubTechnology == 1)
                    {
                        rxMeasureTemp.SubTechnology = "1";
                    }
                    else
                    {
                        rxMeasureTemp.SubTechnology = null;
                    }

                    //Multitone Rx Measure
                    if (rxMeasureTemp.NumOfCWTones != null && Convert.ToInt32(rxMeasureTemp.NumOfCWTones) > 1)
                    {
                        rxMeasureTemp.ActionMeasureMultiTonesEstimatedSensitivity = true;
                        rxMeasureTemp.ActionMeasureMultiTonesPeakFrequency = true;
                        rxMeasureTemp.ActionMeasureMultiTonesCtoN = true;
                        supplyCommand = "QLIB_FTM_RF_TEST_CMD_RX_MEASURE_BLOB";
                    }
                    else
                    {
                        rxMeasureTemp.ActionMeasureMultiTonesEstimatedSensitivity = false;
                        rxMeasureTemp.ActionMeasureMultiTonesPeakFrequency = false;
                        rxMeasureTemp.ActionMeasureMultiTonesCtoN = false;
                        supplyCommand = btnRxMeasure.Tag.ToString();
                    }
                }
                // Builds the property byte array from every carrier's settings and reports how
                // many properties it wrote through numProperties.
                this.RxMeasureIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray(this.RxMeasurePropertySets, this.RxMeasurePropertiesPerCarrier, ref numProperties);
                this.RxMeasureIn.NumProperties = Convert.ToUInt32(numProperties);

                String strInputParam = String.Empty;
                String strOutputParam = String.Empty;

                // The two string references receive readable forms of the request and reply for
                // logging; the result byte is compared with SUCCESS below.
                result = TargetFactory.Target.MSMMDMTarget.CallAPI(
                                                    supplyCommand,
                                                    ref strInputParam,
                                                    ref strOutputParam,
                                                    CommandObjectParser.GetSortedListFromCommandObject(this.RxMeasureIn),
                                                    this.RxMeasureIn,
                                                    CommandObjectParser.GetSortedListFromCommandObject(this.RxMeasureOut),
                                                    this.RxMeasureOut);

                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "SEND: " + strInputParam);
                if (result == (byte)ResponseStatus.SUCCESS)
                {
                    InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "REC: " + strOutputParam);

                    // A live result replaces any file-loaded data. Bin mode is cleared, the chart
                    // prompt is reset, and saving stays disabled until a carrier's chart is loaded
                    // again.
                    this.isLoadBinSave = false;
                    this.txbRxMeasMessage.Visibility = Visibility.Visible;
                    this.txbExpandRxMeasChart.Visibility = Visibility.Hidden;
                    this.btnRxIqSaveToCsv.IsEnabled = false;
                    // ColumnDefinitions.Count - 1 is the number of carriers. Each carrier's spur
                    // grids in rows 16 and 17 are emptied and given one fresh "---" cell, so spurs
                    // from a previous run do not remain.
                    for (int carrierIndex = 0; carrierIndex < this.grdRxMeasureProperties.ColumnDefinitions.Count - 1; carrierIndex++)
                    {
                        Grid spurLevelOffsetcolDef = (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 16, carrierIndex + 1) as Grid);
                        RemoveColumnsInGrid(spurLevelOffsetcolDef, 0, spurLevelOffsetcolDef.ColumnDefinitions.Count - 1);
                        Grid spurLevelcolDef = (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 17, carrierIndex + 1) as Grid);
                        RemoveColumnsInGrid(spurLevelcolDef, 0, spurLevelcolDef.ColumnDefinitions.Count - 1);
                        
                        spurLevelOffsetcolDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLevelOffsetcolDef, 0, 0);
                        (ControlFactory.GetControlFromGrid(spurLevelOffsetcolDef, 0, 0) as TextBlock).Text = "---";

                        spurLevelcolDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
                        ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLevelcolDef, 0, 0);
                        (ControlFactory.GetControlFromGrid(spurLevelcolDef, 0, 0) as TextBlock).Text = "---";
                    }

                    // New debug lists make the response-wide debug index start at 0, which
                    // ParseRxMeasureOutput uses to pick IQ sets.
                    this.DebugInfoProperties = new List<DebugInfo>();
                    this.DebugInfo1Properties = new List<DebugInfo1>();
                    this.DebugInfo2Properties = new List<DebugInfo2>();

                    ParseRxMeasureOutput();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), String.Format("Failed: {0}()", this.btnRxMeasure.Tag.ToString()));
                }
            }
            catch (RFTestInputException ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), String.Format("Failed: {0}() : {1}", this.btnRxMeasure.Tag.ToString(), ex.Message));
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), String.Format("Failed: {0}()", this.btnRxMeasure.Tag.ToString()));
                // The exception message is added to the log only when the exception's Source
                // equals one specific library name.
                if (ex.Source.Equals("DORVARO_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), ex.Message);
                }
            }

        }

        /// <summary>
        /// Properties is a flat list [type0, value0, type1, value1, ...] and is only parsed when
        /// NumProperties is positive and equals the list length. Each RxCarrier entry moves to the
        /// next selected carrier, and later entries fill that carrier's fields, scaled and
        /// formatted as strings. IQ bytes are sliced from TotalRawIqData either blob by blob or by
        /// debug offsets. Afterwards every carrier's IQ sets get their sample count, format and
        /// rate and are analysed.
        /// </summary>
        private void ParseRxMeasureOutput()
        {
            uint propType = 0; long propValue = 0;

            try
            {
                // Clears the IQ radio selection and the chart so that nothing from the previous
                // result stays shown.
                RFTestUtilities.ClearRadioButtonGroup(Constants.ControlGroup.RxMeasureIq, this.grdRxMeasureProperties);
                this.ChartGrid.Children.Clear();
                if (this.RxMeasureOut.NumProperties > 0 && this.RxMeasureOut.NumProperties == RxMeasureOut.Properties.Count)
                {
                    // carrierIndex starts at -1, so the reply must begin with an RxCarrier entry;
                    // a result before it indexes -1, throws, and the catch logs that type and
                    // value. rxMeasIqBlobIndex counts consumed blobs and propertiesListIndex is
                    // the running byte offset into TotalRawIqData.
                    int carrierIndex = -1;
                    int rxMeasIqBlobIndex = 0;
                    int propertiesListIndex = 0;
                    for (int i = 0; i < RxMeasureOut.Properties.Count; i += 2)
                    {
                        propType = Convert.ToUInt32(RxMeasureOut.Properties[i]);
                        propValue = Convert.ToInt64(RxMeasureOut.Properties[i + 1]);
                        switch ((Constants.RxMeasurePropertyTypes)((Int32)propType))
                        {
                            case Constants.RxMeasurePropertyTypes.RxCarrier:
                                {
                                    // Skips carriers whose select box is off, e.g. selections [on,
                                    // off, on] map the first RxCarrier entry to index 0 and the
                                    // second to index 2.
                                    carrierIndex = GetNextActiveCarrierIndex(carrierIndex, RxMeasurePropertiesPerCarrier);
                                    // Clears this carrier's previous measured values before its
                                    // new ones arrive.
                                    RxMeasurePropertiesPerCarrier[carrierIndex].ClearMeasVal();
                                    RxMeasurePropertiesPerCarrier[carrierIndex].Init();
                                }
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasureRxAgc:
                                // Rx AGC arrives in tenths: -855 × 0.1 is shown as "-85.50". The
                                // "n" format adds group separators, e.g. 12345 gives "1,234.50",
                                // which is why later conversions strip commas.
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredRxAgc = String.Format("{0:n}", Convert.ToDouble(propValue) * 0.1);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasureLnaGainState:
                                // "n0" prints whole numbers with group separators, e.g. 3 gives
                                // "3" and 16384 gives "16,384".
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredLnaGainState = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasureEstimatedSensitivity:
                                // Sensitivity arrives in hundredths: -10250 × 0.01 gives
                                // "-102.50".
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredEstimatedSensitivity = String.Format("{0:n}", Convert.ToDouble(propValue) * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasureCtoN:
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredCtoN = String.Format("{0:n}", Convert.ToDouble(propValue) * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasurePeakFrequency:
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredPeakFrequency = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionMeasureNoToneEstimatedSensitivity:
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredNoToneEstimatedSensitivity = String.Format("{0:n}", Convert.ToDouble(propValue) * 0.01);
                                break;
                            // Values that cannot be parsed or described as a known gain control
                            // type are shown as "<value> - Unknown" instead of stopping the parse.
                            case Constants.RxMeasurePropertyTypes.ReceiverGainControlType:
                                try
                                {
                                    Constants.RxMeasureReceiverGainControlType rxMeasureGainControlType =
                                        (Constants.RxMeasureReceiverGainControlType)Enum.Parse(typeof(Constants.RxMeasureReceiverGainControlType), propValue.ToString());
                                    string gainControlEnumDesc = QComboBoxViewModel.GetEnumDescription<Constants.RxMeasureReceiverGainControlType>(rxMeasureGainControlType);
                                    RxMeasurePropertiesPerCarrier[carrierIndex].ReceiverGainControlType = gainControlEnumDesc;
                                }
                                catch(Exception ex)
                                {
                                    RxMeasurePropertiesPerCarrier[carrierIndex].ReceiverGainControlType = propValue.ToString() + " - Unknown";
                                }
                                break;
                            case Constants.RxMeasurePropertyTypes.NumberOfIqSamples:
                                RxMeasurePropertiesPerCarrier[carrierIndex].NumberOfIqSamples = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.IqDataFormat:
                                RxMeasurePropertiesPerCarrier[carrierIndex].IqDataFormat = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.SamplingFrequency:
                                RxMeasurePropertiesPerCarrier[carrierIndex].SamplingFrequency = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.ActionFetchRawIqSamples:
                                // A raw IQ blob is only taken when blob count and total byte count
                                // match their lists. The next BytesPerIqBlob[n] bytes are taken
                                // from the running offset, e.g. blobs of 4096 and 8192 bytes take
                                // bytes 0 to 4095 and then 4096 to 12287. The bytes are stored in
                                // the carrier's first IQ set.
                                if (this.RxMeasureOut.NumIqBlobs > 0 &&
                                    this.RxMeasureOut.NumIqBlobs == this.RxMeasureOut.BytesPerIqBlob.Count &&
                                    this.RxMeasureOut.TotalNumRawIqBytes > 0 &&
                                    this.RxMeasureOut.TotalNumRawIqBytes == this.RxMeasureOut.TotalRawIqData.Count)
                                {
                                    List<byte> rawIqData = this.RxMeasureOut.TotalRawIqData.GetRange(propertiesListIndex, (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex]);
                                    propertiesListIndex += (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex];
                                    rxMeasIqBlobIndex++;

                                    RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier.Add(new IQSet());
                                    RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier[0].IQRaw = rawIqData.ToArray();
                                }
                                break;
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivitySpurNum:
                                RxMeasurePropertiesPerCarrier[carrierIndex].SpurNum = String.Format("{0:n0}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivitySpurFreqOffset:
                                // The offset is formatted with two decimals but not scaled, e.g.
                                // 150 gives "150.00".
                                RxMeasurePropertiesPerCarrier[carrierIndex].SpurFreqOffset = String.Format("{0:n}", propValue);
                                break;
                            // Each spur level first left-aligns and narrows this column's top
                            // controls so the spur grids can widen. It then writes the stored
                            // offset and level into the last cell of the row-16 and row-17 grids
                            // and appends a new empty cell. Example: first spur replaces "---" in
                            // cell 0 and adds cell 1; second spur fills cell 1 and adds cell 2.
                            // The offset must therefore arrive before its level.
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivitySpurLevel:
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 1, carrierIndex + 1) as CheckBox).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 2, carrierIndex + 1) as ComboBox).Width = 75;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 2, carrierIndex + 1) as ComboBox).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 3, carrierIndex + 1) as TextBox).Width = 75;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 3, carrierIndex + 1) as TextBox).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 4, carrierIndex + 1) as TextBox).Width = 75;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 4, carrierIndex + 1) as TextBox).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 15, carrierIndex + 1) as TextBlock).Width = 75;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 15, carrierIndex + 1) as TextBlock).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 16, carrierIndex + 1) as Grid).HorizontalAlignment = HorizontalAlignment.Left;
                                (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 17, carrierIndex + 1) as Grid).HorizontalAlignment = HorizontalAlignment.Left;
                                // Spur level arrives in hundredths, e.g. -4500 gives "-45.00".
                                RxMeasurePropertiesPerCarrier[carrierIndex].SpurLevel = String.Format("{0:n}", propValue * 0.01);

                                Grid spurLevelOffColDef = (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 16, carrierIndex + 1) as Grid);
                                (ControlFactory.GetControlFromGrid(spurLevelOffColDef, 0, 0) as TextBlock).Opacity = 1;
                                int cnt = spurLevelOffColDef.ColumnDefinitions.Count - 1;
                                if(spurLevelOffColDef.ColumnDefinitions.Count > 0)
                                (ControlFactory.GetControlFromGrid(spurLevelOffColDef, 0, cnt) as TextBlock).Text = RxMeasurePropertiesPerCarrier[carrierIndex].SpurFreqOffset;
                                spurLevelOffColDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
                                cnt = spurLevelOffColDef.ColumnDefinitions.Count - 1;
                                ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLevelOffColDef, 0, cnt);

                                Grid spurLevelColDef = (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 17, carrierIndex + 1) as Grid);
                                (ControlFactory.GetControlFromGrid(spurLevelColDef, 0, 0) as TextBlock).Opacity = 1;
                                cnt = spurLevelColDef.ColumnDefinitions.Count - 1;
                                if (spurLevelColDef.ColumnDefinitions.Count > 0)
                                    (ControlFactory.GetControlFromGrid(spurLevelColDef, 0, cnt) as TextBlock).Text = RxMeasurePropertiesPerCarrier[carrierIndex].SpurLevel;
                                spurLevelColDef.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
                                cnt = spurLevelColDef.ColumnDefinitions.Count - 1;
                                ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Light, null, 0, VerticalAlignment.Center, HorizontalAlignment.Left), spurLevelColDef, 0, cnt);
                                break;
                            case Constants.RxMeasurePropertyTypes.RXAGCMin:
                                // Statistics use "0.00" without group separators: a min of -855
                                // tenths gives "-85.50".
                                RxMeasurePropertiesPerCarrier[carrierIndex].RXAGCMin = String.Format("{0:0.00}", propValue * 0.1);
                                break;
                            case Constants.RxMeasurePropertyTypes.RXAGCMax:
                                RxMeasurePropertiesPerCarrier[carrierIndex].RXAGCMax = String.Format("{0:0.00}", propValue * 0.1);
                                break;
                            case Constants.RxMeasurePropertyTypes.RXAGCStdDev:
                                RxMeasurePropertiesPerCarrier[carrierIndex].RXAGCStdDev = String.Format("{0:0.00}", propValue * 0.1);
                                break;
                            case Constants.RxMeasurePropertyTypes.CTONMin:
                                // Carrier-to-noise statistics are shown unscaled, e.g. 12 gives
                                // "12.00".
                                RxMeasurePropertiesPerCarrier[carrierIndex].CTONMin = String.Format("{0:0.00}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.CTONMax:
                                RxMeasurePropertiesPerCarrier[carrierIndex].CTONMax = String.Format("{0:0.00}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.CTONStdDev:
                                RxMeasurePropertiesPerCarrier[carrierIndex].CTONStdDev = String.Format("{0:0.00}", propValue);
                                break;
                            case Constants.RxMeasurePropertyTypes.SensitivityMin:
                                // Sensitivity statistics are scaled from hundredths, e.g. -10250
                                // gives "-102.50".
                                RxMeasurePropertiesPerCarrier[carrierIndex].SensitivityMin = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.SensitivityMax:
                                RxMeasurePropertiesPerCarrier[carrierIndex].SensitivityMax = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.SensitivityStddev:
                                RxMeasurePropertiesPerCarrier[carrierIndex].SensitivityStddev = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivityMin:
                                RxMeasurePropertiesPerCarrier[carrierIndex].NoToneSensitivityMin = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivityMax:
                                RxMeasurePropertiesPerCarrier[carrierIndex].NoToneSensitivityMax = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.NoToneSensitivityStdDev:
                                RxMeasurePropertiesPerCarrier[carrierIndex].NoToneSensitivityStdDev = String.Format("{0:0.00}", propValue * 0.01);
                                break;
                            case Constants.RxMeasurePropertyTypes.NumOfCaptures:
                                RxMeasurePropertiesPerCarrier[carrierIndex].NumOfCaptures = propValue.ToString();
                                break;
                            // The raw value is stored on the carrier and logged, and its decoded
                            // fields go to the response-wide DebugInfoProperties list that the
                            // DebugInfo1 case and the final pass index by capture order.
                            case Constants.RxMeasurePropertyTypes.DebugInfo:
                                RxMeasurePropertiesPerCarrier[carrierIndex].DebugInfo.Add(propValue.ToString());
                                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "DebugInfo  " + propValue.ToString());
                                //Workaround Extracting the RxFormat as it is not comming from debug info
                                DebugInfoProperties.Add(this.ExtractDebugInfoProperties(propValue.ToString()));
                                break;
                            // Decodes sample offsets, then slices this capture's IQ bytes using
                            // the most recent DebugInfo entry, so each DebugInfo must come before
                            // its DebugInfo1. RxFormat "0" means 2 bytes per sample, "1" means 4,
                            // and any other value keeps 2. Example: 1024 samples in format 1 at
                            // offset 8192 take bytes 8192 to 12287.
                            case Constants.RxMeasurePropertyTypes.DebugInfo1:
                                RxMeasurePropertiesPerCarrier[carrierIndex].DebugInfo1.Add(propValue.ToString());
                                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "DebugInfo1  " + propValue.ToString());
                                DebugInfo1Properties.Add(this.ExtractDebugInfo1Properties(propValue));
                                int sampleBytesFactor = 2;
                                int infoIndex = DebugInfoProperties.Count - 1;

                                if (Convert.ToInt32(DebugInfoProperties[infoIndex].NumOfRxSample) > 0 && this.RxMeasureOut.TotalRawIqData.Count > 0)
                                {
                                    if (DebugInfoProperties[infoIndex].RxFormat == "0")
                                    {
                                        sampleBytesFactor = 2;
                                    }
                                    else if (DebugInfoProperties[infoIndex].RxFormat == "1")
                                    {
                                        sampleBytesFactor = 4;
                                    }

                                    // Capture 0 reuses the carrier's existing set 0 and later
                                    // captures add a new set first, so the debug index must equal
                                    // the position of the set being filled.
                                    if (infoIndex != 0)
                                    {
                                        RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier.Add(new IQSet());
                                    }

                                    RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier[infoIndex].IQRaw =
                                        (this.RxMeasureOut.TotalRawIqData.GetRange(Convert.ToInt32(DebugInfo1Properties[infoIndex].RxSampleOffset),
                                            Convert.ToInt32(DebugInfoProperties[infoIndex].NumOfRxSample) * sampleBytesFactor)).ToArray();
                                }
                                break;
                            // Sample rates from this entry supply each IQ set's SamplingFrequency
                            // in the final pass.
                            case Constants.RxMeasurePropertyTypes.DebugInfo2:
                                RxMeasurePropertiesPerCarrier[carrierIndex].DebugInfo2.Add(propValue.ToString());
                                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "DebugInfo2  " + propValue.ToString());
                                DebugInfo2Properties.Add(this.ExtractDebugInfo2Properties(propValue.ToString()));
                                break;
                            case Constants.RxMeasurePropertyTypes.RXFrequencyError:
                                RxMeasurePropertiesPerCarrier[carrierIndex].RXFrequencyError = String.Format("{0:n0}", propValue);
                                break;
                            // Takes the next raw blob and reads it as consecutive 4-byte integers
                            // in machine byte order, each scaled by 0.01 and followed by ";".
                            // Example: integers 1250 and -300 give "12.50;-3.00;". The blob length
                            // must be a multiple of 4 for GetRange to succeed.
                            case Constants.RxMeasurePropertyTypes.ActionMeasureMultiTonesEstimatedSensitivity:
                                List<byte> rawMultiTonesIqDataEsti = this.RxMeasureOut.TotalRawIqData.GetRange(propertiesListIndex, (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex]);
                                propertiesListIndex += (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex];
                                rxMeasIqBlobIndex++;
                                StringBuilder multiEsti = new StringBuilder();
                                for (int x = 0; x < rawMultiTonesIqDataEsti.Count(); x = x + 4)
                                {
                                    multiEsti.Append(String.Format("{0:n}", Convert.ToDouble(BitConverter.ToInt32(rawMultiTonesIqDataEsti.GetRange(x, 4).ToArray(), 0)) * 0.01));
                                    multiEsti.Append(";");
                                }
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredEstimatedSensitivity = multiEsti.ToString();
                                break;
                            // Peak frequencies per tone come from the next blob, decoded and
                            // joined in the same way as the sensitivity values.
                            case Constants.RxMeasurePropertyTypes.ActionMeasureMultiTonesPeakFrequency:
                                List<byte> rawMultiTonesIqDataPeak = this.RxMeasureOut.TotalRawIqData.GetRange(propertiesListIndex, (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex]);
                                propertiesListIndex += (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex];
                                rxMeasIqBlobIndex++;
                                StringBuilder multiPeakFreq = new StringBuilder();
                                for (int x = 0; x < rawMultiTonesIqDataPeak.Count(); x = x + 4)
                                {
                                    multiPeakFreq.Append(String.Format("{0:n}", Convert.ToDouble(BitConverter.ToInt32(rawMultiTonesIqDataPeak.GetRange(x, 4).ToArray(), 0)) * 0.01));
                                    multiPeakFreq.Append(";");
                                }
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredPeakFrequency = multiPeakFreq.ToString();
                                break;
                            // Carrier-to-noise values per tone come from the next blob, decoded
                            // the same way.
                            case Constants.RxMeasurePropertyTypes.ActionMeasureMultiTonesCtoN:
                                List<byte> rawMultiTonesIqDataCtoN = this.RxMeasureOut.TotalRawIqData.GetRange(propertiesListIndex, (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex]);
                                propertiesListIndex += (int)this.RxMeasureOut.BytesPerIqBlob[rxMeasIqBlobIndex];
                                rxMeasIqBlobIndex++;
                                StringBuilder multiCtoN = new StringBuilder();
                                for (int x = 0; x < rawMultiTonesIqDataCtoN.Count(); x = x + 4)
                                {
                                    multiCtoN.Append(String.Format("{0:n}", Convert.ToDouble(BitConverter.ToInt32(rawMultiTonesIqDataCtoN.GetRange(x, 4).ToArray(), 0)) * 0.01));
                                    multiCtoN.Append(";");
                                }
                                RxMeasurePropertiesPerCarrier[carrierIndex].MeasuredCtoN = multiCtoN.ToString();
                                break;
                            default:
                                break;
                        }
                    }

                    // After parsing, each carrier's IQ sets are given their sample count, format
                    // and rate. When debug info is present, these come from the debug entries at
                    // each set's capture index. Otherwise they come from the displayed fields, which
                    // are stripped of thousands separators before conversion.
                    for (int rxMeasIndex = 0; rxMeasIndex < RxMeasurePropertiesPerCarrier.Count(); rxMeasIndex++)
                    {
                        if (RxMeasurePropertiesPerCarrier[rxMeasIndex].DebugInfo != null && RxMeasurePropertiesPerCarrier[rxMeasIndex].DebugInfo.Count > 0)
                        {
                            for (int r = 0; r < RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier.Count(); r++)
                            {
                                if (RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r].IQRaw != null)
                                {
                                    // The debug lists are indexed by capture order here, as above,
                                    // so slot r pairs with debug entry r.
                                    RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r].MaxSampleSize = Convert.ToInt32(DebugInfoProperties[r].NumOfRxSample.Replace(",", ""));
                                    RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r].NumberOfSamples = Convert.ToInt32(DebugInfoProperties[r].NumOfRxSample.Replace(",", ""));
                                    RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r].SampleDataFormat = Convert.ToInt32(DebugInfoProperties[r].RxFormat.Replace(",", ""));
                                    RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r].SamplingFrequency = Convert.ToDouble(DebugInfo2Properties[r].RxSampleRate.Replace(",", ""));

                                    // AnalyzeIqSamples runs only after sample count, format and
                                    // rate are set, since these describe the raw bytes it reads.
                                    RFTestUtilities.AnalyzeIqSamples(RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[r]);
                                }
                            }
                        }
                        else
                        {
                            // Without debug info only set 0 is described, using the displayed
                            // strings with commas removed, e.g. "16,384" becomes 16384.
                            if (RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier.Count > 0)
                            {
                                RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[0].MaxSampleSize = Convert.ToInt32(RxMeasurePropertiesPerCarrier[rxMeasIndex].NumberOfIqSamples.Replace(",", ""));
                                RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[0].NumberOfSamples = Convert.ToInt32(RxMeasurePropertiesPerCarrier[rxMeasIndex].NumberOfIqSamples.Replace(",", ""));
                                RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[0].SampleDataFormat = Convert.ToInt32(RxMeasurePropertiesPerCarrier[rxMeasIndex].IqDataFormat.Replace(",", ""));
                                RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[0].SamplingFrequency = Convert.ToDouble(RxMeasurePropertiesPerCarrier[rxMeasIndex].SamplingFrequency.Replace(",", ""));

                                RFTestUtilities.AnalyzeIqSamples(RxMeasurePropertiesPerCarrier[rxMeasIndex].RxIqSetPerCarrier[0]);
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // The log names the last type and value read, which is where parsing stopped;
                // values parsed before it stay on the carriers.
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), String.Format("Failed to parse propertyType= {0} propertyvalue= {1}", propType, propValue));
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), ex.Message + "  Failed to parse Rx Measure output");
            }
        }

        /// <summary>
        /// Returns the first index after currentCarrierIndex whose carrier is selected. Example:
        /// selections [true, false, true] from 0 give 2, and from 2 give 3. When no selected
        /// carrier follows, the result equals the list count, so indexing with it throws in the
        /// caller.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<RxMeasureProperties> rxMeasPropertyList)
        {
            int nextCarrierIndex = currentCarrierIndex;
            nextCarrierIndex = nextCarrierIndex + 1;
            while (nextCarrierIndex < rxMeasPropertyList.Count())
            {
                if (Convert.ToBoolean(rxMeasPropertyList[nextCarrierIndex].SelectCarrier))
                {
                    break;
                }
                else
                {
                    nextCarrierIndex++;
                }
            }

            return nextCarrierIndex;
        }

        /// <summary>
        /// The carrier comes from the save button's Tag, which LoadRxIqCharts or
        /// LoadGraphFromBinFile set, so a chart must be loaded before previewing. Live data gives
        /// one plot per IQ set, named from the debug info. File data gives one plot from the .bin
        /// holder.
        /// </summary>
        private void PrepareIQChartPreview()
        {
            try
            {
                int carrierIndex = Convert.ToInt32((Constants.SelectedGroup)Enum.Parse(typeof(Constants.SelectedGroup), this.btnRxIqSaveToCsv.Tag.ToString()));
                Dictionary<string, Dictionary<string, ChartMeasureModel>> previewSpectrumDataForFourCarriers = new Dictionary<string, Dictionary<string, ChartMeasureModel>>();
                string plotName = string.Empty;

                if (!(this.isLoadBinSave))
                {
                    for (int rxSetIndex = 0; rxSetIndex < RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier.Count; rxSetIndex++)
                    {
                        plotName = RFTestUtilities.GetPlotName(rxSetIndex, this.DebugInfoProperties);

                        Dictionary<string, ChartMeasureModel> previewSpectrumDataPerCarrierPerRfPath = new Dictionary<string, ChartMeasureModel>();
                        previewSpectrumDataPerCarrierPerRfPath.Add(Constants.PreviewsForSellectedRFPath.Rx,
                            new ChartMeasureModel(RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier[rxSetIndex]));

                        // Plot names are dictionary keys, so each IQ set needs a distinct name
                        // from GetPlotName.
                        previewSpectrumDataForFourCarriers.Add(plotName, previewSpectrumDataPerCarrierPerRfPath);
                    }
                }
                else
                {
                    plotName = "Plot -01";
                    Dictionary<string, ChartMeasureModel> groupLoadIqCarrier = new Dictionary<string, ChartMeasureModel>();
                    groupLoadIqCarrier.Add(Constants.PreviewsForSellectedRFPath.Rx, new ChartMeasureModel(this.RxMeasureProperties.RxIqSetPerCarrier[0]));
                    previewSpectrumDataForFourCarriers.Add(plotName, groupLoadIqCarrier);
                }
                RFTestUtilities.ShowIQCaptureDialog(previewSpectrumDataForFourCarriers);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to load Chart");
            }
        }

        /// <summary>
        /// Lets the user choose the CSV folder and stores the validated result of
        /// ValidateAndGetParentDirectory for it. Any exception logs a message and restores the
        /// default logs folder.
        /// </summary>
        private void BrowseCsvLocation()
        {
            try
            {
                GenericFolderSelectDialog gfs = new GenericFolderSelectDialog();
                gfs.Title = "Select the directory that you want to use as the default:";
                gfs.InitialDirectory = @"c:\";
                if (gfs.ShowDialog())
                {
                    FileSaveLocations.RxIqCaptureCsvSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(gfs.FileName);
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to select folder");
                FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs";
            }
        }

        /// <summary>
        /// Stores the chosen file as the load location and enables Load. When the dialog throws,
        /// the save location is reset to the default folder.
        /// </summary>
        private void BrowseBinLocation()
        {
            try
            {
                WinForms.OpenFileDialog ofd = new WinForms.OpenFileDialog();
                if (ofd.ShowDialog() == WinForms.DialogResult.OK)
                {
                    FileLoadLocations.RxIqCaptureCsvSaveLocation = ofd.FileName;
                    this.btnRxIqLoad.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to select Bin File");
                FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs";
            }
        }

        /// <summary>
        /// Stores the chosen folder as the load location. If it contains at least one .bin file,
        /// the panel switches to batch mode: saving is enabled, Load is disabled, the chart is
        /// cleared and bin mode is set. A folder without .bin files only changes the location.
        /// </summary>
        private void BrowseBinFolderLocation()
        {
            try
            {
                GenericFolderSelectDialog gfs = new GenericFolderSelectDialog();
                gfs.Title = "Select the directory that you want to use as the default:";
                gfs.InitialDirectory = @"c:\";
                if (gfs.ShowDialog())
                {
                    FileLoadLocations.RxIqCaptureCsvSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(gfs.FileName);
                    if (Directory.GetFiles(FileLoadLocations.RxIqCaptureCsvSaveLocation, "*.bin").Length != 0)
                    {
                        this.btnRxIqSaveToCsv.IsEnabled = true;
                        isLoadBinSave = true;
                        this.btnRxIqLoad.IsEnabled = false;
                        this.ChartGrid.Children.Clear();
                        this.txbRxMeasMessage.Visibility = Visibility.Visible;
                        this.txbExpandRxMeasChart.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to select folder");
                FileLoadLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs";
            }
        }

        /// <summary>
        /// Normalises the save folder, falling back to the default on failure, then picks one of
        /// three paths. In bin mode with a single .bin file, the loaded set is written to CSV. In
        /// bin mode with a folder, a background worker converts every file. Otherwise the live
        /// carrier named by the button's Tag is saved with a "group_&lt;n&gt;_" prefix.
        /// </summary>
        private void SaveIQCaptureCsv()
        {
            try
            {
                FileSaveLocations.RxIqCaptureCsvSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(FileSaveLocations.RxIqCaptureCsvSaveLocation);
            }
            catch
            {
                FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\WELVIRIO\Logs";
            }
            try
            {
                bool rxSaveToCsv = false;
                if (isLoadBinSave == true)
                {
                    // The last path segment decides between a single file and a folder.
                    string s = FileLoadLocations.RxIqCaptureCsvSaveLocation.Split('\\').Last();
                    if (s.Contains(".bin"))
                    {
                        // The CSV name stem is the file name without ".bin", e.g.
                        // "cap_FS30.72_DF1.bin" gives "cap_FS30.72_DF1".
                        rxSaveToCsv = RFTestUtilities.SaveIqSamplesToCsv(this.RxMeasureProperties.RxIqSetPerCarrier[0],
                            FileSaveLocations.RxIqCaptureCsvSaveLocation,
                            this.Technology.ToString(), "",
                            isLoadBinSave ? FileLoadLocations.RxIqCaptureCsvSaveLocation.Split('\\').Last().Replace(".bin", "") : null);
                        if (true == rxSaveToCsv)
                        {
                            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), @".csv files saved to: " + FileSaveLocations.RxIqCaptureCsvSaveLocation);
                        }
                        else
                        {
                            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "Failed to save Rx IQ data to .csv");
                        }
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                            "File processing started...");
                        // Progress is reported by the timer inside worker_DoWork rather than
                        // through ReportProgress; the completed handler re-enables saving.
                        using (BackgroundWorker worker = new BackgroundWorker())
                        {
                            worker.DoWork += worker_DoWork;

                            worker.RunWorkerAsync();
                            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                            worker.ProgressChanged += worker_ProgressChanged;
                        }
                        this.btnRxIqSaveToCsv.IsEnabled = false;
                    }
                }
                else
                {
                    // The Tag holds a SelectedGroup name, parsed back to the carrier index, e.g.
                    // the name for 1 gives the file prefix "group_1_".
                    int carrierIndex = Convert.ToInt32((Constants.SelectedGroup)Enum.Parse(typeof(Constants.SelectedGroup), this.btnRxIqSaveToCsv.Tag.ToString()));
                    rxSaveToCsv = RFTestUtilities.SaveIqSamplesToCsv(RxMeasurePropertiesPerCarrier[carrierIndex].RxIqSetPerCarrier[0],
                                                                     FileSaveLocations.RxIqCaptureCsvSaveLocation,
                                                                     this.Technology.ToString(),
                                                                     "group_" + carrierIndex + "_", null);

                    if (true == rxSaveToCsv)
                    {
                        InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), @".csv files saved to: " + FileSaveLocations.RxIqCaptureCsvSaveLocation);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "Failed to save Rx IQ data to .csv");
                    }
                }

            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "Failed to save Rx IQ data to .csv");
            }
        }

        /// <summary>
        /// Writes one block per entry: time and date, two marker lines, the message, and a dashed
        /// separator.
        /// </summary>
        public static void Log(String logMessage, TextWriter w)
        {
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
            w.WriteLine("  :");
            w.WriteLine("  :{0}", logMessage);
            w.WriteLine("-------------------------------");
        }

        /// <summary>
        /// Records the carrier in the save button's Tag as a SelectedGroup name so that save and
        /// preview use the same carrier. It then plots frequency against the spectrum of IQ set 0,
        /// which AnalyzeIqSamples filled during parsing.
        /// </summary>
        private void LoadRxIqCharts(int selectedCarrier)
        {
            this.btnRxIqSaveToCsv.Tag = Enum.GetName(typeof(Constants.SelectedGroup), selectedCarrier);
            QGraph chart = RFTestUtilities.LoadFDomainPreviewImage(RxMeasurePropertiesPerCarrier[selectedCarrier].RxIqSetPerCarrier[0].Frequencies.ToList(),
                                                                  RxMeasurePropertiesPerCarrier[selectedCarrier].RxIqSetPerCarrier[0].IQDataF.ToList());

            this.ChartGrid.Children.Add(chart);

            this.btnRxIqSaveToCsv.IsEnabled = true;
            this.txbRxMeasMessage.Visibility = Visibility.Hidden;
            this.txbExpandRxMeasChart.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Rescales one displayed result on every selected carrier by parsing its text with commas
        /// removed, multiplying, and reformatting. Main fields use "n" and statistics use "0.00".
        /// Example: "-85.50" × 10 gives "-855.00". Unselected carriers are left alone. The first
        /// parse failure, such as a field with no value yet, stops the loop and logs the field
        /// name.
        /// </summary>
        private void ConvertRxMeasureUnits(double multiplier, Constants.RxMeasureResponseFieldsWithUnit rxMeasUnitType)
        {
            try
            {
                foreach (var rxMeasureProperties in RxMeasurePropertiesPerCarrier)
                {
                    if (Convert.ToBoolean(rxMeasureProperties.SelectCarrier))
                    {
                        switch(rxMeasUnitType)
                        {
                            case Constants.RxMeasureResponseFieldsWithUnit.RxAGC:
                                {
                                    double measuredRxAgc = Convert.ToDouble(rxMeasureProperties.MeasuredRxAgc.Replace(",", ""));
                                    rxMeasureProperties.MeasuredRxAgc = String.Format("{0:n}", measuredRxAgc * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.EstimatedSensitivity:
                                {
                                    double measuredEstimatedSensitivity = Convert.ToDouble(rxMeasureProperties.MeasuredEstimatedSensitivity.Replace(",", ""));
                                    rxMeasureProperties.MeasuredEstimatedSensitivity = String.Format("{0:n}", measuredEstimatedSensitivity * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.CtoN:
                                {
                                    double measuredCtoN = Convert.ToDouble(rxMeasureProperties.MeasuredCtoN.Replace(",", ""));
                                    rxMeasureProperties.MeasuredCtoN = String.Format("{0:n}", measuredCtoN * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.NoToneEstimatedSensitivity:
                                {
                                    double measuredNoToneEstimatedSensitivity = Convert.ToDouble(rxMeasureProperties.MeasuredNoToneEstimatedSensitivity.Replace(",", ""));
                                    rxMeasureProperties.MeasuredNoToneEstimatedSensitivity = String.Format("{0:n}", measuredNoToneEstimatedSensitivity * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.SpurLevel:
                                {
                                    // Spur levels are read from this carrier's own grid. The
                                    // final placeholder cell is excluded by the Count-1 bound.
                                    Grid spurLevelcolDef = (ControlFactory.GetControlFromGrid(this.grdRxMeasureProperties, 17, RxMeasurePropertiesPerCarrier.IndexOf(rxMeasureProperties) + 1) as Grid);
                                    for (int i = 0; i < spurLevelcolDef.ColumnDefinitions.Count - 1; i++)
                                    {
                                        double spurLevel = Convert.ToDouble((ControlFactory.GetControlFromGrid(spurLevelcolDef, 0, i) as TextBlock).Text);
                                        (ControlFactory.GetControlFromGrid(spurLevelcolDef, 0, i) as TextBlock).Text = String.Format("{0:n}", spurLevel * multiplier);
                                    }
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.RxAGCMin:
                                {
                                    double rxAGCMin = Convert.ToDouble(rxMeasureProperties.RXAGCMin.Replace(",", ""));
                                    rxMeasureProperties.RXAGCMin = String.Format("{0:0.00}", rxAGCMin * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.RxAGCMax:
                                {
                                    double rxAGCMax = Convert.ToDouble(rxMeasureProperties.RXAGCMax.Replace(",", ""));
                                    rxMeasureProperties.RXAGCMax = String.Format("{0:0.00}", rxAGCMax * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.RxAGCStddev:
                                {
                                    double rxAGCStdDev = Convert.ToDouble(rxMeasureProperties.RXAGCStdDev.Replace(",", ""));
                                    rxMeasureProperties.RXAGCStdDev = String.Format("{0:0.00}", rxAGCStdDev * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.SensitivityMin:
                                {
                                    double sensitivityMin = Convert.ToDouble(rxMeasureProperties.SensitivityMin.Replace(",", ""));
                                    rxMeasureProperties.SensitivityMin = String.Format("{0:0.00}", sensitivityMin * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.SensitivityMax:
                                {
                                    double sensitivityMax = Convert.ToDouble(rxMeasureProperties.SensitivityMax.Replace(",", ""));
                                    rxMeasureProperties.SensitivityMax = String.Format("{0:0.00}", sensitivityMax * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.SensitivityStddev:
                                {
                                    double sensitivityStddev = Convert.ToDouble(rxMeasureProperties.SensitivityStddev.Replace(",", ""));
                                    rxMeasureProperties.SensitivityStddev = String.Format("{0:0.00}", sensitivityStddev * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityMin:
                                {
                                    double noToneSensitivityMin = Convert.ToDouble(rxMeasureProperties.NoToneSensitivityMin.Replace(",", ""));
                                    rxMeasureProperties.NoToneSensitivityMin = String.Format("{0:0.00}", noToneSensitivityMin * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityMax:
                                {
                                    double noToneSensitivityMax = Convert.ToDouble(rxMeasureProperties.NoToneSensitivityMax.Replace(",", ""));
                                    rxMeasureProperties.NoToneSensitivityMax = String.Format("{0:0.00}", noToneSensitivityMax * multiplier);
                                }
                                break;
                            case Constants.RxMeasureResponseFieldsWithUnit.NotoneSensitivityStddev:
                                {
                                    double noToneSensitivityStdDev = Convert.ToDouble(rxMeasureProperties.NoToneSensitivityStdDev.Replace(",", ""));
                                    rxMeasureProperties.NoToneSensitivityStdDev = String.Format("{0:0.00}", noToneSensitivityStdDev * multiplier);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to change Rx Measure unit for: " + rxMeasUnitType.ToString());
            }
        }

        /// <summary>
        /// Works only when the load path ends in a .bin file. The file's IQ data is read and
        /// analysed, and its chart is added. The Tag is set to group 0, and bin mode is set so that
        /// save and preview use the file data.
        /// </summary>
        private void LoadGraphFromBinFile()
        {
            try
            {
                if (FileLoadLocations.RxIqCaptureCsvSaveLocation.Split('\\').Last().Contains(".bin"))
                {
                    RetrieveRxMeasureProperties(FileLoadLocations.RxIqCaptureCsvSaveLocation);
                    RFTestUtilities.AnalyzeIqSamples(this.RxMeasureProperties.RxIqSetPerCarrier[0]);
                    QGraph chart = RFTestUtilities.LoadFDomainPreviewImage(this.RxMeasureProperties.RxIqSetPerCarrier[0].Frequencies.ToList(),
                                                                  this.RxMeasureProperties.RxIqSetPerCarrier[0].IQDataF.ToList());

                    this.ChartGrid.Children.Add(chart);

                    this.btnRxIqSaveToCsv.IsEnabled = true;
                    this.btnRxIqSaveToCsv.Tag = Enum.GetName(typeof(Constants.SelectedGroup), 0);
                    this.txbRxMeasMessage.Visibility = Visibility.Hidden;
                    this.txbExpandRxMeasChart.Visibility = Visibility.Visible;
                    this.isLoadBinSave = true;
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                        "Please select a bin file to load");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to Load Graph from Bin File");
            }
        }

        /// <summary>
        /// Reads all bytes of the file into a new IQ set, read back at index 0, and takes sampling
        /// frequency and data format from the file name. Example: "cap_FS30.72_DF1.bin" gives rate
        /// 30.72 from the text between "_FS" and "_DF", and format 1 from the one character after
        /// "_DF". Format 1 counts 4 bytes per sample and any other format 2, so 16384 bytes give
        /// 4096 or 8192 samples.
        /// </summary>
        private void RetrieveRxMeasureProperties(string filePath)
        {
            try
            {
                this.RxMeasureProperties.Init();
                this.RxMeasureProperties.RxIqSetPerCarrier.Add(new IQSet());
                this.RxMeasureProperties.RxIqSetPerCarrier[0].IQRaw = File.ReadAllBytes(filePath).ToArray();
                string fileName = filePath.Split('\\').Last();
                // Marker search ignores case through ToUpper; a missing marker gives -1, the
                // Substring calls then fail, and the catch logs the error.
                int fsIndex = fileName.ToUpper().IndexOf("_FS");
                int dfIndex = fileName.ToUpper().IndexOf("_DF");
                this.RxMeasureProperties.RxIqSetPerCarrier[0].SampleDataFormat = Convert.ToInt32(fileName.Substring(dfIndex + 3, 1));
                this.RxMeasureProperties.RxIqSetPerCarrier[0].SamplingFrequency = Convert.ToDouble(fileName.Substring(fsIndex + 3, dfIndex - fsIndex - 3));
                if (this.RxMeasureProperties.RxIqSetPerCarrier[0].SampleDataFormat == 1)
                {
                    this.RxMeasureProperties.RxIqSetPerCarrier[0].MaxSampleSize = Convert.ToInt32(this.RxMeasureProperties.RxIqSetPerCarrier[0].IQRaw.Length/4);
                    this.RxMeasureProperties.RxIqSetPerCarrier[0].NumberOfSamples = Convert.ToInt32(this.RxMeasureProperties.RxIqSetPerCarrier[0].IQRaw.Length/4);
                }
                else
                {
                    this.RxMeasureProperties.RxIqSetPerCarrier[0].MaxSampleSize = Convert.ToInt32(this.RxMeasureProperties.RxIqSetPerCarrier[0].IQRaw.Length/2);
                    this.RxMeasureProperties.RxIqSetPerCarrier[0].NumberOfSamples = Convert.ToInt32(this.RxMeasureProperties.RxIqSetPerCarrier[0].IQRaw.Length/2);
                }                
            }
            catch (Exception ex)
            {
                // The failure message goes through the dispatcher because this method also runs on
                // the batch worker thread.
                Dispatcher.Invoke(() =>
                {
                    InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                        "Failed to retrieve properties from Bin File");
                });                
            }

        }

        /// <summary>
        /// Shows or hides the given grid rows. Expanding puts them in the "RadioConfigRequest" size
        /// group with Auto height and a down-arrow icon. Collapsing moves them to "HideRadioConfig"
        /// with zero height and a right-arrow icon. A null expander leaves icons untouched, and a
        /// row index outside the grid is caught and logged.
        /// </summary>
        private void ToggleExpandRxMeasure(bool expand, List<int> rowIndexValues, UserControl expander)
        {
            try
            {
                foreach (int row in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            expander.Content = new ImageLibrary.Icons.ArrowDown { Padding = new Thickness(3) };
                        }
                        this.grdRxMeasureProperties.RowDefinitions[row].SharedSizeGroup = "RadioConfigRequest";
                        this.grdRxMeasureProperties.RowDefinitions[row].Height = GridLength.Auto;
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Content = new ImageLibrary.Icons.ArrowRight().Content;
                        }
                        this.grdRxMeasureProperties.RowDefinitions[row].SharedSizeGroup = "HideRadioConfig";
                        this.grdRxMeasureProperties.RowDefinitions[row].Height = new GridLength(0);
                    }
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(),
                    "Failed to Expand/Collapse rows");
            }
        }

        /// <summary>
        /// Splits a 64-bit unsigned value: the low 32 bits are the Tx sample rate and the high 32
        /// bits the Rx rate. Example: 0x0000100000000800 gives Tx 2048 and Rx 4096. A negative
        /// decimal string cannot convert to UInt64 and throws to the caller's catch.
        /// </summary>
        private DebugInfo2 ExtractDebugInfo2Properties(string debugInfo)
        {
            DebugInfo2 debugInfo2 = new DebugInfo2();
            debugInfo2.TxSampleRate = (Convert.ToUInt64(debugInfo) & 0x00000000FFFFFFFF).ToString();
            debugInfo2.RxSampleRate = ((Convert.ToUInt64(debugInfo) & 0xFFFFFFFF00000000) >> 32).ToString();
            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "TxSampleRate  " + debugInfo2.TxSampleRate +
                " RxSampleRate  " + debugInfo2.RxSampleRate);
            return debugInfo2;
        }

        /// <summary>
        /// The low 32 bits are the Tx sample offset. The high 32 bits, shifted down and masked so
        /// that a set sign bit does not make the value negative, are the Rx byte offset. Example:
        /// (8192 &lt;&lt; 32) | 512 gives Tx 512 and Rx 8192.
        /// </summary>
        private DebugInfo1 ExtractDebugInfo1Properties(long debugInfo)
        {
            DebugInfo1 debugInfo1 = new DebugInfo1();
            debugInfo1.TxSampleOffset = (Convert.ToInt64(debugInfo) & 0x00000000FFFFFFFF).ToString();
            debugInfo1.RxSampleOffset = (((debugInfo >> 32) & 0x00000000FFFFFFFF)).ToString();
            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), " TxSampleOffset  " + debugInfo1.TxSampleOffset +
                " RxSampleOffset  " + debugInfo1.RxSampleOffset);
            return debugInfo1;
        }

        /// <summary>
        /// Unpacks bit fields: bits 0 to 3 TxFormat, 4 to 7 RxFormat, 8 to 11 CaptureType, 24 to 27
        /// and 28 to 31 the Tx and Rx capture configs, 32 to 47 NumOfTxSample, and 48 to 63
        /// NumOfRxSample. Example: (1024 &lt;&lt; 48) | 0x10 gives RxFormat "1" and NumOfRxSample
        /// "1024". If neither parse succeeds, the fields keep their initial values.
        /// </summary>
        private DebugInfo ExtractDebugInfoProperties(string debugInfo)
        {
            DebugInfo debugInfoObj = new DebugInfo();
            UInt64 value;
            // Values arrive as text of a signed long, so a set top bit shows up as a negative
            // number that fails this unsigned parse and falls through to the signed path.
            if (UInt64.TryParse(debugInfo, out value))
            {
                debugInfoObj.TxFormat = (value & 0x000000000000000F).ToString();
                debugInfoObj.RxFormat = ((value & 0x00000000000000F0) >> 4).ToString();
                debugInfoObj.CaptureType = ((value & 0x0000000000000F00) >> 8).ToString();
                debugInfoObj.TxSampleCaptureConfig = ((value & 0x000000000F000000) >> 24).ToString();
                debugInfoObj.RxSampleCaptureConfig = ((value & 0x00000000F0000000) >> 28).ToString();
                debugInfoObj.NumOfTxSample = ((value & 0x0000FFFF00000000) >> 32).ToString();
                debugInfoObj.NumOfRxSample = ((value & 0xFFFF000000000000) >> 48).ToString();
            }
            else
            {
                long longValue;
                if (long.TryParse(debugInfo, out longValue))
                {
                    debugInfoObj.TxFormat = (longValue & 0x000000000000000F).ToString();
                    debugInfoObj.RxFormat = ((longValue & 0x00000000000000F0) >> 4).ToString();
                    debugInfoObj.CaptureType = ((longValue & 0x0000000000000F00) >> 8).ToString();
                    debugInfoObj.TxSampleCaptureConfig = ((longValue & 0x000000000F000000) >> 24).ToString();
                    debugInfoObj.RxSampleCaptureConfig = ((longValue & 0x00000000F0000000) >> 28).ToString();
                    debugInfoObj.NumOfTxSample = ((longValue & 0x0000FFFF00000000) >> 32).ToString();
                    // Shifting a negative long right fills with sign bits, so the result is masked
                    // to 16 bits to keep the Rx sample count between 0 and 65535.
                    debugInfoObj.NumOfRxSample = ((longValue >> 48) & Convert.ToInt64(UInt16.MaxValue)).ToString();
                }
            }
            InitiateMessageSend(ControlArea.Log, Constants.MessageType.ADD_WELVIRIO_MESSAGE.ToString(), "txFormat  " + debugInfoObj.TxFormat +
                " rxFormat  " + debugInfoObj.RxFormat + " captureType  " + debugInfoObj.CaptureType + " txSampleCaptureConfig  " + debugInfoObj.TxSampleCaptureConfig +
                " rxSampleCaptureConfig  " + debugInfoObj.RxSampleCaptureConfig + "NumOfTxSample  " + debugInfoObj.NumOfTxSample + " NumOfRxSample  " + debugInfoObj.NumOfRxSample);
            return debugInfoObj;
        }
        #endregion
        #region Expanders
        /// <summary>
        /// Each expander handler negates its group's flag and applies it, so clicks alternate
        /// between expanding and collapsing that group's three rows.
        /// </summary>
        private void NotoneSensitivity_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RxMeasureExpanderStatus.NotoneSensitivityExpander = !this.RxMeasureExpanderStatus.NotoneSensitivityExpander;
            ToggleExpandRxMeasure(this.RxMeasureExpanderStatus.NotoneSensitivityExpander, NotoneSensitivityRows, imgNotoneSensitivityExpander);
        }

        private void Sensitivity_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RxMeasureExpanderStatus.SensitivityExpander = !this.RxMeasureExpanderStatus.SensitivityExpander;
            ToggleExpandRxMeasure(this.RxMeasureExpanderStatus.SensitivityExpander, SensitivityRows, imgSensitivityExpander);
        }

        private void CtoN_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RxMeasureExpanderStatus.CtoNExpander = !this.RxMeasureExpanderStatus.CtoNExpander;
            ToggleExpandRxMeasure(this.RxMeasureExpanderStatus.CtoNExpander, CtoNRows, imgCtoNExpander);
        }

        private void RxAGC_Expand_Click(object sender, MouseButtonEventArgs e)
        {
            this.RxMeasureExpanderStatus.RxAGCExpander = !this.RxMeasureExpanderStatus.RxAGCExpander;
            ToggleExpandRxMeasure(this.RxMeasureExpanderStatus.RxAGCExpander, RxAGCRows, imgRxAGCExpander);
        }

        #endregion
    }
}
