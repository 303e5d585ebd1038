/*
 * Runs station RF path calibration and path-loss lookups through one static CalManager that every
 * instance and every static lookup method share. Each calibration test copies its parameter
 * properties into the manager with SetCalInfo and starts a run with PerformCAL or AssignPathLoss.
 * It then polls the calibrationDone flag, which the manager's CalDone event sets through
 * OnCalDone, and leaves early when the framework reports a stop or abort. The static GetPathLoss
 * overloads read a loss at a frequency from the file named in StationCalDataFileName, and add the
 * auxiliary file's loss when auxDataExist is set. The conversion methods move path-loss data
 * between comma- or tab-separated text files and XML cal data files, replacing any path with the
 * same name. Initialize gives the manager its instrument, path definition and band class files,
 * which SetCalInfo never sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALNOZA.CalManager;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.ResourceManager;
using QCCalManager = RALNOZA.CalManager;


namespace RALNOZA.TestResource
{
    /// <summary>
    /// Per-run parameters live in instance fields exposed as QTM parameter properties. The
    /// CalManager and both cal data file names are static, so every instance and every static
    /// lookup reads and changes the same manager state, including its CalFileName.
    /// </summary>
    public class QTAStationCalMgr
    {
        #region Internal Members
        /// <summary>
        /// Only OnCalDone sets this flag. It is reset to false before each PerformCAL or
        /// AssignPathLoss, so the wait loops react to the end of the current run and not a previous
        /// one.
        /// </summary>
        private bool calibrationDone;           // flag to indicate calibration done
        /// <summary>
        /// Holds the text of the last CalDone event. The wait loops treat a message containing
        /// "Error" (case-sensitive) as a failed calibration and anything else as success.
        /// </summary>
        private string calibrationDoneMsg;      // cal done message
        /// <summary>
        /// The constructor, SetStationCalDataFileName and the static lookups each create this
        /// instance when it is null. The static lookups overwrite its CalFileName before reading,
        /// because other methods leave it pointing at whatever file they used last.
        /// </summary>
        private static QCCalManager.CalManager calManager;   // cal manager instance
        /// <summary>
        /// This flag decides whether GetPathLoss adds the auxiliary file's loss. Only the
        /// AuxCalDataFileName setter sets it, to whether the file exists at the time of
        /// assignment.
        /// </summary>
        private static bool auxDataExist = false;

        #endregion

        #region static members
        /// <summary>
        /// Every static path-loss lookup reads this name, and CalDataFileName sets it. Because it
        /// is static, the last value assigned through any instance applies to all of them.
        /// </summary>
        public static string StationCalDataFileName;
        /// <summary>
        /// AuxStationCalTest also writes to this file: it copies the Cal_Cable path into it before
        /// calibrating an auxiliary path.
        /// </summary>
        public static string StationAuxCalDataFileName;
        #endregion

        #region QTM Calibration Parameter
        //Parameter for CalPath
        private QTAStationCalPath calPath;
        /// <summary>
        /// The selected auxiliary path. AuxStationCalTest and the aux additional-loss and
        /// instruction methods use it with the file in AuxCalDataFileName.
        /// </summary>
        private QTAAuxCalPath auxCalPath;
        /// <summary>
        /// The path whose loss InputAdditionalLoss assigns; no other method reads it.
        /// </summary>
        private QTAAdditionalLossPath addLossPath;
        /// <summary>
        /// SetCalInfo passes this string unchanged to the manager's SSSFreq.
        /// </summary>
        private string sssFreq;                             // SSS value to sweep for calibration
        // Global
        private string insConfigFileName;                   // name for instrument configuration file
        /// <summary>
        /// Initialize checks that this file and the instrument config file exist, and returns false
        /// before InitInstrumentConfigFile if either is missing.
        /// </summary>
        private string pathDefConfigFileName;               // name of path definition configuration file
        /// <summary>
        /// Unlike the two file names above, this one reaches the manager without an existence
        /// check.
        /// </summary>
        private string bandClassListFileName;               // name of band class list file
        // Station Calibration Test
        private double additionalLoss;                      // first loss value to be assigned to the path
        /// <summary>
        /// This flag and the ones after it reach the manager only through SetCalInfo. A change
        /// therefore takes effect on the next calibration test, not on a run already started.
        /// </summary>
        private bool writeLossData;                         // write path loss data to system
        private bool validatePathLossData;                  // validate path loss data
        private bool clearDataFile;                         // delete data file w/ previously collected cal
        private bool clearPathFromFile;
        // GetLossValue
        private double lossFreq;                            // frequency value
        /// <summary>
        /// SetCalInfo converts this with ToString and passes it as the manager's BandClass.
        /// </summary>
        private QTABandClassOption bandClass;               // Band Class
         /// <summary>
         /// The CSV file the record and convert methods read or write. RecordCalAntennaGainFromFile
         /// overwrites it with calAntGainFileName.
         /// </summary>
         private string pathLossFileName;
        private string calAntGainFileName;
        private string calFactorFileName;
        /// <summary>
        /// The XML cal data file that the CSV export reads and that the CSV and Howland imports
        /// merge into and save.
        /// </summary>
        private string rfCalDataFileName;
        /// <summary>
        /// Applied with SetSystemType only when StationCalTest's cal power meter is a call box.
        /// </summary>
        private PMCallBoxSystemType sysType;
        #endregion

        #region QTM Calibration Test Functions
        /// <summary>
        /// Checks that the station file exists before touching the manager, so a missing file
        /// returns false and leaves the manager's CalFileName unchanged. The auxiliary flag is only
        /// reported here, not recomputed, so it reflects whether the file existed when
        /// AuxCalDataFileName was last set.
        /// </summary>
        [QTMTest]
        public bool SetStationCalDataFileName()
        {
            try
            {
                QTALogMgr.LogHeader("SetStationCalDataFileName");

                QTALogMgr.Log("CalDataFileName:" + CalDataFileName);
                if (!System.IO.File.Exists(CalDataFileName))
                    throw new System.IO.FileNotFoundException("File not exist:" + CalDataFileName);

                if(auxDataExist)
                    QTALogMgr.Log("Auxilary CalDataFileName:" + AuxCalDataFileName);
                else
                    QTALogMgr.Log("No valid auxiliary CalDataFileName assigned.");

                // The shared manager is created only when none exists yet, so settings made on
                // it, such as those from Initialize, and its event handlers are kept.
                if (calManager == null)
                    calManager = new RALNOZA.CalManager.CalManager();
                if (calManager == null)
                    throw new System.IO.InvalidDataException("Fail to create CalManager.");
                // Only the manager's file name is set here. The static lookups also reassign
                // StationCalDataFileName on every call.
                calManager.CalFileName = CalDataFileName;

                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Fail to set filename: " + e.Message + "(" + e.Source + ")");
                return false;
            }
        }

        /// <summary>
        /// Reads the loss of an additional-loss path at freq from the station file only. Unlike
        /// GetPathLoss, it never adds auxiliary data, and it discards the delta the lookup returns.
        /// </summary>
        public static double GetAdditionalPathLoss(QTAAdditionalLossPath lossPath, double freq)
        {
            if(calManager == null)
                calManager = new QCCalManager.CalManager();
            // Reassigned on each call because other methods may have left CalFileName on a
            // different file, such as the auxiliary one.
            calManager.CalFileName = StationCalDataFileName;
            double delta;
            double result = calManager.GetLossValue(lossPath.ToString(), freq, out delta);
            return result;
        }

        /// <summary>
        /// The enum member's name is the path name looked up in the cal file.
        /// </summary>
        public static double GetPathLoss(QTAStationCalPath calPath, double freq)
        {
            double result = GetPathLoss(calPath.ToString(), freq);
            return result;
        }

        /// <summary>
        /// Adds the antenna path's loss to the named path's loss at the same frequency. Both go
        /// through GetPathLoss, so each part may include auxiliary loss. For example, 2.5 dB on the
        /// path and 30.0 dB on the antenna path return 32.5 dB.
        /// </summary>
        public static double GetRadiatedPathLoss(string calPathName, QTACalAntennaPath calAntPath, double freq)
        {
            double result = GetPathLoss(calPathName, freq);
            double antennaLoss = GetPathLoss(calAntPath.ToString(), freq);
            result += antennaLoss;
            return result;
        }

        //for simplicity, because ccm always subtract the val from lookup file, here we don't need the complicate one
        public static double GetPathLoss(string pathName, double freq)
        {
            double delta;
            // The delta output is dropped; only the possibly summed loss is returned.
            double result = GetPathLoss(pathName, freq, out delta);
            return result;
        }

        /// <summary>
        /// Reads one path from any named file, without the auxiliary addition. Pathloss is set to
        /// -999 first, so if the lookup throws, the caller's out variable still holds -999. The
        /// manager's CalFileName is left on CalibrationFileName afterwards.
        /// </summary>
        [QTMTest]
        public void GetPathLossFromXMLFile(string CalibrationFileName, string PathName, double FrequencyMHz, out double Pathloss)
        {
            Pathloss = -999;
            calManager.CalFileName = CalibrationFileName;
            double delta;
            Pathloss = calManager.GetLossValue(PathName, FrequencyMHz, out delta);
        }

        /// <summary>
        /// Looks up the main path in the station file. When auxDataExist is set and the manager
        /// maps the path to an auxiliary path name, it adds that path's loss and delta from the
        /// auxiliary file. Example: main 3.2 dB with delta 0.1, plus aux 1.1 dB with delta 0.2,
        /// returns 4.3 dB with delta 0.3.
        /// </summary>
        public static double GetPathLoss(string pathName, double freq, out double delta)
        {
            if (calManager == null)
                calManager = new QCCalManager.CalManager();
            calManager.CalFileName = StationCalDataFileName;
            double result = calManager.GetLossValue(pathName, freq, out delta);

            if(auxDataExist)
            {
                // An empty name means the path has no auxiliary counterpart, so the main result
                // and delta are returned unchanged.
                string auxPathName = calManager.GetAuxPathLossPathName(pathName);
                if(auxPathName.Length > 0)
                {
                    // After this call CalFileName still points at the auxiliary file. Each static
                    // lookup resets it to the station file on entry.
                    calManager.CalFileName = StationAuxCalDataFileName;
                    double auxDelta;
                    double auxCalResult = calManager.GetLossValue(auxPathName, freq, out auxDelta);
                    result += auxCalResult; // note: compensation from main path
                    delta = delta + auxDelta; // note: compensation from main path
                }
            }

            return result;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public QTAStationCalMgr()
        {
            // Reuses the shared manager if one exists, then subscribes this instance's handlers to
            // it. The handlers are added on every construction, so with several instances each
            // instance's OnCalDone runs on every CalDone event and sets that instance's own flag.
            if (calManager == null)
                calManager = new RALNOZA.CalManager.CalManager();

            if (calManager == null)
                throw new System.IO.InvalidDataException("Fail to create CalManager.");

            calManager.PrintMessageEvent += iterator_OnIteration;
            calManager.CheckStepSizeDiff += stepSizeCheck;
            // OnCalDone is the only thing that ends the wait loops with success. Without this
            // subscription they would keep polling until a stop or abort arrives.
            calManager.CalDone += OnCalDone;
        }

        /// <summary>
        /// Custom Calibration for Power Meter
        /// </summary>
        /// <param name="PMResourceID">PM to be calibrated</param>
        /// <returns>True or False</returns>
        [QTMTest]
        public bool CalPowerMeter(string PMResourceID)
        {
            // A failure is logged at debug level and returned as false rather than rethrown.
            try
            {
                calManager.CalPowerMeter(PMResourceID);
                return true;
            }
            catch (System.Exception err)
            {
                QTALogMgr.Debug("Fail to Cal the Power Meter:" + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Assign Additional Loss to a Calibration Path
        /// </summary>
        /// <param name="lossValue">Additional Path Loss</param>
        /// <returns>True or False</returns>
        [QTMTest]
        public bool InputAdditionalLoss(double lossValue)
        {
            try
            {
                QTALogMgr.LogHeader("Assign Additional Path Loss");
                QTALogMgr.Debug("Calibration Path " + CalPath.ToString());

                // Points the manager at the additional-loss path and the station file, and copies
                // the run flags, before the assignment starts.
                SetCalInfo(AddLossPath.ToString(), StationCalDataFileName);
                // The manager's AdditionalLoss comes from the AdditionalLoss parameter property.
                // The lossValue argument is the value AssignPathLoss writes to the path.
                calManager.AdditionalLoss = additionalLoss;

                // Reset before starting, so a completion left over from an earlier run does not
                // end this wait at once.
                calibrationDone = false;

                // calibrate path
                calManager.AssignPathLoss(lossValue);

                // wait until calibration is finished (or deemed necessary to exit)
                while (!(QTMInfo.CheckForAnyStopAbortMsg))
                {
                    // The loop polls without sleeping until OnCalDone sets the flag or the
                    // framework reports a stop or abort. A message containing "Error" returns
                    // false at once; any other completion message breaks out with success.
                    if (calibrationDone)
                    {
                        if (calibrationDoneMsg.Contains("Error"))
                        {
                            QTALogMgr.Debug("Calibration Error");
                            return false;
                        }
                        else
                        {
                            QTALogMgr.Debug("Calibration Successful");
                            break;
                        }
                    }
                }

                // Execution reaches here after a break, which means success, or because a stop or
                // abort is pending. In the second case the pending stop is passed to the manager
                // through AbortMessage and the test returns false.
                if (calibrationDone)   // normal exit
                    return true;
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    calManager.AbortMessage = true;
                else
                    calManager.AbortMessage = false;
                return false;  // other abnormal exit
            }
            catch (System.Exception err)
            {
                QTALogMgr.Debug("Test Failed:" + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Configures the cal signal generator, and then either a power meter or a spectrum
        /// analyzer depending on the path's cal instrument type, before PerformCAL starts. It then
        /// waits for CalDone in the same way as the other calibration tests.
        /// </summary>
        [QTMTest]
        public bool StationCalTest()
        {
            try
            {
                QTALogMgr.LogHeader("Station Calibration");
                QTALogMgr.Debug("Calibration Path " + CalPath.ToString());

                // Sets the path and the station file on the manager first, before any instrument
                // is configured.
                SetCalInfo(CalPath.ToString(), StationCalDataFileName);

                calibrationDone = false;

                // Setup SG first:
                string calSigGenID = calManager.GetCalSigGenID(CalPath.ToString());
                // A null or empty ID ends the test through the catch before any instrument has
                // been touched.
                if ((calSigGenID == null) || (calSigGenID.Length == 0))
                    throw new System.IO.InvalidDataException("Fail to get cal SigGen resource ID.");
                else
                {
                    ISignalGenerator calSG =
                        ResourceManager.GetAnInstrument(calSigGenID, this) as ISignalGenerator;
                    if (calSG == null)
                        throw new System.IO.InvalidDataException("Fail to get cal SigGen handle.");
                    calSG.SetModulationType(SGModulationType.NONE);
                    calManager.ResetSG = false;
                    ISignalGenerator_CallBox cbBox = calSG as ISignalGenerator_CallBox;
                    if (cbBox != null)
                    {
                        // The connector configuration is chosen from the path name. Names
                        // containing "CBMain_" or "Jammer1_", or CB_PM, use CICO. Names containing
                        // "CBAux_" or "Jammer2_", or GPS_GPSRX, use CIAO. Any other path on a
                        // call-box generator throws. For example, CBMain_TX0 contains "CBMain_"
                        // and gets CICO. A generator that is not a call box skips this step.
                        if (CalPath.ToString().Contains("CBMain_") || CalPath.ToString().Contains("Jammer1_") || CalPath == QTAStationCalPath.CB_PM)
                            cbBox.SetConnectorConfiguration(RALNOZA.TILib.SignalGenerator.ConnectionConfiguration.CICO);
                        else if (CalPath.ToString().Contains("CBAux_") || CalPath.ToString().Contains("Jammer2_") || CalPath == QTAStationCalPath.GPS_GPSRX)
                            cbBox.SetConnectorConfiguration(RALNOZA.TILib.SignalGenerator.ConnectionConfiguration.CIAO);
                        else
                            throw new System.Exception("Unsupported callbox path:" + CalPath.ToString());
                        cbBox.DisableInOutCorrection();
                    }
                }

                // The type string is upper-cased and tested with Contains, PM first. A type
                // containing both "PM" and "SA" is therefore handled as a power meter. A type
                // containing neither skips measurement setup, but PerformCAL still runs.
                string calInstrument = calManager.GetCalInstrumentType(CalPath.ToString()).ToUpper();

                if (calInstrument.Contains("PM"))
                {
                    string calPwrMeterID = calManager.GetCalPwrMeterID(CalPath.ToString());
                    if ((calPwrMeterID == null) || (calPwrMeterID.Length == 0))
                        throw new System.IO.InvalidDataException("Fail to get cal power meter resource ID.");
                    else
                    {
                        IPowerMeter calPM =
                            ResourceManager.GetAnInstrument(calPwrMeterID, this) as IPowerMeter;
                        if (calPM == null)
                            throw new System.IO.InvalidDataException("Fail to get cal PM handle.");
                        // Every cal power meter gets manual averaging with an argument of 10, and
                        // the manager gets a reading delay of 500. The call-box branch below adds
                        // the system type, disabled correction and an input level.
                        calPM.EnableManualAverageMode(10);
                        calManager.TimeDelayInReading = 500;

                        IPowerMeter_CallBox pmBox = calPM as IPowerMeter_CallBox;
                        if (pmBox != null)
                        {
                            pmBox.SetSystemType(CallBoxStandardToUse);
                            pmBox.DisableInOutCorrection();
                            // The meter's input level is set to the level the manager reports for
                            // the cal generator on this path.
                            double calSigGenLvl = calManager.GetCalSigGenLvl(CalPath.ToString());
                            pmBox.SetInputLevel(calSigGenLvl);
                        }
                           // MAP sensor mode is set on every power meter, whether or not it is a
                           // call box.
                           calPM.SetSensorMode(PMSensorMode.MAP);
                    }
                }
                else if (calInstrument.Contains("SA"))
                {
                    string calSpecAnID = calManager.GetCalSpecAnID(CalPath.ToString());
                    if ((calSpecAnID == null) || (calSpecAnID.Length == 0))
                        throw new System.IO.InvalidDataException("Fail to get cal spectrum analyzer resource ID.");
                    else
                    {
                        ISpectrumAnalyzer calSA =
                            ResourceManager.GetAnInstrument(calSpecAnID, this) as ISpectrumAnalyzer;
                        if (calSA == null)
                            throw new System.IO.InvalidDataException("Fail to get cal SA handle.");

                        // Reset and SA mode come first. The span, bandwidth and averaging settings
                        // follow after the call-box connector choice.
                        calSA.Reset();
                        calSA.SetIntoSAMode();

                        ISpectrumAnalyzer_CallBox saBox = calSA as ISpectrumAnalyzer_CallBox;
                        if (saBox != null)
                        {
                            // A call-box analyzer accepts only CBMain_TX0 and TX0_SA through
                            // TX7_SA, all with CICO; any other path throws before PerformCAL.
                            switch (CalPath)
                            {
                                case QTAStationCalPath.CBMain_TX0:
                                case QTAStationCalPath.TX0_SA:
                                case QTAStationCalPath.TX1_SA:
                                case QTAStationCalPath.TX2_SA:
                                case QTAStationCalPath.TX3_SA:
                                case QTAStationCalPath.TX4_SA:
                                case QTAStationCalPath.TX5_SA:
                                case QTAStationCalPath.TX6_SA:
                                case QTAStationCalPath.TX7_SA:
                                    saBox.SetConnectorConfiguration(RALNOZA.TILib.SpectrumAnalyzer.ConnectionConfiguration.CICO);
                                    break;
                                default:
                                    throw new System.Exception("Unsupported callbox path:" + CalPath.ToString());
                            }
                            saBox.DisableInOutCorrection();
                        }

                        // Common analyzer setup: a 5 MHz span, automatic resolution and video
                        // bandwidths, RMS averaging with a count of 20, and continuous sweep.
                        calSA.SetFreqSpan(5, SAFrequencyUnit.MHZ);
                        calSA.SetResBWAuto();
                        calSA.SetVidBWAuto();
                        calSA.SetAverageType(SAAverageType.RMS);
                        calSA.SetNumAverage(20);
                        calSA.EnableAveraging(true);
                        calSA.SetContinuousSweep();
                    }
                }

                // calibrate path
                calManager.PerformCAL();

                // wait until calibration is finished (or deemed necessary to exit from attention, timeout, etc.)
                while (!(QTMInfo.CheckForAnyStopAbortMsg))
                {
                    // Same polling wait as InputAdditionalLoss. It succeeds on a completion
                    // message without "Error", fails on one with it, and fails after a stop or
                    // abort.
                    if (calibrationDone)
                    {
                        if (calibrationDoneMsg.Contains("Error"))
                        {
                            QTALogMgr.Debug("Calibration Error");
                            return false;
                        }
                        else
                        {
                            QTALogMgr.Debug("Calibration Successful");
                            break;
                        }
                    }
                }

                if (calibrationDone)   // normal exit
                    return true;
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    calManager.AbortMessage = true;
                else
                    calManager.AbortMessage = false;
                return false;  // other abnormal exit
            }
            catch (System.Exception err)
            {
                QTALogMgr.Debug("Test Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "CalPathGeneric", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Calibration path name", DefaultValue = "Calibration Path Name", IOType = ParameterIOType.Input)]
        public bool StationCalTestGeneric(string CalPathGeneric)
        {
            // Calibrates any path named by a free string, with no instrument setup. The generator
            // and measurement instruments keep whatever state they already have.
            try
            {
                QTALogMgr.LogHeader("Station Calibration");
                QTALogMgr.Debug("Calibration Path " + CalPathGeneric.ToString());

                SetCalInfo(CalPathGeneric, StationCalDataFileName);
                calibrationDone = false;

                calManager.PerformCAL();

                // wait until calibration is finished (or deemed necessary to exit from attention, timeout, etc.)
                while (!(QTMInfo.CheckForAnyStopAbortMsg))
                {
                    if (calibrationDone)
                    {
                        if (calibrationDoneMsg.Contains("Error"))
                        {
                            QTALogMgr.Debug("Calibration Error");
                            return false;
                        }
                        else
                        {
                            QTALogMgr.Debug("Calibration Successful");
                            break;
                        }
                    }
                }

                if (calibrationDone)   // normal exit
                    return true;
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    calManager.AbortMessage = true;
                else
                    calManager.AbortMessage = false;
                return false;  // other abnormal exit
            }
            catch (System.Exception err)
            {
                QTALogMgr.Debug("Test Failed:" + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Auxiliary Station Calibration Test
        /// </summary>
        /// <returns>True or False</returns>
        [QTMTest]
        public bool AuxStationCalTest()
        {
            try
            {
                QTALogMgr.LogHeader("Station Calibration on Auxiliary Path");
                QTALogMgr.Debug("Calibration Path " + auxCalPath.ToString());

                // always copy cal_cable loss value from primary to aux cal data file
                copyAPathLossBetweenFiles(StationCalDataFileName, AuxCalDataFileName, QTAStationCalPath.Cal_Cable.ToString());

                // The copy happens before SetCalInfo, so the aux file already holds the Cal_Cable
                // path when PerformCAL runs. If the station file or its Cal_Cable path is missing,
                // the copy throws and the test returns false without calibrating.
                SetCalInfo(AuxCalPath.ToString(), AuxCalDataFileName);
                calibrationDone = false;

                // calibrate path
                calManager.PerformCAL();

                // wait until calibration is finished (or deemed necessary to exit from attention, timeout, etc.)
                while (!(QTMInfo.CheckForAnyStopAbortMsg))
                {
                    if (calibrationDone)
                    {
                        if (calibrationDoneMsg.Contains("Error"))
                        {
                            QTALogMgr.Debug("Calibration Error");
                            return false;
                        }
                        else
                        {
                            QTALogMgr.Debug("Calibration Successful");
                            break;
                        }
                    }
                }

                if (calibrationDone)   // normal exit
                    return true;
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    calManager.AbortMessage = true;
                else
                    calManager.AbortMessage = false;
                return false;  // other abnormal exit
            }
            catch (System.Exception err)
            {
                QTALogMgr.Debug("Test Failed:" + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads CalPath's additional loss from the station file and also stores it in the
        /// additionalLoss field. Later SetAdditionalLoss calls, SetCalInfo runs and CSV conversions
        /// use this value until the parameter is set again.
        /// </summary>
        [QTMTest]
        public double GetAdditionalLoss()
        {
            calManager.CalFileName = StationCalDataFileName;
            additionalLoss = calManager.GetAdditionalLoss(CalPath.ToString());
            return additionalLoss;
        }

        [QTMTest]
        public bool GetInstructions()
        {
            // Shows each instruction string in its own modal message box, one after another, so
            // the test blocks until the operator closes each one. An empty array shows nothing and
            // still returns true. CalFileName is not changed.
            try
            {
                calManager.PathName = CalPath.ToString();
                string[] instructions = calManager.GetNumOfInstructions();
                foreach (string ins in instructions)
                    System.Windows.Forms.MessageBox.Show(ins, "Instructions");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("GetInstructions() Failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }

        }

        [QTMTest]
        [QTMParameter(ArgumentName = "CalPathGeneric", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, Description = "Calibration path name", DefaultValue = "Calibration Path Name", IOType = ParameterIOType.Input)]
        public bool GetInstructionsGeneric(string CalPathGeneric)
        {
            // Same as GetInstructions, but the path name comes from the free-form argument instead
            // of CalPath.
            try
            {
                calManager.PathName = CalPathGeneric.ToString();
                string[] instructions = calManager.GetNumOfInstructions();
                foreach (string ins in instructions)
                    System.Windows.Forms.MessageBox.Show(ins, "Instructions");
                return true;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("GetInstructionsGeneric() Failed: " + e.Message + "(" + e.Source + ")");
                return false;
            }

        }

        [QTMTest]
        public double GetAuxPathAdditionalLoss()
        {
            // The value goes into a local variable, so unlike GetAdditionalLoss this leaves the
            // additionalLoss field unchanged.
            calManager.CalFileName = AuxCalDataFileName;
            double additionalLoss = calManager.GetAdditionalLoss(AuxCalPath.ToString());
            return additionalLoss;
        }


        /// <summary>
        /// Show Instructions on a Pop-up Window from the Auxiliary Cal Path 
        /// </summary>
        [QTMTest]
        public void GetAuxPathInstructions()
        {
            // There is no try/catch here, so any exception from the manager goes to the caller.
            calManager.PathName = AuxCalPath.ToString();
            string[] instructions = calManager.GetNumOfInstructions();
            foreach (string ins in instructions)
                System.Windows.Forms.MessageBox.Show(ins, "Instructions");
        }

        /// <summary>
        /// copy the path loss data from source data file to target data file
        /// </summary>
        /// <param name="sourceDataFile">full file name of source</param>
        /// <param name="targetDataFile">full file name of target</param>
        /// <param name="pathName">path name</param>
        private void copyAPathLossBetweenFiles(string sourceDataFile, string targetDataFile, string pathName)
        {
            // Loading and saving go through calManager.cd, so it is created here when null.
            if (calManager.cd == null)
                calManager.cd = new CalData();

            // load the source calibration data
            PathList targetCalData;
            // The variable named targetCalData holds the source file's data. The source must
            // exist. A missing target starts from an empty PathList and is created on save.
            if (System.IO.File.Exists(sourceDataFile))
                targetCalData = calManager.cd.loadCalData(sourceDataFile, "QTA");
            else
                throw new System.IO.FileNotFoundException("Cannot find source file:" + sourceDataFile);

            PathList oldCalData;
            if (System.IO.File.Exists(targetDataFile)) //add so if not existing create path list.)
                oldCalData = calManager.cd.loadCalData(targetDataFile, "QTA");
            else
                oldCalData = new PathList();

            bool foundPath = false;

            int i;

            // remove the old path data first
            for (i = 0; i < oldCalData.XmlPath.Count; i++)
                if (oldCalData.XmlPath[i].NAME == pathName)
                    oldCalData.XmlPath.RemoveAt(i);

            // find the new path data
            for (i = 0; i < targetCalData.XmlPath.Count; ++i)
            {
                // Only the first source entry whose name matches exactly (case-sensitive) is
                // added.
                if (targetCalData.XmlPath[i].NAME == pathName)
                {
                    // add into the old path list
                    oldCalData.XmlPath.Add(targetCalData.XmlPath[i]);        // path loss
                    foundPath = true;
                    break;
                }
            }
            // The throw comes before saveCalData, so the target file on disk is unchanged when the
            // path is missing from the source; only the in-memory removal is discarded.
            if (!foundPath)
                throw new System.IO.InvalidDataException("Cannot find path " + pathName + " in " + sourceDataFile);

            // save the data
            calManager.cd.saveCalData(targetDataFile, oldCalData, "QTA");
        }

        #endregion  

        #region QTM Conversion Functions

         /// <summary>
        /// Initialization Function
        /// </summary>
        /// <param name="IgnoreStepSizeMerge">Boolean to determine whether to merge calibration data with different step size</param>
        /// <returns>True or False</returns>
        [QTMTest]
        [QTMParameter(ArgumentName = "IgnoreStepSizeMerge", DisplayHint = DisplayHints.NORMAL, Description = "If this parameters is true, it will not confirm with user to merge calibration data with different step size", DefaultValue = "True", IOType = ParameterIOType.Input)]
        public bool Initialize(bool IgnoreStepSizeMerge)
        {
            // Gives the manager its configuration in this order: the instrument config and path
            // definition files, each required to exist; the band class list; the merge option; and
            // finally InitInstrumentConfigFile, which runs only after all of these are set. A
            // missing file throws SystemException, which is logged and returned as false.
            try
            {
                QTALogMgr.LogHeader("Initialization");

                QTALogMgr.Debug("Initializing...");

                if (!System.IO.File.Exists(insConfigFileName))
                    throw new System.SystemException(string.Format("Failed to find instrument config file on PC at {0}", insConfigFileName));
                calManager.InstrumentConfigFile = insConfigFileName;

                if (!System.IO.File.Exists(pathDefConfigFileName))
                    throw new System.SystemException(string.Format("Failed to find path definition file on PC at {0}", pathDefConfigFileName));
                calManager.PathDefFileName = pathDefConfigFileName;
                calManager.BandClassListFile = bandClassListFileName;

                // According to the parameter's description, true skips the step-size merge
                // confirmation that stepSizeCheck otherwise shows.
                calManager.IgnoreStepSizeDataMerge = IgnoreStepSizeMerge;
                calManager.InitInstrumentConfigFile();

                QTALogMgr.Log("Done");
                return true;
            }
            catch (System.Exception err)
            {
                QTALogMgr.Error("Test Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        public bool SetAuxPathAdditionalLoss( )
        {
            // Writes the additionalLoss field to the aux path in the aux file;
            // GetAuxPathAdditionalLoss reads it back.
            try
            {
                calManager.CalFileName = AuxCalDataFileName;
                calManager.setAdditionalLoss(AuxCalPath.ToString(), additionalLoss);
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Error("Error :" + err.Message);
                return false;
            }
        }

        [QTMTest]
        public bool SetAdditionalLoss()
        {
            // Writes the additionalLoss field to CalPath in the station file. Right after
            // GetAdditionalLoss, this writes back the value just read unless the parameter changed
            // in between.
            try
            {
                calManager.CalFileName = StationCalDataFileName;
                calManager.setAdditionalLoss(CalPath.ToString(), additionalLoss);
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Error("Error :" + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Record Cal Path Loss to a CSV File
        /// </summary>
        /// <param name="calPath">Cal Path to Convert</param>
        /// <returns>True or False</returns>
        [QTMTest]        
        public bool RecordPathLossToFileEnum(QTAStationCalPath calPath)
        {
            // Exports one path from the CallTest RF cal XML file to the CSV in PathLossFileName;
            // the enum member's name is the path name.
            try
            {
                recordPathLossToCSVFile(calPath.ToString(), CallTestRFCalDataFileName, PathLossFileName);
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("RecordPathLossToFileEnum Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        public bool RecordPathLossToFile(string pathName)
        {
            // Same export as RecordPathLossToFileEnum, with a free-form path name.
            try
            {
                recordPathLossToCSVFile(pathName, CallTestRFCalDataFileName, PathLossFileName);
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("RecordPathLossToFile Failed:" + err.Message);
                return false;
            }
        }

        /// <param name="calDataFileName">existing XML Data</param>
        /// <param name="lossFileName">CSV</param>
        private void recordPathLossToCSVFile(string pathName, string calDataFileName, string lossFileName)
        {
            if (calManager.cd == null) //add to define cd whether null
                calManager.cd = new CalData();

            if (System.IO.File.Exists(calDataFileName))
            {
                // load the cal data file
                PathList calData = calManager.cd.loadCalData(calDataFileName, "QTA");

                // search the pathloss data by path name
                bool foundPath = false;
                DataList pathLossData = null;
                for (int i = 0; i < calData.XmlPath.Count; i++)
                {
                    // Names match case-insensitively, so cal_cable finds CAL_CABLE; the first
                    // match wins.
                    if (calData.XmlPath[i].NAME.ToUpper() == pathName.ToUpper())
                    {
                        foundPath = true;
                        pathLossData = calData.XmlPath[i].DList;
                        break;
                    }
                }
                if (!foundPath)
                    throw new System.IO.FileNotFoundException("Could not find path(" + pathName + ") in " + calDataFileName);

                // save the pathloss data in CSV format
                System.IO.StreamWriter writer = new System.IO.StreamWriter(lossFileName, false);
                // Writes one freq,loss line per data point and overwrites any existing file, since
                // append is false. For example, a point at frequency 824 with loss 1.25 becomes
                // "824,1.25", formatted with the current culture.
                foreach (Data aData in pathLossData.Data)
                    writer.WriteLine(string.Format("{0},{1}", aData.Frequency, aData.LossValue));
                writer.Close();
            }
            else
            {
               // A missing XML file raises FileNotFoundException; both public wrappers catch it
               // and return false.
               throw new System.IO.FileNotFoundException("RFCal Data File is required:" + calDataFileName);
            }
        }

        [QTMTest]
        public bool RecordPathLossFromFile(string pathName, int pathID)
        {
            // Builds one Path from a comma-separated file and stores it in the CallTest RF cal XML
            // file, replacing an entry with the same name. Its additional loss is fixed at 0,
            // unlike the two Convert methods below, which use the additionalLoss field.
            try
            {
                if (!System.IO.File.Exists(PathLossFileName))
                    throw new System.IO.FileNotFoundException("Unable to find path loss File:" + PathLossFileName);

                string[] lines = System.IO.File.ReadAllLines(PathLossFileName);
                int numOfLines = lines.GetLength(0);
                DataList dataList = new DataList();
                // Sized for one point per line. Skipped rows leave null slots, which are filtered
                // out afterwards.
                Data[] dataArray = new Data[numOfLines];

                int j = 0;
                for (int i = 0; i < numOfLines; ++i)
                {
                    string[] val = lines[i].Split(',');
                    if (val.GetLength(0) >= 2)
                    {
                        double freq;
                        double pathloss;
                        try
                        {
                            freq = Convert.ToDouble(val[0]);
                            pathloss = Convert.ToDouble(val[1]);
                        }
                        catch(Exception)
                        {
                            continue;
                        }

                        dataArray[j] = new Data();
                        dataArray[j].Frequency = freq;
                        dataArray[j].LossValue = pathloss;
                        j++;
                    }
                }

                // Drops the unused slots, so only parsed points reach the DataList, in file order.
                dataArray = dataArray.Where(val => val != null).ToArray();
                Path calpath = new Path();
                dataList.Data.AddRange(dataArray);
                calpath.DList = dataList;
                calpath.NAME = pathName;
                calpath.ID = pathID;
                calpath.AdditionalLoss = 0;
                calpath.CalCablePathName = "CAL_CABLE";
                calpath.UseCalCable = false;
                calpath.TesterID = System.Environment.MachineName;

                // The calibration date is the CSV file's last write time, in the current culture's
                // short date and time formats, not the time of import.
                string calDate = System.IO.File.GetLastWriteTime(PathLossFileName).ToShortDateString() + " " + System.IO.File.GetLastWriteTime(PathLossFileName).ToShortTimeString();
                calpath.CalDate = calDate;

                PathList calData;
                // append the calpath of pathloss to the cal data file if it exists..
                if (System.IO.File.Exists(CallTestRFCalDataFileName))
                {
                    if (calManager.cd == null)
                        calManager.cd = new CalData();
                    // An existing file is loaded, and any same-named path is removed by exact name
                    // before the new one is appended. A missing file starts from an empty list and
                    // is created on save.
                    calData = calManager.cd.loadCalData(CallTestRFCalDataFileName, "QTA");

                    // remove the old pathdata from list..
                    for (int i = 0; i < calData.XmlPath.Count; i++)
                        if (calData.XmlPath[i].NAME == calpath.NAME)
                            calData.XmlPath.RemoveAt(i);
                }
                else
                {
                    calData = new PathList();
                }
                calData.XmlPath.Add(calpath);           // path loss

                if (calManager.cd == null)
                    calManager.cd = new CalData(); 

                // The data type is set only when the target file already existed. For a new file,
                // the Type already on calManager.cd is kept, so it depends on earlier calls such
                // as ConvertCsvToCalDB_NET.
                if(System.IO.File.Exists(CallTestRFCalDataFileName)) //condition only for existing cases.)
                    calManager.cd.Type = CalData.CalDataType.QTACalData;

                calManager.cd.saveCalData(CallTestRFCalDataFileName, calData,"QTA");
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("RecordPathLossFromFile Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        public bool ConvertCsvToQtaCalFile(string pathName, int pathID)
        {
            // Same parsing and merging as RecordPathLossFromFile, except that the path's
            // additional loss comes from the additionalLoss field and the type is always set to
            // QTACalData before saving.
            try
            {
                if (!System.IO.File.Exists(PathLossFileName))
                    throw new System.IO.FileNotFoundException("Unable to find path loss File:" + PathLossFileName);

                string[] lines = System.IO.File.ReadAllLines(PathLossFileName);
                int numOfLines = lines.GetLength(0);
                DataList dataList = new DataList();
                Data[] dataArray = new Data[numOfLines];

                int j = 0;
                for (int i = 0; i < numOfLines; ++i)
                {
                    string[] val = lines[i].Split(',');
                    if (val.GetLength(0) >= 2)
                    {
                        double freq;
                        double pathloss;
                        try
                        {
                            freq = Convert.ToDouble(val[0]);
                            pathloss = Convert.ToDouble(val[1]);
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        dataArray[j] = new Data();
                        dataArray[j].Frequency = freq;
                        dataArray[j].LossValue = pathloss;
                        j++;
                    }
                }

                dataArray = dataArray.Where(val => val != null).ToArray();
                Path path = new Path();
                dataList.Data.AddRange(dataArray);
                path.DList = dataList;
                path.NAME = pathName;
                path.ID = pathID;
                path.AdditionalLoss = additionalLoss;
                path.CalCablePathName = "CAL_CABLE";
                path.UseCalCable = false;
                path.TesterID = System.Environment.MachineName;

                string calDate = System.IO.File.GetLastWriteTime(PathLossFileName).ToShortDateString() + " " + System.IO.File.GetLastWriteTime(PathLossFileName).ToShortTimeString();
                path.CalDate = calDate;

                PathList calData;
                // append the calpath of pathloss to the cal data file if it exists..
                if (System.IO.File.Exists(CallTestRFCalDataFileName))
                {
                    if (calManager.cd == null)
                        calManager.cd = new CalData();
                    calData = calManager.cd.loadCalData(CallTestRFCalDataFileName, "QTA");

                    // remove the old pathdata from list..
                    for (int i = 0; i < calData.XmlPath.Count; i++)
                        if (calData.XmlPath[i].NAME == path.NAME)
                            calData.XmlPath.RemoveAt(i);
                }
                else
                {
                    calData = new PathList();
                }
                calData.XmlPath.Add(path);           // path loss

                if (calManager.cd == null)
                    calManager.cd = new CalData(); 
                // Set whether or not the file existed, so a newly created file also gets
                // QTACalData.
                calManager.cd.Type = CalData.CalDataType.QTACalData;

                calManager.cd.saveCalData(CallTestRFCalDataFileName, calData,"QTA");
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("ConvertCsvToQtaCalFile Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        public bool ConvertCsvToCalDB_NET(string pathName, int pathID)
        {
            // Identical to ConvertCsvToQtaCalFile except that the data type set before saving is
            // CalDB_NET.
            try
            {
                if (!System.IO.File.Exists(PathLossFileName))
                    throw new System.IO.FileNotFoundException("Unable to find path loss File:" + PathLossFileName);

                string[] lines = System.IO.File.ReadAllLines(PathLossFileName);
                int numOfLines = lines.GetLength(0);
                DataList dataList = new DataList();
                Data[] dataArray = new Data[numOfLines];

                int j = 0;
                for (int i = 0; i < numOfLines; ++i)
                {
                    string[] val = lines[i].Split(',');
                    if (val.GetLength(0) >= 2)
                    {
                        double freq;
                        double pathloss;
                        try
                        {
                            freq = Convert.ToDouble(val[0]);
                            pathloss = Convert.ToDouble(val[1]);
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        dataArray[j] = new Data();
                        dataArray[j].Frequency = freq;
                        dataArray[j].LossValue = pathloss;
                        j++;
                    }
                }

                dataArray = dataArray.Where(val => val != null).ToArray();
                Path path = new Path();
                dataList.Data.AddRange(dataArray);
                path.DList = dataList;
                path.NAME = pathName;
                path.ID = pathID;
                path.AdditionalLoss = additionalLoss;
                path.CalCablePathName = "CAL_CABLE";
                path.UseCalCable = false;
                path.TesterID = System.Environment.MachineName;

                string calDate = System.IO.File.GetLastWriteTime(PathLossFileName).ToShortDateString() + " " + System.IO.File.GetLastWriteTime(PathLossFileName).ToShortTimeString();
                path.CalDate = calDate;

                PathList calData;
                // append the calpath of pathloss to the cal data file if it exists..
                if (System.IO.File.Exists(CallTestRFCalDataFileName))
                {
                    if (calManager.cd == null)
                        calManager.cd = new CalData();
                    calData = calManager.cd.loadCalData(CallTestRFCalDataFileName, "QTA");

                    // remove the old pathdata from list..
                    for (int i = 0; i < calData.XmlPath.Count; i++)
                        if (calData.XmlPath[i].NAME == path.NAME)
                            calData.XmlPath.RemoveAt(i);
                }
                else
                {
                    calData = new PathList();
                }
                calData.XmlPath.Add(path);           // path loss

                if (calManager.cd == null)
                    calManager.cd = new CalData();
                calManager.cd.Type = CalData.CalDataType.CalDB_NET;

                calManager.cd.saveCalData(CallTestRFCalDataFileName, calData,"QTA");
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("ConvertCsvToCalDB_NET Failed:" + err.Message);
                return false;
            }
        }

        [QTMTest]
        [QTMParameter(ArgumentName = "filename", Description = "QTA Cal File to convert", DefaultValue = "", DisplayHint = DisplayHints.FILE)]
        public bool ConvertQtaCalFileToCalDB_NET(string filename)
        {
            // Checks that the file exists, then passes it to ConvertQtaCalFile2CalDB_NETv2p0. The
            // method returns true whenever that call does not throw.
            try
            {
                if (!System.IO.File.Exists(filename))
                    throw new System.IO.FileNotFoundException("Unable to find File: " + filename);
                if (calManager.cd == null)
                    calManager.cd = new CalData();

                calManager.cd.ConvertQtaCalFile2CalDB_NETv2p0(filename, "QTA");
            }
            catch (Exception e)
            {
                QTALogMgr.Debug("ConvertQtaCalFileToCalDB_NET() Failed: " + e.Message);
                return false;
            }
            return true;
        }

        [QTMTest]
        public bool RecordCalAntennaGainFromFile(QTACalAntennaPath pathNum)
        {
            // Points the pathLossFileName field at the antenna gain file before delegating and
            // does not restore it, so PathLossFileName returns the antenna file afterwards. The
            // path ID is the enum member's hash code, which for an enum comes from its underlying
            // value.
            pathLossFileName = calAntGainFileName;
            return RecordPathLossFromFile(pathNum.ToString(), pathNum.GetHashCode());
        }

        /// <summary>
        /// Convert Howland Cal Factor File to XML
        /// </summary>
        [QTMTest]
        public bool ConvertHowlandCalFactorFile(HowlandCalFileOption calPath)
        {
            // Reads a tab-separated factor file into two paths, one per polarization, and negates
            // each value before storing it as LossValue. Both paths go into the CallTest RF cal
            // XML file. The option chooses which pair of path names and IDs is written.
            try
            {
                if (!System.IO.File.Exists(HowlandCalFactorFileName))
                    throw new System.IO.FileNotFoundException("Unable to find Cal Factor File:" + HowlandCalFactorFileName);

                string[] lines = System.IO.File.ReadAllLines(HowlandCalFactorFileName);
                int numOfLines = lines.GetLength(0);
                DataList dataListV = new DataList();
                DataList dataListH = new DataList();
                Data[] dataArrayV = new Data[numOfLines];
                Data[] dataArrayH = new Data[numOfLines];

                int j = 0;
                for (int i = 0; i < numOfLines; ++i)
                {
                    // line format: Frequency(MHz)   BBPol-H(dB)   BBPol-V(dB)
                    string[] val = lines[i].Split('\t');
                    // A line needs at least four tab-separated fields. Field 0 is ignored, and
                    // fields 1 to 3 are the frequency, H value and V value. For example, an empty
                    // field followed by 824, -1.5 and -2.0 gives frequency 824, H loss 1.5 and V
                    // loss 2.0. Lines that fail to parse are skipped.
                    if (val.GetLength(0) >= 4)
                    {
                        double freq;
                        double HPol;
                        double VPol;
                        try
                        {
                            freq = Convert.ToDouble(val[1]);
                            HPol = Convert.ToDouble(val[2]);
                            VPol = Convert.ToDouble(val[3]);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        dataArrayV[j] = new Data();
                        dataArrayH[j] = new Data();
                        dataArrayV[j].Frequency = freq;
                        dataArrayH[j].Frequency = freq;
                        dataArrayV[j].LossValue = -VPol;
                        dataArrayH[j].LossValue = -HPol;
                        j++;
                    }
                }

                dataArrayV = dataArrayV.Where(val => val != null).ToArray();
                dataArrayH = dataArrayH.Where(val => val != null).ToArray();
                Path pathV = new Path();
                Path pathH = new Path();
                // For either option, the H-column list ends up on the path given the HPol name and
                // the V-column list on the path given the VPol name.
                dataListH.Data.AddRange(dataArrayH);
                dataListV.Data.AddRange(dataArrayV);
                pathV.DList = dataListH;
                pathH.DList = dataListV;
                // TISCalFactor selects the Downlink path names; any other option selects the PM
                // path names.
                if (calPath == HowlandCalFileOption.TISCalFactor)
                {
                    pathV.NAME = QTAStationCalPath.Radiated_HornHPol_Downlink.ToString();
                    pathV.ID = 103;
                    pathH.NAME = QTAStationCalPath.Radiated_HornVPol_Downlink.ToString();
                    pathH.ID = 102;
                }
                else
                {
                    pathV.NAME = QTAStationCalPath.Radiated_HornHPol_PM.ToString();
                    pathV.ID = 201;
                    pathH.NAME = QTAStationCalPath.Radiated_HornVPol_PM.ToString();
                    pathH.ID = 200;
                }
                pathV.AdditionalLoss = 0;
                pathV.CalCablePathName = "CAL_CABLE";
                pathV.UseCalCable = false;
                pathV.TesterID = System.Environment.MachineName;

                // Both paths use the factor file's last write time as their calibration date.
                string calDate = System.IO.File.GetLastWriteTime(HowlandCalFactorFileName).ToShortDateString() + " " + System.IO.File.GetLastWriteTime(HowlandCalFactorFileName).ToShortTimeString();
                pathV.CalDate = calDate;

                pathH.AdditionalLoss = 0;
                pathH.CalCablePathName = "CAL_CABLE";
                pathH.UseCalCable = false;
                pathH.TesterID = System.Environment.MachineName;
                pathH.CalDate = calDate;

                PathList calData;
                // append the calpath of pathloss to the cal data file if it exists..
                if (System.IO.File.Exists(CallTestRFCalDataFileName))
                {
                    if (calManager.cd == null)
                        calManager.cd = new CalData();
                    calData = calManager.cd.loadCalData(CallTestRFCalDataFileName, "QTA");

                    // remove the old pathdata from list..
                    for (int i = 0; i < calData.XmlPath.Count; i++)
                    {
                        // Existing entries named like either new path are removed by exact name
                        // before both new paths are appended.
                        if (calData.XmlPath[i].NAME == pathH.NAME)
                            calData.XmlPath.RemoveAt(i);
                        if (calData.XmlPath[i].NAME == pathV.NAME)
                            calData.XmlPath.RemoveAt(i);
                    }
                }
                else
                {
                    calData = new PathList();
                }
                calData.XmlPath.Add(pathH);
                calData.XmlPath.Add(pathV);

                // set cal data type..
                if (calManager.cd == null)
                    calManager.cd = new CalData(); 

                // As in RecordPathLossFromFile, Type is set only when the target file already
                // exists.
                if (System.IO.File.Exists(CallTestRFCalDataFileName) )
                    calManager.cd.Type = CalData.CalDataType.QTACalData;

                calManager.cd.saveCalData(CallTestRFCalDataFileName, calData, "QTA");
                return true;
            }
            catch (Exception err)
            {
                QTALogMgr.Debug("ConvertHowlandCalFactorFile Failed:" + err.Message);
                return false;
            }
        }

        #endregion

        #region Internal function for CallBack
        /// <summary>
        /// Handles the manager's CheckStepSizeDiff event with a modal Yes/No dialog. Going by the
        /// dialog text, Yes returns true to merge with the previous data and No returns false to
        /// keep only the new data.
        /// </summary>
        private static bool stepSizeCheck()
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Yes;
            System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.YesNo;
            result = System.Windows.Forms.MessageBox.Show("Step Size Diffirent from previous cal Do you want to merge the New Cal Data: " +
                @"YES:To Merge, NO:Just New Data", "Step Size Diffirent", button);
            if (result == System.Windows.Forms.DialogResult.No)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Handles PrintMessageEvent by forwarding each manager message to the log.
        /// </summary>
        private static void iterator_OnIteration(string message)
        {
            QTALogMgr.Log(message);
        }
        /// <summary>
        /// The message is stored before the flag is set, so a wait loop that sees calibrationDone
        /// reads this run's message rather than a stale or null one.
        /// </summary>
        private void OnCalDone(string message)
        {
            QTALogMgr.Log(message);
            calibrationDoneMsg = message;
            calibrationDone = true;
        }
        #endregion

        /// <summary>
        /// Set cal info in Calibration Manager.
        /// </summary>
        private void SetCalInfo(string calPathName, string calFileName)
        {
            // Copies the current parameter values into the manager. Each calibration test calls
            // this at its start, so property changes take effect on the next run.
            calManager.PathName = calPathName;
            calManager.CalFileName = calFileName;
            calManager.BandClass = bandClass.ToString();
            calManager.SSSFreq = sssFreq;
            calManager.WriteLossData = writeLossData;
            calManager.VerifyData = validatePathLossData;
            calManager.ClearPathFromFile = ClearPathFromFile;
            calManager.CleanDataFile = clearDataFile;
            calManager.AdditionalLoss = additionalLoss;
        }

        #region Spectrum Analyzer Functions
        [QTMTest]
        [QTMParameter("Set_Ref_Level", "-10", "", "", "dBm", "Set value parameter Ref Level in S.A.")]
        [QTMParameter("Set_Span", "10", "", "", "MHz", "Set value parameter span in S.A.")]
        [QTMParameter("Set_BW", "30", "", "", "KHz", "Set value parameter BW in S.A.")]
        [QTMParameter("Set_VID", "30", "", "", "KHz", "Set value parameter VID in S.A.")]
        public bool Initialize_SA_Values(double Set_Span, double Set_BW, double Set_VID, double Set_Ref_Level)
        {
            // Applies the span in MHz, the resolution and video bandwidths in kHz, and the
            // reference level to the analyzer the manager assigns to CalPath. With the defaults
            // that is a 10 MHz span, 30 kHz bandwidths and -10 dBm. StationCalTest sets its own
            // span and automatic bandwidths, so it replaces these values if it runs afterwards.
            string calSpecAnID = calManager.GetCalSpecAnID(CalPath.ToString());
            ISpectrumAnalyzer calSA =
              ResourceManager.GetAnInstrument(calSpecAnID, this) as ISpectrumAnalyzer;
            calSA.SetFreqSpan(Set_Span, SAFrequencyUnit.MHZ);
            calSA.SetResBW(Set_BW, SAFrequencyUnit.KHZ);
            calSA.SetVidBW(Set_VID, SAFrequencyUnit.KHZ);
            calSA.SetRefLevel(Set_Ref_Level);
            return true;
        }
        #endregion

        #region QTM Parameter Wrapper

        /// <summary>
        /// Wraps the static station file name, so setting it on one instance changes it for every
        /// instance and for the static lookups.
        /// </summary>
        [QTMParameter(TestList = "Initialize,SetStationCalDataFileName", Description = "Station cal data file name", DisplayHint = DisplayHints.FILE)]
        public string CalDataFileName
        {
            get { return StationCalDataFileName; }
            set { StationCalDataFileName = value; }
        }

        [QTMParameter(TestList = "Initialize,SetStationCalDataFileName", Description = "Additional cal data file name for multi-phone case", DefaultValue = "", DisplayHint = DisplayHints.FILE)]
        public string AuxCalDataFileName
        {
            get { return StationAuxCalDataFileName; }
            // Setting a name that does not exist clears the flag, so no auxiliary data is used.
            set
            {
                // The name is stored even when the file is missing. If AuxStationCalTest later
                // creates the file, the flag stays false; only assigning the name again sets it.
                StationAuxCalDataFileName = value;
                auxDataExist = System.IO.File.Exists(value);
            }
        }

        /// <summary>
        /// The enum member's name is what the tests pass to the manager as the path name.
        /// </summary>
        [QTMParameter(DefaultValue = "Cal_Cable", TestList = "GetLossValue,StationCalTest,GetInstructions,GetAdditionalLoss,SetAdditionalLoss", UnitOfMeasure = "", DisplayHint = DisplayHints.ENUM_LIST, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public QTAStationCalPath CalPath { get { return calPath; } set { calPath = value; } }

        [QTMParameter(DefaultValue = "RX0_CommonRX0", TestList = "AuxStationCalTest,GetAuxPathInstructions,GetAAuxPathAdditionalLoss,SetAuxPathAdditionalLoss", UnitOfMeasure = "", DisplayHint = DisplayHints.ENUM_LIST, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public QTAAuxCalPath AuxCalPath { get { return auxCalPath; } set { auxCalPath = value; } }

        [QTMParameter(DefaultValue = "AdditionalLoss_RX0", TestList = "InputAdditionalLoss", UnitOfMeasure = "", DisplayHint = DisplayHints.ENUM_LIST, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public QTAAdditionalLossPath AddLossPath { get { return addLossPath; } set { addLossPath = value; } }

        [QTMParameter(DefaultValue = "START;STOP;STEP", Description = "Start;Stop;Step", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss,StationCalTestGeneric", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public string SSSFREQ { get { return sssFreq; } set { sssFreq = value; } }

        [QTMParameter(DefaultValue = "", Description = "Instrument Configure File Name", TestList = "Initialize", DisplayHint = DisplayHints.FILE, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public string InsConfigFileName { get { return insConfigFileName; } set { insConfigFileName = value; } }

        [QTMParameter(DefaultValue = "", Description = "Start;Stop;Step", TestList = "Initialize", DisplayHint = DisplayHints.FILE, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public string PathDefConfigFileName { get { return pathDefConfigFileName; } set { pathDefConfigFileName = value; } }

    // Note: The BandClass will be ignored for new 2.1 cal data format.
        [QTMParameter(DefaultValue = "", Description = "Band Class List File Name", TestList = "Initialize", DisplayHint = DisplayHints.FILE, NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public string BandClassListFileName { get { return bandClassListFileName; } set { bandClassListFileName = value; } }

        /// <summary>
        /// Used as the additional loss both for calibration runs, through SetCalInfo, and for the
        /// path written by the CSV conversions. GetAdditionalLoss overwrites it.
        /// </summary>
        [QTMParameter(DefaultValue = "0.0", TestList = "StationCalTest,AuxStationCalTest,StationCalTestGeneric,ConvertCsvToQtaCalFile,ConvertCsvToCalDB_NET", Description = "", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public double AdditionalLoss { get { return additionalLoss; } set { additionalLoss = value; } }

        [QTMParameter(DefaultValue = "TRUE", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss,StationCalTestGeneric", Description = "Flag to define whether to write path loss data", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public bool WritePathLossData { get { return writeLossData; } set { writeLossData = value; } }

        [QTMParameter(DefaultValue = "FALSE", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss,StationCalTestGeneric", Description = "Flag to define whether to validate path loss data", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public bool ValidatePathLossData { get { return validatePathLossData; } set { validatePathLossData = value; } }

        [QTMParameter(DefaultValue = "FALSE", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss,StationCalTestGeneric", Description = "TRUE :Cleans Data File; FALSE: Keep the previous data", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public bool ClearDataFile
        {
            get { return clearDataFile; }
            set { clearDataFile = value; }
        }

        [QTMParameter(DefaultValue = "FALSE", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss,StationCalTestGeneric", Description = "TRUE :Cleans Data File; FALSE: Keep the previous data", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public bool ClearPathFromFile
        {
            get { return clearPathFromFile; }
            set { clearPathFromFile = value; }
        }
        [QTMParameter(DefaultValue = "0.00", TestList = "GetLossValue", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public double LossFreq { get { return lossFreq; } set { lossFreq = value; } }

        [QTMParameter(DefaultValue = "BC0", TestList = "StationCalTest,AuxStationCalTest,InputAdditionalLoss", Description = "Drop Down BandClass List", NumberOfElements = 1, IOType = ParameterIOType.Input)]
        public QTABandClassOption BandClass { get { return bandClass; } set { bandClass = value; } }

        /// <summary>
        /// The import methods read this file as comma-separated freq,loss lines, and the export
        /// methods write it in the same form.
        /// </summary>
        [QTMParameter(TestList = "RecordPathLossFromFile,RecordPathLossToFile,RecordPathLossToFileEnum,ConvertCsvToQtaCalFile,ConvertCsvToCalDB_NET", Description = "Full filename fo path loss csv file, each line format:freq, loss", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
        public string PathLossFileName { get { return pathLossFileName; } set { pathLossFileName = value; } }

        [QTMParameter(TestList = "RecordCalAntennaGainFromFile", Description = "Full filename fo cal antenna gain csv file, each line format:freq, loss", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
        public string CalAntGainFileName { get { return calAntGainFileName; } set { calAntGainFileName = value; } }

        [QTMParameter(TestList = "ConvertHowlandCalFactorFile", Description = "Howland Cal Factor File Name", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
        public string HowlandCalFactorFileName { get { return calFactorFileName; } set { calFactorFileName = value; } }

        [QTMParameter(TestList = "ConvertHowlandCalFactorFile,RecordPathLossFromFile,RecordPathLossToFile,RecordPathLossToFileEnum,ConvertCsvToQtaCalFile,ConvertCsvToCalDB_NET", Description = "CallTest RFCal Data XML File Name", DisplayHint = DisplayHints.FILE)]
        public string CallTestRFCalDataFileName { get { return rfCalDataFileName; } set { rfCalDataFileName = value; } }

        /// <summary>
        /// Only StationCalTest reads this, and only when the cal power meter is a call box.
        /// </summary>
        [QTMParameter(DefaultValue = "CDMA2K", TestList = "StationCalTest", Description = "Specifies which standard to activate on the call box when the call box is used as a power meter.")]
        public PMCallBoxSystemType CallBoxStandardToUse
        {
            get { return sysType; }
            set
            {
                sysType = value;
            }
        }
        #endregion
    }
}
