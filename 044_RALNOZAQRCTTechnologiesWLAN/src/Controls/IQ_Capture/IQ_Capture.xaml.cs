using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALNOZA.QRCT.ModuleLib;
using System.Windows.Media.Animation;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture  
{
    public partial class IQ_Capture : UserControl
    {
        /// <summary>
        /// Host-supplied logger. InitiateMessageSend calls it with (ControlArea, message type,
        /// payload), so its signature must accept those three arguments in that order.
        /// </summary>
        System.Delegate logMessageDelegate;
        /// <summary>
        /// Write-only: the host sets it and only InitiateMessageSend reads the backing field. Until
        /// it is set, logging does nothing.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        /// <summary>
        /// These controls are created by ControlFactory in AddIqCaptureProperties rather than
        /// declared in XAML, so they are null until the constructor has run that method.
        /// </summary>
        private ComboBox cmbPhyID;
        private ComboBox cmbRxChain;
        private ComboBox cmbCaptureSize;
        private ComboBox cmbGraphType;
        private ComboBox cmbWindowing;
        private ComboBox cmbRxMode;
        private TextBlock txtboxrfgain;
        private TextBlock txtboxBBgain;
        private ComboBox cmbXLNA;
        private ComboBox cmbGainCtrl;
        private TextBox txbGainIndex;
        /// <summary>
        /// Shared state between capture and display. IQ_Capture_Click replaces its IqSet after each
        /// run, and the chart, the preview and the CSV save all read that IqSet.
        /// </summary>
        private IQCaptureProperties IqCaptureproperties = new IQCaptureProperties();
        /// <summary>
        /// Replaced by each preview request; it holds the last preview window opened.
        /// </summary>
        IQCaptureChartWindow IQCaptureChartWindow { get; set; }

        /// <summary>
        /// Contains the location to save the .csv file
        /// </summary>
        public FileSaveLocations FileSaveLocations { get; set; }

        public IQ_Capture()
        {
            // InitializeComponent must run before AddIqCaptureProperties, which places controls
            // into the XAML grid grdIqCaptureProperties.
            InitializeComponent();
            Constants.initChannelList();
            AddIqCaptureProperties();

            FileSaveLocations = new FileSaveLocations();
            // Default CSV folder. SaveIQCaptureCsv and BrowseCsvLocation fall back to this same
            // path when validation or the folder dialog throws.
            FileSaveLocations.RxIqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
        }

        /// <summary>
        /// Runs one full capture: capture request, dump request, unpacking of the dumped bytes, FFT
        /// and storage of the spectrum. An exception aborts the remaining steps, so a failed run
        /// leaves the previous IqSet in place.
        /// </summary>
        void IQ_Capture_Click(object sender, RoutedEventArgs e)
        {
            byte result = 0;

            try
            {

                // Slot 0 is the log prefix, and slots 1-5 receive the text that each TLV builder
                // call writes back by ref. Every slot is then logged in order, so the slots start
                // as empty strings rather than null.
                String[] captureSet = new String[6];
                captureSet[0] = "SEND:";

                for (int i = 1; i < captureSet.Length; i++)
                {
                    captureSet[i] = string.Empty;
                }

                // The dump uses only slots 0-4. Slot 5 stays empty but is still passed to the
                // logger.
                String[] dumpSet = new String[6];
                dumpSet[0] = "SEND:";
                for (int i = 1; i < dumpSet.Length; i++)
                {
                    dumpSet[i] = string.Empty;
                }

                // Buffer for the dump payload. The unpack loops walk it in 8-byte groups while
                // iPos < 4089, that is iPos = 0, 8, …, 4088, which gives 512 groups.
                Byte[] cData = new Byte[4096];

                int[] iVal = new int[2048];
                uint[] uVal = new uint[2048];
                int[] gI = new int[2048];
                int[] gQ = new int[2048];
                int[] iI = new int[1024];
                int[] iQ = new int[1024];
                int[] qI = new int[1024];
                int[] qQ = new int[1024];

                string chipid = WlanCommand.Chipset;
                // Capture size and bandwidth are read as text. The size picks the unpacking branch
                // below and is also passed to SetIQData as a number.
                string strMode = this.cmbCaptureSize.SelectedValue.ToString();
                string strGainSel = this.cmbRxMode.SelectedValue.ToString();

                #region "Capture Call"

                // Builds the capture request with the selected PHY and chain mask. A completion
                // result of 1 is logged as success; anything else is logged as a capture failure.
                WlanCommand.AddTLV2Create((int)WiPerfConstants.WiPerfDiagCmds.RF_SET_RX_IQ_CAPTURE_REQUEST_V2_TLV, ref captureSet[1]);
                WlanCommand.AddTLV2Param("phyId", cmbPhyID.SelectedValue.ToString(), ref captureSet[2]);
                WlanCommand.AddTLV2Param("chainMask", cmbRxChain.SelectedValue.ToString(), ref captureSet[3]);
                WlanCommand.AddTLV2Param("captureMode", "4", ref captureSet[4]);
                result = WlanCommand.AddTLV2Complete(ref captureSet[5]);

                foreach (string t in captureSet)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", t);

                if (result == 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: ADC Capture()");

                #endregion

                #region "Dump Call"

                // Dump request. Its response block named dumpData is read into cData after
                // AddTLV2Complete, so the unpacking below works on this dump's bytes. A failed
                // dump is logged but does not stop processing.
                WlanCommand.AddTLV2Create((int)WiPerfConstants.WiPerfDiagCmds.PHY_DBG_DUMP_ACTION_REQ_TLV, ref dumpSet[1]);
                WlanCommand.AddTLV2Param("dumpOption", "2", ref dumpSet[2]);
                result = WlanCommand.AddTLV2Complete(ref dumpSet[3]);
                WlanCommand.GetTLV2RspParamBlock("dumpData", cData.Length, ref cData, ref dumpSet[4]);

                foreach (string t in dumpSet)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", t);

                if (result == 1)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: SUCCESS\r\n");
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: PHYDBGDUMP()");

                #endregion

                #region "Buffer Conversion to 1024 IQ Samples"

                if (strMode == "1024")
                {
                    int iPos = 0; int uIPos = 0; int i_Q_Pos = 0;

                    while (iPos < cData.Length - 7)
                    {
                        // Value 0 is byte 0 plus the low 2 bits of byte 1. A raw value above 512
                        // has 1024 subtracted to make it negative: raw 1023 becomes -1, raw 600
                        // becomes -424, and raw 512 stays 512.
                        uVal[uIPos] = (ushort)(cData[iPos] & 0xFF);
                        uVal[uIPos] |= (ushort)((cData[iPos + 1] & 0x03) << 8);
                        iVal[uIPos] = (short)uVal[uIPos];
                        if (iVal[uIPos] > 512) iVal[uIPos] -= 1024;
                        // Chain mask 1 fills iI/iQ and mask 2 fills qI/qQ. Any other mask stores
                        // nothing here, and SetIQData is not called later.
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iI[i_Q_Pos] = iVal[uIPos];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qI[i_Q_Pos] = iVal[uIPos];
                        }

                        // Value 1 is the high 6 bits of byte 1 plus the low 4 bits of byte 2
                        // shifted up 6. For example, byte1 = 0xFC and byte2 = 0x0F give 0x3F |
                        // 0x3C0 = 1023, which becomes -1.
                        uVal[uIPos + 1] = (ushort)((cData[iPos + 1] >> 2) & 0x3F);
                        uVal[uIPos + 1] |= (ushort)((cData[iPos + 2] & 0x0F) << 6);
                        iVal[uIPos + 1] = (short)uVal[uIPos + 1];
                        if (iVal[uIPos + 1] > 512) iVal[uIPos + 1] -= 1024;
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iQ[i_Q_Pos] = iVal[uIPos + 1];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qQ[i_Q_Pos] = iVal[uIPos + 1];
                        }

                        uVal[uIPos + 2] = (ushort)((cData[iPos + 2] >> 4) & 0x0F);
                        uVal[uIPos + 2] |= (ushort)((cData[iPos + 3] & 0x3F) << 4);
                        iVal[uIPos + 2] = (short)uVal[uIPos + 2];
                        if (iVal[uIPos + 2] > 512) iVal[uIPos + 2] -= 1024;
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iI[i_Q_Pos + 1] = iVal[uIPos + 2];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qI[i_Q_Pos + 1] = iVal[uIPos + 2];
                        }

                        // Value 3 takes the top 2 bits of byte 3 and all of byte 4, which
                        // completes the 40 packed bits.
                        uVal[uIPos + 3] = (ushort)((cData[iPos + 3] >> 6) & 0x03);
                        uVal[uIPos + 3] |= (ushort)((cData[iPos + 4] & 0xFF) << 2);
                        iVal[uIPos + 3] = (short)uVal[uIPos + 3];
                        if (iVal[uIPos + 3] > 512) iVal[uIPos + 3] -= 1024;
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iQ[i_Q_Pos + 1] = iVal[uIPos + 3];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qQ[i_Q_Pos + 1] = iVal[uIPos + 3];
                        }

                        // Advances by one 8-byte group, four unpacked values and two I/Q pairs.
                        iPos = iPos + 8;
                        uIPos = uIPos + 4;
                        i_Q_Pos = i_Q_Pos + 2;
                    }
                    // Trims iVal to the values written, which is 2048 here.
                    Array.Resize(ref iVal, uIPos);
                }

                #endregion


                #region "Buffer Conversion to 512 IQ Samples"

                // 512-sample mode: each 8-byte group carries one I/Q pair in its first 20 bits,
                // followed by two gain fields. So 512 groups give 512 samples per array, and the
                // upper halves of iI/iQ or qI/qQ stay zero.
                if (strMode == "512")
                {
                    int iPos = 0; int uIPos = 0; int i_Q_Pos = 0;

                    while (iPos < cData.Length - 7)
                    {

                        uVal[uIPos] = (ushort)(cData[iPos] & 0xFF);
                        uVal[uIPos] |= (ushort)((cData[iPos + 1] & 0x03) << 8);
                        iVal[uIPos] = (short)uVal[uIPos];
                        if (iVal[uIPos] > 512) iVal[uIPos] -= 1024;
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iI[i_Q_Pos] = iVal[uIPos];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qI[i_Q_Pos] = iVal[uIPos];
                        }

                        uVal[uIPos + 1] = (ushort)((cData[iPos + 1] >> 2) & 0x3F);
                        uVal[uIPos + 1] |= (ushort)((cData[iPos + 2] & 0x0F) << 6);
                        iVal[uIPos + 1] = (short)uVal[uIPos + 1];
                        if (iVal[uIPos + 1] > 512) iVal[uIPos + 1] -= 1024;
                        if (cmbRxChain.SelectedValue.ToString() == "1")
                        {
                            iQ[i_Q_Pos] = iVal[uIPos + 1];
                        }
                        else if (cmbRxChain.SelectedValue.ToString() == "2")
                        {
                            qQ[i_Q_Pos] = iVal[uIPos + 1];
                        }

                        // gQ is the high 4 bits of byte 2 plus the low 4 bits of byte 3 (0-255).
                        // gI is the high 4 bits of byte 3 plus the low 3 bits of byte 4 (0-127).
                        // For example, byte2 = 0x50, byte3 = 0x32 and byte4 = 0x01 give gQ = 5 +
                        // 32 = 37 and gI = 3 + 16 = 19.
                        gQ[i_Q_Pos] = (ushort)((cData[iPos + 2] >> 4) & 0x0F);
                        gQ[i_Q_Pos] |= (ushort)((cData[iPos + 3] & 0x0F) << 4);

                        gI[i_Q_Pos] = (ushort)((cData[iPos + 3] >> 4) & 0x0F);
                        gI[i_Q_Pos] |= (ushort)((cData[iPos + 4] & 0x07) << 4);

                        iPos = iPos + 8;
                        // Only two values per group go into uVal/iVal in this mode, so uIPos ends
                        // at 1024 and iVal is trimmed to that length.
                        uIPos = uIPos + 2;
                        i_Q_Pos = i_Q_Pos + 1;
                    }

                    Array.Resize(ref iVal, uIPos);

                }

                #endregion

                // Hands the selected chain's samples to WlanCommand with the capture size and
                // bandwidth text. The calls that follow run in this order: set the samples, apply
                // the selected windowing, then fetch the FFT size and the frequency-domain data.
                if (cmbRxChain.SelectedValue.ToString() == "1")
                {
                    WlanCommand.SetIQData(iI, iQ, Convert.ToInt32(strMode), strGainSel);
                }
                else if (cmbRxChain.SelectedValue.ToString() == "2")
                {
                    WlanCommand.SetIQData(qI, qQ, Convert.ToInt32(strMode), strGainSel);
                }

                // Shows the gain fields of the first group only. In 1024 mode gQ and gI are never
                // written, so both fields show 0.
                this.txtboxrfgain.Text = gQ[0].ToString();
                this.txtboxBBgain.Text = gI[0].ToString();
                WlanCommand.DoWindowing(Convert.ToInt32(cmbWindowing.SelectedValue.ToString()));

                // The result arrays are sized to the FFT length that WlanCommand reports.
                // GetFreqDomain fills _freqIQ and _freq through ref and returns an EVM figure that
                // this method does not display.
                int intFFTSize = WlanCommand.GetFFTSize();
                double[] _freqIQ = new double[intFFTSize];
                double[] _freq = new double[intFFTSize];
                double doubEVM = 0;

                WlanCommand.GetFreqDomain(ref _freqIQ, ref _freq, intFFTSize, out doubEVM);

                // A new IQSet replaces the previous one, so later charts and CSV saves use this
                // capture. Only Frequencies and IQDataF are filled.
                IqCaptureproperties.IqSet = new IQSet();

                IqCaptureproperties.IqSet.Frequencies = _freq;
                IqCaptureproperties.IqSet.IQDataF = _freqIQ;
                // Unchecks the RxMeasureIq radio button created in row 14. The user then has to
                // check it again to plot the new data through rx_iq_column_select_click.
                TestUtilities.ClearRadioButtonGroup(@"RxMeasureIq", this.grdIqCaptureProperties);

            }
            catch (WLANTestInputException ex)
            {
                // Input errors carry their own message, which is appended to the log line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: IQ_CAPTURE() : " + ex.Message);
            }
            catch (Exception exception)
            {

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: IQ_CAPTURE()");
                // Other failures log a generic line. The exception text is added only when the
                // exception comes from the one source named here.
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exception.Message);
                }
            }
        }

        void browse_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            BrowseCsvLocation();
        }

        void save_Rx_Meas_Csv_Click(object sender, RoutedEventArgs e)
        {
            SaveIQCaptureCsv();
        }

        /// <summary>
        /// Packs the three values in the order the host delegate expects and calls it late-bound
        /// through DynamicInvoke. While the delegate is unset, the message is dropped.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] passdata = { controlArea, messageType, suppliedData };
            if (this.logMessageDelegate != null)
            {
                this.logMessageDelegate.DynamicInvoke(passdata);
            }
        }

        /// <summary>
        /// Saves the current IqSet as CSV into the stored folder, using the file name text from
        /// txtRxIqCsvSaveLocation.
        /// </summary>
        private void SaveIQCaptureCsv()
        {
            try
            {
                // The stored location is first normalised through ValidateAndGetParentDirectory.
                // If that throws, the default log folder is used instead.
                FileSaveLocations.RxIqCaptureCsvSaveLocation =
                    TestUtilities.ValidateAndGetParentDirectory(FileSaveLocations.RxIqCaptureCsvSaveLocation);
            }
            catch
            {
                this.FileSaveLocations.RxIqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            }

            try
            {
                // A false return and any exception both log the same failure message.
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

        /// <summary>
        /// Opens a folder selection dialog to allow user to select the folder that will be the default for saving .csv files
        /// </summary>
        private void BrowseCsvLocation()
        {
            try
            {
                // The dialog opens at the drive root. On confirmation, the chosen path is passed
                // through ValidateAndGetParentDirectory before being stored; cancelling leaves the
                // stored location unchanged.
                GenericFolderSelectDialog FileBrowserDialog = new GenericFolderSelectDialog();

                FileBrowserDialog.Title = @"Select the directory that you want to use as the default:";
                FileBrowserDialog.InitialDirectory = @"c:\";

                if (FileBrowserDialog.ShowDialog())
                {
                    FileSaveLocations.RxIqCaptureCsvSaveLocation =
                        TestUtilities.ValidateAndGetParentDirectory(FileBrowserDialog.FileName);
                }
            }
            catch (Exception)
            {
                // Any failure, including one from validation, resets the location to the default
                // folder.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to select folder");
                FileSaveLocations.RxIqCaptureCsvSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            }
        }

        /// <summary>
        /// Sends an RX gain request with the selected PHY, XLNA control and gain-control mode, then
        /// logs the built lines. The completion result is not checked, so only an exception
        /// produces a failure entry.
        /// </summary>
        void SET_RXGAIN_Click(object sender, RoutedEventArgs e)
        {
            // Seven slots: slot 0 is the prefix, slots 1-5 are filled by the builder calls, and
            // slot 6 stays empty but is still logged.
            String[] captureSet = new String[7];
            captureSet[0] = "SEND:";
            for (int i = 1; i < captureSet.Length; i++)
            {
                captureSet[i] = string.Empty;
            }

            try
            {
                #region "Set Capture Call"

                WlanCommand.AddTLV2Create((int)WiPerfConstants.WiPerfDiagCmds.RF_SET_RXGAIN_PARAM_REQ_TLV, ref captureSet[1]);
                WlanCommand.AddTLV2Param("phyId", cmbPhyID.SelectedValue.ToString(), ref captureSet[2]);
                WlanCommand.AddTLV2Param("xlnaCtrl", cmbXLNA.SelectedValue.ToString(), ref captureSet[3]);
                WlanCommand.AddTLV2Param("gainCtrlMode", cmbGainCtrl.SelectedValue.ToString(), ref captureSet[4]);

                WlanCommand.AddTLV2Complete(ref captureSet[5]);
                foreach (string t in captureSet)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", t);
                #endregion
            }

            catch (Exception exception)
            {

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed: IQ_CAPTURE()");
                if (exception.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", exception.Message);
                }
            }
        }

        void rx_iq_column_select_click(object sender, RoutedEventArgs e)
        {
            // Acts only when the button ends up checked. Any exception while plotting unchecks it
            // again, so a later check retries.
            RadioButton rb = sender as RadioButton;
            try
            {
                if (rb.IsChecked == true)
                {
                    int rbPosition = (int)rb.GetValue(Grid.ColumnProperty);
                    LoadRxIqCharts();
                }
            }
            catch (Exception)
            {
                rb.IsChecked = false;
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", "Failed to load IQ charts.");
            }
        }

        private void LoadRxIqCharts()
        {
            // Builds a frequency-domain preview chart from the stored IqSet lists and places it in
            // host, replacing any earlier chart.
            var chart = TestUtilities.LoadFDomainPreviewChart(IqCaptureproperties.IqSet.Frequencies.ToList(), IqCaptureproperties.IqSet.IQDataF.ToList());

            host.Child = chart;
            this.host.Visibility = Visibility.Visible;
            chart.Visible = true;
            // Saving becomes possible only after a chart has been loaded once.
            btnRxIqSaveToCsv.IsEnabled = true;
            this.txbRxMeasMessage.Visibility = Visibility.Hidden;
            this.txbExpandRxMeasChart.Visibility = Visibility.Visible;
        }

        void rx_meas_chart_preview_click(object sender, RoutedEventArgs e)
        {
            PrepareIQChartPreview();
        }

        /// <summary>
        /// Opens a modal preview window showing the stored spectrum. It is owned by the window that
        /// contains this control, so it shares that window's icon and stays above it.
        /// </summary>
        private void PrepareIQChartPreview()
        {
            try
            {
                this.IQCaptureChartWindow = new IQCaptureChartWindow(
                    this.IqCaptureproperties.IqSet.Frequencies.ToList(),
                    this.IqCaptureproperties.IqSet.IQDataF.ToList()
                    );
                this.IQCaptureChartWindow.Owner = Window.GetWindow(this);
                this.IQCaptureChartWindow.Icon = Window.GetWindow(this).Icon;

                // The window is shown only if PlotFDomain reports success. Otherwise the failure
                // is logged and the window stays closed.
                if (this.IQCaptureChartWindow.PlotFDomain())
                {
                    this.IQCaptureChartWindow.ShowDialog();
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load Chart");
            }
        }


        /// <summary>
        /// Builds the property column in code. Row 0 gets a header, and rows 1-11 and 14 get one
        /// control each, all in the grid's last column; rows 12, 13 and 15 stay empty. Each combo
        /// box is created from a view model that SetComboBoxDataContext fills from the given
        /// Constants type. The matching field keeps the control so the click handlers can read its
        /// SelectedValue.
        /// </summary>
        private void AddIqCaptureProperties()
        {
            IqCaptureproperties.ClearMeasVal();
            Binding iqBinding;

            // Index of the grid's last column, where every control is placed.
            int grdLastIndex = this.grdIqCaptureProperties.ColumnDefinitions.Count - 1;

            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(@"Properties", ControlFactory.ControlColor.Dark, null),
                        this.grdIqCaptureProperties, 0, grdLastIndex);
            for (int iter = 1; iter <= 15; iter++)
            {
                switch (iter)
                {
                    case 1:
                        IqCaptureproperties.PhyID = new QComboBoxViewModel();
                        IqCaptureproperties.PhyID.SetComboBoxDataContext<Constants.PHYID>();
                        this.cmbPhyID = ControlFactory.GetQComboBox(IqCaptureproperties.PhyID);
                        ControlFactory.AddControlInGrid(this.cmbPhyID, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 2:
                        IqCaptureproperties.RX_CHAIN = new QComboBoxViewModel();
                        IqCaptureproperties.RX_CHAIN.SetComboBoxDataContext<Constants.TWO_CHAINS_MASK>();
                        this.cmbRxChain = ControlFactory.GetQComboBox(IqCaptureproperties.RX_CHAIN);
                        ControlFactory.AddControlInGrid(this.cmbRxChain, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 3:
                        IqCaptureproperties.RxMode = new QComboBoxViewModel();
                        IqCaptureproperties.RxMode.SetComboBoxDataContext<Constants.Capture_Bandwidth>();
                        this.cmbRxMode = ControlFactory.GetQComboBox(IqCaptureproperties.RxMode);
                        ControlFactory.AddControlInGrid(this.cmbRxMode, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 4:
                        IqCaptureproperties.CaptureSize = new QComboBoxViewModel();
                        IqCaptureproperties.CaptureSize.SetComboBoxDataContext<Constants.CaptureSize>();
                        this.cmbCaptureSize = ControlFactory.GetQComboBox(IqCaptureproperties.CaptureSize);
                        ControlFactory.AddControlInGrid(this.cmbCaptureSize, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 5:
                        IqCaptureproperties.GraphType = new QComboBoxViewModel();
                        IqCaptureproperties.GraphType.SetComboBoxDataContext<Constants.GraphType>();
                        this.cmbGraphType = ControlFactory.GetQComboBox(IqCaptureproperties.GraphType);
                        ControlFactory.AddControlInGrid(this.cmbGraphType, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 6:
                        IqCaptureproperties.Windowing = new QComboBoxViewModel();
                        IqCaptureproperties.Windowing.SetComboBoxDataContext<Constants.IQ_CAPTURE_WINDOWING_TYPE>();
                        this.cmbWindowing = ControlFactory.GetQComboBox(IqCaptureproperties.Windowing);
                        ControlFactory.AddControlInGrid(this.cmbWindowing, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 7:
                        // Text blocks bound to the RFGAIN and BBGAIN properties of the shared
                        // properties object. The capture handler also writes their Text directly
                        // after each run.
                        iqBinding = new Binding("RFGAIN");
                        iqBinding.Source = IqCaptureproperties;
                        txtboxrfgain = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, iqBinding);
                        ControlFactory.AddControlInGrid(this.txtboxrfgain, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 8:
                        iqBinding = new Binding("BBGAIN");
                        iqBinding.Source = IqCaptureproperties;
                        txtboxBBgain = ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, iqBinding);
                        ControlFactory.AddControlInGrid(this.txtboxBBgain, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;

                    case 9:
                        IqCaptureproperties.XLNA = new QComboBoxViewModel();
                        IqCaptureproperties.XLNA.SetComboBoxDataContext<Constants.XLNA>();
                        this.cmbXLNA = ControlFactory.GetQComboBox(IqCaptureproperties.XLNA);
                        ControlFactory.AddControlInGrid(this.cmbXLNA, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 10:
                        IqCaptureproperties.GainCtrl = new QComboBoxViewModel();
                        IqCaptureproperties.GainCtrl.SetComboBoxDataContext<Constants.GAINCTRL>();
                        this.cmbGainCtrl = ControlFactory.GetQComboBox(IqCaptureproperties.GainCtrl);
                        ControlFactory.AddControlInGrid(this.cmbGainCtrl, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    case 11:
                        // The gain index is the only editable text box and is bound to GainIndex
                        // on the shared properties object.
                        iqBinding = new Binding("GainIndex");
                        iqBinding.Source = IqCaptureproperties;
                        this.txbGainIndex = ControlFactory.GetQTextBox(string.Empty, iqBinding);
                        ControlFactory.AddControlInGrid(this.txbGainIndex, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;


                    case 14:
                        // The group name must match the one IQ_Capture_Click clears after each
                        // capture. The button's Checked event is what triggers plotting.
                        QRadioButton rbRxIqColumnSelect = ControlFactory.GetQRadioButton("RxMeasureIq", ControlFactory.ControlColor.Dark, false);
                        rbRxIqColumnSelect.Checked += new RoutedEventHandler(rx_iq_column_select_click);
                        ControlFactory.AddControlInGrid(rbRxIqColumnSelect, this.grdIqCaptureProperties, iter, grdLastIndex);
                        break;
                    default:
                        break;
                }
            }

        }

    }

}
