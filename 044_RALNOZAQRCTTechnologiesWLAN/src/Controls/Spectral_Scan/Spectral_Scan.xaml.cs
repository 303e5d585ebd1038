/*
 * Runs a WLAN spectral scan from a user control and then displays or saves the result. The
 * constructor builds the properties grid, and the scan button reads that grid's bandwidth and
 * noise-floor text boxes. The scan result is stored in a fresh IQSet held by the IQ capture
 * properties. Checking the grid's radio button draws an inline chart from that set, the preview
 * link opens the data in a modal chart window, and the save button writes it to CSV. Every outcome
 * is reported through the log delegate supplied by the host, if one is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Controls.Charts;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture;
using System.Windows.Forms.DataVisualization.Charting;

#pragma warning disable 109

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Spectral_Scan {
    /// <summary>
    /// Interaction logic for SpectralScan.xaml
    /// </summary>
    public partial class SpectralScan : UserControl  {
        #region Global_Variable

        /// <summary>
        /// Set only through LogMessageDelegate and called only by InitiateMessageSend; while it is
        /// null, every log message is silently dropped.
        /// </summary>
        System.Delegate logMessageDelegate = null;
        /// <summary>
        /// Binding source for the bandwidth and noise-floor text boxes built in
        /// AddSpectralScanproperties.
        /// </summary>
        SpectralScanProperties SpectralScanproperties = new SpectralScanProperties();
        /// <summary>
        /// Its IqSet is replaced on each scan and is read by the inline chart, the preview window
        /// and the CSV save.
        /// </summary>
        IQCaptureProperties IqCaptureproperties = new IQCaptureProperties();
        
        /// <summary>
        /// Created in AddSpectralScanproperties; the scan handler parses its text directly rather
        /// than reading the bound property.
        /// </summary>
        TextBox txb_BW;
        TextBox txb_NF;
        
        #endregion

        #region Global Variables


        /// <summary>
        /// To set the log delegate
        /// </summary>
        public System.Delegate LogMessageDelegate
        {
            // Write-only; the host supplies a delegate that takes a ControlArea, a message type
            // string and a data object, matching the three arguments InitiateMessageSend passes.
            set { logMessageDelegate = value; }
        }

        /// <summary>
        /// Holds the most recent preview window; PrepareIQChartPreview replaces it on each call.
        /// </summary>
        private IQCaptureChartWindow IQCaptureChartWindow { get; set; }

        /// <summary>
        /// Created in the constructor with a default folder, then updated by the browse and save
        /// paths.
        /// </summary>
        public FileSaveLocations FileSaveLocations
        {
            get;
            set;
        }

        #endregion

        #region Get_Spectral_Scan (Click Event)

        private void btnGetSpectralScan_Click(object sender, RoutedEventArgs e)
        {
            // Stays 0 if GetSpectralScan throws; only the value 1 counts as success.
            byte flag = 0;

            try
            {

                // Result[0] is a fixed "SEND:" marker, and Result[1] receives whatever text
                // GetSpectralScan writes through ref; both are logged in order before the outcome.
                string[] Result = new string[2];
                Result[0] = "SEND:";

                for (int i = 1; i < Result.Length; ++i)
                    Result[i] = string.Empty;

                string chipName = WlanCommand.Chipset;

                // Parsing happens before any command is sent, so non-numeric text throws
                // FormatException into the general catch, which logs only the generic failure
                // line.
                int BW = Convert.ToInt32(txb_BW.Text);

                double NF = Convert.ToDouble(txb_NF.Text);

                int sampleSize;
                double[] data = null;
                double[] freq = null;
                flag = WlanCommand.GetSpectralScan(BW, NF, out sampleSize, out data, out freq, ref Result[1]);
                // Each returned frequency is scaled by 1000 before it is stored, so 2.4 becomes
                // 2400; the unscaled array is not kept.
                double[] FreqArr = freq.Select(r => r * 1000).ToArray();
                foreach(string s in Result)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", s);

                if (flag == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                }
                else
                {
                    // A failed scan is only logged; execution goes on and still stores the
                    // returned arrays as the new IqSet.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: Spectral Scan()");
                }

                // A new IQSet replaces the previous capture, so later charts and CSV saves no
                // longer see the old data.
                IqCaptureproperties.IqSet = new IQSet();
                
                IqCaptureproperties.IqSet.Frequencies = FreqArr; 
                IqCaptureproperties.IqSet.IQDataF = data; // Only Data


                // This is the radio group whose Checked handler draws the chart from IqSet.
                TestUtilities.ClearRadioButtonGroup("RxMeasureIq", grdSpectralScanProperties);


            }
            catch (WLANTestInputException ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: Spectral_SCAN() : " + ex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: Spectral_SCAN()");

                // Exception details are logged only when their Source is QMSL_CommandCenter; any
                // other exception shows only the generic failure line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region Rx_Meas (Browse_Rx_Meas_Csv_Click Event)

        private void browse_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            BrowseCsvLocation();
        }

        #endregion

        #region RxMeas IQ Csv (save_Rx_Meas_Csv_Click Event)

        private void save_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            SaveIQCaptureCsv();
        }

        #endregion

        #region rx_meas_column_select_click (Event)

        private void rx_iq_column_select_click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            try
            {
                // The handler is attached to Checked in AddSpectralScanproperties, and the state
                // check guards the chart load.
                if (rb.IsChecked == true)
                {
                    int columnNum = (int)rb.GetValue(System.Windows.Controls.Grid.ColumnProperty);
                    LoadRxIqCharts();
                }
            }
            catch (Exception)
            {
                // On any failure the button is unchecked, so checking it again retries the load.
                rb.IsChecked = false;
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed to load IQ charts.");
            }
        }

        #endregion

        #region rx_meas_chart_preview_click (Event)

        private void rx_meas_chart_preview_click(object sender, RoutedEventArgs e)
        {
            PrepareIQChartPreview();
        }
        
        #endregion

        #region Constructor
        
        public SpectralScan()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because AddSpectralScanproperties fills
            // grdSpectralScanProperties, which comes from the XAML.
            Constants.initChannelList();
            AddSpectralScanproperties();
            // Set up in the constructor, so it exists before any browse or save click can reach
            // it.
            FileSaveLocations = new FileSaveLocations();
            FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\QRCT\Logs";
        }
        #endregion

        #region Log Meassage
        /// <summary>
        /// Packs the arguments in the order the host delegate expects and invokes it late-bound;
        /// DynamicInvoke throws if the delegate's parameters cannot accept them.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] args = new object[3];
            args[0] = controlArea;
            args[1] = messageType;
            args[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(args);
            }
        }
        #endregion

        #region Save Csv File

        private void SaveIQCaptureCsv()
        {
            try
            {
                // The stored folder is passed through ValidateAndGetParentDirectory before each
                // save, and any exception resets it to the fixed default log folder.
                FileSaveLocations.RxIqCaptureCsvSaveLocation = TestUtilities.ValidateAndGetParentDirectory(FileSaveLocations.RxIqCaptureCsvSaveLocation);
            }
            catch
            {
                FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\QRCT\Logs";
            }

            try
            {
                // The text box content is passed along with the folder; a false return and an
                // exception both produce the same failure message.
                if (TestUtilities.SaveIqSamplesToCsv(IqCaptureproperties.IqSet, FileSaveLocations.RxIqCaptureCsvSaveLocation, txtRxIqCsvSaveLocation.Text))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ".csv files saved to: " + FileSaveLocations.RxIqCaptureCsvSaveLocation);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to save Rx IQ data to .csv");
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to save Rx IQ data to .csv");
            }
        }

        #endregion

        #region Brow Csv Location 

        private void BrowseCsvLocation()
        {
            try
            {
                GenericFolderSelectDialog dialog = new GenericFolderSelectDialog();
                dialog.Title = "Select the directory that you want to use as the default:";
                dialog.InitialDirectory = @"c:\";
                // The location changes only when the user confirms the dialog; cancelling keeps
                // the previous one.
                if (dialog.ShowDialog())
                {
                    FileSaveLocations.RxIqCaptureCsvSaveLocation = TestUtilities.ValidateAndGetParentDirectory(dialog.FileName);
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to select folder");
                // After a dialog failure the location falls back to the same default the
                // constructor sets.
                FileSaveLocations.RxIqCaptureCsvSaveLocation = @"C:\Talvavan\ELBERIA\QRCT\Logs";
            }
        }

        #endregion

        #region Load Rx Chart
        private void LoadRxIqCharts()
        {

            // Builds a Forms chart from list copies of the stored arrays; it throws if IqSet or
            // either array is null, and rx_iq_column_select_click catches that.
            Chart plotFDomain = TestUtilities.LoadFDomainPreviewChart(
                IqCaptureproperties.IqSet.Frequencies.ToList(),
              IqCaptureproperties.IqSet.IQDataF.ToList());

            // The chart replaces whatever the host held, and both are made visible.
            host.Child = plotFDomain;
            host.Visibility = Visibility.Visible;

            plotFDomain.Visible = true;

            // Saving is enabled only after a chart has loaded, and the placeholder message gives
            // way to the expand link.
            btnRxIqSaveToCsv.IsEnabled = true;

            txbRxMeasMessage.Visibility = Visibility.Collapsed;
            txbExpandRxMeasChart.Visibility = Visibility.Visible;
        }

        #endregion

        #region Preview Chart
        private void PrepareIQChartPreview()
        {
            try
            {
                // A new window is built on each preview and given copies of the current arrays, so
                // a later scan does not change an open chart.
                IQCaptureChartWindow = new IQCaptureChartWindow(IqCaptureproperties.IqSet.Frequencies.ToList(),
                   IqCaptureproperties.IqSet.IQDataF.ToList());

                // Owning the dialog by the containing window ties it to that window; if the
                // control sits in no window, GetWindow returns null and the icon line throws into
                // the catch below.
                IQCaptureChartWindow.Owner = Window.GetWindow(this);
                IQCaptureChartWindow.Icon = Window.GetWindow(this).Icon;

                // The dialog opens only if the frequency-domain tab was built.
                if (IQCaptureChartWindow.PlotFDomain())
                    IQCaptureChartWindow.ShowDialog();
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");

            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");  
            }
        }

        #endregion

        #region Generic Spectral scan properties

        private void AddSpectralScanproperties()
        {
            // Clears the stored measurement values before the grid is filled.
            SpectralScanproperties.ClearMeasVal();
            int rxMeasColumnCount = grdSpectralScanProperties.ColumnDefinitions.Count - 1; // -1 for coordinate area

            //Add Label
            ControlFactory.AddControlInGrid(
               ControlFactory.GetQTextBlock("Properties", default(ControlFactory.ControlColor), null, 0, VerticalAlignment.Center, HorizontalAlignment.Left),
               grdSpectralScanProperties, 0, rxMeasColumnCount);


            // Only rows 1, 2 and 6 receive controls; every other row number in the loop matches no
            // case and stays empty.
            for (int i = 1; i <= 15; i++)
            {
                switch (i)
                {
                    case 1:
                        // Bound to the Bandwidth property of the scan properties; the created box
                        // is kept in txb_BW for the scan handler to read.
                        Binding BW_binding = new Binding("Bandwidth");
                        BW_binding.Source = SpectralScanproperties;

                        txb_BW = ControlFactory.GetQTextBox(string.Empty, BW_binding, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txb_BW, grdSpectralScanProperties, i, rxMeasColumnCount);
                        break;

                    case 2:
                        Binding NF_binding = new Binding("NoiseFloor");
                        NF_binding.Source = SpectralScanproperties;

                        txb_NF = ControlFactory.GetQTextBox(string.Empty, NF_binding, 0, ControlFactory.ControlSize.Short);
                        ControlFactory.AddControlInGrid(txb_NF, grdSpectralScanProperties, i, rxMeasColumnCount);
                        break;

                    case 6:
                        // Radio button in the RxMeasureIq group; its Checked event loads the
                        // inline chart.
                        QRadioButton c = ControlFactory.GetQRadioButton("RxMeasureIq", default(ControlFactory.ControlColor), false, null, VerticalAlignment.Center, HorizontalAlignment.Left);
                        c.Checked += new System.Windows.RoutedEventHandler(rx_iq_column_select_click);

                        ControlFactory.AddControlInGrid(c, grdSpectralScanProperties, i, rxMeasColumnCount);
                        break;
                }

            }
        }
        
        #endregion
    }
}
