/*
 * Drives a radio test instrument for FM tests by sending it SCPI-style text commands. It acts
 * either as an FM signal source for a receiver under test or as an analyzer of a transmitted FM
 * carrier. Public setup methods only store the wanted signal in private config fields and then
 * call SetupFMPowerAndModulation, which reads those fields and sends the full command sequence;
 * these fields are the shared state, so later calls such as AdjustFmSignalPower reuse values left
 * by the previous setup. Measurement methods expect a matching setup to have run first: they start
 * one measurement, poll its status until it reads 0 or fmSentTime expires, then fetch a
 * comma-separated reply and read fixed field positions from it. Power and waveform names that are
 * not passed in come from named options in the instrument config file.
 */
using System;
using System.Linq;

using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// The write, read, query, error-check, port-selection and config-lookup helpers come from the
    /// common base class; this class adds the FM command sequences and the parsing of the FM
    /// results.
    /// </summary>
    public class WCNTester_AnritsuMT8870AFM : WCNTester_AnritsuMT8870ACommon, IWCNTesterInterface_FM
    {
        /// <summary>
        /// Timeout in milliseconds shared by every status poll in this class, including the wait
        /// after loading an RDS waveform. With 20000, a measurement that has not reported status 0
        /// within 20 s raises WCNCustomException. It is a public field, so a caller can widen it
        /// before a slow measurement.
        /// </summary>
        public int fmSentTime = 20000;

        #region Configs

        /// <summary>
        /// Setting these config fields sends nothing to the instrument. Only
        /// SetupFMPowerAndModulation turns them into commands, so every setup method fills in the
        /// fields it needs before calling it. Fields a setup does not touch keep their earlier
        /// values.
        /// </summary>
        uint fmCarrierFreqHz;
        uint FmCarrierFreqHz { get { return fmCarrierFreqHz; } set { fmCarrierFreqHz = value; } }
        double fmCarrierPowerdBm;
        double FmCarrierPowerdBm { get { return fmCarrierPowerdBm; } set { fmCarrierPowerdBm = value; } }
        FM_VSG_MOD_STATE fmModulationEnable;
        FM_VSG_MOD_STATE FmModulationEnable { get { return fmModulationEnable; } set { fmModulationEnable = value; } }
        /// <summary>
        /// In stereo generation, the pilot deviation below is subtracted from this total to get the
        /// tone deviation for each channel.
        /// </summary>
        uint fmTotalDeviationHz;
        uint FmTotalDeviationHz { get { return fmTotalDeviationHz; } set { fmTotalDeviationHz = value; } }
        FM_VSG_STEREO_STATE fmStereoEnable;
        FM_VSG_STEREO_STATE FmStereoEnable { get { return fmStereoEnable; } set { fmStereoEnable = value; } }
        uint fmPilotDeviationHz;
        uint FmPilotDeviationHz { get { return fmPilotDeviationHz; } set { fmPilotDeviationHz = value; } }
        FM_VSG_RDS_STATE fmRdsEnable;
        FM_VSG_RDS_STATE FmRdsEnable { get { return fmRdsEnable; } set { fmRdsEnable = value; } }
        uint fmRdsDeviationHz;
        uint FmRdsDeviationHz { get { return fmRdsDeviationHz; } set { fmRdsDeviationHz = value; } }
        FM_PREEMPHASIS fmPreEmphasis;
        FM_PREEMPHASIS FmPreEmphasis { get { return fmPreEmphasis; } set { fmPreEmphasis = value; } }
        double fmAudioToneFreqHz;
        double FmAudioToneFreqHz { get { return fmAudioToneFreqHz; } set { fmAudioToneFreqHz = value; } }
        FM_VSG_AM_STATE fmAmEnable;
        FM_VSG_AM_STATE FmAmEnable { get { return fmAmEnable; } set { fmAmEnable = value; } }
        uint fmAmFreqHz;
        uint FmAmFreqHz { get { return fmAmFreqHz; } set { fmAmFreqHz = value; } }
        uint fmAmDepthPercent;
        uint FmAmDepthPercent { get { return fmAmDepthPercent; } set { fmAmDepthPercent = value; } }
        /// <summary>
        /// Holds a name, not RDS data. The generator branch passes it to GetWavefileName as a
        /// config option key to find the waveform file to load.
        /// </summary>
        string RDSTransmitString;
        string rdsTransmitString { get { return RDSTransmitString; } set { RDSTransmitString = value; } }
        #endregion

        /// <summary>
        /// Initial setup
        /// </summary>
        #region Implementation of IWCNTesterInterface_FM

        public void EnableCWVSG(double levelDbm, uint frequencyHz, bool enable)
        {
            // The RF port is set up for generator use before any generator command is sent. Level
            // and frequency are written even when enable is false; only the final STAT command
            // decides on or off.
            SetRFPortVSG();
            string command = ":SOUR:GPRF:GEN:MODE NORMAL";
            WriteString(command);
            CheckForError(command);
            // CW baseband mode gives a plain carrier, as opposed to the FM application used by the
            // other setup methods.
            command = ":SOUR:GPRF:GEN:BBM CW";
            WriteString(command);
            CheckForError(command);
            // Units are written into the command text. For example, levelDbm -60 and frequencyHz
            // 98000000 give LEV -60DBM and FREQ 98000000Hz.
            command = string.Format(":SOUR:GPRF:GEN:RFS:LEV {0}DBM", levelDbm);
            WriteString(command);
            CheckForError(command);
            command = string.Format(":SOUR:GPRF:GEN:RFS:FREQ {0}Hz", frequencyHz);
            WriteString(command);
            CheckForError(command);

            // The state is sent last, after level and frequency, so turning the output on starts
            // it at the requested settings.
            if (enable == true)
                command = ":SOUR:GPRF:GEN:STAT ON";
            else
                command = ":SOUR:GPRF:GEN:STAT OFF";

            WriteString(command);
            CheckForError(command);
        }

        public void SetupFmVSA(uint carrierFreqHz)
        {
            // Prepares the analyzer side for a transmitter under test. Only the carrier frequency
            // comes from the caller; the reference level comes from config. Stereo with 75 us is
            // forced so that the analyzer filters match what MeasureTxStereoSNR reads.
            FmCarrierFreqHz = carrierFreqHz;
            // Throws if FmExpectedMaxTxPower is missing or empty in the config options, or is not
            // a number.
            double carrierPowerdBm = GetFmExpectedMaxTxPower();
            FmCarrierPowerdBm = carrierPowerdBm;
            FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_ON;
            //the deemphasis set to be 75US, the analyzer LeftRightSNR1...8, will be measured with 75US setting
            FmPreEmphasis = FM_PREEMPHASIS.PRE_EMPHASIS_75US;
            // true selects the analyzer branch of SetupFMPowerAndModulation. That branch reads
            // only FmCarrierFreqHz, FmCarrierPowerdBm, FmStereoEnable and FmPreEmphasis, so the
            // other config fields keep what an earlier setup left.
            bool isRfInput = true; ;
            SetupFMPowerAndModulation(isRfInput);

        }

        /// <summary>
        /// Measures the deviation of a received FM carrier after SetupFmVSA. One single measurement
        /// is started and waited for, then two replies are read. The first gives four deviation
        /// values. The second is the nine-field RF result, of which only field 3 is used, as Cfo. A
        /// *** field or a wrong field count throws WCNCustomException instead of returning partial
        /// values.
        /// </summary>
        public void MeasureTxFmDeviation(out double PlusPeakDev, out double MinusPeakDev, out double AvgPeakDev, out double RmsPeakDev, out double Cfo)
        {
            // Outputs start at 0 and are overwritten only once their reply passes the checks. A
            // field that passes but does not parse as a number also ends at 0, because TryParse
            // writes 0 on failure.
            PlusPeakDev = 0;
            MinusPeakDev = 0;
            AvgPeakDev = 0;
            RmsPeakDev = 0;
            Cfo = 0;
            string[] deviationresult = new string[1];
            //set storage mode to OFF
            string command = "CONF:FMA:FM:STOR:MODE OFF";
            WriteString(command);
            CheckForError(command);
            // *CLS clears the status registers and error queue (standard IEEE 488.2 meaning)
            // before INIT starts one single measurement. All three commands go out in one write.
            command = "*CLS;INIT:FMA:MEAS:SING;*OPC";
            WriteString(command) ;
            CheckForError(command);

            // UTC is used for the start time so that local clock changes cannot shorten or stretch
            // the timeout.
            DateTime dataTimeStart = DateTime.UtcNow;
            String status;
            //Poll status
            do
            {
                // Status is queried again and again with no pause. The reply "0" ends the loop.
                // Any other reply keeps polling until fmSentTime ms have passed since the start,
                // then the loop throws.
                status = SendReceiveQuery("FETC:FMA:MEAS:STAT?");
                if (status == "0")
                {
                    break;
                }
                else if ( DateTime.UtcNow-dataTimeStart > TimeSpan.FromMilliseconds(this.fmSentTime))
                {
                    String errMsg = String.Format("FM command sent not done in {0} msec", fmSentTime);
                    throw new WCNCustomException(errMsg) { };
                }
            } while (true);

            // The fetch is sent only after status 0, so the values belong to the measurement just
            // started.
            command = "FETC:FMA:FM:DEM:BOTH:DEV?";
            WriteString(command) ;
            string result2 = ReadString();
            // The reply is cut at its first backslash-n marker, so only the value list before it
            // is split on commas.
            result2 = result2.Substring(0, result2.IndexOf("\\n"));
            deviationresult = result2.Split(',');
            // Exactly four values are expected, in the order plus peak, minus peak, average and
            // RMS. A reply with three or five fields throws.
            if (deviationresult.Length == 4)
            {
                // *** in a field marks a value the instrument could not measure. One such field
                // rejects the whole set rather than returning a mix of valid and invalid numbers.
                if (deviationresult[0].Contains("***") || deviationresult[1].Contains("***") || deviationresult[2].Contains("***") || deviationresult[3].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(deviationresult[0], out PlusPeakDev);                    
                    double.TryParse(deviationresult[1], out MinusPeakDev);
                    double.TryParse(deviationresult[2], out AvgPeakDev);
                    double.TryParse(deviationresult[3], out RmsPeakDev);
                }
            }
            else
            {
                throw new WCNCustomException("Result for deviation is invalid.");                
            }
            
            command="FETCh:FMAudio:FM:RF?";//Fetch FM measurement.
            WriteString(command);
            string result1 = ReadString();
            result1 = result1.Substring(0, result1.IndexOf("\\n"));
            deviationresult = result1.Split(',');
            // The RF fetch must return nine fields. Here only index 3 is checked and read, as the
            // carrier frequency offset. MeasureTxOutputPower reads index 6 of the same reply as
            // the RF level.
            if (deviationresult.Length == 9)
            {
                if (deviationresult[3].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");                   
                }
                else
                {
                    double.TryParse(deviationresult[3], out Cfo);
                }
            }
            else
            {
                throw new WCNCustomException("Result for carrier frequency offset is invalid.");
            }
        }

        /// <summary>
        /// Reads the carrier level of a received FM signal. It uses the same start-and-poll
        /// sequence as MeasureTxFmDeviation, then the nine-field RF fetch, and takes field 6 as
        /// rfLevel.
        /// </summary>
        public void MeasureTxOutputPower(out double rfLevel)
        {
            // -999 is only the starting value. Every path that returns normally runs TryParse on
            // field 6, which overwrites it, with 0 if the field is not numeric. Every other path
            // throws.
            rfLevel = -999;
            //set storage mode to OFF
            string command = "CONF:FMA:FM:STOR:MODE OFF";
            WriteString(command);
            CheckForError(command);
            command = "*CLS;INIT:FMA:MEAS:SING;*OPC";
            WriteString(command);
            CheckForError(command);

            DateTime dataTimeStart = DateTime.UtcNow;
            String status;
            //Poll status
            do
            {
                status = SendReceiveQuery("FETC:FMA:MEAS:STAT?");
                if (status == "0")
                {
                    break;
                }
                else if (DateTime.UtcNow - dataTimeStart > TimeSpan.FromMilliseconds(this.fmSentTime))
                {
                    String errMsg = String.Format("FM command sent not done in {0} msec", fmSentTime);
                    throw new WCNCustomException(errMsg) { };
                }
            } while (true);
            WriteString("FETCh:FMAudio:FM:RF?");
            string result = ReadString();
            result = result.Substring(0, result.IndexOf("\\n"));
            string[] powerresult = result.Split(',');
            // A reply with fewer or more than nine fields throws rather than reading field 6 from
            // a shifted list.
            if (powerresult.Length == 9)
            {
                if (powerresult[6].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(powerresult[6], out rfLevel);
                }                
            }
            else
            {
                throw new WCNCustomException("Result length is not 9, the result is incomplete.");                
            }
        }

        /// <summary>
        /// Measures left and right SNR of the demodulated FM from a transmitter, using the same
        /// start-and-poll sequence followed by left and right analysis fetches. The filters and
        /// de-emphasis in effect are the ones the analyzer branch of SetupFMPowerAndModulation
        /// sent; SetupFmVSA sets these to stereo with 75 us.
        /// </summary>
        public void MeasureTxStereoSNR(FM_DEEMPHASIS deEmphasis, out double leftSNR, out double rightSNR)
        {
            //set storage mode to OFF
            string command = "CONF:FMA:FM:STOR:MODE OFF";
            WriteString(command);
            CheckForError(command);
            //some time there is no result returned, so remove queue result before reading query.
            command = "*CLS;INIT:FMA:MEAS:SING;*OPC";
            WriteString(command);
            CheckForError(command);

            DateTime dataTimeStart = DateTime.UtcNow;
            String status;
            //Poll status
            do
            {
                status = SendReceiveQuery("FETC:FMA:MEAS:STAT?");
                if (status == "0")
                {
                    break;
                }
                else if (DateTime.UtcNow - dataTimeStart > TimeSpan.FromMilliseconds(this.fmSentTime))
                {
                    String errMsg = String.Format("FM command sent not done in {0} msec", fmSentTime);
                    throw new WCNCustomException(errMsg) { };
                }
            } while (true);

            // The outputs are assigned only after the poll, because a timeout throws first. Each
            // is later replaced by field 0 of its channel's analysis.
            leftSNR = -999;
            rightSNR = -999;

            WriteString("FETC:FMA:FM:DEM:LEFT:ANAL?");
            string result = ReadString();
            result = result.Substring(0, result.IndexOf("\\n"));
            string[] leftcannelanalysis = result.Split(',');
            // The analysis reply must have 18 fields. Field 0 is read as SNR here, while
            // MeasureRxStereoTHD reads field 6 of its audio analysis reply as THD.
            if (leftcannelanalysis.Length == 18)
            {
                if (leftcannelanalysis[0].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(leftcannelanalysis[0], out leftSNR);
                }
                
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }

            // The right channel is fetched only after the left one passed its checks, so a bad
            // left result throws without querying the right.
            WriteString("FETC:FMA:FM:DEM:RIGH:ANAL?");
            result = ReadString();
            result = result.Substring(0, result.IndexOf("\\n"));
            string[] rightcannelanalysis = result.Split(',');
            if (rightcannelanalysis.Length == 18)
            {
                if (rightcannelanalysis[0].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(rightcannelanalysis[0], out rightSNR);
                }
                
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// Changes the carrier level by rebuilding a mono FM signal from the stored frequency,
        /// deviation, pre-emphasis and tone. Because it goes through SetupMonoFmSignal, a signal
        /// set up as stereo, RDS or AM is replaced by plain mono at the new level. Before any setup
        /// call, the stored values are still their defaults (0 for numbers, enum value 0).
        /// </summary>
        public void AdjustFmSignalPower(double carrierPowerdBm)
        {
            FmCarrierPowerdBm = carrierPowerdBm;
            SetupMonoFmSignal(FmCarrierFreqHz, carrierPowerdBm, FmTotalDeviationHz, FmPreEmphasis, FmAudioToneFreqHz);
        }

        /// <summary>
        /// Generator setup for a mono FM tone. It stores modulation on and stereo, RDS and AM off,
        /// then runs the generator branch. Pilot 6750 Hz and RDS deviation 2000 Hz are stored as
        /// fixed values. The mono path puts the full total deviation on the left tone.
        /// </summary>
        public void SetupMonoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            FmCarrierFreqHz = carrierFreqHz;
            FmCarrierPowerdBm = carrierPowerdBm;
            FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
            FmTotalDeviationHz = totalFmDeviationHz;
            FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_OFF;
            FmPilotDeviationHz = 6750;
            FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
            FmRdsDeviationHz = 2000;
            FmPreEmphasis = preEmphasis;
            FmAudioToneFreqHz = audioToneFreqHz;
            FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
            // false selects the generator branch of SetupFMPowerAndModulation. That branch sets
            // the RF port as an output and switches the FM output on at its end.
            bool isRfInput = false;
            SetupFMPowerAndModulation(isRfInput);
            
        }

        /// <summary>
        /// Same as SetupMonoFmSignal, plus amplitude modulation on the FM tone. AM depth and
        /// frequency are sent only in the mono path of the generator branch, and this method forces
        /// stereo off, so that path is the one taken.
        /// </summary>
        public void SetupMonoFmWithAmDistortion(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz,
                                                uint amFreqHz, uint amDepthPercent)
        {
            FmCarrierFreqHz = carrierFreqHz;
            FmCarrierPowerdBm = carrierPowerdBm;
            FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
            FmTotalDeviationHz = totalFmDeviationHz;
            FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_OFF;
            FmPilotDeviationHz = 6750;
            FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
            FmRdsDeviationHz = 2000;
            FmPreEmphasis = preEmphasis;
            FmAudioToneFreqHz = audioToneFreqHz;
            FmAmEnable = FM_VSG_AM_STATE.AM_ON;
            FmAmFreqHz = amFreqHz;
            FmAmDepthPercent = amDepthPercent;
            bool isRfInput = false;
            SetupFMPowerAndModulation(isRfInput);
        }

        /// <summary>
        /// Sets up stereo with RDS. With RDS on, the generator branch loads the waveform file named
        /// in config under rdsTransmitString. It then skips the FM:GEN ON command and the stereo
        /// tone and pilot commands, so audioToneFreqHz, pilotDeviationHz and totalFmDeviationHz are
        /// stored but not sent by that path.
        /// </summary>
        public void SetupRdsFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, uint rdsDeviationHz, string rdsTransmitString, double audioToneFreqHz)
        {
            FmCarrierFreqHz = carrierFreqHz;
            FmCarrierPowerdBm = carrierPowerdBm;
            FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
            FmTotalDeviationHz = totalFmDeviationHz;
            FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_ON;
            FmPilotDeviationHz = pilotDeviationHz;
            FmRdsEnable = FM_VSG_RDS_STATE.RDS_ON;
            FmRdsDeviationHz = rdsDeviationHz;
            FmPreEmphasis = preEmphasis;
            FmAudioToneFreqHz = audioToneFreqHz;
            FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
            // The this. prefix is needed because the parameter hides the property. The property
            // writes RDSTransmitString, the field the generator branch passes to GetWavefileName.
            this.rdsTransmitString = rdsTransmitString;
            bool isRfInput = false;
            SetupFMPowerAndModulation(isRfInput);
        }

        /// <summary>
        /// Stereo tone without RDS. Both channels get the same tone frequency and a deviation of
        /// total minus pilot each, and the pilot deviation is sent on its own.
        /// </summary>
        public void SetupStereoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
        {
            FmCarrierFreqHz = carrierFreqHz;
            FmCarrierPowerdBm = carrierPowerdBm;
            FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
            FmTotalDeviationHz = totalFmDeviationHz;
            FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_ON;
            FmPilotDeviationHz = pilotDeviationHz;
            FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
            FmRdsDeviationHz = 2000;
            FmPreEmphasis = preEmphasis;
            FmAudioToneFreqHz = audioToneFreqHz;
            FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
            bool isRfInput = false;
            SetupFMPowerAndModulation(isRfInput);
        }

        /// <summary>
        /// Turns off only the FM generator output that the generator branch switched on. The CW
        /// output of EnableCWVSG uses its own SOUR:GPRF:GEN:STAT command.
        /// </summary>
        public void StopFmVsg()
        {
            string command = "CONF:FMA:GEN:RFS:STAT OFF";
            WriteString(command);
            CheckForError(command);
        }

        #endregion

        /// <summary>
        /// Audio measurement
        /// </summary>
        #region Implementation of IWCNTesterInterface_FM

        public void GetAudioMeasurementConfig(out FM_AUDIOCAPTURESOURCE audioCaptureSource, out double audioCaptureDuration, out string audioWaveFilePath)
        {
            // Returns fixed values without querying the instrument. The path string is a message,
            // not a file path.
            audioCaptureSource = FM_AUDIOCAPTURESOURCE.UPRED_FILE;
            audioCaptureDuration = 1000;
            audioWaveFilePath = "Waveform file is not supported by this box";
        }

        /// <summary>
        /// This and the next three members throw on every call. Measured receive-side values come
        /// from MeasureRxStereoSNR and MeasureRxStereoTHD instead.
        /// </summary>
        public void CaptureStereoAudioToWavFile(string fileName)
        {
            throw new WCNCustomException("Capture stereo audio to wavFile is not supported by this box.");
        }

        public void AnalyzeStereoAudioFromWavFile(string fileName)
        {
            throw new WCNCustomException("Analyze stereo audio from wavFile is not supported by this box.");
        }

        public void GetRxStereoSNR(out double leftSNR, out double rightSNR)
        {
            throw new WCNCustomException("Get Rx stereo SNR is not supported by this box.");
        }

        public void GetRxStereoTHD(out double leftTHD, out double rightTHD)
        {
            throw new WCNCustomException("Get Rx stereo THD is not supported by this box.");
        }

        /// <summary>
        /// Measures left and right SNR of the audio returned by the receiver under test. The audio
        /// is read through the AF path rather than the FM demodulation path used by the Tx methods.
        /// After both values are taken, the trace commands at the end are sent.
        /// </summary>
        public void MeasureRxStereoSNR(string fileName, out double leftSNR, out double rightSNR)
        {
            //set storage mode to OFF
            leftSNR = -999;
            rightSNR = -999;
            // AF storage mode is set here, not FM, because this measurement reads the audio input
            // that the generator branch selected with ROUT:PORT:AUD:INP:SEL ANALOG.
            string command = "CONF:FMA:AF:STOR:MODE OFF";
            WriteString(command);
            CheckForError(command);
            command = "*CLS;INIT:FMA:MEAS:SING;*OPC";
            WriteString(command);
            CheckForError(command);

            DateTime dataTimeStart = DateTime.UtcNow;
            String status;
            //Poll status
            do
            {
                status = SendReceiveQuery("FETC:FMA:MEAS:STAT?");
                if (status == "0")
                {
                    break;
                }
                else if (DateTime.UtcNow - dataTimeStart > TimeSpan.FromMilliseconds(this.fmSentTime))
                {
                    String errMsg = String.Format("FM command sent not done in {0} msec", fmSentTime);
                    throw new WCNCustomException(errMsg) { };
                }
            } while (true);

            WriteString("FETC:FMA:AF:AUD:LEFT:ANAL?");
            string rx1 = ReadString();
            rx1 = rx1.Substring(0, rx1.IndexOf("\\n"));
            string[] leftAudAnalysis = rx1.Split(',');
            // 18 fields are required. Field 0 is the SNR, the same position MeasureTxStereoSNR
            // uses for demodulated audio.
            if (leftAudAnalysis.Length == 18)
            {
                if (leftAudAnalysis[0].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(leftAudAnalysis[0], out leftSNR);
                }                
            }
            else
            {
                throw new WCNCustomException("Result length is not 18, the result is incomplete.");
            }

            WriteString("FETC:FMA:AF:AUD:RIGH:ANAL?");
            string rx2 = ReadString();
            rx2 = rx2.Substring(0, rx2.IndexOf("\\n"));
            string[] rightAudAnalysis = rx2.Split(',');
            if (rightAudAnalysis.Length == 18)
            {
                if (rightAudAnalysis[0].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(rightAudAnalysis[0], out rightSNR);
                }                
            }
            else
            {
                throw new WCNCustomException("Result length is not 18, the result is incomplete.");
            }
            //Turn off the trace, the data can be read smoothly in later steps.
            WriteString("SYST:LANG NAT");
            WriteString("GETTRACE_AF 0");
            WriteString("GETTRACE_AF 1");
            // SCPI is restored last so that the SCPI commands sent by every other method keep
            // working. The two GETTRACE_AF commands before it are sent while the language is NAT.
            WriteString("SYST:LANG SCPI");
        }

        /// <summary>
        /// Uses the same start, poll and fetch sequence as MeasureRxStereoSNR. It takes field 6 of
        /// each 18-field audio analysis reply as THD and does not send the trace commands at the
        /// end.
        /// </summary>
        public void MeasureRxStereoTHD(string fileName, out double leftTHD, out double rightTHD)
        {
            //set storage mode to OFF
            leftTHD = -999;
            rightTHD = -999;
            string command = "CONF:FMA:AF:STOR:MODE OFF";
            WriteString(command);
            CheckForError(command);
            command = "*CLS;INIT:FMA:MEAS:SING;*OPC";
            WriteString(command);
            CheckForError(command);

            DateTime dataTimeStart = DateTime.UtcNow;
            String status;
            //Poll status
            do
            {
                status = SendReceiveQuery("FETC:FMA:MEAS:STAT?");
                if (status == "0")
                {
                    break;
                }
                else if (DateTime.UtcNow - dataTimeStart > TimeSpan.FromMilliseconds(this.fmSentTime))
                {
                    String errMsg = String.Format("FM command sent not done in {0} msec", fmSentTime);
                    throw new WCNCustomException(errMsg) { };
                }
            } while (true);

            WriteString("FETC:FMA:AF:AUD:LEFT:ANAL?");
            string rx1 = ReadString();
            rx1 = rx1.Substring(0, rx1.IndexOf("\\n"));
            string[] leftAudAnalysis = rx1.Split(',');
            if (leftAudAnalysis.Length == 18)
            {
                // Only field 6 is checked for ***. Other fields in the reply may be invalid
                // without causing a failure.
                if (leftAudAnalysis[6].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(leftAudAnalysis[6], out leftTHD);
                }                
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }

            WriteString("FETC:FMA:AF:AUD:RIGH:ANAL?");
            string rx2 = ReadString();
            rx2 = rx2.Substring(0, rx2.IndexOf("\\n"));
            string[] rightAudAnalysis = rx2.Split(',');
            if (rightAudAnalysis.Length == 18)
            {
                if (rightAudAnalysis[6].Contains("***"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                else
                {
                    double.TryParse(rightAudAnalysis[6], out rightTHD);
                }               
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        #endregion

        #region private help methods

        /// <summary>
        /// Config setting method.
        /// Differential point: FmModulationEnable, FmStereoEnable, FmRdsEnable, FmAmEnable
        /// </summary>
        /// <param name="IsRfInput"></param>
        private void SetupFMPowerAndModulation(bool IsRfInput)
        {
            // IsRfInput true makes the RF port an input and configures the analyzer; false makes
            // it an output, configures the generator and switches it on. Each command is followed
            // by CheckForError with that command text. A 25 us or unknown enum value throws
            // partway through, and commands already written stay applied.
            string command = null;
            // The FM audio application is selected first; every later CONF:FMA command addresses
            // it.
            command = "INST:SEL FMAUDIO";
            WriteString(command);
            CheckForError(command);
            if (IsRfInput == true)
            {
                // In the analyzer path, RDS analysis is always turned off further down, whatever
                // FmRdsEnable holds.
                SetRFPortVSA();
                command = "ROUT:PORT:RF:ROLE INPUT";
                WriteString(command);
                CheckForError(command);
                // Numbers are appended with default ToString and no unit. For example,
                // FmCarrierFreqHz 98000000 gives CONF:FMA:MEAS:RFS:FREQ 98000000, unlike the Hz
                // suffix used in EnableCWVSG.
                command = "CONF:FMA:MEAS:RFS:FREQ " + FmCarrierFreqHz;
                WriteString(command);
                CheckForError(command);
                command = "CONF:FMA:MEAS:RFS:LEV " + FmCarrierPowerdBm;
                WriteString(command);
                CheckForError(command);
                // A free-run trigger lets each INIT in the measure methods start without waiting
                // for an external trigger source.
                command = "TRIG:FMA:MEAS:SOUR FREERUN";
                WriteString(command);
                CheckForError(command);


                command = "CONF:FMA:FM:RDS OFF";
                WriteString(command);
                CheckForError(command);

                // Stereo analysis sets filters for both channels. Mono sets them for the left
                // channel only, then turns off the left generator tone.
                switch (FmStereoEnable)
                {
                    case FM_VSG_STEREO_STATE.STEREO_ON:
                        command = "CONF:FMA:FM:MOD STEREO";
                        WriteString(command);
                        CheckForError(command);

                        // The filter order for each channel is high-pass, low-pass, de-emphasis,
                        // then the AWEIGHTING band filter. The generator branch uses the same
                        // order for its AF filters.
                        command = "CONF:FMA:FM:LEFT:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:LEFT:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        // Pre-emphasis maps to a de-emphasis setting: NONE to OFF, 50US to US50,
                        // 75US to US75. 25US and any other value throw before the filter command
                        // is written. The same mapping repeats for every channel and path below.
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:FM:LEFT:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:FM:LEFT:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:FM:LEFT:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:LEFT:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:RIGH:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:RIGH:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:FM:RIGH:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:FM:RIGH:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:FM:RIGH:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command); 
                        command = "CONF:FMA:FM:RIGH:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        break;
                    case FM_VSG_STEREO_STATE.STEREO_OFF:
                        command = "CONF:FMA:FM:MOD MONO";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:LEFT:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:LEFT:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:FM:LEFT:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:FM:LEFT:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:FM:LEFT:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command); 
                        command = "CONF:FMA:FM:LEFT:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        //Set the default left channel and right channel demodulation state after the MODE is set to MONO.
                        command = "CONF:FMA:AF:ANAL:GEN:LEFT 1,OFF";
                        WriteString(command);
                        CheckForError(command);
                        break;
                    default:
                        throw new WCNCustomException("Stereo type is out of range.");
                        break;

                }
            }
            else
            {
                // In the generator path, the RF port is made an output and the analog audio input
                // is selected before the carrier frequency and level are set.
                SetRFPortVSG();
                command = "ROUT:PORT:AUD:INP:SEL ANALOG";
                WriteString(command);
                CheckForError(command);
                command = "ROUT:PORT:RF:ROLE OUTPUT";
                WriteString(command);
                CheckForError(command);
                // Frequency and level go as bare numbers. For example, 98100000 and -70 give FREQ
                // 98100000 and LEV -70.
                command = "CONF:FMA:GEN:RFS:FREQ " + FmCarrierFreqHz;
                WriteString(command);
                CheckForError(command);
                command = "CONF:FMA:GEN:RFS:LEV " + FmCarrierPowerdBm;
                WriteString(command);
                CheckForError(command);


                // With modulation on, FM:GEN ON is sent only when RDS is off. With RDS on, the
                // block below loads and selects an ARB waveform file instead.
                switch (FmModulationEnable)
                {
                    case FM_VSG_MOD_STATE.MOD_OFF:
                        command = "CONF:FMA:GEN:BBM OFF";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:GEN OFF";
                        WriteString(command);
                        CheckForError(command);
                        break;
                    case FM_VSG_MOD_STATE.MOD_ON:
                        command = "CONF:FMA:GEN:BBM ON";
                        WriteString(command);
                        CheckForError(command);
                        if (FmRdsEnable == FM_VSG_RDS_STATE.RDS_OFF)
                        {
                            command = "CONF:FMA:FM:GEN ON";
                            WriteString(command);
                            CheckForError(command);
                        }
                        break;
                    default:
                        throw new WCNCustomException("Modulation type is out of range.");
                        break;
                }

                // RDS handling runs after the modulation switch whatever its outcome, so with RDS
                // on the waveform is loaded even when modulation is off.
                if (FmRdsEnable == FM_VSG_RDS_STATE.RDS_ON)
                {
                    // The config option named by RDSTransmitString gives the waveform file name.
                    // GetWavefileName throws when that option is missing or empty.
                    string rdsFileName = GetWavefileName(RDSTransmitString);
                    if(rdsFileName == null)
                        throw new WCNCustomException("RDS waveform file is not set in config file.");

                    // The file name is wrapped in double quotes inside the command.
                    command = "SOUR:GPRF:GEN:ARB:FILE:LOAD \"" + rdsFileName + "\"";
                    WriteString(command);
                    CheckForError(command);
                    // Waits up to fmSentTime ms for the generator operation condition to read 0.
                    // The pattern select below is sent only after this wait ends.
                    DateTime dataTimeStart = DateTime.UtcNow;
                    string cmdresult = null;
                    do
                    {
                        cmdresult = SendReceiveQuery("STAT:OPER:GEN:COND?");
                        if (cmdresult == "0")
                        {
                            break;
                        }
                        else if ((DateTime.UtcNow - dataTimeStart) > TimeSpan.FromMilliseconds(this.fmSentTime))
                        {
                            String errMsg = String.Format("Load FM waveform command can't complete in {0} msec", fmSentTime);
                            throw new WCNCustomException(errMsg) { };
                        }
                    } while (true);
                    command = "SOUR:GPRF:GEN:ARB:WAV:PATT:SEL \"" + rdsFileName + "\",1,1";
                    WriteString(command);
                    CheckForError(command);
                }
                else 
                {
                    // Without RDS, all ARB waveforms are deleted, so a file loaded by an earlier
                    // RDS setup is not kept on the instrument.
                    command = "SOUR:GPRF:GEN:ARB:WAV:DEL:ALL";
                    WriteString(command);
                    CheckForError(command);
                }

                switch (FmStereoEnable)
                {
                    case FM_VSG_STEREO_STATE.STEREO_OFF:
                        command = "CONF:FMA:FM:GEN:MOD MONO";
                        WriteString(command);
                        CheckForError(command);
                        // The audio analyzer is put in stereo measure mode in both the mono and
                        // the stereo generator paths, though only left-channel audio filters are
                        // set in this mono path.
                        command = "CONF:FMA:AF:MEAS:MOD STEREO";
                        WriteString(command);
                        CheckForError(command);
                        // Mono sends one left tone at FmAudioToneFreqHz carrying the whole
                        // FmTotalDeviationHz. For example, tone 1000 Hz with total 75000 Hz sends
                        // FREQ 1,1000 and DEV 1,75000.
                        command = "CONF:FMA:FM:GEN:LEFT:FREQ 1," + FmAudioToneFreqHz;
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:GEN:LEFT:DEV 1," + FmTotalDeviationHz;
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:FM:GEN:LEFT 1,ON";
                        WriteString(command);
                        CheckForError(command);
                        // AM is configured only here, in the mono path. Depth is in percent and
                        // frequency in Hz; for example, 30 and 1000 give DEPT 30 and FREQ 1000,
                        // then AM ON.
                        if (FmAmEnable == FM_VSG_AM_STATE.AM_ON)
                        {
                            command = "CONF:FMA:FM:GEN:AM:DEPT " + FmAmDepthPercent;
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:AM:FREQ " + FmAmFreqHz;
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:AM ON";
                            WriteString(command);
                            CheckForError(command);
                        }
                        else//FmAmEnable == FM_VSG_AM_STATE.AM_OFF
                        {
                            command = "CONF:FMA:FM:GEN:AM OFF";
                            WriteString(command);
                            CheckForError(command);
                        }
                        // Receiver audio filters use the AF prefix instead of the FM prefix of the
                        // analyzer path, with the same values and the same de-emphasis mapping.
                        command = "CONF:FMA:AF:LEFT:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:LEFT:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:AF:LEFT:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:AF:LEFT:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:AF:LEFT:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:LEFT:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        break;
                    case FM_VSG_STEREO_STATE.STEREO_ON:
                        // Reads the backing field directly, which holds the same value as
                        // FmRdsEnable. Tones and pilot are configured only without RDS. With RDS,
                        // this path sets only the audio analyzer mode and filters.
                        if (fmRdsEnable == FM_VSG_RDS_STATE.RDS_OFF)
                        {
                            command = "CONF:FMA:FM:GEN:MOD STEREO";
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:LEFT:FREQ 1," + FmAudioToneFreqHz;
                            WriteString(command);
                            CheckForError(command);
                            // Each channel gets total minus pilot deviation: total 75000 and pilot
                            // 6750 give 68250 Hz per channel. Both values are uint, so a pilot
                            // deviation above the total wraps to a value near 4.29e9 instead of
                            // going negative. The pilot must therefore not exceed the total.
                            uint leftRightDeviation = (FmTotalDeviationHz - FmPilotDeviationHz);
                            command = "CONF:FMA:FM:GEN:LEFT:DEV 1," + leftRightDeviation;
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:LEFT 1,ON";
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:RIGH:FREQ 1," + FmAudioToneFreqHz;
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:RIGH:DEV 1," + leftRightDeviation;
                            WriteString(command);
                            CheckForError(command);
                            command = "CONF:FMA:FM:GEN:RIGH 1,ON";
                            WriteString(command);
                            CheckForError(command);
                            // The pilot deviation is sent on its own, after both channel tones are
                            // switched on.
                            command = "CONF:FMA:FM:GEN:PIL:DEV " + FmPilotDeviationHz;
                            WriteString(command);
                            CheckForError(command);
                        }
                        
                        // The audio analyzer mode and the filters for both channels are set
                        // whether or not RDS is on.
                        command = "CONF:FMA:AF:MEAS:MOD STEREO";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:LEFT:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:LEFT:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:AF:LEFT:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:AF:LEFT:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:AF:LEFT:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:LEFT:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:RIGH:HPF HPF20";
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:RIGH:LPF LPF15K";
                        WriteString(command);
                        CheckForError(command);
                        switch (FmPreEmphasis)
                        {
                            case FM_PREEMPHASIS.PRE_EMPHASIS_NONE:
                                command = "CONF:FMA:AF:RIGH:DEEM OFF";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_25US:
                                throw new WCNCustomException("DeEmphasis Filter setting 25US is not supported by the box.");
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_50US:
                                command = "CONF:FMA:AF:RIGH:DEEM US50";
                                break;
                            case FM_PREEMPHASIS.PRE_EMPHASIS_75US:
                                command = "CONF:FMA:AF:RIGH:DEEM US75";
                                break;
                            default:
                                throw new WCNCustomException("DeEmphasis Filter setting is out of range.");
                                break;
                        }
                        WriteString(command);
                        CheckForError(command);
                        command = "CONF:FMA:AF:RIGH:BPF AWEIGHTING";
                        WriteString(command);
                        CheckForError(command);
                        break;
                    default:
                        throw new WCNCustomException("Stereo type is out of range.");
                        break;
                }
                // The FM RF output is switched on only after every setting above has been written.
                // A throw earlier leaves the output state untouched by this call.
                command = "CONF:FMA:GEN:RFS:STAT ON";
                WriteString(command);
                CheckForError(command);
            }
        }

        /// <summary>
        /// Returns the expected maximum transmit power that SetupFmVSA uses as the analyzer
        /// reference level.
        /// </summary>
        private double GetFmExpectedMaxTxPower()
        {
            double fmExpectedMaxTxPower = 0;
            string fmExpectedMaxTxPowerString = GetConfigOptionString("FmExpectedMaxTxPower");
            if (string.IsNullOrEmpty(fmExpectedMaxTxPowerString))
            {
                throw new WCNCustomException("Failed to find FmExpectedMaxTxPower in OptionalConfigInfoList of instrument config file");
            }
            fmExpectedMaxTxPower = Convert.ToDouble(fmExpectedMaxTxPowerString);
            return fmExpectedMaxTxPower;
        }

        /// <summary>
        /// Looks up rateName as a config option key and returns its value as the waveform file
        /// name. A missing or empty entry throws, and the message shows the config line to add.
        /// </summary>
        private string GetWavefileName(string rateName)
        {
            //in this case, waveform name called by user is rateName
            string FileName = GetConfigOptionString(rateName);
            if (string.IsNullOrEmpty(FileName))
            {
                 throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
            }
            return FileName;
        }

        #endregion
    }
}
