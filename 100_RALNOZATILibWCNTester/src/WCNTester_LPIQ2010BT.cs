using System;
using System.IO;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Bluetooth for Talvavan tester concrete class
    /// </summary>
    public partial class WCNTester_LPIQ2010BT : WCNTester_LPIQ2010Common, IOptionalConfigInfo, IWCNTesterInterface_BT, IWCNTesterInterface_BT_NS, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IWCNTester
    {

        #region Properties
        private const int vsaTriggerType = 6;
        private string VSASignalFileCaptureLocationFolderName = "C:\\";
        private int ThreeChannelACPResultLength = 7;
        private bool saveSignalFile;  // added to save signal file at a specific folder path
        double pathLossdB;  // added a variable to hold path loss value for power measurement  


        /// <summary>
        /// Property SaveSignalFile : To save the signal (*.sig) capture file
        /// </summary>
        public bool SaveSignalFile
        {
            set
            {
                this.saveSignalFile = value;
            }
            get
            {
                return this.saveSignalFile;
            }
        }
        #endregion Properties

        #region Methods
        #region User specified Methods

        #region Not Implemented Methods
        /// <summary>
        /// Configure all RF ports of the tester for the a specified external or internal routing schema
        /// </summary>
        /// <param name="configurationFilePath">File name of the configuration file</param>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {

        }


        /// <summary>
        /// Set Dut Index for Test waveformset. Should be called oncen at to initialize the waveform set per DUT
        /// </summary>
        /// <param name="dutindex">Dut Index Number.List of Serial Numbers in Run Manager GUI </param>
        public void SetDutIndex(int dutindex)
        {

        }


        /// <summary>
        /// clears the signal path
        /// </summary>
        public void SetActivePortMaskRouting()
        {
        }

        #endregion 

        /// <summary>
        /// gets Bluetooth address from waveform file
        /// </summary>
        /// <returns>Bluetooth address - 6 bytes</returns>
        public byte[] GetWaveformBluetoothAddress()
        {
            // Reads the address as text from the tester configuration. A missing key gives null
            // and stops here, before any parsing.
            string address = this.GetConfigOptionString("WaveformBluetoothAddress");

            if (address == null)
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");

            // The expected form is six comma-separated hex pairs, for example "BD,35,9C,BD,35,9C".
            // Any other count of fields is rejected below.
            string[] addressSpllit = address.Split(',');

            if (addressSpllit.Length != 6)
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");

            byte[] addressByteUsingString = new byte[6];

            // Reverses the byte order, so the first pair written lands in element 5. For example
            // "01,02,03,04,05,06" gives {06,05,04,03,02,01}. A pair that is not hex, or is larger
            // than FF, makes byte.Parse throw, so no partial array is ever returned.
            for (int i = 0; i < 6; i++)
                addressByteUsingString[5 - i] = byte.Parse(addressSpllit[i], System.Globalization.NumberStyles.HexNumber);

            return addressByteUsingString;
        }


        /// <summary>
        /// Program VSG for BT packet type, with or without continuous modulation.
        /// There exists 1 waveform per packet type.
        /// </summary>
        /// <param name="packetType">BT packet type</param>
        /// <param name="btContinuous">bluetooth continuous modulation (true) or not (false)</param>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            string waveformFullLocation = "";
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    waveformFullLocation = GetConfigOptionString("EntireARBLocation_DH1");
                    break;

                case BTPacketType.BT_DH5:
                    waveformFullLocation = GetConfigOptionString("EntireARBLocation_DH5");
                    break;

                case BTPacketType.BT_2_DH5:
                    waveformFullLocation = GetConfigOptionString("EntireARBLocation_2DH5");
                    break;

                case BTPacketType.BT_3_DH5:
                    waveformFullLocation = GetConfigOptionString("EntireARBLocation_3DH5");
                    break;

                default:
                    throw new WCNCustomException("Invalid or unsupported packet type");

            }


            AddDriverLog("LP_SetVsgModulation", string.Format("Pre-call,waveformFullLocation: {0}", waveformFullLocation));
            int result = LP_SetVsgModulation(waveformFullLocation);

            if (result != 0)
                throw new WCNCustomException("LP_SetVsgModulation  return error." + getErrorMessage(result));

        }


        /// <summary>
        /// Program VSG for specified  waveform
        /// </summary>
        /// <param name="ConfigFileKey">Key value to get the configuration waveform file from tester configuration</param>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            string waveformFullLocation = "";
            waveformFullLocation = GetConfigOptionString(ConfigFileKey);
            if (string.IsNullOrEmpty(waveformFullLocation))
                throw new WCNCustomException("Waveform file location not found in tester configuration file");

            AddDriverLog("LP_SetVsgModulation", string.Format("Pre-call,waveformFullLocation: {0}", waveformFullLocation));
            int result = LP_SetVsgModulation(waveformFullLocation);

            if (result != 0)
                throw new WCNCustomException("VSGLoadWaveform  return error." + getErrorMessage(result));
        }

        /// <summary>
        /// tells the test system to capture BT tx signal
        /// </summary>
        /// <param name="rfFreqMHz">RF freq to tune to</param>
        /// <param name="rfAmplDb">RF ampl to tune to</param>
        /// <param name="externalAttenuation">Measured or known RF loss to/from the DUT</param>
        /// <param name="triggerLevelDb">trigger level</param>
        /// <param name="triggerPreTime">trigger pre time</param>
        public void SetBTVSA(double rfFreqMHz, double rfAmplDb, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            // so that this external attenuation value be used later in power measurement function. 
            pathLossdB = externalAttenuation;
            // Zero goes to the instrument because the loss is added back to each power result in
            // software. Giving it to the instrument as well would count the loss twice.
            externalAttenuation = 0;  // set it 0 as the path loss measured value will be added later and if the vsa is given external attenuation value it won't have any effect
            // Lowers the expected level by the loss to give the level that reaches the tester
            // port. For example 10 dB requested with 2 dB of loss is set as 8 dB. The 2 dB is then
            // added back to power readings, so -30 measured is reported as -28.
            rfAmplDb = rfAmplDb - pathLossdB;  // Don't give the amplitude which has been attenuated by path loss but, give the original one
            IQV_PORT_ENUM portNumber = this.GetRFPortConfig;
            // Makes up to 3 attempts, with a 100 ms pause after each one, the successful attempt
            // included. Only the result of the last attempt reaches the throw below.
            int counter = 3;
            int result = 0;
            for (; counter > 0; counter--)
            {
                AddDriverLog("LP_SetVsaBluetooth", String.Format("Pre-call,rfFreqMHz: {0} ,rfAmpDb: {1},vsaport: {2},triggerLevelDb: {3},triggerPreTime: {4}",
                    rfFreqMHz * 1e6, rfAmplDb, (int)portNumber, triggerLevelDb, triggerPreTime));
                // The frequency is passed in Hz, so 2402 MHz becomes 2.402e9.
                result = LP_SetVsaBluetooth(rfFreqMHz * 1e6, rfAmplDb, (int)portNumber, triggerLevelDb, triggerPreTime); // VSA configuration
                System.Threading.Thread.Sleep(100);
                if (result == 0)
                    break;


            }
            if (result != 0)
                throw new WCNCustomException("SetBTVSA  failed: " + this.getErrorMessage(result));
        }


        /// <summary>
        /// measures the output power
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>output power in dBm</returns>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            // Every measurement here starts its own capture and analysis, so two calls never read
            // the same burst.
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,P_av_each_burst,0");
            double measurementValue = LP_GetScalarMeasurement("P_av_each_burst", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            // Worked number: 1e-3 gives 10 * log10(1e-3) = -30. A zero reading gives negative
            // infinity, which is passed on with the loss added.
            measurementValue = 10 * Math.Log10(measurementValue);  // the result of the vsa is measured in Watt, We need mW
            // pathLossdB holds whatever the last SetBTVSA call stored. SetBTVSA must therefore run
            // for the current frequency before this is measured.
            measurementValue += pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 

            return measurementValue;
        }

        /// <summary>
        /// both the average delta F1 in kHZ
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>deltaF1Average in kHz</returns>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,deltaF1Average,0");
            double measurementValue = LP_GetScalarMeasurement("deltaF1Average", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));
            return measurementValue;
        }

        /// <summary>
        /// delta F2 max in kHZ
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>deltaF2Max in kHz</returns>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,deltaF2Max,0");
            double measurementValue = LP_GetScalarMeasurement("deltaF2Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return measurementValue;
        }

        /// <summary>
        /// measure the carrier drift in kHz/50us
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>Carrier Drift Rate kHz/50uS</returns>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,freq_drift,0");
            double measurementValue = LP_GetScalarMeasurement("freq_drift", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return measurementValue;
        }

        /// <summary>
        /// average absolute frequency offset with index 0 AKA freq_est measured in kHz
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>freq_est in kHz (average absolute frequency offset with index 0)</returns>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,freq_est,0");
            double measurementValue = LP_GetScalarMeasurement("freq_est", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return measurementValue;
        }


        /// <summary>
        /// measures Average Error Vector Magnitude ( EVM ) in percent
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>EDR Average DEVM in percentage</returns>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,EdrEVMAv,0");
            double measurementValue = LP_GetScalarMeasurement("EdrEVMAv", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return measurementValue;
        }


        /// <summary>
        /// measures Peak Error Vector Magnitude ( EVM ) in percent
        /// </summary>
        /// <param name="txChannel">tx channel</param>
        /// <param name="packetType">packet type configured during VSA setup</param>
        /// <returns>EDR Peak DEVM in percentage</returns>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,EdrEVMpk,0");
            double measurementValue = LP_GetScalarMeasurement("EdrEVMpk", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return measurementValue;
        }

        /// <summary>
        /// Saves VSA signal capture
        /// </summary>
        /// <param name="saveCapture"> </param>
        /// <param name="folderLocation">Generated file/folder location</param>
        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
            // The folder is kept only when saving is switched on. Switching it off leaves the
            // earlier folder in place for the next time saving is enabled.
            if (saveCapture == true)
            {
                this.SaveSignalFile = true;
                this.VSASignalFileCaptureLocationFolderName = folderLocation;
            }
            else
            {
                this.SaveSignalFile = false;
            }
        }

        /// <summary>
        /// measures Power and Frequency tolerance
        /// </summary>
        /// <param name="txChannel">Tx Channel</param>
        /// <param name="packetType">Packet Type</param>
        /// <param name="PowerdBm">Power(dBm)</param>
        /// <param name="FrequencyTolerance">Frequency tolerance(Hz)</param>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType,
            out double PowerdBm, out double FrequencyTolerance)
        {
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,P_av_each_burst,0");
            double measurementValue = LP_GetScalarMeasurement("P_av_each_burst", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            measurementValue = 10 * Math.Log10(measurementValue);  // the result of the vsa is measured in Watt, We need mW 
            PowerdBm = measurementValue + pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 


            // Frequency tolerance is read only for DH1. Every other packet type returns -999 as a
            // "not measured" value.
            if (packetType == BTPacketType.BT_DH1)
            {
                AddDriverLog("LP_GetScalarMeasurement", "Pre-call,freq_est,0");
                FrequencyTolerance = LP_GetScalarMeasurement("freq_est", 0);
                AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", FrequencyTolerance));
            }
            else
                FrequencyTolerance = -999;
        }


        /// <summary>
        /// measures GFSK Delta F2 and Carrier Drift
        /// </summary>
        /// <param name="txChannel">Tx Channel</param>
        /// <param name="packetType">Packet Type</param>
        /// <param name="DeltaF2">Delta F2(Hz)</param>
        /// <param name="CarrierDrift">Carrier Drift Total(Hz)</param>
        /// <param name="CarrierDriftRate">Carrier Drift Rate(Hz/50us)</param>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType,
            out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            // Drift rate is never measured here, so it always returns -999.
            CarrierDriftRate = -999;

            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,deltaF2Max,0");
            // The two values come from the same capture, read one after the other.
            DeltaF2 = LP_GetScalarMeasurement("deltaF2Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", DeltaF2));
            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,freq_drift,0");
            CarrierDrift = LP_GetScalarMeasurement("freq_drift", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", CarrierDrift));
        }


        /// <summary>
        /// measures Peak And Average DEVM
        /// </summary>
        /// <param name="packetType">Packet Type</param>
        /// <param name="PeakDEVM">Peak DEVM(% Unit)</param>
        /// <param name="AverageDEVM">Average DEVM(% Unit)</param>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            // Average and peak come from two separate captures, so they may describe different
            // bursts.
            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,EdrEVMAv,0");
            AverageDEVM = LP_GetScalarMeasurement("EdrEVMAv", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", AverageDEVM));

            this.CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,EdrEVMpk,0");
            PeakDEVM = LP_GetScalarMeasurement("EdrEVMpk", 0);

            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", PeakDEVM));
        }

        /// <summary>
        /// measures Power, Initial Carrier Tolerance and 20dBBandwidth and ACP
        /// </summary>
        /// <param name="txChannel">Tx Channel</param>
        /// <param name="packetType">Packet Type</param>
        /// <param name="PowerdBm">Power(dBm)</param>
        /// <param name="FrequencyTolerance">Frequency Tolerance(Hz)</param>
        /// <param name="FH_FL">20dBBandwidth(MHz)</param>
        /// <param name="results"></param>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType,
            out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            // ALLPlus is needed here because the ACP results read below are produced only by the
            // "Allplus" analysis.
            this.CaptureAndAnalyze(AnalysisType.ALLPlus);   // it should be allplus as we also need acp measurements

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,P_av_each_burst,0");
            double measurementValue = LP_GetScalarMeasurement("P_av_each_burst", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            measurementValue = 10 * Math.Log10(measurementValue);  // the result of the vsa is measured in Watt, We need mW
            PowerdBm = measurementValue + pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 


            if (packetType == BTPacketType.BT_DH1)
            {
                AddDriverLog("LP_GetScalarMeasurement", "Pre-call,freq_est,0");
                FrequencyTolerance = LP_GetScalarMeasurement("freq_est", 0);
                AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", FrequencyTolerance));
            }
            else
                FrequencyTolerance = -999;

            // The 20 dB bandwidth is read only for the basic-rate DH packet types. The tester
            // value is divided by 1e6, so 1.0e6 becomes 1.0 MHz.
            if ((packetType == BTPacketType.BT_DH1) ||
                (packetType == BTPacketType.BT_DH3) ||
                (packetType == BTPacketType.BT_DH5))
            {
                AddDriverLog("LP_GetScalarMeasurement", "Pre-call,bandwidth20dB,0");
                FH_FL = LP_GetScalarMeasurement("bandwidth20dB", 0) / 1e6;
                AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", FH_FL));
            }
            else
                FH_FL = -999;



            // ThreeChannelACPResultLength is 7, so results always has 7 entries, whichever branch
            // fills it.
            results = new double[ThreeChannelACPResultLength];
            double currentResult = -999;

            if ((packetType == BTPacketType.BT_DH1) ||
                (packetType == BTPacketType.BT_DH3) ||
                (packetType == BTPacketType.BT_DH5))
            {
                // Result indexes run from 2 to 8 (counter + 2), so entry 0 holds index 2. The loss
                // is added to each entry in the same way as to total power.
                for (int counter = 0; counter < this.ThreeChannelACPResultLength; counter++)
                {
                    AddDriverLog("LP_GetScalarMeasurement", "Pre-call,maxPowerAcpDbm,"
                        + (counter + 2));
                    currentResult = LP_GetScalarMeasurement("maxPowerAcpDbm", counter + 2);
                    currentResult = currentResult + pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 
                    AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", currentResult));
                    results.SetValue(currentResult, counter);
                }
            }
            else
            {
                // Packet types other than DH1/DH3/DH5 read maxPowerEdrDbm at the same indexes 2 to
                // 8.
                for (int counter = 0; counter < this.ThreeChannelACPResultLength; counter++)
                {
                    AddDriverLog("LP_GetScalarMeasurement", "Pre-call,maxPowerEdrDbm,"
                        + (counter + 2));
                    currentResult = LP_GetScalarMeasurement("maxPowerEdrDbm", counter + 2);
                    currentResult = currentResult + pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 
                    AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", currentResult));
                    results.SetValue(currentResult, counter);
                }
            }

        }

        /// <summary>
        /// Measures output power in dBm
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="phyType">PHY type</param>
        /// <returns>power in dBm</returns>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,P_av_each_burst,0");
            double measurementValue = LP_GetScalarMeasurement("P_av_each_burst", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            measurementValue = 10 * Math.Log10(measurementValue);  // the result of the vsa is measured in Watt, We need mW
            measurementValue += pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 
            return measurementValue;

        }


        /// <summary>
        /// Measures delta f1 average in MHz
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="phyType">PHY type</param>
        /// <returns>delta f1 average in MHz</returns>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            CaptureAndAnalyze(AnalysisType.ALL);
            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF1Avg,0");
            double measurementValue = LP_GetScalarMeasurement("leDeltaF1Avg", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            // Divides by 1000. For example a tester value of 250 is returned as 0.25.
            return (measurementValue / 1000.0);
        }

        /// <summary>
        /// Measures delta f2 max in MHz
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="phyType">PHY type</param>
        /// <returns>delta f2 max in MHz</returns>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            CaptureAndAnalyze(AnalysisType.ALL);
            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF2Max,0");
            double measurementValue = LP_GetScalarMeasurement("leDeltaF2Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return (measurementValue / 1000.0);
        }

        /// <summary>
        /// Measures Frequency offset, Drift Fn Max, Drift F0 Fn Max, Drift F1 F0 Max, Drift F1 Fn-5 Max in MHz
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="frequencyOffsetKHz">Frequency Offset(Hz)</param>
        /// <param name="driftFnMax">Drift Fn Max(Hz)</param>
        /// <param name="driftF0_FnMax">F0 Fn Max(Hz)</param>
        /// <param name="driftF1_F0Max">F1 F0 Max(Hz)</param>
        /// <param name="driftF1_Fn5">F1 Fn-5 Max(Hz)</param>
        /// <param name="phyType">PHY type</param>
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMax, out double driftF0_FnMax, out double driftF1_F0Max, out double driftF1_Fn5, LePhyTypeOptions phyType)
        {
            CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leFreqOffset,0");
            double measurementValue = LP_GetScalarMeasurement("leFreqOffset", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            // All five values are divided by 1000 and come from one capture, in this fixed order.
            frequencyOffsetKHz = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leFnMax,0");
            measurementValue = LP_GetScalarMeasurement("leFnMax", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            driftFnMax = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF0FnMax,0");
            measurementValue = LP_GetScalarMeasurement("leDeltaF0FnMax", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            driftF0_FnMax = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF1F0,0");
            measurementValue = LP_GetScalarMeasurement("leDeltaF1F0", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            driftF1_F0Max = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaFnFn_5Max,0");
            measurementValue = LP_GetScalarMeasurement("leDeltaFnFn_5Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));
            driftF1_Fn5 = measurementValue / 1000;
        }

        /// <summary>
        /// Measures Delta F2 Max, Carrier Frequency, Drift Rate, Initial Carrier Frequency Offset in MHz
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="deltaF2">Delta F2(Hz)</param>
        /// <param name="frequencyOffset">Frequency Offset(Hz)</param>
        /// <param name="frequencyDrift"> Frequency Drift(Hz)</param>
        /// <param name="maxDriftRate">Drift Rate(Hz/50us)</param>
        /// <param name="initialFrequencyOffset">Initial Frequency Offset(Hz)</param>
        /// <param name="phyType">PHY type</param>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            // The initial offset is never read from the tester, so it always returns -999.
            initialFrequencyOffset = -999;
            CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF2Max,0");
            double measurementValue = LP_GetScalarMeasurement("leDeltaF2Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            deltaF2 = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leFreqOffset,0");
            measurementValue = LP_GetScalarMeasurement("leFreqOffset", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            frequencyOffset = measurementValue / 1000;

            // frequencyDrift takes the leDeltaF0FnMax value and maxDriftRate takes
            // leDeltaFnFn_5Max, both divided by 1000.
            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF0FnMax,0");
            measurementValue = LP_GetScalarMeasurement("leDeltaF0FnMax", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            frequencyDrift = measurementValue / 1000;

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaFnFn_5Max,0");
            measurementValue = LP_GetScalarMeasurement("leDeltaFnFn_5Max", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            maxDriftRate = measurementValue / 1000;
        }

        /// <summary>
        /// Measures Delta F2 average in MHz
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="phyType">PHY type</param>
        /// <returns>DeltaF2Average in MHz</returns>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            CaptureAndAnalyze(AnalysisType.ALL);

            AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leDeltaF2Avg,0");
            double measurementValue = LP_GetScalarMeasurement("leDeltaF2Avg", 0);
            AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", measurementValue));

            return (measurementValue / 1000.0);
        }

        /// <summary>
        /// Measures InbandEmission
        /// </summary>
        /// <param name="txChannel">Tx channel</param>
        /// <param name="phyType">PHY type</param>
        /// <param name="results">ACP results: n-3|n-2|n+-0|n+2|n+3</param>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            results = null;
            this.CaptureAndAnalyze(AnalysisType.ALLPlus);
            double currentResult = -999;

            // Reads 7 values at indexes 2 to 8 from one ALLPlus capture, each with the stored path
            // loss added.
            results = new double[ThreeChannelACPResultLength];
            for (int counter = 0; counter < ThreeChannelACPResultLength; counter++)
            {
                AddDriverLog("LP_GetScalarMeasurement", "Pre-call,leMaxPowerDbm,"
                    + (counter + 2));
                currentResult = LP_GetScalarMeasurement("leMaxPowerDbm", counter + 2);
                currentResult = currentResult + pathLossdB; // added each time the measurement is taken, to add the correct path loss values for current frequency 
                AddDriverLog("result = LP_GetScalarMeasurement", string.Format("Post-call,result: {0}", currentResult));
                results.SetValue(currentResult, counter);
            }
        }


        /// <summary>
        /// Set PER integrity configuration -- dummy for Talvavan tester
        /// </summary>
        /// <param name="status">True if PER integrity should be set; False if PER integrity should be cleared</param>
        /// <param name="isQTISCPI">Optional out parameter to specify if the library is untrusted and the EVNEZOScriptInterface is needed</param>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            // No tester command is sent, so the caller is always told that no script interface is
            // needed.
            isQTISCPI = false;  // This should be changed to true if setPERIntegrity calls an SCPI command that is supported by EVNEZOScriptInterface
        }

        /// <summary>
        /// Enable dirty transmitter setting -- Dummy for Talvavan tester
        /// </summary>
        /// <param name="dirty">True if we want to use dirty tx; False if we want to use clean tx</param>
        /// <param name="isQTISCPI">Optional out parameter to specify if the library is untrusted and the EVNEZOScriptInterface is needed</param>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;  // This should be changed to true if SetLEDirtyOrClean calls an SCPI command that is supported by EVNEZOScriptInterface
        }
        /// <summary>
        /// Sets CTE payload extention -- Dummy for Talvavan tester
        /// </summary>
        /// <param name="lePayload">payload length to be used for all packets</param>
        public void SetLEPayloadExtension(int lePayload = 37)
        {
        }


        /// <summary>
        /// Capture and analyze some of the measurements (EX: ACP etc) according to the supplied parameter
        /// </summary>
        /// <param name="analysisType">Analysis type</param>
        private void CaptureAndAnalyze(AnalysisType analysisType)
        {
            // Makes up to 3 capture attempts, with a 100 ms pause after each. The capture is
            // blocking, so the result is final when the call returns.
            int counter = 3;
            int result = 0;
            for (; counter > 0; counter--)
            {
                AddDriverLog("LP_VsaDataCapture(1000 * 1e-6, vsaTriggerType, 80e6, 0)", String.Format("Pre-call,vsaTriggerType: {0} ", vsaTriggerType));
                // The capture time is 1000 * 1e-6 s = 1 ms, at 80e6 samples per second, using
                // trigger type 6.
                result = VsaDataCapture(1000 * 1e-6, vsaTriggerType, 80e6, 0, IQMEASURE_CAPTURE_NONBLOCKING_STATES.BLOCKING);
                System.Threading.Thread.Sleep(100);

                // The save happens before the capture result is checked, so a failed attempt also
                // writes a file. A failure to save throws at once and ends the retries.
                if (SaveSignalFile) // if want to save signal file at the end of test
                {
                    // ':' is replaced because Windows does not allow it in file names. For example
                    // 14:05:09.1234567 becomes "14-05-09.1234567.sig" inside the chosen folder.
                    string captureFileName = VSASignalFileCaptureLocationFolderName + "\\" + System.DateTime.Now.TimeOfDay.ToString().Replace(':', '-') + ".sig";

                    AddDriverLog("LP_SaveVsaSignalFile", String.Format("Pre-call,captureFileName: {0}", captureFileName));
                    int resultSaveSignal = LP_SaveVsaSignalFile(captureFileName); // save the files at this location
                    if (resultSaveSignal != 0)
                        throw new WCNCustomException("LP_SaveVsaSignalFile  failed: " + this.getErrorMessage(resultSaveSignal));
                }

                if (result == 0)
                    break;

            }
            // Analysis runs only after a successful capture.
            if (result != 0)
                throw new WCNCustomException("LP_VsaDataCapture  failed: " + this.getErrorMessage(result));

            counter = 3;
            // Analysis gets its own 3 attempts, separate from the capture attempts, and reuses the
            // same captured data.
            for (; counter > 0; counter--)
            {
                // Only ALL and ALLPlus are handled. Any other value leaves result at the last
                // capture value.
                if (analysisType == AnalysisType.ALLPlus)
                {
                    AddDriverLog("LP_AnalyzeBluetooth", "Pre-call,0,Allplus");
                    result = LP_AnalyzeBluetooth(0, "Allplus");
                }
                else if (analysisType == AnalysisType.ALL)
                {
                    AddDriverLog("LP_AnalyzeBluetooth", "Pre-call,0,All");
                    result = LP_AnalyzeBluetooth(0, "All");
                }

                System.Threading.Thread.Sleep(100);


                if (result == 0)
                    break;

            }

            if (result != 0)
                throw new WCNCustomException("LP_AnalyzeBluetooth  failed: " + this.getErrorMessage(result));

        }
        private enum AnalysisType { ALL, ALLPlus };

        #region IOptionalConfigInfo implementation
        /// <summary>
        /// Gets the info of all the optional parameters in this module
        /// </summary>
        /// <returns>a list of ItemInfo</returns>
        public System.Collections.Generic.List<IOptionalConfigInfo_ItemInfo>
            GetItemInfoList()
        {
            System.Collections.Generic.List<IOptionalConfigInfo_ItemInfo> retList =
                new System.Collections.Generic.List<IOptionalConfigInfo_ItemInfo>();

            IOptionalConfigInfo_ItemInfo itemInfo;
            itemInfo = new IOptionalConfigInfo_ItemInfo();
            // Returns one entry for each optional configuration key, with its default value. An
            // empty set of options gives an empty list.
            foreach (System.Collections.Generic.KeyValuePair<string, string> item in
                this.OptionalConfigureInfoList)
            {
                itemInfo.name = item.Key;
                itemInfo.defaultValue = item.Value;
                retList.Add(itemInfo);
            }
            return retList;
        }

        #endregion
        #endregion // user specified methods
        #endregion // Methods


        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
        }

    }
}
