using System;
using System.Collections.Generic;

using RALNOZA.TILib.Logger;

namespace RALNOZA.TILib.WCNTester
{

    public class WCNTester_CMW500WLAN : WCNTester_CMW500Common, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        private struct WIFI_MASK  //for spectrum mask verification
        {
            public double freq;
            public double power;

            public WIFI_MASK(double Freq, double Power)
            {
                this.freq = Freq;
                this.power = Power;
            }
        }

        private double txq_acs_clockErrPPM;
        private double txq_acs_freqErrorHz;
        private double txq_acs_phaseErrAll;
        private double txq_acs_ampErrDb;
        private double txq_acs_avgTxPwr;
        private double txq_dsss_peakEvm;
        private double txq_dsss_avgEvm;
        private double txq_dsss_peakEvmPct;
        private double txq_dsss_avgEvmPct;
        private double[] frequencyListArray;
        private double[] spectralMaskTraceArray;
        private double loLeakage_spectrum_analysis = -999.0;
        private double[][] spectrumTraceArray = new double[4][];
        private DsssEvmMeasurementMethod txq_dsss_evmMeasurementMethod = DsssEvmMeasurementMethod.MIN_IDEAL;
        private ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;

        #region IWCNTesterInterface_BT_WLAN Members

        #region  8.1	MeasureEVM
        /// <summary>
        /// 8.1	MeasureEVM
        /// Measure 802.11 packet EVM and data rate on receive to IUT nominal power.
        /// The test equipment will use channel estimation from the ‘Preamble’, ‘Header’
        /// and ‘Payload’. If equivalent channel estimation is not available, then
        /// ‘Preamble’ shall be used. 
        /// </summary>
        /// <param name="rate">WLAN_RATE – A rate to measure EVM on. Must be a legal
        /// rate for the given mode.  This function shall block until either sucessful 
        /// completion or the timeout is exceeded.</param>
        /// <param name="chFreqMHz">double – Channel frequency [Mhz]</param>
        /// <param name="powerLevelDBm">double – Expected power level of the EVM packet
        /// [dBm]</param>
        /// <param name="chainMask">Chain-1 index to perform the evm measurement for
        /// 0-Chain 1; 1-Chain 2</param>
        /// <param name="vsaTriggerLevelDB">double - The vsa trigger level in dB below 
        /// powerLevel</param>
        /// <param name="chEstimationMethod">ChannelEstimationOption chEstimationMethod</param>
        /// <param name="guardInterval">guardInterval used in Modulation (long, short or mixed)</param>
        /// <param name="evm">(Out) double[] - EVM [dB] for each chain requested in chainMask
        /// </param>
        /// <param name="evmDataMb">(Out) double - The packet EVM data rate in Mb/s </param>
        /// <param name="avgTxPower">(Out)double[] - Average burst power value for each index. </param>
        public void MeasureEVM(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                               ChainMask chainMask, double[] pathLossDB,
                               double[] vsaTriggerLevelDB,
                               ChannelEstimationOption chEstimationMethod,
                               bool shortGuardInterval,
                               ChainOrStream channelEVM,
                               out double[] evm, out double evmDataMb, out double[] avgTxPower)
        {
            // Only Chain_1 is measured. Any other mask leaves this at 0 and takes the exception
            // branch below.
            int indexMIMO = 0;

            //map the argument from ChainMash to an index array.  A new array will be used
            //for each multi-chain in MIMO
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }


            //initialize to error values
            double extraMargin = 0.0;
            evmDataMb = -999.0;
            WLAN_MODE wlanMode;
            int packetFormat = 0;
            // The arrays have four slots, one per possible chain. Only index 0 is filled, and the
            // rest stay at -999 to mark that no value was measured.
            evm = new double[] { -999.0, -999.0, -999.0, -999.0 };
            avgTxPower = new double[] { -999.0, -999.0, -999.0, -999.0 };

            //Reset the CMW500
            WriteString("*RST");

            getWifiMode(rate, out wlanMode, out extraMargin);

            if (indexMIMO == 1)
            {
                acquireVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0],
                               wlanMode, packetFormat, extraMargin);
                //Channel estimation option
                if (chEstimationMethod == ChannelEstimationOption.NORMAL)
                {
                    WriteString("CONF:WLAN:MEAS:MEV:COMP:CEST PRE");
                }
                else
                {
                    WriteString("CONF:WLAN:MEAS:MEV:COMP:CEST PAYL");
                }
                CheckForError();

                //Spectrum Flatness measurements                
                WriteString("CONF:WLAN:MEAS:MEV:RES:MSC ON");
                CheckForError();

                //Modulation Accuracy
                WriteString("CONF:WLAN:MEAS:MEV:SCO:MOD 1");
                CheckForError();

                //initiate the measurement
                initTest();

                if (wlanMode == WLAN_MODE.WIFI_11B)
                {
                    string resultDsssAverage;
                    string[] resultDsssAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER?");
                    resultDsssAverage = ReadString();
                    resultDsssAverageSplit = resultDsssAverage.Split(',');

                    // Field 0 of every fetch reply is the reliability code, and "0" means the
                    // result is valid. The field positions used below are fixed by the reply
                    // layout of each fetch query.
                    if (resultDsssAverageSplit[0] == "0")
                    {
                        double evmPct = double.Parse(resultDsssAverageSplit[6]);
                        // The tester reports DSSS EVM in percent; 20·log10(pct/100) turns it into
                        // dB, so 3.16 % gives about -30 dB and 10 % gives -20 dB. A zero reading
                        // gives negative infinity.
                        evm[0] = 20 * Math.Log10(evmPct / 100.0);
                        getRate(resultDsssAverageSplit[1], wlanMode, resultDsssAverageSplit[2], out evmDataMb);

                        // The DSSS results are cached for GetDsssPeakEvm and GetEVMTxQuality,
                        // which read them later without re-measuring.
                        txq_dsss_peakEvmPct = double.Parse(resultDsssAverageSplit[5]);
                        txq_dsss_peakEvm = 20 * Math.Log10(txq_dsss_peakEvmPct / 100.0);
                        avgTxPower[0] = double.Parse(resultDsssAverageSplit[4]);
                        txq_dsss_avgEvm = evm[0];
                        txq_dsss_avgEvmPct = evmPct;
                        this.loLeakage_spectrum_analysis = double.Parse(resultDsssAverageSplit[9]);
                    }
                    else
                    {
                        GetMeasurementError(resultDsssAverageSplit[0]);
                    }
                }
                else if (wlanMode.ToString().StartsWith("WIFI_11AC"))
                {

                    string resultAcsAverage;
                    string[] resultAcsverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:ACS:AVER?");
                    resultAcsAverage = ReadString();
                    resultAcsverageSplit = resultAcsAverage.Split(',');

                    if (resultAcsverageSplit[0] == "0")
                    {
                        // The ACS and OFDM replies give EVM already in dB, so no percent
                        // conversion is needed.
                        evm[0] = double.Parse(resultAcsverageSplit[5]);

                        string guardIntervalStr = resultAcsverageSplit[3];
                        getRate(resultAcsverageSplit[1], wlanMode, guardIntervalStr, out evmDataMb);

                        txq_acs_clockErrPPM = double.Parse(resultAcsverageSplit[9]);
                        txq_acs_freqErrorHz = double.Parse(resultAcsverageSplit[8]);
                        // No phase or amplitude error is taken from the ACS reply. Later readers
                        // get -999 for these values.
                        txq_acs_phaseErrAll = -999.0;
                        txq_acs_ampErrDb = -999.0;
                        // This is cached so that GetRMSPower can answer for ACS without another
                        // fetch.
                        txq_acs_avgTxPwr = avgTxPower[0] = double.Parse(resultAcsverageSplit[4]);
                        this.loLeakage_spectrum_analysis = double.Parse(resultAcsverageSplit[10]);


                    }
                    else
                    {
                        GetMeasurementError(resultAcsverageSplit[0]);
                    }
                }
                else
                {
                    string resultOfdmAverage;
                    string[] resultOfdmAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:OFDM:AVER?");
                    resultOfdmAverage = ReadString();
                    resultOfdmAverageSplit = resultOfdmAverage.Split(',');

                    if (resultOfdmAverageSplit[0] == "0")
                    {
                        evm[0] = double.Parse(resultOfdmAverageSplit[4]);

                        string guardIntervalStr = resultOfdmAverageSplit[13];
                        getRate(resultOfdmAverageSplit[1], wlanMode, guardIntervalStr, out evmDataMb);

                        avgTxPower[0] = double.Parse(resultOfdmAverageSplit[3]);
                        this.loLeakage_spectrum_analysis = double.Parse(resultOfdmAverageSplit[9]);
                    }
                    else
                    {
                        GetMeasurementError(resultOfdmAverageSplit[0]);
                    }
                }
            }
            else
            {
                throw new WCNCustomException("MIMO not supported at this time!");
            }
        }
        #endregion


        #region  8.2	GetRMSPower
        /// <summary>
        /// 8.2	GetRMSPower
        /// Get the RMS power of the last EVM measurement. The received signal used
        /// to trigger the read will have been measured at the same time. This command
        /// will always follow a previous MeasureEVM command.
        /// </summary>
        /// <param name="indexMIMO">0 – Chain 1; 1 – Chain 2</param>
        /// <param name="evmRmsPowerDbm">out double – Average RMS power value [dBm]</param>
        public void GetRMSPower(int indexMIMO, out double evmRmsPowerDBm)
        {
            evmRmsPowerDBm = -999.0;

            WriteString("CONF:WLAN:MEAS:ISIG:STAN?");
            string queryStan = ReadString();

            // indexMIMO is compared with 1 here, whereas the interface documents 0 as chain 1.
            // Only 1 is accepted.
            if (indexMIMO == 1)
            {
                // The branch is chosen from the standard the tester is currently set to, so this
                // depends on the most recent acquireVSAData call.
                if (queryStan.StartsWith("BDSS") || queryStan.StartsWith("GDSS") ||
                    queryStan.StartsWith("DSSS"))
                {
                    string resultDsssAverage;
                    string[] resultDsssAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER?");
                    resultDsssAverage = ReadString();
                    resultDsssAverageSplit = resultDsssAverage.Split(',');

                    if (resultDsssAverageSplit[0] == "0")
                    {
                        evmRmsPowerDBm = double.Parse(resultDsssAverageSplit[4]);
                    }
                    else
                    {
                        GetMeasurementError(resultDsssAverageSplit[0]);
                    }
                }
                else if (queryStan.ToString().StartsWith("ACS") || queryStan.ToString().StartsWith("VHT"))
                {
                    evmRmsPowerDBm = txq_acs_avgTxPwr;
                }
                else
                {
                    string resultOfdmAverage;
                    string[] resultOfdmAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:OFDM:AVER?");
                    resultOfdmAverage = ReadString();
                    resultOfdmAverageSplit = resultOfdmAverage.Split(',');

                    if (resultOfdmAverageSplit[0] == "0")
                    {
                        evmRmsPowerDBm = double.Parse(resultOfdmAverageSplit[3]);
                    }
                    else
                    {
                        GetMeasurementError(resultOfdmAverageSplit[0]);
                    }
                }
            }
            else
            {
                throw new WCNCustomException("MIMO not supported at this time!");
            }
        }
        #endregion


        #region  8.3	MeasurePower
        /// <summary>
        /// 8.3	MeasurePower
        /// Measures the peak and average power of each burst.
        /// </summary>
        /// <param name="rate">(In)WLAN_RATE – The rate to use in signal demodulation</param>
        /// <param name="chFreqMHz">(In)double - Expected channel frequency in MHz</param>
        /// <param name="powerLevelDBm">(In)double - Expected power level of the EVM packet
        /// [dBm]</param>
        /// <param name="chainMask">(In)DUT chain-1 index to perform the power measurement
        /// for 0-Chain 1; 1-Chain 2</param>
        /// <param name="triggerType">(In)BurstTriggerType - APC (Auto-calibrating power
        /// control) Trigger, Power Trigger, Preamble Trigger or Immediate Trigger</param>
        /// <param name="vsaTriggerLevelDB">(In)double - The vsa trigger level in dB
        /// below powerLevel</param>
        /// <param name="powerAvEachBurst">(Out)double[] - Average burst power value for
        /// each acquired burst. </param>
        /// <param name="powerPkEachBurst">(Out)double[] - Peak burst power value for
        /// each acquired burst. </param>
        public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                 ChainMask chainMask, TriggerType triggerType,
                                 double[] pathLossDB, double[] vsaTriggerLevelDB,
                                 bool shortGuardInterval,
                                 out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            int indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }


            double extraMargin = 0.0;
            WLAN_MODE wlanMode;
            int packetFormat = 0;
            powerPkEachBurst = new double[] { -999.0, -999.0, -999.0, -999.0 };
            powerAvEachBurst = new double[] { -999.0, -999.0, -999.0, -999.0 };

            getWifiMode(rate, out wlanMode, out extraMargin);

            if (indexMIMO == 1)
            {
                //acquire vsa data
                acquireVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0],
                               wlanMode, packetFormat, extraMargin);
            }
            else
            {
                throw new WCNCustomException("MIMO not supported at this time!");
            }

            //Spectrum Flatness measurements needed for Power trace mode message
            WriteString("CONF:WLAN:MEAS:MEV:RES:MSC ON");

            //Power time vector command needed to get peak power measurements            
            WriteString("CONF:WLAN:MEAS:MEV:RES:PVT ON");

            //Result representation is single values per packet
            WriteString("CONF:WLAN:MEAS:MEV:SCO:PVT 1");

            //Modulation Accuracy
            WriteString("CONF:WLAN:MEAS:MEV:SCO:MOD 1");

            //initiate the measurement
            initTest();

            if (wlanMode == WLAN_MODE.WIFI_11B)
            {
                string resultDsssAverage;
                string[] resultDsssAverageSplit;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER?");
                resultDsssAverage = ReadString();
                resultDsssAverageSplit = resultDsssAverage.Split(',');

                // A bad status is handed to GetMeasurementError before the trace is read. Whether
                // it throws decides if parsing continues.
                if (resultDsssAverageSplit[0] != "0")
                {
                    GetMeasurementError(resultDsssAverageSplit[0]);
                }

                WriteString("FETC:WLAN:MEAS:MEV:TRAC:PVT:AVER?");
                // Up to 200000 bytes are read for the power-versus-time trace. A longer reply
                // would be cut off.
                byte[] powerTraceResultBytes = Read(200000);
                System.Threading.Thread.Sleep(100); // Throws Error if this is not allowed time to happen.
                string powerTraceResultString = System.Text.Encoding.ASCII.GetString(powerTraceResultBytes, 0,
                                                                                powerTraceResultBytes.GetLength(0));

                string[] powerTraceSplit = powerTraceResultString.Split(',');
                if (powerTraceSplit[0] != "0")
                {
                    GetMeasurementError(powerTraceSplit[0]);
                }

                powerTraceSplit[powerTraceSplit.Length - 1] =
                    powerTraceSplit[powerTraceSplit.Length - 1].Replace("\\n", "");
                // Field 0 is the status, and the rest are power samples.
                double[] powerTraceValues = new double[powerTraceSplit.Length - 1];
                for (int i = 0; i < powerTraceSplit.Length - 1; i++)
                {
                    powerTraceValues[i] = double.Parse(powerTraceSplit[i + 1]);
                }

                // The peak is the highest sample, starting from -999. An empty trace therefore
                // reports -999.
                double maxPower = -999;
                for (int i = 0; i < powerTraceValues.Length; i++)
                {
                    if (powerTraceValues[i] > maxPower)
                    {
                        maxPower = powerTraceValues[i];
                    }
                }

                if (resultDsssAverageSplit[0] == "0")
                {
                    powerAvEachBurst[0] = double.Parse(resultDsssAverageSplit[4]);
                    powerPkEachBurst[0] = maxPower;
                }
                else
                {
                    GetMeasurementError(resultDsssAverageSplit[0]);
                }
            }
            else if (wlanMode.ToString().StartsWith("WIFI_11AC"))
            {
                string resultAcsAverage = null;
                string[] resultAcsAverageSplit = null;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:ACS:AVER?");
                resultAcsAverage = ReadString();
                resultAcsAverageSplit = resultAcsAverage.Split(',');

                if (resultAcsAverageSplit[0] != "0")
                {
                    GetMeasurementError(resultAcsAverageSplit[0]);
                }

                powerAvEachBurst[0] = double.Parse(resultAcsAverageSplit[4]);
                // No power-versus-time trace is fetched for ACS, so the peak is reported as 0.0.
                powerPkEachBurst[0] = 0.0;
            }
            else
            {
                string resultOfdmAverage;
                string[] resultOfdmAverageSplit;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:OFDM:AVER?");
                resultOfdmAverage = ReadString();
                resultOfdmAverageSplit = resultOfdmAverage.Split(',');

                if (resultOfdmAverageSplit[0] != "0")
                {
                    GetMeasurementError(resultOfdmAverageSplit[0]);
                }

                powerAvEachBurst[0] = double.Parse(resultOfdmAverageSplit[3]);

                WriteString("FETC:WLAN:MEAS:MEV:TRAC:PVT:AVER?");
                byte[] powerTraceResultBytes = Read(200000);
                System.Threading.Thread.Sleep(100); // Throws Error if this is not allowed time to happen.
                string powerTraceResultString = System.Text.Encoding.ASCII.GetString(powerTraceResultBytes, 0,
                                                                                powerTraceResultBytes.GetLength(0));

                string[] powerTraceSplit = powerTraceResultString.Split(',');
                if (powerTraceSplit[0] != "0")
                {
                    GetMeasurementError(powerTraceSplit[0]);
                }

                powerTraceSplit[powerTraceSplit.Length - 1] =
                    powerTraceSplit[powerTraceSplit.Length - 1].Replace("\\n", "");
                double[] powerTraceValues = new double[powerTraceSplit.Length - 1];
                for (int i = 0; i < powerTraceSplit.Length - 1; i++)
                {
                    powerTraceValues[i] = double.Parse(powerTraceSplit[i + 1]);
                }

                double maxPower = -999;
                for (int i = 0; i < powerTraceValues.Length; i++)
                {
                    if (powerTraceValues[i] > maxPower)
                    {
                        maxPower = powerTraceValues[i];
                    }
                }

                if (resultOfdmAverageSplit[0] == "0")
                {
                    powerPkEachBurst[0] = maxPower;
                }
                else
                {
                    GetMeasurementError(resultOfdmAverageSplit[0]);
                }
            }
        }
        #endregion


        #region  8.4	GetSignalCodingType
        /// <summary>
        /// 8.4	GetSignalCodingType
        /// Get the type of modulation in the received signal (background or desired).
        /// This command will always follow a previous MeasureEVM command and relates to
        /// the received signal used to trigger the EVM command. 
        /// </summary>
        /// <param name="codingType">(Out) CodingType – The preamble encoding method</param>
        public void GetSignalCodingType(out CodingType codingType)
        {
            // This always reports OFDM, whatever was last measured.
            codingType = CodingType.Coding_OFDM;
        }
        #endregion


        #region  8.5	GetDsssPeakEvm
        /// <summary>
        /// 8.5	GetDsssPeakEvm
        /// Get peak EVM in DSSS mode, in percent (%). This command will always follow a
        /// previous MeasureEVM command.
        /// </summary>
        /// <param name="peakEvmPct">Out double[]-peak EVM in percent for DSSS</param>
        public void GetDsssPeakEvm(out double peakEvmPct)
        {
            // This reads the value cached by the last 11b MeasureEVM call and sends no query to
            // the tester. Before any such call it returns 0.
            peakEvmPct = txq_dsss_peakEvmPct;

            if (txq_dsss_evmMeasurementMethod == DsssEvmMeasurementMethod.MIN_IDEAL)
            {
                // In MIN_IDEAL mode the stored peak percentage is scaled by the square root of 2
                // before it is returned, so a stored 10 % comes back as about 14.14 %. IDEAL
                // returns the stored value unchanged.
                peakEvmPct = peakEvmPct * Math.Sqrt(2.0);
            }
        }
        #endregion


        #region  8.6	SetDsssPeakEvmMeaurementMethod
        /// <summary>
        /// 8.6	SetDsssPeakEvmMeaurementMethod
        /// Sets the measurement algorithm that is used when measuring peak EVM in DSSS mode 
        /// </summary>
        /// <param name="method">DsssEvmMeasurementMethod:: IDEAL – Use the IDEAL signal for 
        /// EVM calulation, MIN_IDEAL – Use The MIN of the UUT signal and the IDEAL 
        /// signal for EVM calculation</param>
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
        {
            txq_dsss_evmMeasurementMethod = method;
        }
        #endregion


        #region  8.7	SetVsgModulationPortMask
        /// <summary>
        /// 8.7	SetVsgModulationPortMask
        /// Used to set the VSG modulation to produce specified number of Nss, assuming 
        /// 1Nss/Path. This will always have to be called after the relevant parameters 
        /// for the corresponding Waveform have been set as the VSG.
        /// </summary>
        /// <param name="vsgPortMask">uint16/32: Port number to use for VSA
        /// 1: port-1, 2: port-2,..</param>
        /// <param name="rate">Rate used for choosing the corresponding Wavefomrm on CMW.
        /// This is different from the VSG TX rate as there are extra combinations of rate
        /// and Nss to be supported for production testing with CMW</param>
        /// <param name="portBonding">ARRAY OF PORT!  between which a correlation is to be 
        /// done.</param>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only " +
                                    "supported in the SCPI protocol.");
        }
        #endregion


        #region  8.7	SetVsgModulationPortMask
        /// <summary>
        /// 8.7	SetVsgModulationPortMask
        /// Used to set the VSG modulation asssuming chain 1.  In SCPI this function is passed an int 
        /// with a port mask what is to be supported for the waveform being set, BUT for CMW500 the enum
        /// is always chain-1 passed in from the variant setup config XML.
        /// </summary>
        /// <param name="vsgPortMask">uint16/32: Port number to use for VSA
        /// 1: port-1, 2: port-2,..</param>
        /// <param name="rate">Rate used for choosing the corresponding Wavefomrm on CMW.
        /// This is different from the VSG TX rate as there are extra combinations of rate
        /// and Nss to be supported for production testing with CMW</param>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            // The port mask is reinterpreted as a ChainMask, so only a value that maps to Chain_1
            // passes SetVSGModulation.
            SetVSGModulation(rate, (ChainMask)vsgPortMask);
        }
        #endregion


        #region	5.3	SetVSGModulation
        /// <summary>
        /// 5.3	SetVSGModulation
        /// Configures VSG for a modulated signal and do other required settings. 
        /// To be called when setting up WLAN VSGs the first time.
        /// </summary>
        /// <param name="rate">VSG Tx Rate to setup VSG for. If the Test Equipment cannot 
        /// support the Rate requested then this function shall FAIL.</param>
        /// <param name="chainMask">Index of the chain to be turned on.  Note:Currently
        /// only chain 1 is supported</param>
        public void SetVSGModulation(WLAN_RATE rate, ChainMask chainMask)
        {
            if (chainMask != ChainMask.Chain_1)
            {
                WCNCustomException mimoError = new WCNCustomException("MIMO measurements are not supported on this driver\n");
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", mimoError));
                throw mimoError;
            }

            try
            {
                string waveFileName = GetWavefileName(rate.ToString());
                string waveFilePath = GetWavefilePathConfig();

                // The separator is added only when it is missing, so a path given either with or
                // without a trailing backslash produces the same file name.
                if (waveFilePath.EndsWith("\\") == false)
                {
                    waveFilePath = waveFilePath + "\\";
                }

                string FullWaveFile = waveFilePath + waveFileName;

                // The path is quoted because the instrument command needs a string argument, and
                // the quotes keep spaces intact.
                string convertedPath = string.Format("\"{0}\"", FullWaveFile);

                //Reset the CMW500
                WriteString("*RST");

                //Stop any signal generators in progress.
                WriteString("SOUR:GPRF:GEN:LIST OFF");
                CheckForError();

                //ARB generator type
                WriteString("SOUR:GPRF:GEN:BBM ARB");
                CheckForError();

                //Retrigger if generator is active
                WriteString("TRIG:GPRF:GEN:ARB:RETR OFF");
                CheckForError();

                //Play the waveform immediatly on trigger event
                WriteString("TRIG:GPRF:GEN:ARB:AUTOSTART ON");
                CheckForError();

                string sourFileSubsystem = string.Format("SOUR:GPRF:GEN:ARB:FILE {0}", convertedPath);
                WriteString(sourFileSubsystem);
                CheckForError();

                //check that generated wavefile match the input packet type
                string waveFileRead = "SOURce:GPRF:GEN:ARB:FILE:DATE?";
                WriteString(waveFileRead);
                string waveFileData = ReadString();

                // The file-date query is used to check that the file loaded. A reply containing
                // NAV is taken to mean the waveform was not found.
                if (waveFileData.ToUpper().Contains("NAV"))
                {
                    throw new WCNCustomException(string.Format("Failed to find waveform {0}", convertedPath));
                }
            }
            catch (Exception e)
            {
                WCNCustomException errorMsg = new WCNCustomException("SetVSGModulation() failed: " + e.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", errorMsg));
                throw errorMsg;
            }
        }
        #endregion


        #region getWifiMode
        /// <summary>
        /// getWifiMode
        /// Create an interface with enumeration type desired for EVM and Spectrum commands
        /// </summary>
        /// <param name="rate">(In)WLAN_RATE – The rate to use to map the received
        /// packets.</param>
        /// <param name="wifiMode">(Out) WLAN_MODE - Wlan Mode type supported by the
        /// CMW50</param>
        /// <param name="peakToAvg">(Out)double - User margin (peak to average) for the
        /// selected mode</param>
        private void getWifiMode(WLAN_RATE rate, out WLAN_MODE wifiMode, out double peakToAvg)
        {
            // This default is overwritten by every case, but the out parameter must be assigned
            // before any path that throws.
            peakToAvg = 10.0 + extraUserMargin;

            switch (rate)
            {
                case WLAN_RATE.RATE_11B_LONG_1_MBPS:
                case WLAN_RATE.RATE_11B_LONG_2_MBPS:
                case WLAN_RATE.RATE_11B_LONG_5_5_MBPS:
                case WLAN_RATE.RATE_11B_LONG_11_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11B;
                    // DSSS/CCK has a low peak-to-average ratio, so it gets 2 dB of headroom
                    // instead of the 10 dB used for OFDM.
                    peakToAvg = 2.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11B_DSSS1M_LONG:
                case WLAN_RATE.RATE_11B_DSSS2M_LONG:
                case WLAN_RATE.RATE_11B_CCK5_5M_LONG:
                    wifiMode = WLAN_MODE.WIFI_11B;
                    peakToAvg = 2.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11A_6_MBPS:
                case WLAN_RATE.RATE_11A_9_MBPS:
                case WLAN_RATE.RATE_11A_12_MBPS:
                case WLAN_RATE.RATE_11A_18_MBPS:
                case WLAN_RATE.RATE_11A_24_MBPS:
                case WLAN_RATE.RATE_11A_36_MBPS:
                case WLAN_RATE.RATE_11A_48_MBPS:
                case WLAN_RATE.RATE_11A_54_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11AG;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11P_BW20_6_MBPS:
                case WLAN_RATE.RATE_11P_BW20_9_MBPS:
                case WLAN_RATE.RATE_11P_BW20_12_MBPS:
                case WLAN_RATE.RATE_11P_BW20_18_MBPS:
                case WLAN_RATE.RATE_11P_BW20_24_MBPS:
                case WLAN_RATE.RATE_11P_BW20_36_MBPS:
                case WLAN_RATE.RATE_11P_BW20_48_MBPS:
                case WLAN_RATE.RATE_11P_BW20_54_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11P;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11P_BW10_6_MBPS:
                case WLAN_RATE.RATE_11P_BW10_9_MBPS:
                case WLAN_RATE.RATE_11P_BW10_12_MBPS:
                case WLAN_RATE.RATE_11P_BW10_18_MBPS:
                case WLAN_RATE.RATE_11P_BW10_24_MBPS:
                case WLAN_RATE.RATE_11P_10MHz_MBPS_36:
                case WLAN_RATE.RATE_11P_10MHz_MBPS_48:
                case WLAN_RATE.RATE_11P_10MHz_MBPS_54:
                    wifiMode = WLAN_MODE.WIFI_11P_10MHz;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11P_20MHz_MBPS_6:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_9:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_12:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_18:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_24:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_36:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_48:
                case WLAN_RATE.RATE_11P_20MHz_MBPS_54:
                    wifiMode = WLAN_MODE.WIFI_11P_20MHz;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11N_HT20_MCS0:
                case WLAN_RATE.RATE_11N_HT20_MCS1:
                case WLAN_RATE.RATE_11N_HT20_MCS2:
                case WLAN_RATE.RATE_11N_HT20_MCS3:
                case WLAN_RATE.RATE_11N_HT20_MCS4:
                case WLAN_RATE.RATE_11N_HT20_MCS5:
                case WLAN_RATE.RATE_11N_HT20_MCS6:
                case WLAN_RATE.RATE_11N_HT20_MCS7:
                    wifiMode = WLAN_MODE.WIFI_11N_HT20;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11N_HT40_MCS0:
                case WLAN_RATE.RATE_11N_HT40_MCS1:
                case WLAN_RATE.RATE_11N_HT40_MCS2:
                case WLAN_RATE.RATE_11N_HT40_MCS3:
                case WLAN_RATE.RATE_11N_HT40_MCS4:
                case WLAN_RATE.RATE_11N_HT40_MCS5:
                case WLAN_RATE.RATE_11N_HT40_MCS6:
                case WLAN_RATE.RATE_11N_HT40_MCS7:
                    wifiMode = WLAN_MODE.WIFI_11N_40MHz;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11AC_HT20_MCS0:
                case WLAN_RATE.RATE_11AC_HT20_MCS1:
                case WLAN_RATE.RATE_11AC_HT20_MCS2:
                case WLAN_RATE.RATE_11AC_HT20_MCS3:
                case WLAN_RATE.RATE_11AC_HT20_MCS4:
                case WLAN_RATE.RATE_11AC_HT20_MCS5:
                case WLAN_RATE.RATE_11AC_HT20_MCS6:
                case WLAN_RATE.RATE_11AC_HT20_MCS7:
                case WLAN_RATE.RATE_11AC_HT20_MCS8:
                case WLAN_RATE.RATE_11AC_HT20_MCS9:
                    wifiMode = WLAN_MODE.WIFI_11AC_HT20;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11AC_HT40_MCS0:
                case WLAN_RATE.RATE_11AC_HT40_MCS1:
                case WLAN_RATE.RATE_11AC_HT40_MCS2:
                case WLAN_RATE.RATE_11AC_HT40_MCS3:
                case WLAN_RATE.RATE_11AC_HT40_MCS4:
                case WLAN_RATE.RATE_11AC_HT40_MCS5:
                case WLAN_RATE.RATE_11AC_HT40_MCS6:
                case WLAN_RATE.RATE_11AC_HT40_MCS7:
                case WLAN_RATE.RATE_11AC_HT40_MCS8:
                case WLAN_RATE.RATE_11AC_HT40_MCS9:
                    wifiMode = WLAN_MODE.WIFI_11AC_40MHz;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;

                case WLAN_RATE.RATE_11AC_HT80_MCS0:
                case WLAN_RATE.RATE_11AC_HT80_MCS1:
                case WLAN_RATE.RATE_11AC_HT80_MCS2:
                case WLAN_RATE.RATE_11AC_HT80_MCS3:
                case WLAN_RATE.RATE_11AC_HT80_MCS4:
                case WLAN_RATE.RATE_11AC_HT80_MCS5:
                case WLAN_RATE.RATE_11AC_HT80_MCS6:
                case WLAN_RATE.RATE_11AC_HT80_MCS7:
                case WLAN_RATE.RATE_11AC_HT80_MCS8:
                case WLAN_RATE.RATE_11AC_HT80_MCS9:
                    wifiMode = WLAN_MODE.WIFI_11AC_80MHz;
                    peakToAvg = 10.0 + extraUserMargin;
                    break;
                default:
                    throw new WCNCustomException("WLAN RATE not supported, Rate: " + rate.ToString());
            }
        }
        #endregion


        #region  getRate
        /// <summary>
        /// getRate
        /// Create an interace with floating point types for the measured evmDataMb and
        /// respective enumeration for tpye of traffic, modulation type and guard interval.
        /// </summary>
        /// <param name="evmDataMbString">(In) string -The measured data rate </param>
        /// <param name="wifiMode">(In) WLAN_MODE -WLAN mode</param>
        /// <param name="guardInterval">(In) string -Guard interval</param>
        /// <param name="evmDataMb">(Out) double - Measured Data rate</param>
        /// <returns></returns>
        private bool getRate(string evmDataMbString, WLAN_MODE wifiMode, string guardInterval, out double evmDataMb)
        {
            // The tester's modulation and coding codes map to a data rate per mode. For 11n and
            // 11ac, the guard interval selects between the long- and short-GI tables.
            if (wifiMode == WLAN_MODE.WIFI_11P)
            {
                switch (evmDataMbString)
                {
                    case "BP1_5":
                        evmDataMb = 1.5;
                        break;
                    case "BP2_25":
                        evmDataMb = 2.25;
                        break;
                    case "QM3":
                        evmDataMb = 3.0;
                        break;
                    case "QM4_5":
                        evmDataMb = 4.5;
                        break;
                    case "Q1M6":
                        evmDataMb = 6.0;
                        break;
                    case "Q1M9":
                        evmDataMb = 9.0;
                        break;
                    case "Q6M12":
                        evmDataMb = 12.0;
                        break;
                    case "Q6M135":
                        evmDataMb = 13.5;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11P_10MHz)
            {
                switch (evmDataMbString)
                {
                    case "BP3":
                        evmDataMb = 3.0;
                        break;
                    case "BP4_5":
                        evmDataMb = 4.5;
                        break;
                    case "QM6":
                        evmDataMb = 6.0;
                        break;
                    case "QM9":
                        evmDataMb = 9.0;
                        break;
                    case "Q1M12":
                        evmDataMb = 12.0;
                        break;
                    case "Q1M18":
                        evmDataMb = 18.0;
                        break;
                    case "Q6M24":
                        evmDataMb = 24.0;
                        break;
                    case "Q6M27":
                        evmDataMb = 27.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11B &&
                     (guardInterval.StartsWith("SHOR") || guardInterval.StartsWith("LONG")))
            {
                switch (evmDataMbString)
                {
                    case "DBPS":
                        evmDataMb = 1.0;
                        break;
                    case "DQPS":
                        evmDataMb = 2.0;
                        break;
                    case "CCK5":
                        evmDataMb = 5.5;
                        break;
                    case "CCK11":
                        evmDataMb = 11.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if ((wifiMode == WLAN_MODE.WIFI_11AG || wifiMode == WLAN_MODE.WIFI_11P_20MHz) &&
                     guardInterval.StartsWith("NCAP"))
            {
                switch (evmDataMbString)
                {
                    case "BPM6":
                        evmDataMb = 6.0;
                        break;
                    case "BPM9":
                        evmDataMb = 9.0;
                        break;
                    case "QM12":
                        evmDataMb = 12.0;
                        break;
                    case "QM18":
                        evmDataMb = 18.0;
                        break;
                    case "Q1M24":
                        evmDataMb = 24.0;
                        break;
                    case "Q1M36":
                        evmDataMb = 36.0;
                        break;
                    case "Q6M48":
                        evmDataMb = 48.0;
                        break;
                    case "Q6M54":
                        evmDataMb = 54.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11N_HT20 && guardInterval.StartsWith("LONG"))
            {
                switch (evmDataMbString)
                {
                    case "BR12":
                        evmDataMb = 6.5;
                        break;
                    case "QR12":
                        evmDataMb = 13.0;
                        break;
                    case "QR34":
                        evmDataMb = 19.5;
                        break;
                    case "Q1R12":
                        evmDataMb = 26.0;
                        break;
                    case "Q1R34":
                        evmDataMb = 39.0;
                        break;
                    case "Q6R23":
                        evmDataMb = 52.0;
                        break;
                    case "Q6R34":
                        evmDataMb = 58.5;
                        break;
                    case "Q6R56":
                        evmDataMb = 65.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11N_HT20 && guardInterval.StartsWith("SHOR"))
            {
                switch (evmDataMbString)
                {
                    case "BR12":
                        evmDataMb = 7.2;
                        break;
                    case "QR12":
                        evmDataMb = 14.4;
                        break;
                    case "QR34":
                        evmDataMb = 21.7;
                        break;
                    case "Q1R12":
                        evmDataMb = 28.9;
                        break;
                    case "Q1R34":
                        evmDataMb = 43.3;
                        break;
                    case "Q6R23":
                        evmDataMb = 57.8;
                        break;
                    case "Q6R34":
                        evmDataMb = 65.0;
                        break;
                    case "Q6R56":
                        evmDataMb = 72.2;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11N_40MHz && guardInterval.StartsWith("LONG"))
            {
                switch (evmDataMbString)
                {
                    case "BR12":
                        evmDataMb = 13.5;
                        break;
                    case "QR12":
                        evmDataMb = 27.0;
                        break;
                    case "QR34":
                        evmDataMb = 40.5;
                        break;
                    case "Q1R12":
                        evmDataMb = 54.0;
                        break;
                    case "Q1R34":
                        evmDataMb = 81.0;
                        break;
                    case "Q6R23":
                        evmDataMb = 108.0;
                        break;
                    case "Q6R34":
                        evmDataMb = 121.5;
                        break;
                    case "Q6R56":
                        evmDataMb = 135.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11N_40MHz && guardInterval.StartsWith("SHOR"))
            {
                switch (evmDataMbString)
                {
                    case "BR12":
                        evmDataMb = 15.0;
                        break;
                    case "QR12":
                        evmDataMb = 30.0;
                        break;
                    case "QR34":
                        evmDataMb = 45.0;
                        break;
                    case "Q1R12":
                        evmDataMb = 60.0;
                        break;
                    case "Q1R34":
                        evmDataMb = 90.0;
                        break;
                    case "Q6R23":
                        evmDataMb = 120.0;
                        break;
                    case "Q6R34":
                        evmDataMb = 135.0;
                        break;
                    case "Q6R56":
                        evmDataMb = 150.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11AC_HT20 && guardInterval.StartsWith("SHOR"))
            {
                // For 11ac the tester reports an MCS number. MCS 9 is not listed at 20 MHz, so it
                // throws here.
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 7.2;
                        break;
                    case "1":
                        evmDataMb = 14.4;
                        break;
                    case "2":
                        evmDataMb = 21.7;
                        break;
                    case "3":
                        evmDataMb = 28.9;
                        break;
                    case "4":
                        evmDataMb = 43.3;
                        break;
                    case "5":
                        evmDataMb = 57.8;
                        break;
                    case "6":
                        evmDataMb = 65.0;
                        break;
                    case "7":
                        evmDataMb = 72.2;
                        break;
                    case "8":
                        evmDataMb = 86.7;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 20Mhz Short GI signal!");
                }
            }
            else if (wifiMode == WLAN_MODE.WIFI_11AC_HT20 && guardInterval.StartsWith("LONG"))
            {
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 6.5;
                        break;
                    case "1":
                        evmDataMb = 13.0;
                        break;
                    case "2":
                        evmDataMb = 19.5;
                        break;
                    case "3":
                        evmDataMb = 26.0;
                        break;
                    case "4":
                        evmDataMb = 39.0;
                        break;
                    case "5":
                        evmDataMb = 52.0;
                        break;
                    case "6":
                        evmDataMb = 58.5;
                        break;
                    case "7":
                        evmDataMb = 65.0;
                        break;
                    case "8":
                        evmDataMb = 78.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 20Mhz Long GI signal!");
                }
            }
            else if ((wifiMode == WLAN_MODE.WIFI_11AC_40MHz || wifiMode == WLAN_MODE.WIFI_11AC_40MHz_NC) &&
                     guardInterval.StartsWith("SHOR"))
            {
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 15.0;
                        break;
                    case "1":
                        evmDataMb = 30.0;
                        break;
                    case "2":
                        evmDataMb = 45.0;
                        break;
                    case "3":
                        evmDataMb = 60.0;
                        break;
                    case "4":
                        evmDataMb = 90.0;
                        break;
                    case "5":
                        evmDataMb = 120.0;
                        break;
                    case "6":
                        evmDataMb = 135.0;
                        break;
                    case "7":
                        evmDataMb = 150.0;
                        break;
                    case "8":
                        evmDataMb = 180.0;
                        break;
                    case "9":
                        evmDataMb = 200.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 40Mhz Short GI signal!");
                }
            }
            else if ((wifiMode == WLAN_MODE.WIFI_11AC_40MHz || wifiMode == WLAN_MODE.WIFI_11AC_40MHz_NC) &&
                     guardInterval.StartsWith("LONG"))
            {
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 13.5;
                        break;
                    case "1":
                        evmDataMb = 27.0;
                        break;
                    case "2":
                        evmDataMb = 40.5;
                        break;
                    case "3":
                        evmDataMb = 54.0;
                        break;
                    case "4":
                        evmDataMb = 81.0;
                        break;
                    case "5":
                        evmDataMb = 108.0;
                        break;
                    case "6":
                        evmDataMb = 121.5;
                        break;
                    case "7":
                        evmDataMb = 135.0;
                        break;
                    case "8":
                        evmDataMb = 162.0;
                        break;
                    case "9":
                        evmDataMb = 180.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 40Mhz Long GI signal!");
                }
            }
            else if ((wifiMode == WLAN_MODE.WIFI_11AC_80MHz || wifiMode == WLAN_MODE.WIFI_11AC_160MHz || wifiMode == WLAN_MODE.WIFI_11AC_160MHz_NC
                                            || wifiMode == WLAN_MODE.WIFI_11AC_160MHz_C) && guardInterval.StartsWith("SHOR"))
            {
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 32.5;
                        break;
                    case "1":
                        evmDataMb = 65.0;
                        break;
                    case "2":
                        evmDataMb = 97.5;
                        break;
                    case "3":
                        evmDataMb = 130.0;
                        break;
                    case "4":
                        evmDataMb = 195.0;
                        break;
                    case "5":
                        evmDataMb = 260.0;
                        break;
                    case "6":
                        evmDataMb = 292.5;
                        break;
                    case "7":
                        evmDataMb = 325.0;
                        break;
                    case "8":
                        evmDataMb = 390.0;
                        break;
                    case "9":
                        evmDataMb = 433.3;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 80Mhz Long GI signal!");
                }
            }
            else if ((wifiMode == WLAN_MODE.WIFI_11AC_80MHz || wifiMode == WLAN_MODE.WIFI_11AC_160MHz || wifiMode == WLAN_MODE.WIFI_11AC_160MHz_NC
                                                || wifiMode == WLAN_MODE.WIFI_11AC_160MHz_C) && guardInterval.StartsWith("LONG"))
            {
                switch (evmDataMbString)
                {
                    case "0":
                        evmDataMb = 29.3;
                        break;
                    case "1":
                        evmDataMb = 58.5;
                        break;
                    case "2":
                        evmDataMb = 87.8;
                        break;
                    case "3":
                        evmDataMb = 117.0;
                        break;
                    case "4":
                        evmDataMb = 175.5;
                        break;
                    case "5":
                        evmDataMb = 234.0;
                        break;
                    case "6":
                        evmDataMb = 263.3;
                        break;
                    case "7":
                        evmDataMb = 292.5;
                        break;
                    case "8":
                        evmDataMb = 351.0;
                        break;
                    case "9":
                        evmDataMb = 390.0;
                        break;
                    default:
                        throw new WCNCustomException("Unsupported Data rate for 11ac 80Mhz Short GI signal!");
                }
            }
            else
            {
                // The out value is set before throwing only to satisfy the compiler. The caller
                // never sees it.
                evmDataMb = -999.0;
                throw new WCNCustomException("WLAN Standard or Guard Interval not supported");
            }
            return true;
        }
        #endregion


        #region acquireVSAData
        /// <summary>
        /// This subroutine should be called in all WLAN measurement command.
        /// Moved v* subsystems sections to here which were duplicated across subroutines.
        /// </summary>
        /// <param name="chFreqMHz"></param>
        /// <param name="powerLevelDBm"></param>
        /// <param name="pathLossDB"></param>
        /// <param name="vsaTriggerLevelDBm"></param>
        /// <param name="wifiMode"></param>
        /// <param name="packetFormat"></param>
        /// <param name="peakToAvg"></param>
        /// <returns></returns>
        private bool acquireVSAData(double chFreqMHz, double powerLevelDBm, double pathLossDB, double vsaTriggerLevelDBm,
                                    WLAN_MODE wifiMode, int packetFormat, double peakToAvg)
        {

            #region Configure Standard
            // The standard, band and bandwidth commands must come first, because the later
            // frequency, burst type and trigger settings apply to the standard selected here.
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN BDSS");
                    break;
                case WLAN_MODE.WIFI_11AG:
                    // 3000 MHz separates the 2.4 GHz band from the 5 GHz band. An 11a/g carrier
                    // below it is set up as 11g OFDM, and one above it as 11a.
                    if (chFreqMHz < 3000)
                    {
                        WriteString("CONF:WLAN:MEAS:ISIG:STAN GOFD");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:ISIG:STAN AOFD");
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                    if (chFreqMHz < 3000)
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B24G");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    }
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW20");
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN NOFD");
                    break;
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11N_40MHz_NC:
                    if (chFreqMHz < 3000)
                    {

                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B24G");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    }
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN NOFD");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW40mhz");
                    break;
                case WLAN_MODE.WIFI_11AC_HT20:
                    if (chFreqMHz < 3000)
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B24G");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    }
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN ACS");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW20");
                    break;
                case WLAN_MODE.WIFI_11AC_40MHz:
                case WLAN_MODE.WIFI_11AC_40MHz_NC:
                    if (chFreqMHz < 3000)
                    {

                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B24G");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    }
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN ACS");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW40mhz");
                    break;
                case WLAN_MODE.WIFI_11AC_80MHz:
                case WLAN_MODE.WIFI_11AC_160MHz:
                case WLAN_MODE.WIFI_11AC_160MHz_NC:
                case WLAN_MODE.WIFI_11AC_160MHz_C:
                    if (chFreqMHz < 3000)
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B24G");
                    }
                    else
                    {
                        WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    }
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN ACS");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW80");
                    break;
                case WLAN_MODE.WIFI_11P:
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN POFD");
                    WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW05");
                    break;
                case WLAN_MODE.WIFI_11P_10MHz:
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN POFD");
                    WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW10");
                    break;
                case WLAN_MODE.WIFI_11P_20MHz:
                    WriteString("CONF:WLAN:MEAS:ISIG:STAN POFD");
                    WriteString("CONF:WLAN:MEAS:RFS:FREQ:BAND B5GH");
                    WriteString("CONF:WLAN:MEAS:ISIG:BWID BW20");
                    break;
                default:
                    throw new WCNCustomException("Unsupported Standard!");
            } // end switch
            CheckForError();
            #endregion


            #region Configure RF Frequency on VSA
            double expectedCf = 0.0;
            // The tester takes its frequency in Hz. For example, 2412 MHz is sent as 2412000000.
            expectedCf = chFreqMHz * 1e6;
            string confFreq = string.Format("CONF:WLAN:MEAS:RFS:FREQ {0}", expectedCf);
            WriteString(confFreq);
            CheckForError();
            #endregion


            #region Configure Packet Type auto detect or greenfield
            // packetFormat 0 lets the analyser detect the burst type: automatic detection for 11b,
            // legacy for 11a/g and mixed for the other modes. Any other value forces greenfield.
            // Every caller shown passes 0.
            if (packetFormat == 0)
            {
                if (wifiMode == WLAN_MODE.WIFI_11B)
                {
                    WriteString("CONF:WLAN:MEAS:ISIG:BTYPE AUTO");
                    CheckForError();
                }
                else if (wifiMode == WLAN_MODE.WIFI_11AG)
                {
                    WriteString("CONF:WLAN:MEAS:ISIG:BTYPE DLIN");
                    CheckForError();
                }
                else
                {
                    WriteString("CONF:WLAN:MEAS:ISIG:BTYPE MIX");
                    CheckForError();
                }
            }
            else
            {
                WriteString("CONF:WLAN:MEAS:ISIG:BTYPE GRE");
                CheckForError();
            }
            #endregion


            #region Configure RF Loss and Power Settings
            SetRFPortVSA("WLAN");
            CheckForError();

            // The external attenuation is set to the path loss, so that reported powers refer to
            // the device port rather than the tester input.
            string confRfsEatt = string.Format("CONF:WLAN:MEAS:RFS:EATT {0}", pathLossDB);
            WriteString(confRfsEatt);
            CheckForError();
            string confRfsEnp = string.Format("CONF:WLAN:MEAS:RFS:ENP {0}", powerLevelDBm);
            WriteString(confRfsEnp);
            CheckForError();

            // The user margin is the headroom above the expected power. For example, 2 dB plus the
            // extra margin for 11b, or 10 dB plus the extra margin for OFDM, which allows for
            // crest factor.
            string confRfsUmar = string.Format("CONF:WLAN:MEAS:RFS:UMAR {0}", peakToAvg);
            WriteString(confRfsUmar);
            CheckForError();
            #endregion


            #region Configure Trigger Subsystem
            WriteString("TRIG:WLAN:MEAS:MEV:SOUR 'IF POWER'");
            CheckForError();
            WriteString("TRIG:WLAN:MEAS:MEV:SLOP REDG");
            CheckForError();

            string trigMevThrs = string.Format("TRIG:WLAN:MEAS:MEV:THR {0}", vsaTriggerLevelDBm);
            WriteString(trigMevThrs);
            CheckForError();

            // The trigger times out after 4 s. initTest polls for about 5 s, so a trigger timeout
            // surfaces before the polling loop gives up.
            WriteString("TRIG:WLAN:MEAS:MEV:TOUT 4");
            CheckForError();

            WriteString("TRIG:WLAN:MEAS:MEV:MGAP 0.000005");
            CheckForError();
            #endregion


            #region Configure Measurement 
            // Single-shot mode means every initTest runs exactly one acquisition, which the
            // following FETC queries read.
            WriteString("CONF:WLAN:MEAS:MEV:REP SING");
            CheckForError();

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    WriteString("CONF:WLAN:MEAS:ISIG:ELEN RED");
                    break;

                default:
                    WriteString("CONF:WLAN:MEAS:ISIG:ELEN WHOL");
                    break;
            }
            CheckForError();
            WriteString("CONF:WLAN:MEAS:MEV:COMP:TRAC:PHAS ON");
            CheckForError();
            WriteString("CONF:WLAN:MEAS:MEV:COMP:TRAC:TIM ON");
            CheckForError();
            WriteString("CONF:WLAN:MEAS:MEV:COMP:TRAC:LEV OFF");
            CheckForError();
            //Default to preamble for channel estimation.
            WriteString("CONF:WLAN:MEAS:MEV:COMP:CEST PRE");
            CheckForError();
            #endregion

            return true;

        }
        #endregion


        /// <summary>
        /// This starts one measurement and polls its state every 100 ms until it reports RDY. It
        /// throws after about 50 polls, roughly 5 s.
        /// </summary>
        public bool initTest()
        {
            string resultQueryTestStatus = null; //RDY if ready
            //wait for measurement to complete  
            int retryDelay = 50; //* 100ms sleep

            WriteString("INIT:WLAN:MEAS:MEV");
            CheckForError();

            do
            {
                WriteString("FETC:WLAN:MEAS:MEV:STAT?");

                resultQueryTestStatus = ReadString();

                // The check comes before the sleep, so the last poll's answer is still examined by
                // the loop condition before the timeout is raised.
                if (retryDelay <= 0)
                {
                    throw new WCNCustomException("Timed out waiting for RDY");
                }

                System.Threading.Thread.Sleep(100);
                retryDelay--;
            } while (!resultQueryTestStatus.StartsWith("RDY"));

            return true;
        }


        // Allow driver reconfiguration to write a different waveform. Allow
        // a testplan options to override this configuration.
        private string GetWavefilePathConfig()
        {
            string wavefilePath = GetConfigOptionString("WaveFilePath");

            if (String.IsNullOrEmpty(wavefilePath))
            {
                throw new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the " +
                    "test instrument config file <OptionalConfigInfoList> section : " +
                    "<InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
            }
            return wavefilePath;
        }

        private void calculateFlatness(byte[] resultFlatnesCombo, out double maxMrgnReal, out int idxCntrFreq, out int idxMaxMrgnFreq)
        {
            string resultFlatCombo = System.Text.Encoding.ASCII.GetString(resultFlatnesCombo, 0,
                                                                            resultFlatnesCombo.GetLength(0));
            string resultFlatLoss = resultFlatCombo;
            string[] resultTracSplit = resultFlatLoss.Split(',');
            if (resultTracSplit[0] != "0")
            {
                GetMeasurementError(resultTracSplit[0]);
            }

            // The last field arrives with a literal backslash-n text sequence. It is stripped here
            // so that double.Parse accepts the final value.
            resultTracSplit[resultTracSplit.Length - 1] = resultTracSplit[resultTracSplit.Length - 1].Replace("\\n", "");
            // Field 0 is the status code, so there is one trace value fewer than there are split
            // fields.
            double[] specValues = new double[resultTracSplit.Length - 1];

            for (int i = 0; i < resultTracSplit.Length - 1; i++)
            {
                //Handle invalid "INV" value in query response by setting to 0 for easier computation.
                if (resultTracSplit[i + 1] == "INV")
                {
                    // An "INV" point becomes 0, which can never win the largest-magnitude search
                    // below unless every point is 0.
                    specValues[i] = 0.0;
                }
                else
                {
                    specValues[i] = double.Parse(resultTracSplit[i + 1]);
                }
            } //end for

            double flatAbs = 0;
            maxMrgnReal = 0.0;
            // This keeps the signed value with the largest magnitude, so a -3.2 dB dip beats a
            // +2.1 dB peak. When every point is 0 the outputs stay 0.
            for (int j = 0; j < specValues.Length; j++)
            {
                if (Math.Abs(specValues[j]) > flatAbs)
                {
                    flatAbs = Math.Abs(specValues[j]);
                    maxMrgnReal = specValues[j];
                }
            }

            // This is the offset of the centre subcarrier from the first trace point. With 57
            // points it is -(56/2) = -28, so adding the array index of a point gives its signed
            // carrier number.
            idxCntrFreq = -1 * ((specValues.Length - 1) / 2);
            double maxVal = maxMrgnReal;
            // Array.IndexOf looks for the first exact match of the chosen extreme. That value was
            // copied from the array itself, so a match is always found.
            idxMaxMrgnFreq = Array.IndexOf(specValues, maxVal);
        }

        private double IQInterpolate(double yMax, double yMin, double xMax, double xMin, double xVal)
        {
            // Two mask points may share a frequency (the 11b table repeats 11 and 22). This guard
            // stops a divide by zero if interpolation ever lands on such a pair.
            if (xMax == xMin)
            {
                throw new WCNCustomException("xMax:" + xMax + " cannot be equal to xMin:" + xMin + " in IQInterpolate()");
            }
            // This is linear interpolation between (xMin,yMin) and (xMax,yMax). For example,
            // between (9 MHz, 0 dB) and (11 MHz, -20 dB), x = 10 gives -10 dB.
            return (yMin + (yMax - yMin) / (xMax - xMin) * (xVal - xMin));
        }

        /// <summary>
        /// This compares the measured trace in maskBuf with a limit line built from
        /// InitializeWifiMask. The line is placed relative to the highest trace point. Margins are
        /// recorded per mask segment, separately for the lower and the upper half of the span. The
        /// margin arrays have five slots, which matches the largest segment index a five- or
        /// six-point mask can yield.
        /// </summary>
        private void VerifyPowerMask(double[] freqBuf, double[] maskBuf, WLAN_MODE wifiMode, double chanFreq,
                               WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                               out bool maskPass, out double violationPercent,
                               out double[] margin_pos, out double[] margin_neg,
                               out double[] freq_margin_pos, out double[] freq_margin_neg,
                               out double[] spectrum, out double[] spectrumFreqs,
                               out double[] mask, out double[] maskFreqs)
        {
            maskPass = true;
            margin_pos = new double[5];
            margin_neg = new double[5];
            freq_margin_pos = new double[5];
            freq_margin_neg = new double[5];
            spectrum = new double[1];
            spectrumFreqs = new double[1];
            mask = new double[1];
            maskFreqs = new double[1];

            //Set noise_floor to -infinity dBm for starters
            double noise_floor = double.NegativeInfinity;

            // freqBuf and maskBuf are expected to be the same length. The code indexes freqBuf
            // with maskBuf's bound, and it needs at least two points for deltaFreq.
            double[] actualSpectrumPower = new double[maskBuf.Length];
            double[] freq = new double[freqBuf.Length];
            double startFreq = freqBuf[0];
            double deltaFreq = freqBuf[1] - freqBuf[0];

            //Find noise_floor for the power mask
            for (int i = 0; i < maskBuf.Length; i++)
            {
                // The trace peak is taken as the reference, the in-band level that the relative
                // mask is offset from. The name says noise floor, but it holds the maximum.
                if (maskBuf[i] > noise_floor)
                {
                    noise_floor = maskBuf[i];
                }
            }

            //init WiFi power mask database
            List<WIFI_MASK> wifiMask;
            InitializeWifiMask(wifiMode, txPowerClass11p, chanFreq, out wifiMask);

            int i1 = 0;
            double testFreq = 0, power_actual = 0;
            double pwrIntrpltd = 0;
            double freqDiff = 0;

            violationPercent = 0;
            for (int i = 0; i < 5; i++)
            {
                margin_neg[i] = margin_pos[i] = double.NegativeInfinity;
                freq_margin_neg[i] = freq_margin_pos[i] = double.NegativeInfinity;
            }

            try
            {
                testFreq = startFreq;
                for (int i = 0; i < maskBuf.Length; i++)
                {
                    freq[i] = freqBuf[i];
                    // Only the distance from the channel centre matters, so the mask is applied
                    // symmetrically on both sides of the carrier.
                    freqDiff = Math.Abs(testFreq);

                    i1 = 0;
                    //interpolate the mask frequecies
                    //assumes the mask is low -> high | low -> high for both freqs and dBm

                    while (!wifiMask[i1].Equals(wifiMask[wifiMask.Count - 1]))
                    {
                        if (freqDiff >= wifiMask[i1].freq)
                        {
                            i1++;

                            if (wifiMask[i1].Equals(wifiMask[wifiMask.Count - 1]) && freqDiff >= wifiMask[i1].freq)
                            {
                                // Beyond the last breakpoint the limit is held flat at the last
                                // mask level.
                                pwrIntrpltd = wifiMask[i1].power;
                                break;
                            }
                            else if (freqDiff < wifiMask[i1].freq)
                            {
                                double xMax, xMin, yMax, yMin;
                                xMax = wifiMask[i1].freq;
                                yMax = wifiMask[i1].power;
                                i1--;
                                xMin = wifiMask[i1].freq;
                                yMin = wifiMask[i1].power;

                                pwrIntrpltd = IQInterpolate(yMax, yMin, xMax, xMin, freqDiff);
                                break;
                            }
                            continue;
                        }
                    } //end while

                    // The limit is absolute: it is the trace peak plus a relative mask value. With
                    // a peak of 10 dBm and a mask of -28 dB, the limit is -18 dBm.
                    actualSpectrumPower[i] = noise_floor + pwrIntrpltd;

                    // Points in the first segment (i1 = 0) are in-band. They are never
                    // margin-checked or counted as violations.
                    if (i1 != 0)
                    {
                        // A positive value means the trace is above the limit. The margin arrays
                        // keep the worst (largest) excess per segment, starting from negative
                        // infinity.
                        power_actual = maskBuf[i] - actualSpectrumPower[i];
                        // Points past the midpoint index count as the upper side. This assumes the
                        // trace is centred on the carrier.
                        if (i > maskBuf.Length / 2)
                        {
                            if (power_actual > margin_pos[i1 - 1])
                            {
                                margin_pos[i1 - 1] = power_actual;
                                // freqBuf is an offset in MHz from the carrier, so adding
                                // chanFreq gives the absolute frequency in MHz.
                                freq_margin_pos[i1 - 1] = freqBuf[i] + chanFreq;
                            }
                        }
                        else
                        {
                            if (power_actual > margin_neg[i1 - 1])
                            {
                                margin_neg[i1 - 1] = power_actual;
                                freq_margin_neg[i1 - 1] = freqBuf[i] + chanFreq;
                            }
                        }

                        if (power_actual > 0)
                        {
                            violationPercent++;
                        }
                    }
                    testFreq += deltaFreq;
                } //end for

                // Any single point over the limit fails the mask.
                if (violationPercent > 0)
                {
                    maskPass = false;
                }

                //All arrays must be equal in length for charting
                mask = new double[actualSpectrumPower.Length];
                Array.Copy(actualSpectrumPower, mask, actualSpectrumPower.Length);

                spectrum = new double[maskBuf.Length];
                Array.Copy(maskBuf, spectrum, maskBuf.Length);

                spectrumFreqs = new double[freqBuf.Length];
                Array.Copy(freq, spectrumFreqs, freqBuf.Length);

                maskFreqs = new double[freqBuf.Length];
                Array.Copy(freq, maskFreqs, freqBuf.Length);
            }
            catch (Exception ex)
            {
                WCNCustomException errorMsg = new WCNCustomException("VerifyPowerMask() failed: " + ex.Message);
                throw errorMsg;
            }

            // The 11b mask produces segment indexes 1 and 3 only, because 11 and 22 MHz repeat.
            // Those are compacted into slots 0 and 1, and slots 2 and 3 are set to NaN so callers
            // can see they are unused.
            if (wifiMode == WLAN_MODE.WIFI_11B)
            {
                //Copy right channel to the inner position
                margin_pos[0] = margin_pos[1];
                freq_margin_pos[0] = freq_margin_pos[1];
                margin_neg[0] = margin_neg[1];
                freq_margin_neg[0] = freq_margin_neg[1];

                //Copy original position 4 to position 2
                margin_pos[1] = margin_pos[3];
                freq_margin_pos[1] = freq_margin_pos[3];
                margin_neg[1] = margin_neg[3];
                freq_margin_neg[1] = freq_margin_neg[3];

                margin_pos[2] = double.NaN;
                freq_margin_pos[2] = double.NaN;
                margin_neg[2] = double.NaN;
                freq_margin_neg[2] = double.NaN;

                margin_pos[3] = double.NaN;
                freq_margin_pos[3] = double.NaN;
                margin_neg[3] = double.NaN;
                freq_margin_neg[3] = double.NaN;

            }

            // The violation count becomes a percentage of all trace points. For example, 12 of 400
            // points gives 3 %.
            violationPercent = violationPercent / maskBuf.Length * 100;

        } //end VerifyPowerMask


        /// <summary>
        /// This builds the relative limit line as (offset MHz, dB below peak) pairs. They rise in
        /// frequency and fall in level, which is the order VerifyPowerMask's walk depends on.
        /// </summary>
        private void InitializeWifiMask(WLAN_MODE wifiMode, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                        double freqMhz, out List<WIFI_MASK> wifiMask)
        {
            //initializes the mask first array value for the interpolate function
            List<WIFI_MASK> wifiMaskImpl = new List<WIFI_MASK>();
            wifiMask = new List<WIFI_MASK>();
            WIFI_MASK wm;
            wm = new WIFI_MASK();

            // The repeated frequencies make vertical steps: 0 dB out to 11 MHz, then -30 dB out to
            // 22 MHz, then -50 dB.
            double[] freq_20MHzWide = { 0, 11, 11, 22, 22 };
            double[] mask_20MHzWide = { 0, 0, -30, -30, -50 };

            double[] freq_wide = { 0, 9, 11, 20, 30 };
            double[] mask_wide = { 0, 0, -20, -28, -40 };

            double[] freq_wide_24 = { 0, 9, 11, 20, 30 };
            double[] mask_wide_24_lo = { 0, 0, -20, -28, -45 };
            double[] mask_wide_24_hi = { 0, 0, -20, -28, -40 };

            double[] freq_wide_40 = { 0, 19, 21, 40, 60 };
            double[] mask_wide_40 = { 0, 0, -20, -28, -40 };

            double[] freq_20_11n = { 0, 9, 11, 20, 30 };

            double[] freq_40_11n = { 0, 19, 21, 40, 60 };

            double[] freqMax_11ac = { 0, 39, 41, 80, 120 };

            double[] freq_5MHzWide_11p = { 0, 4.5, 5, 5.5, 10, 15 };

            double[] freq_2_5MHzWide_11p = { 0, 2.25, 2.5, 2.75, 5.0, 7.5 };

            double[] mask_wide_classC = { 0, 0, -10, -20, -28, -40 };
            double[] mask_wide_classA = { 0, 0, -16, -20, -28, -40 };
            double[] mask_5MHzWide_classD = { 0, 0, -26, -32, -40, -50 };
            double[] mask_2_5MHzWide_classE = { 0, 0, -35, -45, -55, -65 };
            double[] mask11p = new double[mask_wide_classC.Length];

            // assure the proper TX power spectrum mask limit is compared against on the CMW500
            switch (txPowerClass11p)
            {
                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_C:
                    mask_wide_classC.CopyTo(mask11p, 0);
                    break;

                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_A:
                    mask_wide_classA.CopyTo(mask11p, 0);
                    break;

                case WLAN_P_TRANSMIT_POWER_CLASS.CLASS_D:
                    mask_5MHzWide_classD.CopyTo(mask11p, 0);
                    break;

                case WLAN_P_TRANSMIT_POWER_CLASS.WLAN_P_TRANSMIT_POWER_CLASS_E:
                    mask_2_5MHzWide_classE.CopyTo(mask11p, 0);
                    break;

                default:
                    throw new WCNCustomException("Undefined Tx Power class for 11p " + txPowerClass11p.ToString());
            }

            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11AG:
                case WLAN_MODE.WIFI_11P_20MHz:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            wm = new WIFI_MASK(freq_wide[i], mask_wide[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11B:
                    {
                        //802.11B frequency range dont need adjustment for 2.4 channels
                        for (int i = 0; i < 5; i++)
                        {
                            wm = new WIFI_MASK(freq_20MHzWide[i], mask_20MHzWide[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11N_HT20:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            // A carrier below 2485 MHz is treated as 2.4 GHz, where the far-out
                            // limit is -45 dB instead of -40 dB.
                            if (freqMhz < 2485)
                            {
                                wm = new WIFI_MASK(freq_wide_24[i], mask_wide_24_lo[i]);
                            }
                            else
                            {
                                wm = new WIFI_MASK(freq_wide_24[i], mask_wide_24_hi[i]);
                            }
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11N_40MHz_NC:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            if (freqMhz < 2485)
                            {
                                wm = new WIFI_MASK(freq_wide_40[i], mask_wide_24_lo[i]);
                            }
                            else
                            {
                                wm = new WIFI_MASK(freq_wide_40[i], mask_wide_24_hi[i]);
                            }
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11AC_HT20:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            wm = new WIFI_MASK(freq_20_11n[i], mask_wide_40[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11AC_40MHz:
                case WLAN_MODE.WIFI_11AC_40MHz_NC:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            wm = new WIFI_MASK(freq_40_11n[i], mask_wide_40[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11AC_80MHz:
                case WLAN_MODE.WIFI_11AC_160MHz:
                case WLAN_MODE.WIFI_11AC_160MHz_NC:
                case WLAN_MODE.WIFI_11AC_160MHz_C:
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            wm = new WIFI_MASK(freqMax_11ac[i], mask_wide_40[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11P_10MHz:
                    {
                        for (int i = 0; i < freq_5MHzWide_11p.Length; i++)
                        {
                            wm = new WIFI_MASK(freq_5MHzWide_11p[i], mask11p[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;

                case WLAN_MODE.WIFI_11P:
                    {
                        for (int i = 0; i < freq_2_5MHzWide_11p.Length; i++)
                        {
                            wm = new WIFI_MASK(freq_2_5MHzWide_11p[i], mask11p[i]);
                            wifiMaskImpl.Add(wm);
                        }
                    }
                    break;
            }

            // A mode with no table leaves wifiMask empty. VerifyPowerMask would then fail on
            // wifiMask[0], and that failure is rethrown as a VerifyPowerMask error.
            if (wifiMaskImpl.Count != 0)
            {
                wifiMask = wifiMaskImpl;
            }
        }


        #endregion


        #region IWCNTesterInterface_WLAN Members


        public void GetEVMTxQuality(out double[] freqErrorPPM, out double[] phaseErrAll, out double[] clockErrPPM,
                                    out double[] ampErrDb, out double[] loLeakage, out double[] phaseImbDeg)
        {
            int indexMIMO = 1;
            freqErrorPPM = new double[] { -999.0, -999.0, -999.0, -999.0 };
            phaseErrAll = new double[] { -999.0, -999.0, -999.0, -999.0 };
            clockErrPPM = new double[] { -999.0, -999.0, -999.0, -999.0 };
            ampErrDb = new double[] { -999.0, -999.0, -999.0, -999.0 };
            loLeakage = new double[] { -999.0, -999.0, -999.0, -999.0 };
            phaseImbDeg = new double[] { -999.0, -999.0, -999.0, -999.0 };

            // The leakage comes from the last MeasureEVM or MeasureSpectrum call, not from a new
            // fetch.
            loLeakage[0] = this.loLeakage_spectrum_analysis;

            #region Query values used for calculating carrier frequency
            WriteString("CONF:WLAN:MEAS:ISIG:STAN?");
            string queryStan = ReadString();

            WriteString("CONF:WLAN:MEAS:RFS:FREQ?");
            string queryExpectedFreq = ReadString();
            queryExpectedFreq = queryExpectedFreq.Replace("\\n", "");
            // The expected carrier is read back in Hz, so Hz·1e6/Hz gives ppm. For example, a
            // 24120 Hz error at 2412 MHz is 10 ppm.
            double expectedCf = double.Parse(queryExpectedFreq);


            #endregion

            //Request values
            if (indexMIMO == 1)
            {
                #region DSSS
                if (queryStan.StartsWith("BDSS") || queryStan.StartsWith("GDSS") || queryStan.StartsWith("DSSS"))
                {
                    string resultDsssAverage;
                    string[] resultDsssAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER?");
                    resultDsssAverage = ReadString();
                    resultDsssAverageSplit = resultDsssAverage.Split(',');

                    if (resultDsssAverageSplit[0] == "0")
                    {
                        double dsssFreqErrorHz;
                        dsssFreqErrorHz = double.Parse(resultDsssAverageSplit[7]);

                        freqErrorPPM[0] = dsssFreqErrorHz * 1.0E6 / expectedCf;
                        clockErrPPM[0] = double.Parse(resultDsssAverageSplit[8]);

                        #region Phase Error
                        phaseErrAll[0] = 0.0;
                        phaseImbDeg[0] = 0.0;

                        // An "NCAP" field leaves the value at 0.0. Any other unparsable text gives
                        // -999.99.
                        if (resultDsssAverageSplit[11].StartsWith("NCAP") == false &&
                            double.TryParse(resultDsssAverageSplit[11], out phaseErrAll[0]) == false)
                        {
                            phaseErrAll[0] = -999.99;
                        }
                        #endregion

                        #region Amplitude Error
                        ampErrDb[0] = 0.0;
                        if (resultDsssAverageSplit[10].StartsWith("NCAP") == false &&
                            double.TryParse(resultDsssAverageSplit[10], out ampErrDb[0]) == false)
                        {
                            ampErrDb[0] = -999.99;
                        }
                        #endregion
                    } //end inner if
                    else
                    {
                        GetMeasurementError(resultDsssAverageSplit[0]);
                    }
                } //end if StartsWith("BDSS")
                #endregion

                #region ACS
                else if (queryStan.ToString().StartsWith("ACS") || queryStan.ToString().StartsWith("VHT"))
                {
                    // ACS values are the cached ones from MeasureEVM. A stale cache gives the
                    // previous measurement's numbers.
                    freqErrorPPM[0] = txq_acs_freqErrorHz * 1.0E6 / expectedCf;
                    phaseErrAll[0] = txq_acs_phaseErrAll;
                    phaseImbDeg[0] = txq_acs_phaseErrAll;
                    clockErrPPM[0] = txq_acs_clockErrPPM;
                    ampErrDb[0] = txq_acs_ampErrDb;
                }
                #endregion

                #region OFDM
                else
                {
                    string resultOfdmAverage;
                    string[] resultOfdmAverageSplit;

                    WriteString("FETC:WLAN:MEAS:MEV:MOD:OFDM:AVER?");
                    resultOfdmAverage = ReadString();
                    resultOfdmAverageSplit = resultOfdmAverage.Split(',');

                    if (resultOfdmAverageSplit[0] == "0")
                    {
                        double ofdmFreqErrorHz;
                        ofdmFreqErrorHz = double.Parse(resultOfdmAverageSplit[7]);

                        freqErrorPPM[0] = ofdmFreqErrorHz * 1.0E6 / expectedCf;
                        phaseErrAll[0] = double.Parse(resultOfdmAverageSplit[11]);
                        phaseImbDeg[0] = double.Parse(resultOfdmAverageSplit[11]);
                        clockErrPPM[0] = double.Parse(resultOfdmAverageSplit[8]);
                        ampErrDb[0] = double.Parse(resultOfdmAverageSplit[10]);
                    }
                    else
                    {
                        GetMeasurementError(resultOfdmAverageSplit[0]);
                    }
                }//end else
                #endregion
            }
            else
            {
                throw new WCNCustomException("MIMO not supported at this time!");
            }
        }


        /// <summary>
        /// GetNPacketEVMTxPower
        /// Measures both the EVM and the power of N packets using the WLAN_RATE and
        /// channel frequency specified. NPacket version is intended for ‘BC’.
        /// </summary>
        /// <param name="rate">(In)WLAN_RATE - VSA receive rate to be used on all the
        /// packets measuremnt when the command is executed</param>
        /// <param name="chFreqMHz">(In)double - Expected channel frequency in MHz</param>
        /// <param name="chainMask">(In)ChainMask - Index to perform the EVM-Power measurement for 0-Chain 1; 1-Chain 2; 3-Both</param>
        /// <param name="pathLossDB">(In)double[] - Total ath loss for this chain</param>
        /// <param name="chEstimationMethod">(In)ChannelEstimationOption - Channel estimation option</param>
        /// <param name="powerPeakArray">(Out)double[][] - Peak power value for each index</param>
        /// <param name="powerAvgArray">(Out)double[][] - Average power value for each index</param>
        /// <param name="evmAvgArray">(Out)double[][] - Average EVM [dB] for each index</param>
        /// <param name="evmDataMbArray">(Out)double[] - Packet data rate [Mb/s] for each
        /// index</param>
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask chainMask,
                                         double[] pathLossDB, ChannelEstimationOption chEstimationMethod,
                                         out double[][] powerPeakArray, out double[][] powerAvgArray,
                                         out double[][] evmAvgArray, out double[] evmDataMbArray)
        {
            WCNCustomException errorMsg = new WCNCustomException("GetNPacketEVMTxPower not supported in CMW500");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", errorMsg));
            throw errorMsg;

        } //end GetNPacketEVMTxPower


        /// <summary>
        /// GetSpectrumTrace
        /// Obtains the spectrum trace after the measureSpectrum function has been
        /// successfully executed. This function preserves the structure of a
        /// multi-instrument (LMC) and encapsulates the spectrumTrace in a 
        /// multi-dimensional array.
        /// </summary>
        /// <param name="spectrumTrace">(Out)double[][] spectrumTrace - array of spectrum
        /// trace arrays</param>
        /// <param name="frequencyList">(Out)double[][] frequencyList - array of
        /// frequency list arrays</param>
        /// <param name="spectralMaskTrace">(Out)double[][] spectralMaskTrace - array of
        /// mask trace arrays</param>
        public void GetSpectrumTrace(out double[][] spectrumTrace, out double[] frequencyList,
                                                                   out double[] spectralMaskTrace)
        {
            //encapsulates the spectrum traces into an array
            // to preserve LMC-ness (Multi-instrument)
            spectrumTrace = new double[1][];

            // These arrays are the ones stored by the last MeasureMask. Before that call,
            // spectrumTraceArray[0] is null.
            spectrumTrace[0] = spectrumTraceArray[0];
            frequencyList = frequencyListArray;
            spectralMaskTrace = spectralMaskTraceArray;

        } //end GetSpectrumTrace


        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB,
                                bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
                                out double[] violationPct, out double[] avgTxPower,
                                out double[][] margins, out double[][] frequencies)
        {
            //initialize to something useful
            violationPct = new double[] { -999.0, -999.0, -999.0, -999.0 };
            avgTxPower = new double[] { -999.0, -999.0, -999.0, -999.0 };
            margins = new double[4][];
            frequencies = new double[4][];

            //setup arrays to hold data
            spectrumTraceArray = new double[4][];
            // Placeholder traces are set before measuring, so a failed MeasureMask leaves -999
            // traces rather than the previous run's data.
            spectrumTraceArray[0] = new double[] { -999.0 };
            this.frequencyListArray = new double[] { -999.0 };
            this.spectralMaskTraceArray = new double[] { -999.0 };

            try
            {
                int indexMIMO = 0;

                if (chainMask == ChainMask.Chain_1)
                {
                    indexMIMO = 1;
                }

                int packetFormat = 0;

                double peakMargin;
                WLAN_MODE wlanMode;

                //Get the rate and pack margin
                getWifiMode(rate, out wlanMode, out peakMargin);

                if (indexMIMO == 1)
                {
                    acquireVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0],
                        wlanMode, packetFormat, peakMargin);
                }
                else
                {
                    throw new WCNCustomException("MIMO not supported at this time!");
                }

                // Spectral Flatness measurements
                WriteString("CONF:WLAN:MEAS:MEV:RES:TSM ON");
                // modulation accuracy
                WriteString("CONF:WLAN:MEAS:MEV:SCO:TSM 1");

                initTest();

                WriteString("FETC:WLAN:MEAS:MEV:TRAC:TSM:MAX?");

                byte[] maskResultBytes = Read(200000);
                // Thrown exception if following delay does not happen.
                System.Threading.Thread.Sleep(100);
                string maskResult = System.Text.Encoding.ASCII.GetString(maskResultBytes, 0,
                                                                                maskResultBytes.GetLength(0));

                string[] maskResultSplit = maskResult.Split(',');
                if (maskResultSplit[0] != "0")
                {
                    GetMeasurementError(maskResultSplit[0]);
                }

                double tempFreq = 80.0;
                // 40 MHz and 80 MHz modes use a wider span; all others use 80 MHz.
                if (wlanMode.ToString().Contains("40MHz"))
                {
                    tempFreq = 160.0;
                }
                if (wlanMode.ToString().Contains("_80MHz"))
                {
                    tempFreq = 320.0;
                }

                // The span is centred on the carrier. For an 80 MHz span with 401 fields, the
                // points run from -40 MHz in 0.2 MHz steps. The offsets stay in MHz, and
                // VerifyPowerMask adds them to the channel frequency.
                double startFreq = tempFreq / 2.0 * -1;
                double deltaFreq = tempFreq / (maskResultSplit.Length - 1);

                double[] spectraMaskData = new double[maskResultSplit.Length - 1];
                double[] freq = new double[maskResultSplit.Length - 1];

                for (int i = 0; i < maskResultSplit.Length - 1; i++)
                {
                    if (!double.TryParse(maskResultSplit[i + 1], out spectraMaskData[i]))
                    {
                        throw new WCNCustomException("Attempted conversion of resultTracSplit value ="
                            + maskResultSplit[i] + "failed.");
                    }

                    freq[i] = startFreq + (deltaFreq * i);
                } //end for

                bool maskPass;
                double[] margin_pos, margin_neg;
                double[] freq_margin_pos, freq_margin_neg;
                double[] spectrum, spectrumFreqs, mask, maskFreqs;
                VerifyPowerMask(freq, spectraMaskData, wlanMode, chFreqMHz, txPowerClass11p,
                    out maskPass, out violationPct[0],
                    out margin_pos, out margin_neg, out freq_margin_pos, out freq_margin_neg,
                    out spectrum, out spectrumFreqs, out mask, out maskFreqs);

                spectrumTraceArray[0] = spectrum;
                frequencyListArray = spectrumFreqs;
                spectralMaskTraceArray = mask;

                //encapsulate the trace array in LMC format for return
                margins[0] = new double[margin_neg.Length + margin_pos.Length];
                margin_neg.CopyTo(margins[0], 0);
                // The output holds the lower-side margins followed by the upper-side margins, five
                // of each.
                margin_pos.CopyTo(margins[0], margin_neg.Length);
                frequencies[0] = new double[freq_margin_neg.Length + freq_margin_pos.Length];
                freq_margin_neg.CopyTo(frequencies[0], 0);
                // The upper half starts at the lower array's length. This equals
                // freq_margin_pos.Length only because both arrays have five entries.
                freq_margin_pos.CopyTo(frequencies[0], freq_margin_pos.Length);
            }
            catch (Exception ex)
            {
                WCNCustomException errorMsg = new WCNCustomException("MeasureMask() failed:" + ex.ToString());
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "MeasureMask", errorMsg));
                throw errorMsg;
            }
        } //end MeasureMask


        /// <summary>
        /// MeasureSpectrum
        /// Measures the spectrum of the last received packet sampled at the given
        /// subcarrier frequencies. The received signal used to trigger the read will have
        /// been measured at the same time.
        /// </summary>
        /// <param name="rate">(In)WLAN_RATE – The rate to use in signal demodulation</param>
        /// <param name="chFreqMHz">(In)double - Expected channel frequency in Mhz</param>
        /// <param name="powerLevelDBm">(In)double - Expected channel power in dBm</param>
        /// <param name="chainMask">(In)ChainMask - Index to perform the Spectrum
        /// measurement for <br /> 0-Chain 1; 1-Chain 2; 3-Both</param>
        /// <param name="pathLossDB">(In)double - Total ath loss for this chain</param>
        /// <param name="vsaTriggerLevelDB">(In)double - The vsa trigger level in dB below
        /// powerLevel</param>
        /// <param name="spectrum">(Out)double[] spectrumArray - array of spectrum power
        /// measured</param>
        /// <param name="carrierNumber">(Out)double[] carrierNumberArray - array of
        /// carrierNumer - total subcarriers used to calculate flatness</param>
        /// <param name="flatnessMargin">(Out)double[] flatnessMarginArray - array of
        /// flatness margin measured </param>
        /// <param name="loLeakage"></param>
        public void MeasureSpectrum(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                    ChainMask chainMask,
                                    double[] pathLossDB, double[] vsaTriggerLevelDB,
                                    bool shortGuardInterval,
                                    out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage)
        {

            int indexMIMO = 0;
            if (chainMask == ChainMask.Chain_1)
            {
                indexMIMO = 1;
            }

            spectrumPower = new double[] { -999.0, -999.0, -999.0, -999.0 };
            carrierNumber = new int[] { -999, -999, -999, -999 };
            flatnessMargin = new double[] { -999.0, -999.0, -999.0, -999.0 };
            loLeakage = new double[] { -999.0, -999.0, -999.0, -999.0 };

            //Set default value for CMW measurements
            ChannelEstimationOption chEstMethod = ChannelEstimationOption.NORMAL;


            double peakMargin;
            WLAN_MODE wlanMode;
            int packetFormat = 0;

            //Get the rate and peak margin
            getWifiMode(rate, out wlanMode, out peakMargin);

            if (indexMIMO == 1)
            {
                //acquire vsa data
                acquireVSAData(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0],
                               wlanMode, packetFormat, peakMargin);

                //Channel estimation option
                if (chEstMethod == ChannelEstimationOption.NORMAL)
                {
                    WriteString("CONF:WLAN:MEAS:MEV:COMP:CEST PRE");
                    CheckForError();
                }
                else
                {
                    WriteString("CONF:WLAN:MEAS:MEV:COMP:CEST PAYL");
                    CheckForError();
                }
            }
            else
            {
                throw new WCNCustomException("MIMO not supported at this time!");
            }

            // Spectrum Flatness measurements
            WriteString("CONF:WLAN:MEAS:MEV:RES:MSC ON");
            CheckForError();

            //Spectral Flatness
            WriteString("CONF:WLAN:MEAS:MEV:RES:SFL ON");
            CheckForError();

            // Modulation Accuracy
            WriteString("CONF:WLAN:MEAS:MEV:SCO:MOD 1");
            CheckForError();

            initTest();

            if (wlanMode == WLAN_MODE.WIFI_11B)
            {
                string resultDsssAverage;
                string[] resultDsssAverageSplit;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER?");
                resultDsssAverage = ReadString();
                resultDsssAverageSplit = resultDsssAverage.Split(',');

                if (resultDsssAverageSplit[0] == "0")
                {
                    loLeakage[0] = double.Parse(resultDsssAverageSplit[9]);
                    carrierNumber[0] = 0;
                    flatnessMargin[0] = 0;
                }
                else
                {
                    GetMeasurementError(resultDsssAverageSplit[0]);
                }
            }
            else if (wlanMode.ToString().StartsWith("WIFI_11AC"))
            {
                string resultAcsAverage;
                string[] resultAcsverageSplit;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:ACS:AVER?");
                resultAcsAverage = ReadString();
                resultAcsverageSplit = resultAcsAverage.Split(',');

                // Throws exception if error trying to split data is not a straight error code.
                if (resultAcsverageSplit[0] != "0")
                {
                    GetMeasurementError(resultAcsverageSplit[0]);
                }

                loLeakage[0] = double.Parse(resultAcsverageSplit[10]);

                //vht spectrum flatnesss command
                WriteString("FETC:WLAN:MEAS:MEV:TRAC:SFL:ACS:AVER?");
                // 20000 bytes are read for the flatness trace, ten times less than the other trace
                // reads.
                byte[] spectrumFlatnessResultVHTBytes = Read(20000);

                //Thrown exception if following delay does not happen.
                System.Threading.Thread.Sleep(100);

                int indexMaxMarginFreq = 0;
                double flatness = 0.0;
                int indexCenterFreq = 0;

                calculateFlatness(spectrumFlatnessResultVHTBytes, out flatness,
                                                                 out indexCenterFreq,
                                    out indexMaxMarginFreq);

                // Throws exception if error trying to split data is not a straight error code.
                if (resultAcsverageSplit[0] == "0")
                {
                    // The carrier number is the signed subcarrier offset of the worst flatness
                    // point. For example, index 30 in a 57-point trace gives 30 - 28 = 2.
                    carrierNumber[0] = (indexCenterFreq + indexMaxMarginFreq);
                    flatnessMargin[0] = flatness;
                }
                else
                {
                    GetMeasurementError(resultAcsverageSplit[0]);
                }
            }
            else
            {
                string resultOfdmAverage;
                string[] resultOfdmAverageSplit;

                WriteString("FETC:WLAN:MEAS:MEV:MOD:OFDM:AVER?");
                resultOfdmAverage = ReadString();
                resultOfdmAverageSplit = resultOfdmAverage.Split(',');

                // Throws exception if error trying to split data is not a straight error code.
                if (resultOfdmAverageSplit[0] != "0")
                {
                    GetMeasurementError(resultOfdmAverageSplit[0]);
                }

                loLeakage[0] = double.Parse(resultOfdmAverageSplit[9]);

                //Issue spectrum flatness command
                WriteString("FETC:WLAN:MEAS:MEV:TRAC:SFL:AVER?");
                byte[] spectrumFlatnessResultOFDMBytes = Read(20000);
                //Thrown exception if following delay does not happen.
                System.Threading.Thread.Sleep(100);

                int indexMaxMarginFreq = 0;
                double flatness = 0.0;
                int indexCenterFreq = 0;

                calculateFlatness(spectrumFlatnessResultOFDMBytes, out flatness,
                                               out indexCenterFreq,
                                               out indexMaxMarginFreq);

                // Throws exception if error trying to split data is not a straight error code.
                if (resultOfdmAverageSplit[0] == "0")
                {
                    loLeakage[0] = double.Parse(resultOfdmAverageSplit[9]);
                    carrierNumber[0] = (indexCenterFreq + indexMaxMarginFreq);
                    flatnessMargin[0] = flatness;
                }
                else
                {
                    GetMeasurementError(resultOfdmAverageSplit[0]);
                }
            }

            //Handle where CMW doesn't have a loLeakage for a "spectral" command.
            loLeakage_spectrum_analysis = loLeakage[0];
        }

        /// <summary>
        /// SetVsgModulationModePortMask 
        /// Configures FEC coding type and set MIMO and STBC options 
        /// </summary>
        /// <param name="vsgPortMask">(In)uint32 -Chain bit mask to use for VSG. 1: port-1, 2: port-2,..</param>
        /// <param name="FECCodingType">(In)bool-FEC coding type.<br />0:BCC; 1:LDPC</param>
        /// <param name="STBC">(In)STBC_Enable-STBC enabling option.<br /> 0: Disabled; 1:Enabled</param>        
        public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            SetVSGModulationMode(FECCodingType, STBC);
        }


        /// <summary>
        /// SetVSGModulationMode
        /// Sets FEC coding type and STBC enabling options. 
        /// </summary>
        /// <param name="FECCodingType">(In)bool - FEC coding type. <br /> 0:BCC; 1:LDPC</param>
        /// <param name="STBC">(In)STBC_Enable - STBC enabling option.<br /> 0: Disabled; 1:Enabled</param>
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC)
        {
            // The BCC and non-STBC defaults are the only ones accepted. This method sends nothing
            // to the tester.
            if (FECCodingType || STBC > STBC_Enable.STBC_Disabled)
            {
                throw new WCNCustomException("CMW500 : FECCodingType is not set to true or STBC Enabled\n");
            }
        }


        /// <summary>
        /// SetupVSAForDelayedCapture
        /// This routine prepares  for a delayed capture by configuring video
        /// bandwitdh and a capture time. The capture time can be set again using the
        /// function called VSASetCaptureTime, providing more flexibility. The data must
        /// be arquired and read independently of this command
        /// </summary>
        /// <param name="rate">(In)WLAN_RATE rate - The ate to use for receiver demodulation</param>
        /// <param name="chFreqHz">(In)double chFreqMHz - Expcted channel frequency
        /// in MHz</param>
        /// <param name="powerLeveldBm">(In)double powerLeveldBm - Expected channel power in
        /// dBm</param>
        /// <param name="pathLossDB">(In)double pathLossDB - Total path loss for this
        /// chain</param>
        /// <param name="vsaTriggerLevelDB">(In)double vsaTriggerLevelDB - The vsa trigger
        /// level in dB below  powerLevel</param>
        /// <param name="chainMask">(In)ChainMask chainMask - VSA mask to use</param>
        /// <param name="captureTimeSecs">(In)double captureTimeSecs - Capture time
        /// before delay marker</param>
        /// <param name="offsetSec">(In)double offsetSec - Time where the capture should
        /// begin relative to the edge delay marker</param>
        /// <param name="timeoutSec">(In)double timeoutSec - Defines how long to wait
        /// until the execution of trigger. After this time passes, the trigger state
        /// machine restarts</param>
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm,
                                              double[] pathLossDB, double[] vsaTriggerLevelDB,
                                              ChainMask chainMask, double captureTimeSecs,
                                              double offsetSec, double timeoutSec)
        {
            WCNCustomException errorMsg = new WCNCustomException("SetupVSAForDelayedCapture not supported in CMW500");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", errorMsg));
            throw errorMsg;
        }


        /// <summary>
        /// VSASetCaptureTime-This routine adjusts the capture time for the delayed
        /// capture. This means that this function should be called after
        /// SetupVsaForDelayed capture has been invoked
        /// </summary>
        /// <param name="captureTime">(In)double captureTime - Duration of capture in 
        /// seconds</param>
        public void VSASetCaptureTime(double captureTime)
        {
            WCNCustomException errorMsg = new WCNCustomException("VSASetCaptureTime not supported in CMW500");
            Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetupVSAForDelayedCapture", errorMsg));
            throw errorMsg;
        }
        #endregion


        #region Virtual Signal Generator

        #region 5.1	VsgSetPortMask
        /// <summary>
        /// VsgSetPortMask
        /// Sets the VSG configuration for a CW signal.<BR />
        /// Note, that if an array of length 1 is given for signalLeveldBm and frequencyMHz
        /// then the value shall be used on all channels.
        /// </summary>
        /// <param name="vsgPortMask">(In)uint16/32: Port number to use for VSA
        /// 1: port-1, 2: port-2,..</param>
        /// <param name="frequencyMHz">(In)double[] - Frequency <Units:MHz> for Signal source1,
        /// source2, source3 and source4</param>
        /// <param name="signalLeveldBm">(In)double[] - Signal level <Units:dBm> for
        /// source1, source2, source3 and source4</param>
        public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            throw new WCNCustomException("This VsgSetPortMask() for multi-port, is only " +
                                    "supported in the SCPI protocol.");
        }
        #endregion


        #region 5.1	VsgSetPortMask
        /// <summary>
        /// VsgSetPortMask
        /// Sets the VSG configuration for a CW signal.<BR />
        /// Note, that if an array of length 1 is given for signalLeveldBm and frequencyMHz
        /// then the value shall be used on all channels.
        /// </summary>
        /// <param name="vsgPortMask">(In)uint16/32: Port number to use for VSA
        /// 1: port-1, 2: port-2,..</param>
        /// <param name="frequencyMHz">(In)double - Frequency <Units:MHz> for the signal source</param>
        /// <param name="signalLeveldBm">(In)double[] - Signal level <Units:dBm> for
        /// source1, source2, source3 and source4</param>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }
        #endregion

        #region 5.2	VSGSet
        /// <summary>
        /// VSGSet
        /// Configures VSG with the given frequency and power (CW_WAVE). 
        /// </summary>
        /// <param name="chFreqMHz">(In)double - Channel frequency <units:MHz></param>
        /// <param name="signalLeveldBm">(In)double[] - Signal level <Units:dBm> for source1,
        /// source2, source3 and source4</param>
        public void VSGSet(double chFreqMHz, double[] signalLeveldBm)
        {
            int indexMIMO = 0;
            double expectedFrequencyHz = chFreqMHz * 1000000;

            string sourCwFrequencyHz = string.Format("SOUR:GPRF:GEN:RFS:FREQ {0}", expectedFrequencyHz);
            WriteString(sourCwFrequencyHz);
            CheckForError();

            // Only the first level is used. The array must have at least one element.
            string sourCwPowerLevel = string.Format("SOUR:GPRF:GEN:RFS:LEV {0}", signalLeveldBm[indexMIMO]);
            WriteString(sourCwPowerLevel);
            CheckForError();

        }
        #endregion
        #endregion


        public bool MeasureCWFreqErr(double chFreqMHz, double powerLevelDBm, double[] pathLossDB, uint chainMask, out double FreqErrHz)
        {
            throw new WCNCustomException("MeasureCWFreqErr not supported in CMW500");
        }

        public Capabilities getCapabilities()
        {
            // The capabilities are returned with their defaults, and nothing is reported from the
            // instrument.
            Capabilities driverCapabilities = new Capabilities();
            return driverCapabilities;
        }

        public bool SetMacAddress1(byte[] macAddr)
        {
            throw new WCNCustomException("SetMacAddress1 not supported in CMW500");
        }

        /// <summary>
        /// Blocker mode needs no instrument change on this driver.
        /// </summary>
        public void BlockerModeOn()
        {
        }

        public void BlockerModeOff()
        {
        }

        public ChainMask GetBlockerChainMask()
        {
            return DEFAULT_BLOCKER_CHAIN_MASK;
        }
    } //end WCNTester_CMW500WLAN
} //end namespace
