/*
 * Drives a spectrum analyzer for transmit emission tests that the test executive runs as
 * attributed methods sharing this object's fields. InitializeSpectrumAnalyzer checks and registers
 * the configuration and calibration files, obtains the analyzer into the static SADevice and can
 * reset it. OutOfBandEmissions then sets up span, path-loss offset, bandwidths, sweep and
 * averaging, runs one sweep, waits for it and stores the trace in frequencyTrace, powerLevelTrace
 * and numberOfPoints. PlotExcelCharts reads those fields, so it needs a prior successful
 * OutOfBandEmissions, and SetSpecANPathname changes which calibration path the loss lookup uses.
 * Tests do not throw: any exception becomes a false return with a message from
 * SetAndPrintExceptionError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TestResource;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_TxEmissions
    {
        /// <summary>
        /// Perform Spectrum Analyzer setup for Out of Band EMT test and SEM. This test should be followed by a Plot test which will make excel charts
        /// </summary>
        /// <param name="errorMessage">Error message is returned. If boolean return is False error message will contain cause</param>
        /// <returns>True if success False if failure. Failure details are in the error message</returns>

        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", IOType = ParameterIOType.OUTPUT, DefaultValue = "")]
        [QTMParameter(ArgumentName = "NumberOfAverages", Description = "Number of averages for spectrum analyzer", IOType = ParameterIOType.INPUT, DefaultValue = "0")]
        [QTMTest(Description = "Out of band emmisions, Spec AN set up test. Once this test is finished Excel plot can be made")]
        [QTMParameter(ArgumentName = "Attenuation", IOType = ParameterIOType.INPUT, DefaultValue = "-1", UnitOfMeasure = "dB", Description = "-1 = auto")]
        [QTMParameter(ArgumentName = "dBPerDiv", IOType = ParameterIOType.INPUT, DefaultValue = "10", UnitOfMeasure = "dB", Description = "Sets the per-division display scaling for the y-axis when")]
        [QTMParameter(ArgumentName = "DetectorType", IOType = ParameterIOType.INPUT, DefaultValue = "SMP", DisplayHint = DisplayHints.DROPDOWNLIST, Description = "Detector type enum")]
        [QTMParameter(ArgumentName = "DisplayType", IOType = ParameterIOType.INPUT, DefaultValue = "WRITE_A", DisplayHint = DisplayHints.DROPDOWNLIST, Description = "Spec AN trace display options")]
        [QTMParameter(ArgumentName = "EmissionsType", IOType = ParameterIOType.INPUT, DefaultValue = "Peak", DisplayHint = DisplayHints.DROPDOWNLIST, Description = "Peak = noise marker OFF, Average = noise marker ON")]
        [QTMParameter(ArgumentName = "EnableInternalPreAmp", IOType = ParameterIOType.INPUT, DefaultValue = "On", DisplayHint = DisplayHints.CHECKBOX, UnitOfMeasure = "", Description = "Options to enable Spec AN pre-amp")]
        [QTMParameter(ArgumentName = "NumberOfPoints", DisplayHint = DisplayHints.TEXTBOX, Description = "Number of points for spectrum analyzer", IOType = ParameterIOType.INPUT, DefaultValue = "2000")]
        [QTMParameter(ArgumentName = "ReferenceLeveldB", IOType = ParameterIOType.INPUT, DefaultValue = "20", UnitOfMeasure = "dB", Description = "Reference Level in dB")]
        [QTMParameter(ArgumentName = "ResolutionBW", IOType = ParameterIOType.INPUT, DefaultValue = "0.01", UnitOfMeasure = "MHz", Description = "ResolutionBW in MHz")]
        [QTMParameter(ArgumentName = "VideoBW", IOType = ParameterIOType.INPUT, DefaultValue = "0.03", UnitOfMeasure = "MHz", Description = "VideoBW in MHz")]
        [QTMParameter(ArgumentName = "StartFrequency", IOType = ParameterIOType.INPUT, DefaultValue = "2402", UnitOfMeasure = "MHz", Description = "Start Frequency in MHz")]
        [QTMParameter(ArgumentName = "StopFrequency", IOType = ParameterIOType.INPUT, DefaultValue = "2480", UnitOfMeasure = "MHz", Description = "Stop Frequency in MHz")]
        [QTMParameter(ArgumentName = "SweepTime_ms", DisplayHint = DisplayHints.TEXTBOX, IOType = ParameterIOType.INPUT, DefaultValue = "0", UnitOfMeasure = "milli sec", Description = "0= auto, sweep time in ms")]
        public bool OutOfBandEmissions(out string errorMessage, int NumberOfPoints, int NumberOfAverages, int Attenuation, int dBPerDiv, DetectionTypeOption DetectorType, DisplayOption DisplayType, EmissionTestType EmissionsType, bool EnableInternalPreAmp, int ReferenceLeveldB, double ResolutionBW, double VideoBW, double StartFrequency, double StopFrequency, double SweepTime_ms)
        {
            // An out parameter must be assigned on every path, so it is cleared first and only the
            // catch overwrites it.
            errorMessage = "";
            try
            {
                // Copied into fields because WaitForSweepToFinish reads numberOfAverages and
                // PlotExcelCharts reads numberOfPoints after this test returns.
                numberOfAverages = NumberOfAverages;
                numberOfPoints = NumberOfPoints;
                sweepTime = SweepTime_ms;
                VideoTriggerMode videomode = VideoTriggerMode.VIDEO_TRIGGER_OFF;
                // Stays 0 unless both bandwidths are given explicitly, and 0 later selects the
                // automatic VBW/RBW ratio.
                double vbw2rbwRatio = 0.0;

                // Resets the analyzer and blocks for spectrumAnalyzerResetWaitTimems before any
                // setting is sent, so the settings below are not lost to the reset.
                ResetSpecAn();

                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                // The centre is the exact midpoint of the start and stop frequencies.
                // For example, 2402.5 and 2480 MHz give 2441.25.
                double centerFrequency = (StartFrequency + StopFrequency) / 2;
                // The span is the full band width, e.g. 2402 to 2480 MHz gives 78 MHz; both values
                // are sent in FrequencyUnits, the unit the MHz parameters are given in.
                double FreqSpan = StopFrequency - StartFrequency;
                SADevice.SetCenterFreq(centerFrequency, FrequencyUnits);
                SADevice.SetFreqSpan(FreqSpan, FrequencyUnits);
                // Offsets the displayed level by the calibrated DUT-to-analyzer path loss averaged
                // over the two band edges.
                SetupLossInSpecAn(StartFrequency, StopFrequency);
                SADevice.SetdBperDivision((double)dBPerDiv);
                SADevice.SetDetectorType(DetectorType);
                SADevice.SetVideoTriggerMode(videomode, 0, true);
                // -1 is the sentinel for automatic attenuation; any other value, including 0, is
                // sent as a fixed level.
                if (Attenuation == -1)
                {
                    SADevice.SetAttLevelAuto();
                }
                else
                {
                    SADevice.SetAttLevel(Attenuation);
                }
                DebugMessage.Write(logWindowName, string.Format("Attenuation Level: {0}{1}", SADevice.GetAttLevel(), "MHz"), System.Diagnostics.TraceLevel.Info);

                // A bandwidth of 0 selects the analyzer's automatic setting; the same rule applies
                // to VideoBW below.
                if (ResolutionBW == 0)
                {
                    SADevice.SetResBWAuto();
                }
                else
                {
                    SADevice.SetResBW(ResolutionBW, FrequencyUnits);
                }
                // The analyzer reports bandwidth in Hz and it is converted back for the log, e.g.
                // 10000 Hz becomes 0.01 MHz.
                DebugMessage.Write(logWindowName, string.Format("Res BW: {0}{1}", ConvertFrequency(SADevice.GetResBW(), SAFrequencyUnit.Hz, FrequencyUnits), FrequencyUnits), System.Diagnostics.TraceLevel.Info);

                if (VideoBW == 0)
                {
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VideoBW, FrequencyUnits);
                }
                DebugMessage.Write(logWindowName, string.Format("Video BW: {0}{1}", ConvertFrequency(SADevice.GetVidBW(), SAFrequencyUnit.Hz, FrequencyUnits), FrequencyUnits), System.Diagnostics.TraceLevel.Info);

                // Only explicit values give a ratio; the defaults 0.03 and 0.01 MHz give 3.
                if (VideoBW != 0 && ResolutionBW != 0)
                {
                    vbw2rbwRatio = VideoBW / ResolutionBW;
                }
                // A zero ratio means one or both bandwidths were left automatic.
                if (vbw2rbwRatio == 0)
                {
                    SADevice.SetVbwRbwRatioAuto();
                }
                else
                {
                    SADevice.SetVbwRbwRatio(vbw2rbwRatio);
                }
                DebugMessage.Write(logWindowName, "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(), System.Diagnostics.TraceLevel.Info);

                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.SetRefLevel((double)ReferenceLeveldB);
                SADevice.SetNumberPoints(NumberOfPoints);
                SADevice.EnableIntPreamp(EnableInternalPreAmp);

                // Sweep time is first put on automatic, then overridden below only when a time was
                // requested.
                SADevice.SetSweepTimeAuto();

                // 0 means automatic; the analyzer's chosen time is read back so sweepTime holds
                // the real value in milliseconds.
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
                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.SetDisplayType(DisplayOption.MAXIMUM_A);

                // Peak emissions run with the noise marker off, Average emissions with it on.
                if (EmissionsType == EmissionTestType.Peak)//Peak emissions Average off
                {
                    SADevice.EnableNoiseMarker(false);
                }
                else//Noise marker ON = AVG emissions
                {
                    SADevice.EnableNoiseMarker(true);
                }
                // The caller's display mode is applied only after the fixed WRITE_A and MAXIMUM_A
                // settings above.
                SADevice.SetDisplayType(DisplayType);

                // The count is always sent, but averaging is switched on only for counts above 1,
                // so 0 or 1 gives a single unaveraged sweep.
                SADevice.SetNumAverage(numberOfAverages);
                if (numberOfAverages > 1)
                {
                    SADevice.EnableAveraging(true);
                }
                else
                {
                    SADevice.EnableAveraging(false);
                }

                // StartSweep returns before the sweep ends, so WaitForSweepToFinish blocks for
                // numberOfAverages + 1 sweep times and can throw on a user abort.
                SADevice.StartSweep();
                WaitForSweepToFinish();

                // These arrays have the requested size, but GetTrace below replaces both through
                // its out arguments.
                frequencyTrace = new double[NumberOfPoints];
                powerLevelTrace = new double[NumberOfPoints];
                numberOfPoints = SADevice.GetNumberPoints();//in case the spec analyzer internally modifies the points we need to tell excel this     

                Thread.Sleep(waitTimeBeforeCapturingTrace);//issue a small delay or the trace might be null when captured
                // The trace is read with the analyzer's point count, so the arrays and
                // numberOfPoints agree for the plot loop.
                SADevice.GetTrace(numberOfPoints, out frequencyTrace, out powerLevelTrace);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including the abort exception from CheckForAbort, is turned into a
                // false result with a formatted message.
                SetAndPrintExceptionError(out errorMessage, ex, "OutOfBandEmissions()");
                return false;
            }

        }



        /// <summary>
        /// This test initializes the spectrum analyzer with various paramters and also resets the box if configured
        /// </summary>
        /// <param name="errorMessage">Error message is returned. If boolean return is False error message will contain cause</param>
        /// <returns>True if success False if failure. Failure details are in the error message</returns>
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", IOType = ParameterIOType.INPUT, DisplayHint = DisplayHints.FOLDERBROWSER, DefaultValue = "C:\\Talvavan\\WCN\\BTDVT\\ConfigFiles\\BTDVTSupplementConfig.xml")]
        [QTMParameter(ArgumentName = "CalibrationFilename", IOType = ParameterIOType.INPUT, DisplayHint = DisplayHints.FOLDERBROWSER, DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml")]
        [QTMParameter(ArgumentName = "SpecANResourceID", IOType = ParameterIOType.INPUT, DisplayHint = DisplayHints.TEXTBOX, DefaultValue = "SPECAN")]
        [QTMTest(Description = "This test initializes the spectrum analyzer with various paramters and also resets the box if configured")]
        [QTMParameter(ArgumentName = "ResetSpecAN", IOType = ParameterIOType.INPUT, DisplayHint = DisplayHints.HIDDEN, DefaultValue = "True")]
        public bool InitializeSpectrumAnalyzer(out string errorMessage, string InstrumentConfigFilename, string CalibrationFilename, string SpecANResourceID, bool ResetSpecAN)
        {
            try
            {
                // Assigned inside the try; the catch assigns it through SetAndPrintExceptionError,
                // so every path sets the out parameter.
                errorMessage = "";
                instrumentConfigFile = InstrumentConfigFilename;//full path must be given
                // A missing file throws BTException, which the catch below turns into a false
                // return with the path in the message.
                if (!File.Exists(instrumentConfigFile))
                {
                     throw new BTException("Instrument Config File not found  @ location: " + instrumentConfigFile);
                }

                // Both files are registered before the instrument is requested below.
                ResourceManager.ConfigFileName = instrumentConfigFile;
                stationCalibrationFile = CalibrationFilename;
                if (!File.Exists(stationCalibrationFile))
                {
                    throw new BTException("Station Calibration File not found  @ location: " + stationCalibrationFile);
                }
                // GetPathLoss in SetupLossInSpecAn reads from this calibration file.
                QTAStationCalMgr.StationCalDataFileName = stationCalibrationFile;

                // The as cast gives null if the resource is not an ISpectrumAnalyzer; SADevice is
                // static, so it is shared by all instances of this class.
                SADevice = ResourceManager.GetAnInstrument(SpecANResourceID, this) as ISpectrumAnalyzer;

                if (ResetSpecAN) ResetSpecAn();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeSpectrumAnalyzer()");
                return false;
            }
        }


        /// <summary>
        /// Peak selects the noise marker off in OutOfBandEmissions; the value is also passed to
        /// MakeExcelCharts.
        /// </summary>
        public enum EmissionTestType { Peak = 0, Average = 1 };

        /// <summary>
        /// Sets the station calibration pathname for the spec analyzer. If user does not set the path name tests uses default = DUTSpecANAmplifiedPath
        /// </summary>
        /// <param name="errorMessage">Error message is returned. If boolean return is False error message will contain cause</param>
        /// <returns>True if success False if failure. Failure details are in the error message</returns>
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", IOType = ParameterIOType.OUTPUT, DefaultValue = "")]
        [QTMParameter(ArgumentName = "SpecANPathname", Description = "Pathname in station calibration file from DUT to spectrum analyzer", IOType = ParameterIOType.OUTPUT, DefaultValue = defaultSpecANPathname, DisplayHint = DisplayHints.TEXTBOX)]
        [QTMTest(Description = "This function sets the SpecAN station calibration pathname.If user does not set the path name tests uses default = DUTSpecANAmplifiedPath")]
        public bool SetSpecANPathname(out string errorMessage, string SpecANPathname)
        {
            errorMessage = "";
            try
            {
                // Only stored; it takes effect the next time SetupLossInSpecAn looks up path loss
                // during OutOfBandEmissions.
                specANPathname = SpecANPathname;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetSpecANPathname()");
                return false;
            }

        }

        /// <summary>
        /// Creates excel plots. This test requires OutOfBandEmissions test as a pre-requisite
        /// </summary>
        /// <param name="errorMessage">Error message is returned. If boolean return is False error message will contain cause</param>
        /// <returns>True if success False if failure. Failure details are in the error message</returns>

        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", IOType = ParameterIOType.OUTPUT, DefaultValue = "")]
        [QTMParameter(ArgumentName = "ChartName", Description = "Chart name in excel", IOType = ParameterIOType.INPUT, DefaultValue = "SampleChart")]
        [QTMParameter(ArgumentName = "ExcelFileName", IOType = ParameterIOType.INPUT, DisplayHint = DisplayHints.FOLDERBROWSER, Description = "Excel Chart File name and location")]
        [QTMParameter(ArgumentName = "SpecLimit", Description = "Spec limit for limit line plotting", IOType = ParameterIOType.INPUT, DefaultValue = "-78", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Sheetname", Description = "Sheet name in excel", IOType = ParameterIOType.INPUT, DefaultValue = "SampleSheet")]
        [QTMParameter(ArgumentName = "EmissionsType", Description = "Graph type dBperHz = AVG or dBm = Peak", IOType = ParameterIOType.INPUT, DefaultValue = "Peak", DisplayHint = DisplayHints.DROPDOWNLIST)]
        [QTMParameter(ArgumentName = "ExcelVisible", Description = "Make excel visible while plotting option", IOType = ParameterIOType.INPUT, DefaultValue = "False", DisplayHint = DisplayHints.HIDDEN)]
        [QTMTest(Description = "Creates excel plots. This test requires OutOfBandEmissions test as a pre-requisite")]
        public bool PlotExcelCharts(out string errorMessage, string ExcelFileName, int SpecLimit, bool ExcelVisible, string ChartName, string Sheetname, EmissionTestType EmissionsType)
        {
            errorMessage = "";
            // A fixed y-axis maximum handed to MakeExcelCharts.
            double yAxisMaximum = 50;
            try
            {

                // Relies on the fields set by OutOfBandEmissions; if it has not run,
                // frequencyTrace is null while numberOfPoints is still 2000, so this loop throws
                // and the test returns false.
                for (int i = 0; i < numberOfPoints; i++)//adidtional log file print lines for debugging
                {
                    DebugMessage.Write("Logs", string.Format("Freq: {0} Power {1} dBm", frequencyTrace[i].ToString(), powerLevelTrace[i].ToString()));
                }

                // The traces and point count go to MakeExcelCharts along with the chart, sheet,
                // file and limit settings.
                MakeExcelCharts(Sheetname, EmissionsType, yAxisMaximum, numberOfPoints, frequencyTrace, powerLevelTrace, ExcelFileName, SpecLimit, ExcelVisible, ChartName);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "PlotExcelCharts()");
                return false;
            }
        }


        /// <summary>
        /// Step #1 Initialize Spectrum analyzer
        /// Step #2 InitializeSpectrumAnalyzer Test 
        /// Step #3 If using attenuation port specify the orientation of the path, attenuation numbers are provided by default but you may choose to override it:
        ///         TestExec.Run_Test("DUTSpecANAmplifiedPath, Attenuation has been accounted for by optimizer");//the best route is at 8 dB of attenuation
        ///         TestExec.Run_Test("DUTSpecANNonAmplifiedPath, Attenuation value has been provided by IL optimizer"); //best route has 0 dB of attenuation
        /// Step #4 Run out of band emissions test
        /// Step #5 Plot test to make excel charts (optional)
        /// </summary>
        private double[] frequencyTrace;
        /// <summary>
        /// Parallel to frequencyTrace by index, both filled by GetTrace.
        /// </summary>
        private double[] powerLevelTrace;
        /// <summary>
        /// Sets both the analyzer's average count and how many sweep waits WaitForSweepToFinish
        /// performs.
        /// </summary>
        private int numberOfAverages;
        /// <summary>
        /// Sweep time in milliseconds, either requested or read back from the analyzer.
        /// </summary>
        private double sweepTime;
        /// <summary>
        /// Starts at the parameter default of 2000 and is replaced by the analyzer's reported count
        /// after each capture.
        /// </summary>
        private int numberOfPoints = 2000;
        /// <summary>
        /// Milliseconds ResetSpecAn sleeps after a reset.
        /// </summary>
        private int spectrumAnalyzerResetWaitTimems = 1500;
        /// <summary>
        /// Milliseconds slept between the end of the sweep wait and reading the trace.
        /// </summary>
        private const int waitTimeBeforeCapturingTrace = 1500;
        /// <summary>
        /// The unit in which frequency and bandwidth parameters are sent to the analyzer.
        /// </summary>
        private SAFrequencyUnit FrequencyUnits = SAFrequencyUnit.MHz;
        /// <summary>
        /// Used both as the initial specANPathname and as the attribute default, so it must stay a
        /// compile-time constant.
        /// </summary>
        private const string defaultSpecANPathname = "DUTSpecANAmplifiedPath";
        /// <summary>
        /// Static, so one analyzer handle is shared by every instance; it is null until
        /// InitializeSpectrumAnalyzer runs.
        /// </summary>
        private static ISpectrumAnalyzer SADevice;
        /// <summary>
        /// Type.Missing stands for omitted optional arguments in Excel COM calls.
        /// </summary>
        private object paramMissing = Type.Missing;
        /// <summary>
        /// Excel COM objects released by CloseExcelComObjects.
        /// </summary>
        private Excel.Application excelApplication;
        private bool wkBKExits;
        private Excel.Workbook newWorkbook;
        private Excel.Workbook exitWrBK;
        private Excel.Worksheet targetSheet;
        private Excel.Range dataRange;
        private Excel.Chart mychart;
        private string specANPathname = defaultSpecANPathname;
        private string stationCalibrationFile = "";
        private string instrumentConfigFile = "";
        private string logWindowName = "Logs";
        private string specANModelNumber = "";
        private string specANSerialNumber = "";
        private string specANFirmWareRevision = "";
        private string currentDateTime = "";

        private double specANCenterFrequency;
        private double specANRefLevel;
        private double specANSpan;
        private double specANStartFreq;
        private double specANStopFreq;
        private double specANSweepTime;
        private double specANVideoBW;
        private double specANResBW;

        /// <summary>
        /// Returns the peak frequency in MHz and the marker level; with a zero span the centre
        /// frequency is taken instead of the marker frequency.
        /// </summary>
        private void GetMarkerFreqAndLevel(out double peakFreq, out double peakLevel)
        {
            try
            {
                if (SADevice.GetFreqSpan() == 0)
                {
                    peakFreq = SADevice.GetCenterFreq();
                }
                else
                {
                    peakFreq = SADevice.GetMarkerFreq();
                }
                // The reading is taken as Hz, e.g. 2441000000 becomes 2441.
                peakFreq = peakFreq / 1000000;//get the freq the Peak search found --> display this in UI
                peakLevel = SADevice.GetMarkerLevel();
            }
            catch (Exception)//This error seems to happen com 5000 so will not be able to implement this functionality for now
            {
                // The fallback converts the centre frequency from MHz to FrequencyUnits, which
                // leaves it unchanged while FrequencyUnits is MHz.
                peakFreq = SADevice.GetCenterFreq();
                peakFreq = ConvertFrequency(peakFreq, SAFrequencyUnit.MHz, FrequencyUnits);
                peakLevel = SADevice.GetMarkerLevel();
            }
        }


        /// <summary>
        /// Closes the workbook without saving, quits Excel and releases the COM wrappers, then
        /// forces two collect-and-finalize rounds so wrappers still alive are finalized.
        /// </summary>
        private void CloseExcelComObjects(Excel.Workbook newWorkbook, Excel.Worksheet targetSheet, Excel.Range dataRange, Excel.Chart mychart)
        {
            // Close the workbook.
            if (newWorkbook != null)
            {
                // false discards unsaved changes in the workbook.
                newWorkbook.Close(false, paramMissing, paramMissing);
                Marshal.ReleaseComObject(newWorkbook);
                newWorkbook = null;
            }
            // Close the application.
            if (excelApplication != null)
            {
                // The application is quit and the field cleared, but it is not passed to
                // ReleaseComObject.
                excelApplication.Quit();
                excelApplication = null;
            }

            if (dataRange != null)
            {
                Marshal.ReleaseComObject(dataRange);
            }
            if (targetSheet != null)
            {
                Marshal.ReleaseComObject(targetSheet);
            }
            if (mychart != null)
            {
                Marshal.ReleaseComObject(mychart);
            }

            dataRange = null;
            targetSheet = null;
            mychart = null;

            // Collecting twice with waits for finalizers lets wrappers freed by the first round's
            // finalizers be collected in the second.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Throws rather than returning a flag, so a stop request unwinds straight to the calling
        /// test's catch, which returns false.
        /// </summary>
        private static void CheckForAbort()
        {
            //If the user requests a Stop test or Stop program, we don't want to continue
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new BTException("Test aborted by user");
            }
        }
        /// <summary>
        /// Waits one sweep for the sweep itself plus one per average, each 1.2 times the current
        /// sweep time; e.g. 10 averages at 50 ms give 11 waits of 60 ms, 660 ms in all.
        /// </summary>
        private void WaitForSweepToFinish()
        {
            for (int i = 0; i < numberOfAverages + 1; i++)
            {
                // The sweep time is read again on each pass and the product is truncated to whole
                // milliseconds.
                Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
                CheckForAbort();//user can stop the test during sweep and during averaging
            }
        }

        /// <summary>
        /// Converts through Hz: the first switch scales up to Hz, the second scales down to the
        /// target, e.g. 0.01 MHz becomes 10000 Hz, then 0.00001 GHz.
        /// </summary>
        private double ConvertFrequency(double f, SAFrequencyUnit from, SAFrequencyUnit to)
        {
            if (from == to)
            {
                return f;
            }
            // A unit not listed in either switch leaves the value unscaled.
            switch (from)
            {
                case SAFrequencyUnit.KHz:
                    {
                        f *= 1e+03;
                    }
                    break;
                case SAFrequencyUnit.MHz:
                    {
                        f *= 1e+06;
                    }
                    break;
                case SAFrequencyUnit.GHz:
                    {
                        f *= 1e+09;
                    }
                    break;
                case SAFrequencyUnit.Hz:
                    break;
            }
            switch (to)
            {
                case SAFrequencyUnit.KHz:
                    {
                        f *= 1e-03;
                    }
                    break;
                case SAFrequencyUnit.MHz:
                    {
                        f *= 1e-06;
                    }
                    break;
                case SAFrequencyUnit.GHz:
                    {
                        f *= 1e-09;
                    }
                    break;
                case SAFrequencyUnit.Hz:
                    break;
            }
            return f;
        }

        /// <summary>
        /// Applies the mean of the calibrated losses at the two edge frequencies as negative
        /// external gain, e.g. 2 dB and 3 dB give -2.5 dB.
        /// </summary>
        private void SetupLossInSpecAn(double StartFrequency, double StopFrequency)
        {
            double path_temp = 0;
            // Gain is cleared before the lookup, so if GetPathLoss throws the analyzer is left at
            // 0 dB rather than an earlier offset.
            SADevice.SetExtAmpGaindB(0);
            // Both lookups use specANPathname, which defaults to defaultSpecANPathname unless
            // SetSpecANPathname changed it.
            double loss = (QTAStationCalMgr.GetPathLoss(specANPathname, StartFrequency, ref path_temp) + QTAStationCalMgr.GetPathLoss(specANPathname, StopFrequency, ref path_temp)) / 2;
            SADevice.SetExtAmpGaindB(-loss);
        }

        /// <summary>
        /// Blocks the calling thread for spectrumAnalyzerResetWaitTimems after the reset command.
        /// </summary>
        private void ResetSpecAn()
        {
            SADevice.Reset();
            Thread.Sleep(spectrumAnalyzerResetWaitTimems);//HP 8594 takes about 1 to 2  seconds to reset 
        }
        /// <summary>
        /// Builds a CRLF-separated message of caller name, exception source and message, then logs
        /// and returns it through SetAndPrintError.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, errorMessage);
        }
        /// <summary>
        /// The full message goes to the Error log before any truncation, so only the returned copy
        /// is shortened.
        /// </summary>
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            DebugMessage.Write("Error", errorMessage);
            if (errorMessage.Length > 255)//Only 255 lines fit in a table, so if this errorMessage is going to a table, we have to truncate it.
            {
                // Keeps the first 240 characters; adding the 11-character suffix gives 251, within
                // the 255 limit.
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }

    }
}
