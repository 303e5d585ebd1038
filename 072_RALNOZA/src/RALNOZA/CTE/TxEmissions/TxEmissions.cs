/*
 * Drives a spectrum analyzer through a sequence of test steps and charts the captured trace in
 * Excel. InitializeSpectrumAnalyzer points the resource and calibration managers at their files
 * and obtains the shared static SADevice. SetSpecANPathname can then change the calibration path
 * used for loss compensation. OutOfBandEmissions configures a single sweep, waits for it and
 * stores the frequency and power arrays in instance fields, which PlotExcelCharts later reads and
 * hands to MakeExcelCharts. Each test step catches its own exceptions, turns them into a
 * length-limited message through SetAndPrintExceptionError and returns false instead of throwing.
 */
#define USECASEDEBUG
using System;
using System.Threading; //for Thread.Sleep();
using System.Diagnostics; //for TraceLevel
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.ResourceManager;
using System.IO;

namespace RALNOZA.CTE.TxEmissions
{
    [QTMDotNetKernelInterface.QTMTestClass]
    public partial class TxEmissions
    {
        /// <summary>
        /// Selects the trace column header in the Excel sheet, because MakeExcelCharts writes
        /// EmissionsType.ToString() there, so the header reads "Peak" or "Average" (Average is
        /// implicitly 1).
        /// </summary>
        public enum EmissionTestType
        {
            Peak = 0,
            Average
        }
        #region Private and Public Variables

        /// <summary>
        /// Log window name passed to DebugMessage.Write for the configuration read-backs in
        /// OutOfBandEmissions.
        /// </summary>
        private string logWindowName = "Logs";

        /// <summary>
        /// Calibration path name read by SetupLossInSpecAn; it stays at this default until
        /// SetSpecANPathname replaces it.
        /// </summary>
        private string specANPathname = "DUTSpecANAmplifiedPath";
        /// <summary>
        /// Pause in ms after every analyzer reset, before any further command is sent.
        /// </summary>
        private int spectrumAnalyzerResetWaitTimems = 1500;

        private string stationCalibrationFile = "";
        private string instrumentConfigFile = "";

        /// <summary>
        /// Trace point count; OutOfBandEmissions overwrites it with the value read back from the
        /// analyzer, and PlotExcelCharts uses it as the number of rows to log and chart.
        /// </summary>
        private int numberOfPoints = 2000;
        /// <summary>
        /// Trace arrays filled by OutOfBandEmissions and read by PlotExcelCharts; they stay null
        /// until a sweep has completed in this instance.
        /// </summary>
        private double[] frequencyTrace;
        private double[] powerLevelTrace;
        /// <summary>
        /// Also sets how many sweep-time waits WaitForSweepToFinish performs (this count plus one).
        /// </summary>
        private int numberOfAverages;
        private double sweepTime;

        /// <summary>
        /// Unit in which OutOfBandEmissions sends frequencies and bandwidths to the analyzer and
        /// reports the read-backs.
        /// </summary>
        private SAFrequencyUnit FrequencyUnits = SAFrequencyUnit.MHZ;

        /// <summary>
        /// Static, so the instrument obtained by InitializeSpectrumAnalyzer is shared by every
        /// instance of the class and must be set before any other step talks to the analyzer.
        /// </summary>
        private static ISpectrumAnalyzer SADevice;
        private Microsoft.Office.Interop.Excel.Application excelApplication;
        bool wkBKExits = false;
        Microsoft.Office.Interop.Excel.Workbook newWorkbook;
        Microsoft.Office.Interop.Excel.Workbook exitWrBK;
        Microsoft.Office.Interop.Excel.Worksheet targetSheet;
        Microsoft.Office.Interop.Excel.Range dataRange;
        Microsoft.Office.Interop.Excel.Chart mychart;
        double specANCenterFrequency;
        double specANRefLevel;
        double specANSpan;
        double specANStartFreq;
        double specANStopFreq;
        double specANSweepTime;
        double specANVideoBW;
        double specANResBW;
        /// <summary>
        /// Placeholder for optional COM arguments, passed to Workbook.Close in
        /// CloseExcelComObjects.
        /// </summary>
        object paramMissing = Type.Missing;

        //Used by Initialize
        private string specANModelNumber = "";
        private string specANSerialNumber = "";
        private string specANFirmWareRevision = "";
        private string currentDateTime = "";
        #endregion

        [QTMDotNetKernelInterface.QTMTest(Description = "This function sets the SpecAN station calibration pathname." +
                                           "If user does not set the path name tests uses default = DUTSpecANAmplifiedPath")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
                                        Description = "error message from test", DefaultValue = "",
                                        IOType = ParameterIOType.Output)]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "SpecANPathname", DisplayHint = DisplayHints.NORMAL,
                                             Description = "Pathname in station calibration file from DUT to spectrum analyzer",
                                                DefaultValue = "DUTSpecANAmplifiedPath",
                                                IOType = ParameterIOType.Input)]
        public bool SetSpecANPathname(out string errorMessage,
                                      string SpecANPathname)
        {
            errorMessage = "";
            try
            {
                // Takes effect at the next OutOfBandEmissions call, where SetupLossInSpecAn looks
                // up the path losses under this name.
                specANPathname = SpecANPathname;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage,
                                          ex,
                                          "SetSpecANPathname()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "Attenuation", Description = "-1 = auto", DefaultValue = "-1", UnitOfMeasure = "dB",
            DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ReferenceLeveldB", Description = "Reference Level in dB", DefaultValue = "20",
            UnitOfMeasure = "dB", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "dBPerDiv", Description = "Sets the per-division display scaling for the y-axis when", DefaultValue = "10",
            UnitOfMeasure = "dB", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DetectorType", Description = "Detector type enum", DefaultValue = "SMP",
            DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DisplayType", Description = "Spec AN trace display options", DefaultValue = "WRITE_A",
            DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NoiseMarkerON", Description = "Peak = noise marker OFF, Average = noise marker ON", DefaultValue = "NO",
            DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "EnableInternalPreAmp", Description = "Options to enable Spec AN pre-amp", DefaultValue = "ON",
            UnitOfMeasure = "", DisplayHint = DisplayHints.ONOFF, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumberOfAverages", DisplayHint = DisplayHints.NORMAL, Description = "Number of averages for spectrum analyzer",
            DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumberOfPoints", DisplayHint = DisplayHints.NORMAL, Description = "Number of points for spectrum analyzer",
            DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ResolutionBW", Description = "ResolutionBW in MHz", DefaultValue = "0.01",
            UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "VideoBW", Description = "VideoBW in MHz", DefaultValue = "0.03",
            UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StartFrequency", Description = "Start Frequency in MHz", DefaultValue = "2402",
            UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StopFrequency", Description = "Stop Frequency in MHz", DefaultValue = "2480",
            UnitOfMeasure = "MHz", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SweepTime_ms", Description = "0= auto, sweep time in ms", DefaultValue = "0",
            UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "WaitTimeBeforeCapturingTrace_ms", Description = "wait time in ms",
            DefaultValue = "0", UnitOfMeasure = "milli sec", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Frequency", DisplayHint = DisplayHints.NORMAL, Description = "Array of frequency points",
            IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values",
            IOType = ParameterIOType.Output, DefaultValue = "", NumberOfElements = 2000, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
            Description = "error message from test", DefaultValue = "",
            IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Out of band emmisions, Spec AN set up test. Once this test is finished Excel plot can be made")]
        public bool OutOfBandEmissions(out string errorMessage,
                                                   int NumberOfPoints,
                                                   int NumberOfAverages,
                                                   int Attenuation,
                                                   int dBPerDiv,
                                                   DetectionTypeOption DetectorType,
                                                   DisplayOption DisplayType,
                                                   bool NoiseMarkerON,
                                                   bool EnableInternalPreAmp,
                                                   int ReferenceLeveldB,
                                                   double ResolutionBW,
                                                   double VideoBW,
                                                   double StartFrequency,
                                                   double StopFrequency,
                                                   double SweepTime_ms,
                                                   int WaitTimeBeforeCapturingTrace_ms,
                                                   out double[] Frequency,
                                                   out double[] PowerLevel)
        {
            errorMessage = "";
            double videoToRes = 0;
            VideoTriggerMode VideoTriggerMode = VideoTriggerMode.FREE;

            // Preallocated at the 2000 elements the output attributes declare, so callers still
            // get full-size zero arrays when the try block fails before the trace is read.
            Frequency = new double[2000];
            PowerLevel = new double[2000];

            try
            {

                // Stored in fields because WaitForSweepToFinish reads numberOfAverages and the
                // plotting step reads the point count later.
                this.numberOfAverages = NumberOfAverages;
                this.numberOfPoints = NumberOfPoints;
                this.sweepTime = SweepTime_ms;

                // Starting from a reset gives every setting below a known baseline; ResetSpecAn
                // also waits 1500 ms before returning.
                ResetSpecAn();

                SADevice.SetDisplayType(DisplayOption.WRITE_B);

                // Start and stop become center and span; with the defaults 2402 and 2480 MHz this
                // gives a center of 2441 MHz and a span of 78 MHz.
                double centerFrequency = (StartFrequency + StopFrequency) / 2;
                double span = StopFrequency - StartFrequency;

                SADevice.SetCenterFreq(centerFrequency, FrequencyUnits);
                SADevice.SetFreqSpan(span, FrequencyUnits);
                // The compensation gain is averaged from the losses at both band edges, so it
                // depends on the same start and stop values used for the span.
                SetupLossInSpecAn(StartFrequency,
                                  StopFrequency);
                SADevice.SetdBperDivision(dBPerDiv);
                SADevice.SetDetectorType(DetectorType);
                SADevice.SetVideoTriggerMode(VideoTriggerMode, 0, true);

                // -1 selects automatic attenuation; any other value is sent as a fixed attenuation
                // in dB.
                if (Attenuation == -1)
                {
                    SADevice.SetAttLevelAuto();
                }
                else
                {
                    SADevice.SetAttLevel(Attenuation);
                }
                DebugMessage.Write(logWindowName, "Attenuation Level: " + SADevice.GetAttLevel().ToString() + FrequencyUnits.ToString(), TraceLevel.Info);

                // Zero selects automatic resolution bandwidth; the read-back is treated as Hz and
                // converted to MHz for the log.
                if (ResolutionBW == 0)
                {
                    SADevice.SetResBWAuto();

                }
                else
                {
                    SADevice.SetResBW(ResolutionBW, FrequencyUnits);

                }
                DebugMessage.Write(logWindowName, "Res BW: " + ConvertFrequency(SADevice.GetResBW(),
                    SAFrequencyUnit.HZ, FrequencyUnits).ToString() + FrequencyUnits.ToString(), TraceLevel.Info);



                // Same zero-means-auto rule as the resolution bandwidth, with the same Hz-to-MHz
                // conversion for the log.
                if (VideoBW == 0)
                {
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VideoBW, FrequencyUnits);
                }
                DebugMessage.Write(logWindowName, "Video BW: " + ConvertFrequency(SADevice.GetVidBW(),
                    SAFrequencyUnit.HZ, FrequencyUnits).ToString() + FrequencyUnits.ToString(), TraceLevel.Info);

                // The ratio is computed only when both bandwidths are explicit; VideoBW 0.03 and
                // ResolutionBW 0.01 MHz give 3. If either is zero, videoToRes stays 0 and the
                // ratio is left to the analyzer.
                if ((VideoBW != 0) && (ResolutionBW != 0))
                {
                    videoToRes = VideoBW / ResolutionBW;

                }
                if (videoToRes == 0)
                {
                    SADevice.SetVbwRbwRatioAuto();

                }
                else
                {
                    SADevice.SetVbwRbwRatio(videoToRes);
                }
                DebugMessage.Write(logWindowName, "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(), TraceLevel.Info);

                SADevice.SetDisplayType(DisplayOption.WRITE_B);
                SADevice.SetRefLevel(ReferenceLeveldB);
                SADevice.SetNumberPoints(NumberOfPoints);
                SADevice.EnableIntPreamp(EnableInternalPreAmp);

                // Auto sweep time is set first; the branch then either keeps it and reads the
                // resulting value back, or overrides it with the requested time, so sweepTime
                // always ends up holding the time in use.
                SADevice.SetSweepTimeAuto();
                if (SweepTime_ms == 0)
                {
                    SADevice.SetSweepTimeAuto();
                    SweepTime_ms = SADevice.GetSweepTimeMS();
                    sweepTime = SweepTime_ms;
                }
                else
                {
                    SADevice.SetSweepTimeMS(SweepTime_ms);
                    sweepTime = SweepTime_ms;
                }

                SADevice.SetSingleSweep();
                // The display is stepped through WRITE_B and WRITE_A before the caller's
                // DisplayType is applied, so the final trace mode is the requested one.
                SADevice.SetDisplayType(DisplayOption.WRITE_B);
                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.EnableNoiseMarker(NoiseMarkerON);
                SADevice.SetDisplayType(DisplayType);
                SADevice.SetNumAverage(this.numberOfAverages);
                // Averaging is switched on only for counts above 1; 0 or 1 leaves it off.
                if (numberOfAverages > 1)
                {
                    SADevice.EnableAveraging(true);
                }
                else
                {
                    SADevice.EnableAveraging(false);
                }
                // WaitForSweepToFinish blocks for (numberOfAverages + 1) waits of 1.2 times the
                // sweep time and throws if an abort is requested, which lands in the catch below.
                SADevice.StartSweep();
                WaitForSweepToFinish();

                frequencyTrace = new double[NumberOfPoints];
                powerLevelTrace = new double[NumberOfPoints];

                // The point count is read back because the analyzer's value sizes the trace fetch
                // here and the rows PlotExcelCharts logs and charts.
                this.numberOfPoints = SADevice.GetNumberPoints();

                // Optional extra settle time before the trace is read; 0 continues at once.
                Thread.Sleep(WaitTimeBeforeCapturingTrace_ms);

                // GetTrace assigns new arrays through its out parameters, replacing those
                // allocated just above.
                SADevice.GetTrace(this.numberOfPoints,
                                  out frequencyTrace,
                                  out powerLevelTrace);

                // The outputs refer to the same arrays as the fields that PlotExcelCharts reads
                // later.
                Frequency = this.frequencyTrace;
                PowerLevel = this.powerLevelTrace;
                return true;

            }
            catch (Exception ex)
            {
                // Any exception, including an operator abort, becomes a message in errorMessage
                // and a false result.
                this.SetAndPrintExceptionError(out errorMessage,
                                          ex,
                                          "OutOfBandEmissions()");
                return false;
            }

        }
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", Description = "Location of instrument config file",
        IOType = ParameterIOType.Input, DefaultValue = "C:\\TALVAVAN\\WCN\\15.4DVT\\ConfigFiles\\15.4_DVT_InstrumentConfigFile.xml",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "CalibrationFilename", Description = "Location of station calibration file name",
            IOType = ParameterIOType.Input, DefaultValue = "C:\\Talvavan\\WCN\\15.4DVT\\StationCalibration\\QTA_CalDataFile.xml",
            DisplayHint = DisplayHints.FILE)]

        [QTMParameter(ArgumentName = "SpecANResourceID", Description = "Spec AN resource ID from instrument config file", 
            IOType = ParameterIOType.Input, DefaultValue = "SPECAN", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "ResetSpecAN", Description = "Reset specAN before test starts",
            IOType = ParameterIOType.Input, DefaultValue = "True", DisplayHint = DisplayHints.NORMAL)]


        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
            Description = "error message from test", DefaultValue = "",
            IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test initializes the spectrum analyzer with various paramters and also resets the box if configured")]
        public bool InitializeSpectrumAnalyzer(out string errorMessage,
                                               string InstrumentConfigFilename,
                                                string CalibrationFilename,
                                               string SpecANResourceID,
                                               bool ResetSpecAN)
        {
            try
            {
                errorMessage = "";

                // The config path is stored and handed to ResourceManager before the calibration
                // file is checked, so a missing calibration file still leaves ResourceManager
                // pointing at the new config.
                this.instrumentConfigFile = InstrumentConfigFilename;
                if (!File.Exists(this.instrumentConfigFile))
                {
                    throw new Exception("Instrument Config File not found  @ location: " + this.instrumentConfigFile);
                }
                // Must be set before GetAnInstrument below, which resolves SpecANResourceID
                // through ResourceManager.
                ResourceManager.ConfigFileName = this.instrumentConfigFile;

                this.stationCalibrationFile = CalibrationFilename;
                if (!File.Exists(this.stationCalibrationFile))
                {
                    throw new Exception("Station Calibration File not found  @ location: " + this.stationCalibrationFile);
                }
                // Sets the file that QTAStationCalMgr.GetPathLoss reads when SetupLossInSpecAn
                // runs.
                TestResource.QTAStationCalMgr.StationCalDataFileName = this.stationCalibrationFile;
                // The as cast yields null when the resource is not an ISpectrumAnalyzer; later
                // SADevice calls then throw and are reported by each step's catch.
                SADevice = ResourceManager.GetAnInstrument(SpecANResourceID, this) as ISpectrumAnalyzer;

                // When false, the analyzer keeps its current state here; OutOfBandEmissions still
                // resets it before configuring.
                if (ResetSpecAN)
                {
                    this.ResetSpecAn();
                }

                return true;

            }
            catch (Exception ex)
            {
                this.SetAndPrintExceptionError(out errorMessage,
                         ex,
                         "InitializeSpectrumAnalyzer()");
                return false;
            }
        }


        [QTMParameter(ArgumentName = "ExcelFileName", IOType = ParameterIOType.Input
            , DisplayHint = DisplayHints.FILE,
        Description = "Excel Chart File name and location")]

        [QTMParameter(ArgumentName = "SpecLimit", DisplayHint = DisplayHints.NORMAL,
            Description = "Spec limit for limit line plotting",
            DefaultValue = "-78", IOType = ParameterIOType.Input, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "ChartName", DisplayHint = DisplayHints.NORMAL,
            Description = "Chart name in excel",
            DefaultValue = "SampleChart", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Sheetname", DisplayHint = DisplayHints.NORMAL,
            Description = "Sheet name in excel",
            DefaultValue = "SampleSheet", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "EmissionsType", DisplayHint = DisplayHints.NORMAL,
            Description = "Graph type dBperHz = AVG or dBm = Peak",
            DefaultValue = "Peak", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ExcelVisible", DisplayHint = DisplayHints.NORMAL,
            Description = "Make excel visible while plotting option",
            DefaultValue = "False", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
            Description = "error message from test", DefaultValue = "",
            IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Creates excel plots. This test requires OutOfBandEmissions test as a pre-requisite")]
        public bool PlotExcelCharts(out string errorMessage,
                                                  string ExcelFileName,
                                                  int SpecLimit,
                                                  bool ExcelVisible,
                                                  string ChartName,
                                                  string Sheetname,
                                                  EmissionTestType EmissionsType)

        {
            errorMessage = "";

            // Passed to MakeExcelCharts as yAxisMaximum, so the chart's value axis tops out at 50.
            double RebinWidth = 50;
            try
            {

                // If OutOfBandEmissions has not run, frequencyTrace is null and this loop throws
                // for any positive count (default 2000), which the catch reports as an error.
                for (int i = 0; i < this.numberOfPoints; i++)
                {
                    DebugMessage.Write("Logs", "Freq: " + frequencyTrace[i].ToString()
                        + " Power " + powerLevelTrace[i].ToString() + " dBm");
                }

                // numberOfPoints here is the count read back from the analyzer, not the count
                // requested.
                MakeExcelCharts(Sheetname, EmissionsType, RebinWidth, numberOfPoints, frequencyTrace, powerLevelTrace,
                                ExcelFileName, SpecLimit, ExcelVisible, ChartName);

                return true;

            }
            catch (Exception ex)
            {
                this.SetAndPrintExceptionError(out errorMessage,
                         ex,
                         "PlotExcelCharts()");
                return false;
            }

        }
        /// <summary>
        /// Writes the trace (frequency, power) and the spec limit to a new sheet of ExcelFileName (a
        /// new workbook when the file does not exist), draws them as one line chart named ChartName
        /// with its value axis up to yAxisMaximum, saves the workbook and quits Excel. The BT suite's
        /// emissions test charts through this too.
        /// </summary>
        public static void MakeExcelCharts(string Sheetname, object EmissionsType, double yAxisMaximum, int numberOfPoints, double[] frequencyTrace, double[] powerLevelTrace, string ExcelFileName, int SpecLimit, bool ExcelVisible, string ChartName)
        {
            // One Excel process is started per call, and the finally block quits it even when a
            // step throws.
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            try
            {
                excel.Visible = ExcelVisible;
                // Appends to an existing workbook when the file exists, otherwise starts a new
                // one; dynamic makes these Excel calls late-bound.
                dynamic workbook = File.Exists(ExcelFileName) ? excel.Workbooks.Open(ExcelFileName) : excel.Workbooks.Add();
                // Each call adds a fresh sheet, so repeated calls into one file need distinct
                // Sheetname values.
                dynamic sheet = workbook.Worksheets.Add();
                sheet.Name = Sheetname;
                // Row 1 holds the headers and the data fill rows 2 to numberOfPoints + 1, with the
                // spec limit repeated on every row so it charts as a flat line.
                sheet.Cells[1, 1] = "Frequency";
                sheet.Cells[1, 2] = EmissionsType.ToString();
                sheet.Cells[1, 3] = "Spec Limit";
                for (int i = 0; i < numberOfPoints; i++)
                {
                    sheet.Cells[i + 2, 1] = frequencyTrace[i];
                    sheet.Cells[i + 2, 2] = powerLevelTrace[i];
                    sheet.Cells[i + 2, 3] = SpecLimit;
                }
                // The chart sits 200 points from the left and 10 from the top, and is 600 by 300
                // points.
                dynamic chart = sheet.ChartObjects().Add(200, 10, 600, 300).Chart;
                // The range covers headers and data, e.g. A1:C2001 for 2000 points; series are
                // taken by columns, the first column gives category labels, the first row gives
                // series names, a legend is shown and ChartName becomes the title.
                chart.ChartWizard(sheet.get_Range("A1", "C" + (numberOfPoints + 1)), XlChartTypeLine, Type.Missing, XlColumns, 1, 1, true, ChartName, "Frequency", "Power (dBm)");
                chart.Axes(XlValue).MaximumScale = yAxisMaximum;
                // SaveAs writes to the same path whether the workbook was opened or new;
                // Close(false) then closes without a save prompt.
                workbook.SaveAs(ExcelFileName);
                workbook.Close(false);
            }
            finally
            {
                excel.Quit();
            }
        }

        // Excel's chart constants: xlLine, xlColumns, xlValue.
        const int XlChartTypeLine = 4, XlColumns = 2, XlValue = 2;

        /// <summary>
        /// Closes the workbook, quits the excelApplication field and releases the COM references,
        /// then runs two collect-and-finalize passes so wrappers freed by the first pass's
        /// finalizers are reclaimed too. Assigning null to the parameters changes only the local
        /// copies; the same-named fields keep their references.
        /// </summary>
        void CloseExcelComObjects(Microsoft.Office.Interop.Excel.Workbook newWorkbook, Microsoft.Office.Interop.Excel.Worksheet targetSheet, Microsoft.Office.Interop.Excel.Range dataRange, Microsoft.Office.Interop.Excel.Chart mychart)
        {
            if (newWorkbook != null)
            {
                newWorkbook.Close(false, paramMissing, paramMissing);
                Marshal.ReleaseComObject(newWorkbook);
                newWorkbook = null;
            }
            if (excelApplication != null)
            {
                excelApplication.Quit();
                excelApplication = null;
            }
            if (dataRange != null) { Marshal.ReleaseComObject(dataRange); }
            if (targetSheet != null) { Marshal.ReleaseComObject(targetSheet); }
            if (mychart != null) { Marshal.ReleaseComObject(mychart); }
            dataRange = null;
            targetSheet = null;
            mychart = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Throws when QTMInfo reports a stop or abort request; the exception unwinds into the
        /// calling test step's catch.
        /// </summary>
        private static void CheckForAbort()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
                throw new System.Exception("Test aborted by user");
        }

        /// <summary>
        /// Waits once for the initial sweep plus once per average, each time 1.2 times the
        /// analyzer's current sweep time; a 100 ms sweep with 4 averages gives 5 waits of 120 ms,
        /// 600 ms in all, with an abort check after each.
        /// </summary>
        private void WaitForSweepToFinish()
        {
            for (int i = 0; i <= numberOfAverages; i++)
            {
                Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));    //delay a tad bit longer than sweep
                CheckForAbort();
            }
        }
        /// <summary>
        /// Converts by way of Hz; e.g. 10000 Hz to MHz: HZ falls to the first default (no scaling),
        /// then the MHZ case multiplies by 1e-6, giving 0.01. Any unit not listed is treated as Hz.
        /// </summary>
        private double ConvertFrequency(double f, SAFrequencyUnit from, SAFrequencyUnit to)
        {
            // This function converts "FromThis" value to "ToThisUnit" units
            // the numbers are hardcoded so if an enumeration is changed
            // this function may be affected and have to be updated

            // convert from any unit to Hz
            if (from == to) 
                return f;
            else
            {
                switch (from)
                {
                    case SAFrequencyUnit.KHZ:
                        f = f * 1e3;
                        break;
                    case SAFrequencyUnit.MHZ:
                        f = f * 1e6;
                        break;
                    case SAFrequencyUnit.GHZ:
                        f = f * 1e9;
                        break;
                    default:
                        break;
                }
                // convert from Hz (base unit) to toUnit
                switch (to)
                {
                    case SAFrequencyUnit.KHZ:
                        f = f * (1 / 1e3);
                        break;
                    case SAFrequencyUnit.MHZ:
                        f = f * (1 / 1e6);
                        break;
                    case SAFrequencyUnit.GHZ:
                        f = f * (1 / 1e9);
                        break;
                    default:
                        break;
                }
                return f;
            }
        }

        /// <summary>
        /// Looks up the path loss at both ends of the sweep and enters their average as negative
        /// external gain, offsetting displayed levels by that loss; 2 dB at start and 4 dB at stop
        /// give an external gain of -3 dB.
        /// </summary>
        private void SetupLossInSpecAn(double StartFrequency, double StopFrequency)
        {
            double averageLoss, loss;
            double pad_attenuation = 0;

            pad_attenuation = 0;
            // Cleared before the lookups, so if GetPathLoss throws, the analyzer is left with no
            // offset instead of a previous one.
            SADevice.SetExtAmpGaindB(0);
            // The pad_attenuation output from both lookups is discarded.
            loss = QTAStationCalMgr.GetPathLoss(this.specANPathname, StartFrequency, out pad_attenuation);
            averageLoss = (loss + QTAStationCalMgr.GetPathLoss(specANPathname, StopFrequency, out pad_attenuation)) / 2;
            SADevice.SetExtAmpGaindB(-averageLoss);
        }

        private void ResetSpecAn()
        {
            SADevice.Reset();
            Thread.Sleep(spectrumAnalyzerResetWaitTimems);
        }

        /// <summary>
        /// Combines the caller name, exception source and message into one CRLF-separated text,
        /// then passes it to SetAndPrintError for logging and truncation.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, errorMessage);
        }
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // The full text is logged before any truncation.
            DebugMessage.Write("Error", errorMessage);
            // Messages over 255 characters are cut to their first 240 and suffixed with
            // "(Truncated)", 251 characters in all.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            // No matter what, return the passed in error string to the server
            errorMessageParameter = errorMessage;
        }
    }
}
