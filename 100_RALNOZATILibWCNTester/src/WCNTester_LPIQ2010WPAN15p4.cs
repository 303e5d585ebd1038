/*
 * Drives an IQmeasure-based tester for 802.15.4 transmit tests. SetVSA sets up the analyzer, then
 * MeasureTxPowerEVMFreqError captures, analyzes and reads scalar results. The two share
 * pathLossdB: SetVSA subtracts it from the expected amplitude and the measurement adds it back to
 * the reported power, so SetVSA must run first for power to be corrected. Analyzer setup, capture
 * and analysis each retry up to three times with a 100 ms pause, and throw WCNCustomException with
 * the decoded driver error if the last try fails. VSGModulationSet separately loads the generator
 * waveform that the optional config names for a packet type.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    public class WCNTester_LPIQ2010WPAN15p4 : WCNTester_LPIQ2010Common, IOptionalConfigInfo, IWCNTesterInterface_WPAN_15p4, IWCNTester
    {
        #region Private Members

        /// <summary>
        /// Trigger type handed to each VsaDataCapture call in CaptureAndAnalyze.
        /// </summary>
        private const int vsaTriggerType = 6;

        /// <summary>
        /// External attenuation saved by SetVSA; it stays 0 until then, so earlier power readings
        /// get no correction.
        /// </summary>
        private double pathLossdB = 0.0;
        #endregion
        #region ?? Public Members ??

        bool saveSignalFile = false;

        /// <summary>
        /// When true, each capture attempt in CaptureAndAnalyze also writes a .sig file named by
        /// time of day into VSASignalFileCaptureLocationFolderName.
        /// </summary>
        public bool SaveSignalFile
        {
            get { return saveSignalFile; }
            set { saveSignalFile = value; }
        }

        private String VSASignalFileCaptureLocationFolderName = @"C:\";


        /// <summary>
        /// Example: rfAmplDb -10 with externalAttenuation 6 stores 6 in pathLossdB and sends -16 as
        /// the expected level. Generator RF is switched off before the analyzer is set, and the
        /// port comes from the RFPort config entry.
        /// </summary>
        public void SetVSA(double rfFreqMHz, double rfAmplDb, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            pathLossdB = externalAttenuation;
            externalAttenuation = 0; //this function expects external attenuation of <=0 dB
            rfAmplDb = rfAmplDb - pathLossdB;  //this function expects rf amplitude of < 0 like external attenuation

            IQV_PORT_ENUM rfPort = GetRFPortConfig;
            int numCalls = 3;
            int ret = 0;
            LP_EnableVsgRF(0);

            while (numCalls > 0)
            {
                AddDriverLog("LP_SetVsa", "Pre-call,rfFreqMHz: " + rfFreqMHz * 1.0e6
                     + " ,rfAmpDb: " + rfAmplDb
                     + ",vsaport: " + (int)rfPort
                     + ",triggerLevelDb: " + triggerLevelDb
                     + ",triggerPreTime: " + triggerPreTime);

                // Frequency goes out in Hz, e.g. 2405 MHz becomes 2405000000.
                ret = LP_SetVsa(rfFreqMHz * 1.0E6, rfAmplDb, (int)rfPort, 0, -25, 10e-6, 0);

                System.Threading.Thread.Sleep(100);

                if (ret == 0)
                {
                    break;
                }
                numCalls--;
            }
            if (ret != 0)
            {
                throw new WCNCustomException("SetVSA  failed: " + getErrorMessage(ret));
            }
        }
        /// <summary>
        /// Builds one entry per optional config pair, copying the key as name and the value as
        /// defaultValue.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> ret = new List<IOptionalConfigInfo_ItemInfo>();

            IOptionalConfigInfo_ItemInfo curItem = new IOptionalConfigInfo_ItemInfo();

            foreach (KeyValuePair<string, string> item in OptionalConfigureInfoList)
            {
                curItem.name = item.Key;
                curItem.defaultValue = item.Value;
                ret.Add(curItem);
            }

            return ret;
        }

        /// <summary>
        /// Every output starts at -999. Only avgPower, EVMOffset_PSDU, freqError, symbolClockError
        /// and LOLeakage are overwritten; the rest return as -999. A failed capture or analysis
        /// throws before any reading is taken.
        /// </summary>
        public void MeasureTxPowerEVMFreqError(double channel, WPAN_15p4_PacketType packetType, int numberOfAverages,
              out double avgPower,
            out double EVM_All,
            out double EVM_PSDU,
            out double EVM_SHR_PHR,

            out double EVMOffset_All,
            out double EVMOffset_PSDU,
            out double EVMOffset_SHR_PHR,

            out double freqError,
            out double symbolClockError,
            out double LOLeakage,
            out double SpecMargin_Lower,
            out double SpecMargin_Upper)
        {
            avgPower = -999;
            EVM_All = -999;
            EVM_PSDU = -999;
            EVM_SHR_PHR = -999;

            EVMOffset_All = -999;
            EVMOffset_PSDU = -999;
            EVMOffset_SHR_PHR = -999;

            freqError = -999;
            LOLeakage = -999;
            symbolClockError = -999;

            SpecMargin_Lower = -999;
            SpecMargin_Upper = -999;

            CaptureAndAnalyze();
            // since above call is blocking, we can now measure packet power on both sides of the packet
            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,rxRmsPowerNoGapDbm,0");

            double power = LP_GetScalarMeasurement("rxRmsPowerNoGapDbm", 0);

            // Adds back the attenuation SetVSA took off, e.g. a reading of -16 dBm with 6 dB path
            // loss reports -10 dBm.
            power += pathLossdB; //IQXEL80 will return a measurement which will need the path loss 

            avgPower = power;

            EVMOffset_PSDU = LP_GetScalarMeasurement("evmOffsetPsduDb", 0);

            // The fine offset in Hz is divided by 1000 before it is returned.
            freqError = LP_GetScalarMeasurement("freqOffsetFineHz", 0) / 1000; //dvi says DVI has different scaling then the IQXEL
            symbolClockError = LP_GetScalarMeasurement("symClockErrorPpm", 0);
            LOLeakage = LP_GetScalarMeasurement("loLeakageDeg", 0);

            AddDriverLog("result = LP_GetScalarMeasurement", String.Format("Post-call,result: {0}", power));
        }

        /// <summary>
        /// Runs a blocking 5 ms capture at 80e6, then the 15.4 analysis, each with up to three
        /// tries. The result is rejected if the analyzer's bValid flag reads 0.
        /// </summary>
        private void CaptureAndAnalyze()
        {
            int numCalls = 3;
            int ret = 0;
            string captureFileName;

            while (numCalls > 0)
            {
                AddDriverLog("LP_VsaDataCapture(1000 * 1e-6, vsaTriggerType, 80e6, 0)", "Pre-call,vsaTriggerType: " + vsaTriggerType + " ");
                ret = VsaDataCapture(0.005, vsaTriggerType, 80e6, 0, IQMEASURE_CAPTURE_NONBLOCKING_STATES.BLOCKING);
                System.Threading.Thread.Sleep(100);

                // The file is saved after every attempt, before the capture result is checked. A
                // failed save throws at once and ends the retries.
                if (saveSignalFile)
                {
                    captureFileName = VSASignalFileCaptureLocationFolderName + @"\" + DateTime.Now.ToString("HH-mm-ss.fffffff") + ".sig";
                    AddDriverLog("LP_SaveVsaSignalFile", "Pre-call,captureFileName: " + captureFileName);
                    int ret1 = LP_SaveVsaSignalFile(captureFileName);
                    if (ret1 != 0)
                    {
                        throw new WCNCustomException("LP_SaveVsaSignalFile  failed: " + getErrorMessage(ret1));
                    }
                }
                if (ret == 0)
                {
                    break;
                }
                numCalls--;
            }

            if (ret != 0)
            {
                throw new WCNCustomException("LP_VsaDataCapture  failed: " + getErrorMessage(ret));
            }

            numCalls = 3;
            while (numCalls > 0)
            {
                AddDriverLog("LP_AnalyzeZigbee", "Pre-call");
                ret = LP_AnalyzeZigbee();
                System.Threading.Thread.Sleep(100);

                if (ret == 0)
                {
                    break;
                }
                numCalls--;
            }
            if (ret != 0)
            {
                throw new WCNCustomException("LP_AnalyzeBluetooth  failed: " + getErrorMessage(ret));
            }

            //check for analyze failed 
            double validRes = LP_GetScalarMeasurement("bValid", 0);
            // A zero here means analysis returned success but the result is flagged invalid.
            if (validRes == 0)
            {
                throw new WCNCustomException("Failed analysis of signal");
            }
        }


        /// <summary>
        /// The packet type's enum name is the config key whose value is passed to the generator as
        /// the waveform path.
        /// </summary>
        public void VSGModulationSet(WPAN_15p4_PacketType packetType)
        {
            string waveformPath = "";

            waveformPath = GetConfigOptionString(packetType.ToString());

            AddDriverLog("LP_SetVsgModulation", "Pre-call,waveformFullLocation: " + waveformPath);
            int ret = LP_SetVsgModulation(waveformPath);
            if (ret != 0)
            {
                throw new WCNCustomException("LP_SetVsgModulation  return error." + getErrorMessage(ret));
            }
        }

        #endregion // ?? Public Members ??
    };

} // namespace RALNOZA.TILib.WCNTester
