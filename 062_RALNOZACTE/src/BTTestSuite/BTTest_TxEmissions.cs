/*
 * Drives a spectrum analyzer through transmit-emission measurements and hands the captured trace
 * on for charting. InitializeSpectrumAnalyzer must run first. It checks and records the instrument
 * configuration and station calibration files, then stores the analyzer in the static SADevice,
 * which every later call uses. DTS_Bandwidth and OutOfBandEmissions each reset the analyzer, apply
 * path-loss compensation for specANPathname, configure and run a sweep, wait for it, and read the
 * trace into the shared frequencyTrace, powerLevelTrace and numberOfPoints fields. PlotExcelCharts
 * logs those fields and passes them to MakeExcelCharts, so it only has data after a measurement
 * has succeeded. Each public test catches every exception, turns it into a possibly truncated
 * errorMessage through SetAndPrintExceptionError, and returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Threading;
using System.Diagnostics;

using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TestResource;

using RALNOZA.QTMDotNetKernelInterface;
using Microsoft.Office.Interop.Excel;

using System.Runtime.InteropServices;
using static RALNOZA.CTE.TxEmissions.TxEmissions;




namespace RALNOZA.CTE.BTTestSuite
{
    [QTMTestClass]
    public partial class BTTest_TxEmissions
    {        
        #region Class Data Members
        private const int waitTimeBeforeCapturingTrace = 1500;
        /// <summary>
        /// Frequency points of the last captured trace. DTS_Bandwidth or OutOfBandEmissions fills
        /// it and PlotExcelCharts reads it, so plotting fails into its catch while this is still
        /// null.
        /// </summary>
        private double[] frequencyTrace;
        /// <summary>
        /// Power levels that match frequencyTrace index for index. They are filled and read by the
        /// same methods.
        /// </summary>
        private double[] powerLevelTrace;
        /// <summary>
        /// Average count of the current measurement. WaitForSweepToFinish reads it to decide how
        /// many sweep periods to wait.
        /// </summary>
        private int numberOfAverages;
        /// <summary>
        /// Sweep time in ms recorded by OutOfBandEmissions. It is either the requested value or the
        /// value read back from the analyzer when auto was chosen.
        /// </summary>
        private double sweepTime;
        /// <summary>
        /// Static, so the analyzer chosen by InitializeSpectrumAnalyzer is shared by every instance
        /// of this class. Measurements and helpers use it without a null check, so a measurement
        /// run before initialization fails with an exception that its catch block reports.
        /// </summary>
        private static ISpectrumAnalyzer SADevice;
        /// <summary>
        /// Excel instance that CloseExcelComObjects quits and then clears.
        /// </summary>
        private Application excelApplication;

        private bool wkBKExits = false;
        Workbook newWorkbook;

        Workbook exitWrBK;
        Worksheet targetSheet;
        Range dataRange;
        Chart mychart;


        //SPEC AN STATE PARAMETERS
        double specANCenterFrequency;
        double specANRefLevel;
        double specANSpan;
        double specANStartFreq;
        double specANStopFreq;
        double specANSweepTime;
        double specANVideoBW;
        double specANResBW;

        /// <summary>
        /// Calibration path name given to GetPathLoss for every measurement. SetSpecANPathname
        /// replaces it; otherwise this default is used.
        /// </summary>
        private string specANPathname = "DUTSpecANAmplifiedPath";
        /// <summary>
        /// Pause after each Reset in ResetSpecAn, so every measurement that resets the analyzer
        /// spends at least this long before configuring it.
        /// </summary>
        private int spectrumAnalyzerResetWaitTimems = 1500;
        private string stationCalibrationFile = "";
        private string instrumentConfigFile = "";
        private string logWindowName = "Logs";
        /// <summary>
        /// Trace length shared with PlotExcelCharts. The measurements overwrite it with the count
        /// the analyzer reports, so the 2000 here only matters if plotting runs before any
        /// measurement.
        /// </summary>
        private int numberOfPoints = 2000;
        /// <summary>
        /// Unit for every frequency and bandwidth sent to the analyzer here, so test inputs are
        /// taken as MHz. Readbacks in Hz are converted with ConvertFrequency.
        /// </summary>
        private SAFrequencyUnit FrequencyUnits = SAFrequencyUnit.MHZ;
        /// <summary>
        /// Passed for the optional COM arguments when a workbook is closed.
        /// </summary>
        private object paramMissing = Type.Missing;
        private string specANModelNumber = "";
        private string specANSerialNumber = "";
        private string specANFirmWareRevision = "";
        private string currentDateTime = "";

        #endregion Class Data Members

        /// <summary>
        /// DTS Bandwidth test
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="NumberOfAverages"></param>
        /// <param name="ReferenceLeveldB"></param>
        /// <param name="ResolutionBW"></param>
        /// <param name="VideoBW"></param>
        /// <param name="CenterFrequency"></param>
        /// <param name="Span"></param>
        /// <param name="WaitTimeBeforeCapturingTrace_ms"></param>
        /// <param name="DTSBandWidth"></param>
        /// <param name="CenterFrequencyPowerLevel"></param>
        /// <param name="LowerOffsetFrequency"></param>
        /// <param name="UpperOffsetFrequency"></param>
        /// <param name="LowerOffsetLevel"></param>
        /// <param name="UpperOffsetLevel"></param>
        /// <returns></returns>
        [QTMTest("DTS bandwidth test, Spec AN set up test")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", Description = "error message from test")]

        [QTMParameter(ArgumentName = "NumberOfAverages", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "100", Description = "Number of averages for spectrum analyzer")]
        [QTMParameter(ArgumentName = "ReferenceLeveldB", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "20", Description = "Reference Level in dB", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "ResolutionBW", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0.1", Description = "ResolutionBW in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "VideoBW", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0.3", Description = "VideoBW in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "CenterFrequency", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "2441", Description = "Center Frequency in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "Span", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "6", Description = "Span in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "WaitTimeBeforeCapturingTrace_ms", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0", Description = "wait time in ms", UnitOfMeasure = "milli sec")]

        [QTMParameter(ArgumentName = "DTSBandWidth", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,Description = "DTS Bandwidth", UnitOfMeasure = "MHz", UpperLimit="1", LowerLimit="0")]
        [QTMParameter(ArgumentName = "UpperOffsetFrequency", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "UpperOffsetFrequency", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "LowerOffsetFrequency", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "LowerOffsetFrequency", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "CenterFrequencyPowerLevel", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "CenterFrequencyPowerLevel", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "UpperOffsetLevel", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "RightOffsetLevel", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "LowerOffsetLevel", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "LowerOffsetLevel", UnitOfMeasure = "dBm")]

        public bool DTS_Bandwidth(out string errorMessage, int NumberOfAverages, int ReferenceLeveldB, double ResolutionBW, double VideoBW,
                    double CenterFrequency, double Span, int WaitTimeBeforeCapturingTrace_ms, out double DTSBandWidth, out double CenterFrequencyPowerLevel,
                    out double LowerOffsetFrequency, out double UpperOffsetFrequency, out double LowerOffsetLevel, out double UpperOffsetLevel)
        {
            // Every output is given a zero value first, so the caller still sees defined outputs
            // when the catch path returns false.
            errorMessage = "";
            UpperOffsetFrequency = 0;
            UpperOffsetLevel = 0;
            LowerOffsetFrequency = 0;
            LowerOffsetLevel = 0;
            DTSBandWidth = 0;
            CenterFrequencyPowerLevel = 0;
            try
            {
                // Stored in the field, although this method waits using its own formula rather
                // than WaitForSweepToFinish.
                numberOfAverages = NumberOfAverages;

                // Set Spec AN parameters for DTS
                ResetSpecAn();
                SADevice.SetCenterFreq(CenterFrequency, FrequencyUnits);
                SADevice.SetFreqSpan(Span, FrequencyUnits);

                // Start and stop are both the centre, so the compensation is the calibration value
                // at that single frequency averaged with itself.
                SetupLossInSpecAn(CenterFrequency, CenterFrequency);
                
                // A zero resolution bandwidth selects the analyzer's automatic setting; any other
                // value is sent in MHz.
                if (ResolutionBW == 0.0)
                {    
                    SADevice.SetResBWAuto();
                }
                else
                {
                    SADevice.SetResBW(ResolutionBW, FrequencyUnits);
                }
                // GetResBW is converted from Hz to MHz for the log, so 100000 Hz is logged as
                // 0.1MHz.
                DebugMessage.Write (logWindowName, string.Format("Res BW: {0}{1}", 
                        ConvertFrequency(SADevice.GetResBW(), SAFrequencyUnit.HZ,FrequencyUnits), FrequencyUnits),
                        TraceLevel.Info);
                if (VideoBW == 0.0)
                {
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VideoBW, FrequencyUnits);
                }
                DebugMessage.Write (logWindowName, string.Format("Video BW: {0}{1}", 
                        ConvertFrequency(SADevice.GetVidBW(), SAFrequencyUnit.HZ,FrequencyUnits), FrequencyUnits),
                        TraceLevel.Info);
                // The ratio is computed only when both bandwidths were given explicitly; otherwise
                // it stays zero and the ratio is set to auto. With the defaults, 0.3 / 0.1 gives
                // 3.
                double vbwResBWRatio=0.0;
                if ((VideoBW != 0.0) && (ResolutionBW != 0.0))
                {
                    vbwResBWRatio = VideoBW / ResolutionBW;
                }
                if (vbwResBWRatio == 0.0)
                {
                    SADevice.SetVbwRbwRatioAuto();
                }
                else
                {
                    SADevice.SetVbwRbwRatio(vbwResBWRatio);
                }
                DebugMessage.Write(logWindowName,
                        "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(), TraceLevel.Info);
                // Sweep time is always automatic here, and the display is write mode with the
                // requested average count.
                SADevice.SetRefLevel(ReferenceLeveldB);
                SADevice.SetSweepTimeAuto();
                SADevice.SetSingleSweep();
                SADevice.SetDisplayType(DisplayOption.WRITE_A);
                SADevice.SetNumAverage(numberOfAverages);
                SADevice.StartSweep();
                // wait for the averaged sweeps to finish
                Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2 * NumberOfAverages * 10) + 1000);
                // Extra settle time from the caller, added after the sweep wait.
                Thread.Sleep(WaitTimeBeforeCapturingTrace_ms);
                // The trace length comes from the analyzer, not from the field's earlier value.
                numberOfPoints = SADevice.GetNumberPoints();
                // These allocations are replaced by the arrays that GetTrace returns through its
                // out parameters.
                frequencyTrace = new double[numberOfPoints];
                powerLevelTrace = new double[numberOfPoints];                
                // The marker is placed on the trace peak, and that peak level is what gets
                // reported as CenterFrequencyPowerLevel.
                SADevice.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, CenterFrequency, SAFrequencyUnit.MHZ);
                double centerFreqPowerLevel = SADevice.GetMarkerLevel();
                CenterFrequencyPowerLevel = centerFreqPowerLevel;
                // The band edges are where the trace falls 6 dB below the peak; a peak of -10 dBm
                // puts the line at -16 dBm.
                double referenceLine = centerFreqPowerLevel - 6.0;
                SADevice.GetTrace(numberOfPoints, out frequencyTrace, out powerLevelTrace);
                double[] frequency = frequencyTrace;
                double[] power = powerLevelTrace;
                int highPtr = 0;

                // Searches upward from the middle index for the first point at or below the line,
                // treating the middle of the trace as the carrier. If no point reaches the line,
                // highPtr stays 0 and the upper edge becomes the first trace point.
                for (int i = power.Length / 2; i < power.Length; i++)
                {
                    if (power[i] <= referenceLine)
                    {
                        highPtr = i;
                        break;
                    }
                }
                int lowPtr = 0;
                // Searches downward from the middle, including index 0. If nothing reaches the
                // line, lowPtr stays 0, which is also the first trace point.
                for (int i = power.Length / 2; i >= 0; i--)
                {
                    if (power[i] <= referenceLine)
                    {
                        lowPtr = i;
                        break;
                    }
                }
                // Each edge is the first sample past the threshold, so it is only as fine as one
                // trace step. For example, 6 MHz over 1001 points gives steps of 6 kHz.
                LowerOffsetFrequency = frequency[lowPtr];
                UpperOffsetFrequency = frequency[highPtr];                
                LowerOffsetLevel = power[lowPtr];
                UpperOffsetLevel = power[highPtr];
                // For example, edges at 2440.62 and 2441.38 MHz give 0.76 MHz, which is checked
                // against the 0 to 1 MHz limits declared on DTSBandWidth.
                DTSBandWidth = UpperOffsetFrequency - LowerOffsetFrequency;
                return true;
            }// end try       
            catch (Exception ex)
            {
                // The out values keep the zeros set at the top of the method.
                SetAndPrintExceptionError(out errorMessage, ex, "DTS_Bandwidth()");
                return false;
            }// end catch
        }

        /// <summary>
        /// INTERNAL HELPER METHOD - This function sets the SpecAN station calibration pathname
        /// If user does not set the path name tests uses default = DUTSpecANAmplifiedPath
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="SpecANPathname"></param>
        /// <returns></returns>
        [QTMTest("This function sets the SpecAN station calibration pathname." +
        		 "If user does not set the path name tests uses default = DUTSpecANAmplifiedPath")]
        [QTMParameter(ArgumentName = "SpecANPathname", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "DUTSpecANAmplifiedPath", Description = "Pathname in station calibration file from DUT to spectrum analyzer")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", Description = "error message from test")]
        	
        public Boolean SetSpecANPathname(out string errorMessage, string SpecANPathname)
        {
            errorMessage = "";
            try
            {
            	// Only stores the name. It takes effect in the next SetupLossInSpecAn call, so it
            	// must be set before a measurement to change that measurement's compensation.
            	specANPathname = SpecANPathname;
                return true;
            }// end try
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetSpecANPathname()");
                return false;
            }// end catch
        }

        /// <summary>
        /// Out of band emmisions, Spec AN set up test. 
        /// Once this test is finished Excel plot can be made
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="Frequency"></param>
        /// <param name="PowerLevel"></param>
        /// <param name="StartFrequency"></param>
        /// <param name="StopFrequency"></param>
        /// <param name="SweepTime_ms"></param>
        /// <param name="ResolutionBW"></param>
        /// <param name="ReferenceLeveldB"></param>
        /// <param name="NoiseMarkerON"></param>
        /// <param name="EnableInternalPreAmp"></param>
        /// <param name="VideoBW"></param>
        /// <param name="Attenuation"></param>
        /// <param name="DisplayType"></param>
        /// <param name="DetectorType"></param>
        /// <param name="WaitTimeBeforeCapturingTrace_ms"></param>
        /// <param name="NumberOfAverages"></param>
        /// <param name="NumberOfPoints"></param>
        /// <param name="dBPerDiv"></param>
        /// <returns></returns>
        [QTMTest("Out of band emmisions, Spec AN set up test. Once this test is finished Excel plot can be made")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", Description = "error message from test")]
        [QTMParameter(ArgumentName = "NumberOfPoints", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "2000", Description = "Number of points for spectrum analyzer")]

        [QTMParameter(ArgumentName = "NumberOfAverages", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0", Description = "Number of averages for spectrum analyzer")]
        [QTMParameter(ArgumentName = "DetectorType", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST,
        DefaultValue = "SMP", Description = "Detector type enum")]
        [QTMParameter(ArgumentName = "DisplayType", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST,
        DefaultValue = "WRITE_A", Description = "Spec AN trace display options")]
        [QTMParameter(ArgumentName = "dBPerDiv", IOType = ParameterIOType.Input,
        DefaultValue = "10", Description = "Sets the per-division display scaling for the y-axis when", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "Attenuation", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "-1", Description = "-1 = auto", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "NoiseMarkerON", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO,
        DefaultValue = "NO", Description = "Peak = noise marker OFF, Average = noise marker ON")]
        [QTMParameter(ArgumentName = "EnableInternalPreAmp", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ONOFF,
        DefaultValue = "ON", Description = "Options to enable Spec AN pre-amp", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "ReferenceLeveldB", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "20", Description = "Reference Level in dB", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "ResolutionBW", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0.01", Description = "ResolutionBW in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "VideoBW", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0.03", Description = "VideoBW in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "StartFrequency", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "2402", Description = "Start Frequency in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "StopFrequency", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "2480", Description = "Stop Frequency in MHz", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "SweepTime_ms", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0", Description = "0= auto, sweep time in ms", UnitOfMeasure = "milli sec")]
        [QTMParameter(ArgumentName = "WaitTimeBeforeCapturingTrace_ms", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "0", Description = "wait time in ms", UnitOfMeasure = "milli sec")]

        [QTMParameter(ArgumentName = "Frequency", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", NumberOfElements = 2000, Description = "Array of frequency points", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "PowerLevel", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", NumberOfElements = 2000, Description = "Array of power values", UnitOfMeasure = "dBm")]

        public Boolean OutOfBandEmissions(out string errorMessage, int NumberOfPoints, int NumberOfAverages, int Attenuation, int dBPerDiv,
            DetectionTypeOption DetectorType, DisplayOption DisplayType, Boolean NoiseMarkerON, Boolean EnableInternalPreAmp, 
            int ReferenceLeveldB, double ResolutionBW, double VideoBW, double StartFrequency, double StopFrequency, double SweepTime_ms,
            int WaitTimeBeforeCapturingTrace_ms, out double[] Frequency, out double[] PowerLevel)
        {
            errorMessage = "";
            // Outputs start as 2000-element zero arrays, matching NumberOfElements in the output
            // attributes, so the caller has arrays even when the method fails.
            Frequency = new double[2000];
            PowerLevel = new double[2000];

            try
            {
                // These fields carry the settings on to WaitForSweepToFinish and PlotExcelCharts.
                numberOfAverages = NumberOfAverages;
                numberOfPoints = NumberOfPoints;
                sweepTime = SweepTime_ms;
                // Free-run video trigger, applied through SetVideoTriggerMode below.
                VideoTriggerMode VbwRbwMode = VideoTriggerMode.FREE;
                double vbwResBWRatio = 0.0;
                ResetSpecAn();
                SADevice.SetDisplayType(DisplayOption.NORMAL);
                // The centre is the exact midpoint of the start and stop frequencies.
                // For example, 2402.5 and 2480 MHz give 2441.25.
                double CenterFrequency = (StopFrequency + StartFrequency) / 2;
                // The span covers exactly start to stop: 2480 - 2402 = 78 MHz with the defaults.
                double FrequencySpan = StopFrequency - StartFrequency;
                SADevice.SetCenterFreq(CenterFrequency, FrequencyUnits);
                SADevice.SetFreqSpan(FrequencySpan, FrequencyUnits);
                // Path-loss compensation averages the calibration values at both ends of the span.
                SetupLossInSpecAn(StartFrequency, StopFrequency);
                SADevice.SetdBperDivision(dBPerDiv);
                SADevice.SetDetectorType(DetectorType);
                SADevice.SetVideoTriggerMode(VbwRbwMode, 0.0, true);
                // -1 selects automatic attenuation; any other value is sent as given, in dB.
                if (Attenuation == -1)
                {
                    SADevice.SetAttLevelAuto();
                }
                else
                {
                    SADevice.SetAttLevel(Attenuation);
                }
                DebugMessage.Write(logWindowName, string.Format("Attenuation Level: {0}{1}", SADevice.GetAttLevel(), "MHz"), TraceLevel.Info);
                // Zero selects auto, as in DTS_Bandwidth.
                if (ResolutionBW == 0.0)
                {
                    SADevice.SetResBWAuto();
                }
                else
                {
                    SADevice.SetResBW(ResolutionBW, FrequencyUnits);
                }
                DebugMessage.Write(logWindowName, string.Format("Res BW: {0}{1}", 
                        ConvertFrequency(SADevice.GetResBW(), SAFrequencyUnit.HZ,FrequencyUnits), FrequencyUnits),
                        TraceLevel.Info);
                if (VideoBW == 0.0)
                {
                    SADevice.SetVidBWAuto();
                }
                else
                {
                    SADevice.SetVidBW(VideoBW, FrequencyUnits);
                }
                DebugMessage.Write(logWindowName, string.Format("Video BW: {0}{1}", 
                        ConvertFrequency(SADevice.GetVidBW(), SAFrequencyUnit.HZ,FrequencyUnits), FrequencyUnits),
                        TraceLevel.Info);
                // With the defaults, 0.03 / 0.01 gives a ratio of 3. A zero for either bandwidth
                // leaves the ratio on auto.
                if ((VideoBW != 0.0) && (ResolutionBW != 0.0))
                {
                    vbwResBWRatio = VideoBW / ResolutionBW;
                }
                if (vbwResBWRatio == 0.0)
                {
                    SADevice.SetVbwRbwRatioAuto();
                }
                else
                {
                    SADevice.SetVbwRbwRatio(vbwResBWRatio);
                }
                DebugMessage.Write(logWindowName, "Video BW to Res BW Ratio: " + SADevice.GetVbwRbwRatio(),
                        TraceLevel.Info);
                SADevice.SetDisplayType(DisplayOption.NORMAL);
                SADevice.SetRefLevel(ReferenceLeveldB);
                // The requested point count is sent to the analyzer, and the count actually used
                // is read back after the sweep.
                SADevice.SetNumberPoints(NumberOfPoints);
                SADevice.EnableIntPreamp(EnableInternalPreAmp);
                // Auto is always set first; the branch below then either reads back the auto time
                // or overrides it.
                SADevice.SetSweepTimeAuto();
                // Zero means auto. The analyzer's chosen time is read back, so sweepTime always
                // holds a real value in ms for the sweep wait.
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
                // After single sweep is chosen, the display is set to normal and then blanked
                // before the noise marker is changed. Only then is the requested display type
                // applied.
                SADevice.SetSingleSweep();
                SADevice.SetDisplayType(DisplayOption.NORMAL);
                SADevice.SetDisplayType(DisplayOption.BLANK1);
                SADevice.EnableNoiseMarker(NoiseMarkerON);
                SADevice.SetDisplayType(DisplayType);
                SADevice.SetNumAverage(numberOfAverages);
                // Averaging is switched on only for more than one average; 0 or 1 gives a single
                // unaveraged sweep.
                if (numberOfAverages > 1)
                    SADevice.EnableAveraging(true);
                else
                    SADevice.EnableAveraging(false);
                SADevice.StartSweep();
                // Blocks for numberOfAverages + 1 sweep periods and can abort with an exception
                // between them.
                WaitForSweepToFinish();
                frequencyTrace = new double[NumberOfPoints];
                powerLevelTrace = new double[NumberOfPoints];
                // Read back after the sweep, so GetTrace and later plotting use the analyzer's own
                // point count, which can differ from NumberOfPoints.
                numberOfPoints = SADevice.GetNumberPoints();
                Thread.Sleep(WaitTimeBeforeCapturingTrace_ms);
                SADevice.GetTrace(numberOfPoints, out frequencyTrace, out powerLevelTrace);
                // The outputs reference the same arrays as the fields, so the caller and
                // PlotExcelCharts see one set of data.
                Frequency = frequencyTrace;
                PowerLevel = powerLevelTrace;
                return true;
            }// end try             
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "OutOfBandEmissions()");
                return false;
            }// end catch
        }

        /// <summary>
        /// Creates excel plots. 
        /// This test requires OutOfBandEmissions test as a pre-requisite
        /// </summary>
        /// <param name="ExcelFileName"></param>
        /// <param name="SpecLimit"></param>
        /// <param name="errorMessage"></param>
        /// <param name="ExcelVisible"></param>
        /// <param name="ChartName"></param>
        /// <param name="Sheetname"></param>
        /// <param name="EmissionsType"></param>
        /// <returns></returns>
        [QTMTest("Creates excel plots. This test requires OutOfBandEmissions test as a pre-requisite")]
        [QTMParameter(ArgumentName = "ExcelFileName", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.FILE,
        Description = "Excel Chart File name and location")]
        [QTMParameter(ArgumentName = "SpecLimit", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "-78", Description = "Spec limit for limit line plotting", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "ExcelVisible", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "False", Description = "Make excel visible while plotting option")]
        [QTMParameter(ArgumentName = "ChartName", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "SampleChart", Description = "Chart name in excel")]
        [QTMParameter(ArgumentName = "Sheetname", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "SampleSheet", Description = "Sheet name in excel")]
        [QTMParameter(ArgumentName = "EmissionsType", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST,
        DefaultValue = "Peak", Description = "Graph type dBperHz = AVG or dBm = Peak")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", Description = "error message from test")]

        public Boolean PlotExcelCharts(out string errorMessage, string ExcelFileName, int SpecLimit, Boolean ExcelVisible,
            string ChartName, string Sheetname, EmissionTestType EmissionsType)
        {
            errorMessage = "";
            // Passed unchanged to MakeExcelCharts.
            double LoopPointer = 50;

            try
            {
                // Logs every point of the last trace. If no measurement has filled the traces,
                // indexing the null array throws here and the method returns false.
                for (int i = 0; i < numberOfPoints; i++)
                {
                    DebugMessage.Write("Logs", string.Format("Freq: {0} Power {1} dBm",
                        frequencyTrace[i].ToString(), powerLevelTrace[i].ToString()));
                }
                // The trace arrays and their length are handed to MakeExcelCharts together with
                // the file name, spec limit, visibility, chart name, sheet name and emission type.
                MakeExcelCharts(Sheetname, EmissionsType, LoopPointer, numberOfPoints, frequencyTrace, powerLevelTrace,
                    ExcelFileName, SpecLimit, ExcelVisible, ChartName);
                return true;
            }// end try             
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "PlotExcelCharts()");
                return false;
            }// end catch
        }

        /// <summary>
        /// This test initializes the spectrum analyzer with various paramters and also resets the box if configured
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="InstrumentConfigFilename"></param>
        /// <param name="CalibrationFilename"></param>
        /// <param name="SpecANResourceID"></param>
        /// <param name="ResetSpecAN"></param>
        /// <returns></returns>
        [QTMTest("This test initializes the spectrum analyzer with various paramters and also resets the box if configured")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "", Description = "error message from test")]
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.FILE,
        DefaultValue = @"C:\Talvavan\WCN\BTDVT\ConfigFiles\BTDVTSupplementConfig.xml",
        Description = "Complete file path to instrument configuration file")]
        [QTMParameter(ArgumentName = "CalibrationFilename", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.FILE,
        DefaultValue = @"C:\Talvavan\WCN\ProdTests\StationCal\QTA_CalDataFile.xml",
        Description = "Complete file path to path loss file")]
        [QTMParameter(ArgumentName = "SpecANResourceID", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "SPECAN", Description = "Spectrum Analyzer resource ID in config file")]
        [QTMParameter(ArgumentName = "ResetSpecAN", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL,
        DefaultValue = "True", Description = "Option to reset spectrum analyzer during initialization")]

        public bool InitializeSpectrumAnalyzer(out string errorMessage, string InstrumentConfigFilename,
            string CalibrationFilename, string SpecANResourceID, Boolean ResetSpecAN)
        {
            try
            {
                errorMessage = "";

                instrumentConfigFile = InstrumentConfigFilename;
                // Each file is checked before it is handed to its manager, so a missing path fails
                // here with a message naming it.
                if (!File.Exists(instrumentConfigFile))
                {
                    throw new BTException("Instrument Config File not found  @ location: " + instrumentConfigFile);
                }
                // A static setting, so it applies to every later resource lookup and not just to
                // this instance; the same holds for the calibration file name below.
                ResourceManager.ConfigFileName = instrumentConfigFile;

                stationCalibrationFile = CalibrationFilename;
                if (!File.Exists(stationCalibrationFile))
                {
                    throw new BTException("Station Calibration File not found  @ location: " + stationCalibrationFile);
                }
                QTAStationCalMgr.StationCalDataFileName = stationCalibrationFile;

                // The as cast gives null when the resource is not an ISpectrumAnalyzer. The reset
                // below, or the next measurement, then fails with an exception that its catch
                // reports.
                SADevice = ResourceManager.GetAnInstrument(SpecANResourceID, this) as ISpectrumAnalyzer;

                // Resetting also blocks for the reset wait time.
                if (ResetSpecAN)
                {
                    ResetSpecAn();
                }

                return true;
            }// end try             
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeSpectrumAnalyzer()");
                return false;
            }// end catch
        }

        #region HELPER_FUNCTIONS
        /// <summary>
        /// Chart type that PlotExcelCharts passes on to MakeExcelCharts.
        /// </summary>
        public enum EmissionTestType
        {
            Peak,
            Average
        }

        /// <summary>
        /// Closes the given workbook without saving changes, quits the Excel application held in
        /// the field, and releases the other COM objects it is given.
        /// </summary>
        private void CloseExcelComObjects(Workbook newWorkbook, Worksheet targetSheet, Range dataRange, Chart mychart)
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

            // Two collect-and-finalize rounds let the runtime release COM wrappers whose
            // finalizers only run after the first collection, so the Excel process can end.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Throws when a stop or abort request is pending. The exception ends the sweep wait and
        /// reaches the calling test's catch, which returns false with this message.
        /// </summary>
        private static void CheckForAbort()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new BTException("Test aborted by user");
            }
        }

        /// <summary>
        /// Sleeps 1.2 sweep times per pass for numberOfAverages + 1 passes and checks for abort
        /// after each pass. A 20 ms sweep with 4 averages waits 5 × 24 = 120 ms. The sweep time is
        /// read from the analyzer again on every pass.
        /// </summary>
        private void WaitForSweepToFinish()
        {
            // Wait for the sweeps to finish, if SetSweepTimeAuto gives a large sweep time which is many 
            // times more than the sum of total sweep times required for averaging, then its better to use
            //sweep time in MS(1000ms = 1 sec)
            for (int i = 0; i < numberOfAverages + 1; i++)
            {
                Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
                CheckForAbort();
            }
        }

        /// <summary>
        /// Scales through Hz: the value is first multiplied up to Hz, then scaled down to the
        /// target unit. 2441 MHz converted to GHz becomes 2.441e9 Hz and then 2.441. Equal units
        /// return the input unchanged.
        /// </summary>
        private double ConvertFrequency(double f, SAFrequencyUnit from, SAFrequencyUnit to)
        {
            if (from == to) return f;

            // First, convert to base unit...
            switch (from)
            {
                case SAFrequencyUnit.KHZ: f *= 1e3; break;
                case SAFrequencyUnit.MHZ: f *= 1e6; break;
                case SAFrequencyUnit.GHZ: f *= 1e9; break;
                case SAFrequencyUnit.HZ: break;
            }

            // Next, convert to "to" frequency
            switch (to)
            {
                case SAFrequencyUnit.KHZ: f *= 1e-3; break;
                case SAFrequencyUnit.MHZ: f *= 1e-6; break;
                case SAFrequencyUnit.GHZ: f *= 1e-9; break;
                case SAFrequencyUnit.HZ: break;
            }

            return f;
        }

        /// <summary>
        /// Adds the values GetPathLoss returns at the start and stop frequencies and halves the
        /// sum. It then sets the analyzer's external amplifier gain to the negative of that
        /// average, so readings include the path. Returns of 3 and 5 give an average of 4 and a
        /// gain of -4 dB. The out values from GetPathLoss are not used.
        /// </summary>
        private void SetupLossInSpecAn(double StartFrequency, double StopFrequency)
        {
            Double pathLoss = 0; 
            // Gain is cleared first, so if a path-loss query throws, no earlier compensation is
            // left on the analyzer.
            SADevice.SetExtAmpGaindB(0.0);
            double PathlossStart =
                    QTAStationCalMgr.GetPathLoss(specANPathname, StartFrequency, out pathLoss) +
                    QTAStationCalMgr.GetPathLoss(specANPathname, StopFrequency, out pathLoss);
                    
            double PathlossForTest = PathlossStart / 2.0;
            SADevice.SetExtAmpGaindB(-PathlossForTest);
        }

        /// <summary>
        /// Each measurement starts with this, so settings from earlier tests never carry over. The
        /// call blocks for spectrumAnalyzerResetWaitTimems.
        /// </summary>
        private void ResetSpecAn()
        {
            SADevice.Reset();
            Thread.Sleep(spectrumAnalyzerResetWaitTimems);
        }

        /// <summary>
        /// sets error message and also prints error message in RPG Client
        /// </summary>
        /// <param name="errorMessageParameter"></param>
        /// <param name="ex"></param>
        /// <param name="callerName"></param>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            // Builds a three-line message from the caller name, the exception source and the
            // exception message; the stack trace is not included.
            string tempString = callerName + " threw an exception.\r\n";
            tempString += ("Source: " + ex.Source + "\r\n");
            tempString += ("Message: " + ex.Message + "\r\n");

            SetAndPrintError(out errorMessageParameter, tempString);
        }

        /// <summary>
        /// sets out error parameter to errorMessage and prints error message
        /// also handles converting error to truncated form
        /// </summary>
        /// <param name="errorMessageParameter"></param>
        /// <param name="errorMessage"></param>
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // The full message is logged before any truncation, so the log keeps what the output
            // parameter loses.
            DebugMessage.Write("Error", errorMessage);

            //if errorMessage too long when displayed in QTMClient, will throw exception
            //thus, we remove some characters and notify user that there was truncation
            if (errorMessage.Length > 255)
            {
                // Keeps the first 240 characters and appends the 11-character marker, so a
                // 300-character message becomes 251 characters, within the 255 limit.
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            errorMessageParameter = errorMessage;
        }

        /// <summary>
        /// Returns the marker frequency in MHz and its level. In zero span, the centre frequency is
        /// used in place of the marker frequency.
        /// </summary>
        private void GetMarkerFreqAndLevel(out double peakFreq, out double peakLevel)
        {
            try
            {
                // if the span is 0, this must be in Zeroscan mode.
                // In Zeroscan, SA222 doesn't support setting a marker, so
                // we'll just get the center frequency as the peak of interest
                if (SADevice.GetFreqSpan() == 0.0)
                    peakFreq = SADevice.GetCenterFreq();
                else
                    peakFreq = SADevice.GetMarkerFreq();

                // the units were in Hz, but we need MHz
                peakFreq = peakFreq / 1e6;
                peakLevel = SADevice.GetMarkerLevel();

            }
            catch (Exception)
            {
                // The marker frequency for Zerospan in SA222 gives error. 
                // If there is an error getting the Zerospan marker frequency,
                // just use the center frequency instead.
                peakFreq = SADevice.GetCenterFreq();
                // Converted to FrequencyUnits, which is MHz, so the result matches the division by
                // 1e6 in the try path.
                peakFreq = ConvertFrequency(peakFreq, SAFrequencyUnit.HZ, FrequencyUnits);
                peakLevel = SADevice.GetMarkerLevel();
            }
        }
        #endregion HELPER_FUNCTIONS
    }

}
