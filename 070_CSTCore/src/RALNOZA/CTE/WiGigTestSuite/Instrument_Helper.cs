/*
 * Drives a WiGig tester through the shared WIGIGTestBox instrument. It loads path-loss correction
 * tables from the station calibration file, sets up sense and source ports, prepares CW and
 * per-test analyzer settings, measures path loss at calibration frequencies, and reads EVM results
 * with retries. Box11ad_SourceSense_Configuration stores the port numbers, port types and
 * requested sense/source types in WiGigTesterProp. WiGig_PresetAndReayToWork,
 * WigigTester_ReadyToCW and WigigTester_AccrodingTest later read those values back, so port
 * configuration must run first. The QTMTest entry points log failures and return false, while the
 * measurement helpers let exceptions propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;

using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;

using RALNOZA.TILib.ResourceManager;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.WiGigTestSuite
{
    public class Instrument_Helper :WiGig_Common_Helper
    {

        /// <summary>
        /// Filled by WigigLoadCorrectionTable_And_SourceSenseConfiguration from the calibration
        /// file: one TablePathName entry per &lt;PathName&gt; line, and one FreqPathloss row per
        /// table holding that table's frequencies in Hz (not losses). Rows for tables with fewer
        /// frequencies than the longest one keep trailing zeros, which is why readers skip zero
        /// cells.
        /// </summary>
        public string[] TablePathName; public double[,] FreqPathloss;
        /// <summary>
        /// I1.2.1, 1.2.2:	WigigTester_Cal_Loss
        /// In the case of WigigTester_Cal_Loss, need a method of utilizing correct table function of WigigTester
        /// Instrument Driver Setting
        ///	Set WigigTester Status
        /// </summary>
        /// <param name="tableNameRF"></param>
        /// <param name="tableNameIF"></param>
        /// <param name="typeSense"></param>
        /// <param name="typeSource"></param>
        [QTMTest, QTMParameter(ArgumentName = "tableNameRF", DefaultValue = "11ad_CorrectionTable_RF", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Correction Table Name to RF")]
        [QTMParameter(ArgumentName = "tableNameIF", DefaultValue = "11ad_CorrectionTable_IF", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Correction Table Name to IF")]
        [QTMParameter(ArgumentName = "typeSource", DefaultValue = "IF", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Correction Table Type: RF/IF/DUT(None)")]
        [QTMParameter(ArgumentName = "typeSense", DefaultValue = "RF", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Correction Table Type: RF/IF/DUT(None)")]
        public bool WigigLoadCorrectionTable_And_SourceSenseConfiguration(string tableNameRF, string tableNameIF, SenseSourceType typeSense, SenseSourceType typeSource)
        {
            keepNameFunction(); debugFunctions(DebugCode.SetKeepFirstTime);
           
                try
                {
                    // Ports are configured before the calibration file is read; if configuration
                    // fails, the method returns false and no table is created.
                    if (!Box11ad_SourceSense_Configuration(typeSource, typeSense)) return false;
                    keepNameFunction();
                    List<double> listIF = new List<double>(); List<double> listRF = new List<double>();

                    // First pass only sizes the arrays: it counts <PathName> lines and the largest
                    // number of <Frequency> lines that follow any one of them. For example, table
                    // A with 3 frequencies followed by table B with 2 gives nTable = 2 and
                    // nFreqMax = 3.
                    string[] lines = System.IO.File.ReadAllLines(QTAStationCalMgr.StationCalDataFileName); int line = lines.GetLength(0); int nTable = 0, nFreq = 0, nFreqMax = 0;
                    for (int i = 0; i < line; i++)
                    {
                        if (lines[i].Trim().StartsWith("<PathName>"))
                        { nTable++; nFreqMax = Math.Max(nFreqMax, nFreq); nFreq = 0; }
                        if (lines[i].Trim().StartsWith("<Frequency"))
                            nFreq++;
                    }
                    // The last table has no later <PathName> line to close it, so its count is
                    // folded in here.
                    nFreqMax = Math.Max(nFreqMax, nFreq);

                    // nTable starts at -1 so that the first <PathName> line increments it to row
                    // 0.
                    TablePathName = new string[nTable]; FreqPathloss = new double[nTable, nFreqMax]; nTable = -1; int nHzPtr = 0;

                    for (int i = 0; i < line; i++)
                    {
                        if (lines[i].Trim().StartsWith("<PathName>"))
                        { nTable++; nHzPtr = 0; TablePathName[nTable] = lines[i].Split(new[] { "<PathName>" }, StringSplitOptions.None)[1].Split('<')[0]; }
                        if (lines[i].Trim().StartsWith("<Frequency"))
                        { FreqPathloss[nTable, nHzPtr] = Convert.ToDouble(lines[i].Split(new[] { "<Frequency>" }, StringSplitOptions.None)[1].Split('<')[0]) * 1e6; nHzPtr++; }
                    }
                    // Copies the RF table's frequencies, skipping the zero padding. A real 0 Hz
                    // entry would be dropped as well.
                    nTable = Array.IndexOf(TablePathName, tableNameRF);
                    for (int i = 0; i < nFreqMax; i++) if (FreqPathloss[nTable, i] != 0)
                            listRF.Add(FreqPathloss[nTable, i]);
                    nTable = Array.IndexOf(TablePathName, tableNameIF);
                    for (int i = 0; i < nFreqMax; i++) if (FreqPathloss[nTable, i] != 0)
                            listIF.Add(FreqPathloss[nTable, i]);

                    // The sense table goes to the tester as the Tx correction table (isSense
                    // true), and the source table goes as the Rx table. Types are compared by enum
                    // name, so DUT or NONE matches neither branch and no table is loaded for that
                    // side. If sense and source are both RF, the same table is created twice, once
                    // for each direction.
                    string wigigTableNameInWigT = ""; double[] freqRF;
                    if (typeSense.ToString() == "RF")
                    {
                        wigigTableNameInWigT = tableNameRF; freqRF = listRF.ToArray();
                        FillCoreectionTable(freqRF, wigigTableNameInWigT, tableNameRF, typeSense, true);
                    }
                    if (typeSense.ToString() == "IF")
                    {//IF
                        wigigTableNameInWigT = tableNameIF; nTable = Array.IndexOf(TablePathName, tableNameIF); double[] freqIF = listIF.ToArray();
                        FillCoreectionTable(freqIF, wigigTableNameInWigT, tableNameIF, typeSense, true);
                    }
                    if (typeSource.ToString() == "RF")
                    {
                        wigigTableNameInWigT = tableNameRF; double[] freqRF1 = listRF.ToArray(); FillCoreectionTable(freqRF1, wigigTableNameInWigT, tableNameRF, typeSource, false);
                    }
                    if (typeSource.ToString() == "IF")
                    {//IF
                        wigigTableNameInWigT = tableNameIF; double[] freqIF1 = listIF.ToArray(); FillCoreectionTable(freqIF1, wigigTableNameInWigT, tableNameIF, typeSource, false);
                    }
                }
                catch (Exception e) { LogError(e); debugFunctions(DebugCode.CatchFail); return false; }
                debugFunctions(DebugCode.GetTestTime);
                return true;
            }

        /// <summary>
        /// For each frequency in Hz, asks QTAStationCalMgr for the path loss at that frequency in
        /// MHz. It then builds a named correction table on the tester from the Hz frequencies and
        /// the losses, and assigns it to port 1. The table is assigned as Tx for sense and Rx for
        /// source. Callers pass the same string as pathName and tableName. The DUT type is skipped
        /// entirely.
        /// </summary>
        private void FillCoreectionTable(double[] freqs, string pathName, string tableName, SenseSourceType type, bool isSense)
        {
            if (type.ToString() != "DUT")
            {
                double[] loss = new double[freqs.Length];
                // Example: 7.29e9 Hz is looked up as GetPathLoss(pathName, 7290).
                for (int n = 0; n < freqs.Length; n++) loss[n] = QTAStationCalMgr.GetPathLoss(pathName, freqs[n] / 1e6);
                // Acquires the tester from the resource pool only if it is not already held, just
                // before the first call that needs it here.
                getWIGIGTestBox();
                WIGIGTestBox.CreatePathLossCorrectionTable(tableName, freqs, loss);
                // Port 1 matches the SensePort and SourcePort values set in
                // Box11ad_SourceSense_Configuration.
                if (isSense) WIGIGTestBox.SetTxPathLossCorrectionTable(tableName, 1);//Port1
                else WIGIGTestBox.SetRxPathLossCorrectionTable(tableName, 1);
            }
        }

        /// <summary>
        /// Configure Source And Sense on the Wigig Tester
        /// </summary>
        /// <param name="sourceType"></param>
        /// <param name="senseType"></param>
        public bool Box11ad_SourceSense_Configuration(SenseSourceType sourceType, SenseSourceType senseType)
        {
            // WIGIGTestBox must already be acquired, because this method does not call
            // getWIGIGTestBox. A null tester ends in the catch and the method returns false.
            keepNameFunction(); debugFunctions(DebugCode.SetKeepFirstTime);
          
                try
                {
                    // The parameter array must hold at least two entries. Element 0 becomes the
                    // sense port type and element 1 the source port type; both are kept as strings
                    // and re-sent later.
                    WiGigTesterProp.ParmXml = WIGIGTestBox.GetInstrParm();
                    WiGigTesterProp.SensePort = 1; WiGigTesterProp.SourcePort = 1;
                    WiGigTesterProp.SensePortType = WiGigTesterProp.ParmXml[0].ToString(); WiGigTesterProp.SourcePortType = WiGigTesterProp.ParmXml[1].ToString();
                    WiGigTesterProp.SourceType = sourceType; WiGigTesterProp.SenseType = senseType;
                    // Both sides use port 1. The commands below are formatted with these numbers.
                    uint s = WiGigTesterProp.SensePort;
                    uint p = WiGigTesterProp.SourcePort;

                    // Each active side is first set to type 0 with its port mask. The second round
                    // below then restores the type read from the instrument. A side whose
                    // requested type is NONE receives no commands at all.
                    if (senseType != SenseSourceType.NONE)
                    {
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:TYPe {0},{1}\n", s, 0));
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:PMASk {0}\n", s));
                    }
                    if (sourceType != SenseSourceType.NONE)
                    {
                        // The VSG output is switched off before the source port type is changed.
                        WIGIGTestBox.VsgOnOff(false);
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:TYPe {0},{1}\n", p, 0));
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:PMASk {0}\n", p));
                    }
                    if (senseType != SenseSourceType.NONE)
                    {
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:TYPe {0},{1}\n", s, WiGigTesterProp.SensePortType));
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:PMASk {0}\n", s));
                    }
                    if (sourceType != SenseSourceType.NONE)
                    {
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:TYPe {0},{1}\n", p, WiGigTesterProp.SourcePortType));
                        WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:PMASk {0}\n", p));
                    }
                }
                catch (Exception e) { QSPRConsole_writeLogAndErrorConsole(e.Message); debugFunctions(DebugCode.CatchFail); return false; }
                debugFunctions(DebugCode.GetTestTime);
                return true;
            }

        /// <summary>
        /// this is a subfunction to get WIGIG Tester from Resouce pool.
        /// </summary>
        /// <returns></returns>
        public void getWIGIGTestBox()
        {
            // Lazy acquisition: the config file name is set before GetAnInstrument is called. The
            // method throws if the pool returns nothing, or an object that is not an IWiGigTester,
            // since the 'as' cast then gives null.
            if (WIGIGTestBox == null)
            {
                ResourceManager.ConfigFileName = wigigTesterConfigFile;
                WIGIGTestBox = ResourceManager.GetAnInstrument(wigigTesterResourceID, this) as RALNOZA.TILib.WiGigTester.IWiGigTester;
                if (WIGIGTestBox == null)
                    throw new Exception("Null ." + wigigTesterResourceID);
            }
        }

        [QTMTest, QTMParameter(DefaultValue = "RF", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "The band of frequency in sense", ArgumentName = "typeSenseBand")]
        [QTMParameter(ArgumentName = "measMode", DefaultValue = "CONT", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Type of measure mode")]
        [QTMParameter(ArgumentName = "signalPower", DefaultValue = "-70", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "dBm", Description = "Output power from VSG")]
        [QTMParameter(ArgumentName = "resBW", DefaultValue = "1", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "Mhz", Description = "The resolution bandwidth")]
        [QTMParameter(ArgumentName = "span", DefaultValue = "10", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "Mhz", Description = "The span value")]
        [QTMParameter(ArgumentName = "hwTrigger", DefaultValue = "AUTO", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "The HW trigger style")]
        public bool WigigTester_ReadyToCW(double signalPower, SenseBandType typeSenseBand,
            double resBW, double span, RALNOZA.TILib.WiGigTester.WiGigHWTriggerStyle hwTrigger, RALNOZA.TILib.WiGigTester.MeasMode measMode)
        {
            keepNameFunction(); debugFunctions(DebugCode.SetKeepFirstTime);
           
                try
                {
                    // Sense tunes to the tone offset plus the centre of the chosen band, and
                    // source uses the opposite band. Example with RF band, tone 0.01, rf centre 60
                    // and if centre 15: sense is 60.01 and source is 15.01. Both values are
                    // treated as GHz by the calls below.
                    WiGigTesterProp.SenseCenterFreq = (DUTProperties.bbSendTone_FreqA + (typeSenseBand == SenseBandType.RF ? DUTProperties.rfCenterFreqGhz : DUTProperties.ifCenterFreqGhz));
                    WiGigTesterProp.SourceFreq = (DUTProperties.bbSendTone_FreqA + (typeSenseBand == SenseBandType.RF ? DUTProperties.ifCenterFreqGhz : DUTProperties.rfCenterFreqGhz));
                    // Every tester setting in this method sits inside this check, so a SourceType
                    // equal to the enum's zero value leaves the tester untouched and the method
                    // still returns true.
                    if (WiGigTesterProp.SourceType != 0)
                    {
                        WIGIGTestBox.VsgSetFreqLevel(WiGigTesterProp.SourceFreq, signalPower);
                        // The source port's ARB state is set to 0 before the VSG output is
                        // switched on.
                        WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:ARB:STATe " + WiGigTesterProp.SourcePort + " ,0");
                        WIGIGTestBox.VsgOnOff(true);
                        WIGIGTestBox.SetCenterFreq(WiGigTesterProp.SenseCenterFreq, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.GHz);
                        WIGIGTestBox.SetResBW(resBW, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                        WIGIGTestBox.SetFreqSpan(span, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);

                        WIGIGTestBox.SetHwTriggerStyle(hwTrigger);
                        WIGIGTestBox.SetMeasurementMode(measMode);

                        // Puts the marker on the spectrum peak so a later marker read returns the
                        // tone level.
                        WIGIGTestBox.SetMarker(RALNOZA.TILib.WiGigTester.WiGigAbsolutePosition.Peak, RALNOZA.TILib.WiGigTester.WiGigPositionOffset.Frequency, 10, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.GHz);
                    }

                }
                catch (Exception e) { QSPRConsole_writeLogAndErrorConsole(e.Message); debugFunctions(DebugCode.CatchFail); return false; }
                debugFunctions(DebugCode.GetTestTime);

            return true;
        }

        #region Calibration

        /*
         * Calibration
         * Test Point(7.29GHz	7.56GHz	7.83GHz	15.12GHz) for CHIP
         * Test the path effect between wigig Tester and RF Port and RF Port to wigig Tester
         * set VSG level with -20dBm
         */
        [QTMTest]
        [QTMParameter(ArgumentName = "FreqMeas", DefaultValue = "7290,7560,7830,15120", LowerLimit = " ", UpperLimit = " ", Description = "Output frequncy from VSG in Mhz", UnitOfMeasure = "Mhz")]
        [QTMParameter(ArgumentName = "typeSource", DefaultValue = "RF1", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "The band of frequency in source")]
        [QTMParameter(ArgumentName = "typeSense", DefaultValue = "IF1", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "The band of frequency in sense")]

        [QTMParameter(ArgumentName = "signalPower", DefaultValue = "-20", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "dBm", Description = "Output power from VSG")]
        [QTMParameter(ArgumentName = "resBW", DefaultValue = "1", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "Mhz", Description = "The resolution bandwidth")]
        [QTMParameter(ArgumentName = "span", DefaultValue = "10", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "Mhz", Description = "The span value")]
        [QTMParameter(ArgumentName = "hwTrigger", DefaultValue = "AUTO", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "The HW trigger style")]
        [QTMParameter(ArgumentName = "measMode", DefaultValue = "CONT", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Type of measure mode")]
        public bool WigigTester_CalibrationSetup(double[] FreqMeas, SenseSourceType typeSource, SenseSourceType typeSense,
            double signalPower, double resBW, double span, RALNOZA.TILib.WiGigTester.WiGigHWTriggerStyle hwTrigger, RALNOZA.TILib.WiGigTester.MeasMode measMode, out double[] loss)
        {
            keepNameFunction(); debugFunctions(DebugCode.SetKeepFirstTime);
            // Allocated before the try so the out array exists even when false is returned.
            // Frequencies not reached keep a loss of 0.
            loss = new double[FreqMeas.Length];
            string calString = "";
                try
                {
                    if (!Box11ad_SourceSense_Configuration(typeSource, typeSense)) return false;

                    // FreqMeas is in MHz while the VSG takes GHz, hence the /1000. An empty
                    // FreqMeas throws here, and the method returns false.
                    WIGIGTestBox.VsgSetFreqLevel(FreqMeas[0]/1000, signalPower);
                    WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:ARB:STATe " + WiGigTesterProp.SourcePort + " ,0");
                    WIGIGTestBox.SetResBW(resBW, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                    WIGIGTestBox.SetFreqSpan(span, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                    WIGIGTestBox.SetHwTriggerStyle(hwTrigger);

                    WIGIGTestBox.SetMeasurementMode(measMode);
                    WIGIGTestBox.VsgOnOff(true);
                    int nData = 0;
                    foreach (double freq in FreqMeas)
                    {
                        double item = freq;
                        WIGIGTestBox.VsgSetFreqLevel(item/1000, signalPower);
                        // The analyzer centre is stored and sent in MHz here, matching the unit
                        // passed on the next line.
                        WiGigTesterProp.SenseCenterFreq = item; WiGigTesterProp.SourceFreq = item;
                        WIGIGTestBox.SetCenterFreq(WiGigTesterProp.SenseCenterFreq, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                        WIGIGTestBox.SetAutoRange();
                        Thread.Sleep(250);
                        WIGIGTestBox.SetMarker(RALNOZA.TILib.WiGigTester.WiGigAbsolutePosition.Peak, RALNOZA.TILib.WiGigTester.WiGigPositionOffset.Frequency, 10, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.GHz);
                        // Loss is the generated power minus the measured peak, with the peak
                        // rounded to two decimals. Example: -20 dBm out and a marker of -27.346
                        // gives -27.35, so the loss is 7.35.
                        loss[nData] = signalPower - Math.Round(WIGIGTestBox.GetMarkerLevel(), 2);
                        // Each point is written with the same <Frequency> MHz tag format that
                        // WigigLoadCorrectionTable_And_SourceSenseConfiguration parses. The
                        // frequency is truncated to an int, and Delta is always 0.
                        calString += string.Format("<Data>\r\n\t<Frequency>{0}</Frequency>\r\n\t<Value>{1}</Value>\r\n\t<Delta>{2}</Delta>\r\n</Data>\r\n",
                                    (int)item, loss[nData], 0);
                        nData++;
                    }
                }
                catch (Exception e) { QSPRConsole_writeLogAndErrorConsole(e.Message); debugFunctions(DebugCode.CatchFail); return false; }
                debugFunctions(DebugCode.GetTestTime);
                // The collected XML is logged only when every point succeeded. On failure the
                // partial string is discarded.
                QSPRConsole_writeDebugOnly(calString);
                QSPRConsole_writeLogConsole(calString);

                return true;
           
        }

        #endregion Calibration

        #region
        /// <summary>
        /// to run all function
        /// </summary>
        /// <param name="wigigTester"></param>
        /// <returns></returns>
        private bool WiGig_PresetAndReayToWork(RALNOZA.TILib.WiGigTester.IWiGigTester wigigTester)
        {
            // Presets the tester passed in, then re-sends the port type and mask values stored by
            // Box11ad_SourceSense_Configuration, so that method must have run first. The preset
            // goes to the parameter, while the port commands go to the WIGIGTestBox field.
            try
            {
                wigigTester.Preset();
                if (WiGigTesterProp.SenseType != SenseSourceType.NONE)
                {
                    WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:TYPe {0},{1}\n", WiGigTesterProp.SensePort, WiGigTesterProp.SensePortType));
                    WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SENSe:PMASk {0}\n", WiGigTesterProp.SensePort));
                }
                if (WiGigTesterProp.SourceType != SenseSourceType.NONE)
                {
                    WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:TYPe {0},{1}\n", WiGigTesterProp.SourcePort, WiGigTesterProp.SourcePortType));
                    WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIGig:SOURce:PMASk {0}\n", WiGigTesterProp.SourcePort));
                }
            }
            catch (Exception)
            { throw; }

            return true;
        }

        /// <summary>
        /// to run all function
        /// </summary>
        /// <param name="runTest"></param>
        /// <returns></returns>
        public bool WigigTester_AccrodingTest(RALNOZA.TILib.WiGigTester.IWiGigTester wigigTester,
            string testName, bool runTest)
        {
            // When runTest is false, nothing is sent and the method reports success.
            if (runTest)
            {
                // Defaults: 1 MHz resolution bandwidth and 20 MHz span. An mcs of -999 marks "no
                // modulation", so the VSG stays unmodulated unless a case sets it. SourcePlayMode
                // is reset to 0 on every run.
                uint resbw = 1; double span = 20;
                double mcs = -999; WiGigTesterProp.SourcePlayMode = 0;
                RALNOZA.TILib.WiGigTester.MeasMode measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT;
                RALNOZA.TILib.WiGigTester.WiGigHWTriggerStyle hwTrigger = RALNOZA.TILib.WiGigTester.WiGigHWTriggerStyle.AUTO;

                try
                {
                    // Names not listed here keep the defaults and get no preset, but still go
                    // through the source and sense steps below.
                    switch (testName)
                    {
                        #region Initialize
                        case "Initialize":
                            // Initialize only presets; the source and sense steps below still run
                            // afterwards.
                            wigigTester.Preset(); break;

                        #endregion Initialize
                        #region Receiver RF
                        case "Antennas_connectivity":
                        case "Fast_Antennas_connectivity":
                        case "Rx_Measure_Antennas_Gain_Power_For_Sector":
                        case "Rx_Gain_Sector_Steps":
                            WiGig_PresetAndReayToWork(wigigTester);
                            span = 100; resbw = 2; measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;


                        case "Rx_G1_Single_Chain_EVM_Measurement":
                        case "Rx_G0_EVM_Pout_Measurement":
                            WiGig_PresetAndReayToWork(wigigTester);
                            // The MCS comes from WiGigTesterProp, which turns on the
                            // modulated-source branch below.
                            span = 2000; mcs = WiGigTesterProp.SourceModulationMCS;
                            measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;

                        case "Rx_Measure_antenna_Noise_Temperature":
                        case "Rx_G0_Lineup_Search":
                            WiGig_PresetAndReayToWork(wigigTester);
                            span = 2000; measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT;
                            break;
                        #endregion Receiver RF
                        #region Transmitter RF
                        case "BuildBestSector":
                        case "Rx_Measure_antenna_Gain_Power":
                            WiGig_PresetAndReayToWork(wigigTester);
                            span = 100; resbw = 3; measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;

                        case "Tx_Sector_EIRP":
                        case "Tx_Measure_Sector_EIRP":
                        case "Tx_Sector_EVM_Measurement":
                        case "Tx_Sector_Power_EVM_Measurement":
                        case "Rx_Sector_EVM_Measurement":
                        case "DUT_Sector_Classification_EVM_Pout":
                        case "Tx_System_Lineup":
                            WiGig_PresetAndReayToWork(wigigTester);
                            span = 2000; mcs = WiGigTesterProp.SourceModulationMCS;
                            measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;

                        case "Tx_System":
                            WiGig_PresetAndReayToWork(wigigTester);
                            span = 2000; mcs = WiGigTesterProp.SourceModulationMCS;
                            // Sets the time unit to microseconds and a dwell of 50 on the sense
                            // port, then switches to CSPAN mode instead of CONT.
                            WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                            WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}",
                                WiGigTesterProp.SensePort, 50));
                            measMode = RALNOZA.TILib.WiGigTester.MeasMode.CSPAN; break;

                        case "Tx_Sector_EIRP_High_Temperature":
                            // This case performs no preset, so the current port configuration is
                            // kept.
                            span = 20; resbw = 1; measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;
                        #endregion Transmitter RF
                        #region Calibration
                        case "WigigTester_ReadyToCW":
                            // No preset and no span change are made here; only the time unit and
                            // dwell are set, and the 20 MHz / 1 MHz defaults apply.
                            WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                            WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}",
                                WiGigTesterProp.SensePort, 50));
                            break;
                        #endregion Calibration

                        #region other
                        case "sample4":
                        case "sample5":
                        case "sample6":
                            span = 0.3; resbw = 1; measMode = RALNOZA.TILib.WiGigTester.MeasMode.CONT; break;
                            #endregion other
                    }

                    // The source step uses the frequency, power and output-on flag already stored
                    // in WiGigTesterProp, not values chosen by the switch.
                    if (WiGigTesterProp.SourceType != SenseSourceType.NONE)
                    {
                        WIGIGTestBox.VsgSetFreqLevel(WiGigTesterProp.SourceFreq, WiGigTesterProp.SourcePower);
                        WIGIGTestBox.manualSendCommand("QCOM:WIGig:SOURce:ARB:STATe " + WiGigTesterProp.SourcePort + " ,0");
                        // Only cases that set an MCS get modulation, play-mode enable, and the
                        // microsecond dwell settings; otherwise the source stays a plain tone.
                        if (mcs != -999)
                        {
                            // The stored MCS is converted to uint for the tester.
                            WIGIGTestBox.VsgSetModulation((uint)mcs);
                            WIGIGTestBox.VsgEnableWithoutReset(true, (uint)WiGigTesterProp.SourcePlayMode);
                            WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");
                            WIGIGTestBox.manualSendCommand(string.Format("QCOM:WIG:SENSe:DWELl {0},{1}",
                                WiGigTesterProp.SensePort, 50));
                        }
                        WIGIGTestBox.VsgOnOff(WiGigTesterProp.SourceOutputOn);
                    }
                    if (WiGigTesterProp.SenseType != SenseSourceType.NONE)
                    {
                        // Analyzer settings go to the tester passed in, with the centre frequency
                        // interpreted as GHz.
                        wigigTester.SetMeasurementMode(measMode);
                        wigigTester.SetCenterFreq(WiGigTesterProp.SenseCenterFreq, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.GHz);
                        wigigTester.SetResBW(resbw, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                        wigigTester.SetFreqSpan(span, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.MHz);
                        wigigTester.SetHwTriggerStyle(hwTrigger);
                        // The 300 ms wait comes before auto range and the peak marker, after the
                        // analyzer settings are applied. The marker takes no offset (the tester
                        // refuses any but the next peak).
                        Thread.Sleep(300);
                        wigigTester.SetAutoRange();
                        wigigTester.SetMarker(RALNOZA.TILib.WiGigTester.WiGigAbsolutePosition.Peak, RALNOZA.TILib.WiGigTester.WiGigPositionOffset.NONE, 10, RALNOZA.TILib.WiGigTester.WiGigFrequencyUnit.GHz);
                    }
                }
                catch (Exception e)
                { DebugMessage.Write("Error", e.Message); throw; }

                return true;
            }
            return true;
        }



        #endregion


        public bool WIGIGTestBox_Get_TxMeasureEvm(out double evm, out double maxEvm,
            out double minEvm, out double evmDataRate, out double avgTxPower)
        {
            // 999.99 is only the value before the first read, because every attempt overwrites all
            // outputs.
            evm = maxEvm = minEvm = evmDataRate = avgTxPower = 999.99;
            int i = 0;
            try
            {

                // Reads up to 5 times while EVM or average power exceeds 100, and stops at the
                // first read where both are at most 100. After 5 attempts the last values are
                // returned as they are. Example: a first read of 120 is retried; a second read of
                // 3.456 stops the loop and returns 3.46.
                do
                {
                    WIGIGTestBox.Get_TxMeasureEvm(out evm, out maxEvm, out minEvm, out evmDataRate, out avgTxPower);
                    i++;
                } while ((evm > 100 | avgTxPower > 100) & i < 5
                    );
            }
            catch (Exception)
            { throw; }
            // Results are rounded to two decimals, but evmDataRate is returned unrounded. The
            // method always returns true, and tester exceptions propagate.
            evm = Math.Round(evm, 2); maxEvm = Math.Round(maxEvm, 2);
            minEvm = Math.Round(minEvm, 2); avgTxPower = Math.Round(avgTxPower, 2);
            return true;
        }


        public bool WIGIGTestBox_Get_TxMeasureEvmAndIqDcOffset(out double evm, out double maxEvm,
            out double minEvm, out double evmDataRate, out double avgTxPower, out double IQdcOffset)
        {
            evm = maxEvm = minEvm = evmDataRate = avgTxPower = IQdcOffset = 999.99;
            int i = 0;
            try
            {

                // Unlike WIGIGTestBox_Get_TxMeasureEvm, only EVM above 100 triggers a retry;
                // average power is not checked. The limit is still 5 attempts.
                do
                {
                    WIGIGTestBox.Get_TxMeasureEvmAndIqDcOffset(out evm, out maxEvm, out minEvm, out evmDataRate, out avgTxPower, out IQdcOffset);
                    i++;
                } while (evm > 100 & i < 5
                    );
            }
            catch (Exception)
            { throw; }
            evm = Math.Round(evm, 2); maxEvm = Math.Round(maxEvm, 2);
            minEvm = Math.Round(minEvm, 2); avgTxPower = Math.Round(avgTxPower, 2);
            // The IQ DC offset is rounded to two decimals, like the EVM figures, while evmDataRate
            // stays unrounded.
            IQdcOffset = Math.Round(IQdcOffset, 2);
            return true;
        }

        public bool WIGIGTestBox_Get_TxMeasureEvmAndAll(out double evm, out double maxEvm,
             out double minEvm, out double evmDataRate, out double avgTxPower, out double IQdcOffset, out double SNR)
        {
            // SNR is not preset, because as an out parameter it is assigned by each read call. The
            // retry rule is the same as for the IQ DC offset variant.
            evm = maxEvm = minEvm = evmDataRate = avgTxPower = IQdcOffset =  999.99;
            int i = 0;
            try
            {

                do
                {
                    WIGIGTestBox.Get_TxMeasureEvmAndAll(out evm, out maxEvm, out minEvm, out evmDataRate, out avgTxPower, out IQdcOffset,out SNR);
                    i++;
                } while (evm > 100 & i < 5
                    );
            }
            catch (Exception)
            { throw; }
            evm = Math.Round(evm, 2); maxEvm = Math.Round(maxEvm, 2);
            minEvm = Math.Round(minEvm, 2); avgTxPower = Math.Round(avgTxPower, 2);
            IQdcOffset = Math.Round(IQdcOffset, 2);
            // SNR is rounded like the other figures, and evmDataRate again stays unrounded.
            SNR = Math.Round(SNR, 2);
            return true;
           
        }

        [QTMTest, QTMParameter(ArgumentName = "State file path", DefaultValue = @"D:\Users\Instrument\Documents\BB_Rx.state", Description = "path of relevant state file store on WigigTester")]

        public bool WigigTester_LoadState(string StatePath)
        {
            keepNameFunction(); debugFunctions(DebugCode.SetKeepFirstTime);
                try
                {
                    // The state file path is appended after a single space with no quoting. A
                    // failure is logged and the method returns false.
                    WIGIGTestBox.manualSendCommand("QCOM:WIGig:MMEM:LOAD:STAT " + StatePath);
                }
                catch (Exception e)
                {
                    QSPRConsole_writeLogAndErrorConsole(e.Message); debugFunctions(DebugCode.CatchFail); return false;
                }
                debugFunctions(DebugCode.GetTestTime);
                return true;
           
        }
    }
}
