using System;
using System.Linq;
using System.Windows.Forms;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public class General
    {

        #region Spectrum Analyzer Configuration
        /// <summary>
        /// Setups the spectrum analyzer according to each test name indicated. 
        /// </summary>
        /// <param name="spectrumAnalyzer">Tested component spectrum analyzer.</param>
        /// <returns>True or False</returns>
        public bool SA_AccrodingTest(RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer, string testName, double CenterFreq)
        {
            // These defaults stay in force for any test name that does not set its own values.
            // Bandwidths are in kHz and span is in MHz, matching the unit arguments used below.
            uint resBW = Convert.ToUInt32(100);
            uint vidBW = Convert.ToUInt32(100);
            double refLevel = 0, freqSpan = 10;
            int numPoint = 1000;
            int attLevel = -1;
            bool preAMP = false;
            RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption detectionTypeOption = RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption.POS;
            try
            {
                switch (testName)
                {
                    case "Initialize":
                        spectrumAnalyzer.Preset();
                        break;

                    case "TX_LO":
                        freqSpan = 1;
                        resBW = 10;
                        vidBW = 10;
                        break;

                    case "TX_LOSupprAndImageRej":
                    case "Tx_Gain":
                        freqSpan = 0.75;
                        resBW = 3;
                        vidBW = 1;
                        refLevel = -10;
                        break;
                    case "TX_IM3":
                        freqSpan = 0.4;
                        resBW = 1;
                        vidBW = 1;
                        refLevel = -20;
                        break;
                    case "TX_Power":
                    case "TX_Power_Diversity":
                        freqSpan = 2500;
                        resBW = 100;
                        vidBW = 300;
                        detectionTypeOption = RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption.AVE;
                        attLevel = 0;
                        preAMP = true;
                        //configure channel power
                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams channelPowerParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams();
                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerBWParams channelPowerBWParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerBWParams();
                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerDTParams channelPowerDTParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerDTParams();
                        channelPowerParams.averageNum            = 10;
                        channelPowerParams.averageOn             = true;
                        channelPowerParams.integBW               = 1760;
                        // freqSpan is 2500 at this point, so the channel-power span is 2.5e9.
                        channelPowerParams.span                  = freqSpan * 1000000;

                        //Configure the marker at the center frequency
                        spectrumAnalyzer.SetMarker(RALNOZA.TILib.SpectrumAnalyzer.SAAbsolutePosition.ON, RALNOZA.TILib.SpectrumAnalyzer.SAPositionOffset.OFF, CenterFreq, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.GHZ);
                        // The "as" cast gives null when the analyzer does not implement
                        // ISpectrumAnalyzer_OneButtonMeasurement. The next call then throws, the
                        // catch logs it, and the method returns false. This leaves the instrument
                        // partly configured.
                        spectrumAnalyzer_chPower = spectrumAnalyzer as RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OneButtonMeasurement;
                        spectrumAnalyzer_chPower.ConfigureChannelPowerUpperBand1Ghz(channelPowerParams);
                        // Waits for the channel-power setup to finish before continuous sweep is
                        // restarted.
                        spectrumAnalyzer.WaitCommandComplete(-1);
                        spectrumAnalyzer_chPower.SetContinuousSweep();
                        break;
                    case "TX_LO_TM_t":
                    case "TX_LO_PPM_CMD":
                    case "TX_LO_CMD":
                    case "TX_LO_Measure":
                    case "TX_LO_TM_GC":
                        freqSpan = 1;
                        resBW = 10;
                        vidBW = 10;
                        break;

                    case "Talyn_Initialize":
                        spectrumAnalyzer.Preset();
                        break;

                    case "Talyn_TX_LOSupprAndImageRej":
                    case "Talyn_TX_LOSupprAndImageRej_Diversity":
                    case "TX_LOSupprAndImageRej_Diversity":
                        freqSpan = 0.75;
                        resBW = 3;
                        vidBW = 1;
                        refLevel = -10;
                        break;
                    case "Talyn_TX_IM3":
                        freqSpan = 0.4;
                        resBW = 1;
                        vidBW = 1;
                        refLevel = -20;
                        break;
                    case "Talyn_TX_Power":
                    case "Talyn_TX_Power_Diversity":
                        freqSpan = 2500;
                        resBW = 100;
                        vidBW = 300;
                        detectionTypeOption = RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption.AVE;
                        attLevel = 0;
                        preAMP = true;
                        //configure channel power

                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams chPowerParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams();
                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerBWParams chPowerBWParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerBWParams();
                        RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerDTParams chPowerDTParams = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerDTParams();
                        chPowerParams.averageNum = 10;
                        chPowerParams.averageOn = true;
                        chPowerParams.integBW = 1760;
                        chPowerParams.span = freqSpan * 1000000;
                        //Configure the marker at the center frequency
                        spectrumAnalyzer.SetMarker(RALNOZA.TILib.SpectrumAnalyzer.SAAbsolutePosition.ON, RALNOZA.TILib.SpectrumAnalyzer.SAPositionOffset.OFF, CenterFreq, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.GHZ);
                        spectrumAnalyzer_chPower = spectrumAnalyzer as RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OneButtonMeasurement;
                        spectrumAnalyzer_chPower.ConfigureChannelPowerUpperBand1Ghz(chPowerParams);
                        spectrumAnalyzer.WaitCommandComplete(-1);
                        spectrumAnalyzer_chPower.SetContinuousSweep();
                        // Only the Talyn power cases set attenuation here as well. The common
                        // block below sets it again with the same attLevel of 0.
                        spectrumAnalyzer.SetAttLevel(attLevel);
                        break;

                    case "Talyn_TX_Psat":
                    case "Talyn_TX_Psat_Diversity":

                        // Psat keeps the default span and bandwidths. Only the preamp setting
                        // differs.
                        preAMP = true;
                        break;
                    default:
                        break;
                }
                spectrumAnalyzer.SetCenterFreq(CenterFreq, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.GHZ);
                // Auto attenuation is set first and then replaced by the explicit attLevel two
                // lines below, so attLevel is what the analyzer keeps.
                spectrumAnalyzer.SetAttLevelAuto();
                spectrumAnalyzer.SetNumberPoints(numPoint);
                spectrumAnalyzer.SetDetectorType(detectionTypeOption);
                spectrumAnalyzer.SetResBW(resBW, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.KHZ);
                spectrumAnalyzer.SetVidBW(vidBW, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.KHZ);
                // freqSpan is in MHz here, while channelPowerParams.span takes the same value
                // times 1,000,000. For example, 2500 MHz becomes 2.5e9.
                spectrumAnalyzer.SetFreqSpan(freqSpan, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit.MHZ);
                spectrumAnalyzer.SetRefLevel(refLevel);
                spectrumAnalyzer.SetAttLevel(attLevel);
                // Every test, including an unmatched name, ends up here, so these calls always
                // overwrite the analyzer settings with the values chosen above. An unknown test
                // name gets the defaults: 10 MHz span, 100 kHz RBW and VBW, 0 reference level,
                // positive-peak detector and no preamp.
                string[] c = spectrumAnalyzer.ToString().Split('.');
                string analyzerType = c[c.Length - 1].ToUpper();
                spectrumAnalyzer.SetPreAmplifire(preAMP);
                spectrumAnalyzer.WaitCommandComplete(-1);
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the tested component’s averaged power over a set number of samples. 
        /// Combined with the system loss and the power meter offset, the transmit power is obtained.
        /// </summary>
        /// <param name="spectrumAnalyzer">Spectrum Analyzer handle.</param>
        /// <param name="freq">Marker frequency value.</param>
        /// <param name="numAvg">Number of samples.</param>
        /// <param name="maxTimemS">Maximum time (average * sweep time) allowed.</param>
        /// <param name="power">Averaged power measurement.</param>
        /// <returns></returns>
        public bool Get_SA_AvgPower(RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer, double freq, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit SAFrequencyUnit, int numAvg, uint maxTimemS, out double power)
        {
            // -999 is what callers see as power whenever the method returns false.
            power = -999;
            try
            {
                // The marker is placed before the averaged single sweep and again after it, so the
                // level read is at freq on the finished trace.
                spectrumAnalyzer.SetMarker(RALNOZA.TILib.SpectrumAnalyzer.SAAbsolutePosition.OFF, RALNOZA.TILib.SpectrumAnalyzer.SAPositionOffset.OFF, freq, SAFrequencyUnit);
                double sweepTimeMs = spectrumAnalyzer.GetSweepTimeMS();
                double timeout_ms = numAvg * sweepTimeMs;
                if (timeout_ms > maxTimemS)
                {
                    timeout_ms = System.Math.Round((maxTimemS / sweepTimeMs)) + 1;
                }
                spectrumAnalyzer.SetNumAverage(numAvg);
                // Averaging over numAvg sweeps is switched on only for this reading. It is turned
                // off and continuous sweep is restored afterwards, so later tests see a
                // free-running trace.
                spectrumAnalyzer.EnableAveraging(true);
                spectrumAnalyzer.SetSingleSweep();
                spectrumAnalyzer.SetMarker(RALNOZA.TILib.SpectrumAnalyzer.SAAbsolutePosition.OFF, RALNOZA.TILib.SpectrumAnalyzer.SAPositionOffset.OFF, freq, SAFrequencyUnit);
                power = spectrumAnalyzer.GetMarkerLevel();
                spectrumAnalyzer.EnableAveraging(false);
                spectrumAnalyzer.SetContinuousSweep();
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the tested component’s averaged power over a set number of samples. 
        /// Combined with the system loss and the power meter offset, the transmit power is obtained.
        /// </summary>
        /// <param name="spectrumAnalyzer">Spectrum Analyzer handle.</param>
        /// <param name="freq">Marker frequency value.</param>
        /// <param name="numAvg">Number of samples.</param>
        /// <param name="maxTimemS">Maximum time (average * sweep time) allowed.</param>
        /// <param name="power">Averaged power measurement.</param>
        /// <returns></returns>
        public bool Get_SA_ChannelPower(RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer, double freq, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit SAFrequencyUnit, int numAvg, uint maxTimemS, out double power)
        {
            // -999 is returned as power on any failure.
            power = -999;
            try
            {
                double sweepTimeMs = spectrumAnalyzer.GetSweepTimeMS();
                double timeout_ms = numAvg * sweepTimeMs;
                if (timeout_ms > maxTimemS)
                {
                    timeout_ms = System.Math.Round((maxTimemS / sweepTimeMs)) + 1;
                }
                spectrumAnalyzer.SetNumAverage(numAvg);
                spectrumAnalyzer.EnableAveraging(true);


                // This needs an analyzer implementing ISpectrumAnalyzer_OneButtonMeasurement,
                // configured by a TX_Power case in SA_AccrodingTest. Otherwise the cast gives
                // null, the call throws, and the method returns false.
                spectrumAnalyzer_chPower = spectrumAnalyzer as RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OneButtonMeasurement;

                RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults chPower_Results = spectrumAnalyzer_chPower.GetChannelPowerUpperBand1Ghz();
                power = chPower_Results.channelPower;

                spectrumAnalyzer.EnableAveraging(false);
                // Turns the channel-power measurement off again after the reading.
                spectrumAnalyzer_chPower.ConfigureMeasureOffMarker();
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Computes the delay (at least 350 ms) from the analyzer sweep time.
        /// </summary>
        /// <param name="spectrumAnalyzer">Spectrum Analyzer handle.</param>
        /// <returns>True or False.</returns>
        public bool delaySA(RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer)
        {
            try
            {
                int sleep = (int)(spectrumAnalyzer.GetSweepTimeMS());
                sleep = (sleep < 350) ? 350 : sleep;
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }

        #endregion
        #region Calculate FSL - Rx_Gain

        /// <summary>
        /// Calculates the Free Space Loss (path loss from the antennas).
        /// </summary>
        /// <param name="distanceRF">Measured distance between antennas.</param>
        /// <param name="rfFreq">The frequency band that the data is being measured.</param>
        /// <param name="FSL">Free Space Loss</param>
        /// <returns>Free Space Loss</returns>
        public bool Calculate_FSL(uint distanceRF, double rfFreq, out double FSL)
        {
            FSL = -999;
            try
            {
                // distanceRF is divided by 100, so it is taken in centimetres and rfFreq in Hz.
                // The formula is 32.5 + 20·log10(metres) + 20·log10(GHz). For example, 100 cm at
                // 60e9 Hz gives 32.5 + 0 + 35.56 = 68.06 dB.
                FSL = distanceRF / 100.0;
                // A distance of 0 gives Log10(0) = -Infinity rather than an exception, so FSL
                // becomes -Infinity and the method still returns true.
                FSL = 32.5 + 20 * System.Math.Log10(distanceRF / 100.0) + 20 * System.Math.Log10(rfFreq / 1000000000);
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Calculates the average power measured across the transmit frequency band*.
        /// </summary>
        /// <param name="calFilePath">Calibration file handle.</param>
        /// <param name="StartFreq">Start frequency.</param>
        /// <param name="stopFreq">Stop frequency.</param>
        /// <param name="stepFreq">Step frequency.</param>
        /// <param name="Avg_dBm">Calculated average power in dBm.</param>
        public void Calculate_Avg_Power_dBm(string calFilePath, double StartFreq, double stopFreq, double stepFreq, out double Avg_dBm)
        {
            Avg_dBm = 0;
            int sampleCount = 0;
            //Convert pathloss from dB to mW.
            for (double i = StartFreq; i <= stopFreq; i += stepFreq)
            {
                double pathLoss_dBm = TestResource.QTAStationCalMgr.GetPathLoss(calFilePath, i);
                Avg_dBm = Avg_dBm + (System.Math.Pow(10, pathLoss_dBm / 10)) / 1000;
                sampleCount++;
            }
            // If StartFreq > stopFreq, sampleCount stays 0 and the result is NaN.
            Avg_dBm = 10 * System.Math.Log10(1000 * (Avg_dBm / sampleCount));
        }

        #region DAC Output Power

        /// <summary>
        /// Calculates the DAC output power.
        /// </summary>
        /// <param name="fssel">Full scale selection value.</param>
        /// <param name="chipSinMaxVal">SinMaxVal value from chip.</param>
        /// <param name="DigiAttn">Digital attenuation.</param>
        /// <param name="DAC_Opower">Calculated DAC output power.</param>
        /// <returns>True or False</returns>
        public bool GetDAC_OutputPower_Calcalute(uint fssel, uint chipSinMaxVal, uint DigiAttn, out double DAC_Opower)
        {
            DAC_Opower = -999;
            try
            {
                uint SinMaxVal = 999;
                Convert_SinMaxVal(ref chipSinMaxVal, ref SinMaxVal);
                // Linear in fssel, expressed in dB. For example, fssel 0 gives 20·log10(0.074) ≈
                // -22.6 dB, and fssel 92 gives ≈ -0.01 dB.
                DAC_Opower = 20 * System.Math.Log10((fssel * 1.0053 + 7.4001) / 100);
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Converts SinMaxVal value from chip to SinMaxVal output value.
        /// </summary>
        /// <param name="chipSinMaxVal">SinMaxVal value from chip.</param>
        /// <param name="SinMaxVal">SinMaxVal converted value</param>
        /// <returns>True or False.</returns>
        public bool Convert_SinMaxVal(ref uint chipSinMaxVal, ref uint SinMaxVal)
        {
            try
            {
                switch (chipSinMaxVal)
                {
                    case 0:
                        SinMaxVal = 0x1f;
                        break;
                    case 1:
                        SinMaxVal = 0x18;
                        break;
                    case 2:
                        SinMaxVal = 0x12;
                        break;
                    case 3:
                        SinMaxVal = 0x0c;
                        break;
                    default:
                        break;
                }
                switch (SinMaxVal)
                {
                    case 0x1f:
                        chipSinMaxVal = 0x00;
                        break;
                    case 0x18:
                        chipSinMaxVal = 0x01;
                        break;
                    case 0x12:
                        chipSinMaxVal = 0x02;
                        break;
                    case 0x0c:
                        chipSinMaxVal = 0x03;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }


        #endregion

        /// <summary>
        /// Convert string into hexadecimal
        /// </summary>
        /// <param name="hexNumber"> Value in string format</param>
        /// <returns>Hexadecimal value</returns>
        public static decimal ParseHexString(string hexNumber)
        {
            hexNumber = hexNumber.ToLower();

            string hexValue = hexNumber.Contains("x")
                ? hexNumber.Replace("x", string.Empty)
                : hexNumber;
            long decOut = 0;
            long.TryParse(hexValue, System.Globalization.NumberStyles.HexNumber, null, out decOut);

            return decOut;
        }


        #region Central Teminal
        RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer spectrumAnalyzer;
        RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OneButtonMeasurement spectrumAnalyzer_chPower;
        RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_ChannelPowerMeasurement saChannelPowerHandle;
        #endregion //Central Teminal

        #region Spectrum Analyzer Method
        /// <summary>
        /// Converts the channel number to local oscillator frequency.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="LO_Freq"></param>
        /// <param name="IF_Freq"></param>
        /// <param name="RF_Freq"></param>
        /// <returns></returns>
        public bool SwitchChannelToFrequencyinGhz(uint channelNumber, out double LO_Freq, out double IF_Freq, out double RF_Freq)
        {
            LO_Freq = IF_Freq = RF_Freq = -999;
            try
            {
                switch (channelNumber)
                {
                    case 1:
                        LO_Freq = 7.29;
                        break;

                    case 2:
                        LO_Freq = 7.56;
                        break;

                    case 3:
                        LO_Freq = 7.83;
                        break;

                    default:
                        throw new Exception("LO frequency not available for " + channelNumber);
                }
                //IF = 2xLO (in Ghz)
                IF_Freq = LO_Freq * 2;
                //RF = 8xLO (in Ghz)
                RF_Freq = LO_Freq * 8;

            }
            catch (Exception e)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", e.Message);
                return false;
            }

            return true;

        }
        #endregion

        //CTE Central Terminal Utility
        RALNOZA.CTE.ProcessUtility.ProcessUtil proc = new RALNOZA.CTE.ProcessUtility.ProcessUtil();


       
        /// <summary>
        /// Sets the CSV and DUT chip types from the calibration file name prefix.
        /// </summary>
        /// <param name="CSVchipType"></param>
        /// <param name="DUTchipType"></param>
        /// <param name="pathNameCalTxIf"></param>
        /// <returns></returns>
        public bool SettingStation(ref string CSVchipType, ref string DUTchipType, string pathNameCalTxIf)
        {
            try
            {
                // The chip prefix is the text before the first '_'. A name with no '_' makes
                // IndexOf return -1, so Substring throws. The method then returns false and both
                // refs stay unchanged.
                string pathNameCal1 = pathNameCalTxIf.Substring(0, pathNameCalTxIf.IndexOf("_"));

                // The comparison ignores case, and any prefix other than SPARROW-D0 falls back to
                // B0.
                switch (pathNameCal1.ToUpper())
                {
                    case "SPARROW-D0":
                        {
                            CSVchipType = "Sparrow D0";
                            DUTchipType = "D0";
                        }
                        break;
                    
                    default:
                        {
                            CSVchipType = "Sparrow B0";
                            DUTchipType = "B0";
                        }
                        break;

                }


            }
            catch (Exception ex)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        ///  Build full path
        /// </summary>
        /// <param name="stringstrFullPath"></param>
        /// <param name="namePC"></param>
        /// <param name="userPC"></param>
        /// <param name="passwordPC"></param>
        /// <returns></returns>
        public bool buildFullPath(out string stringstrFullPath, string namePC, string userPC, string passwordPC)
        {
            stringstrFullPath = "";
            try
            {
                if (namePC != null && namePC != "")
                {
                    stringstrFullPath = "\\\\" + namePC;

                    if (userPC != null && userPC != "")
                    {
                        stringstrFullPath = stringstrFullPath + " -u " + userPC;

                        if (passwordPC != null && passwordPC != "")
                        {
                            stringstrFullPath = stringstrFullPath + " -p " + passwordPC;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Perform a WINRUN, show a “Program Running dialog” and wait until the program terminates
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>

        public bool runWiloconfigWiburn(string nameBatchRun, string arguments)
        {
            try
            {
                string workingDirectory = "";
                // The working directory is everything up to and including the last backslash. A
                // bare file name with no backslash gives an empty working directory.
                string[] nameWiloconfig = nameBatchRun.Split('\\');

                for (int i = 0; i < nameWiloconfig.Length - 1; i++)
                {
                    workingDirectory = workingDirectory + nameWiloconfig[i] + "\\";
                }
                // The timeout is in seconds.
                int timeOut_WAIT = (75);
                string stdoutString, stderrorString, ExitCode;
                proc.SpawnProcess(nameBatchRun, workingDirectory, arguments, //full pathof program, working path, parameters for program 
                true, //run with no Window
                "Please wait", //"Running Program Dialog" Title
                "", //"Please Wait" Display text or "" to not show dialog
                timeOut_WAIT, //time in seconds to Wait (-1 for infinite wait) //timeout MUST be greater than "Loop" Parameter
                true, //wait until program terminates
                true, //capture terminated status of program
                out stdoutString, //standardOut from wiloconfig
                out stderrorString, //standard Error
                out ExitCode //Wiloconfig Exit Code
                );
                // All process output and the exit code are logged under "Error" whether or not the
                // run succeeded. The return value reflects only whether the spawn call threw.
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", stdoutString);
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", stderrorString);
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ExitCode);
            }
            catch (Exception ex)
            {
                TestResource.QTALogMgr.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a prompt dialog and returns the entered text
        /// </summary>
        /// <param name="text">Description of what need to be written</param>
        /// <param name="caption">Value of confirmation</param>
        /// <returns></returns>
        public string CustumShowDialog(string text, string caption)
        {
            Form prompt = new Form();
            prompt.Width = 300;
            prompt.Height = 150;
            prompt.Text = caption;
            
            int heightLabel = 20;
            int topInputTB = 30;
            int topButton = 70;
            // At 44 characters or more, the label is made taller and the controls move down so a
            // second wrapped line fits in the 240-pixel width.
            if (text.Length >= 44)
            {
                heightLabel = 35;
                topInputTB = 45;
                topButton = 78;
            }
            Label textLabel = new Label() { Left = 20, Top = 10, Text = text, Width = 240, Height = heightLabel};
            textLabel.AutoSize = false;
            textLabel.Anchor = textLabel.Anchor | AnchorStyles.Right;
            TextBox inputTB = new TextBox() { Left = 20, Top = topInputTB, Width = 240 };
            // Entries longer than 14 characters cannot be typed.
            inputTB.MaxLength = 14;
            // The MAC ADDRESS caption is checked ignoring case and gets a prefilled prefix. Other
            // captions start empty.
            inputTB.Text = caption.ToUpper() == "MAC ADDRESS" ? "0x04CE14" : ""; 
            inputTB.Font = new System.Drawing.Font("Ariel", 12, System.Drawing.FontStyle.Bold);
            //add event when press ENTER
            inputTB.KeyPress += (object sender, KeyPressEventArgs e) =>
            {
                // 13 is Enter. The dialog closes and keeps the typed text, the same as pressing
                // Ok.
                if (Convert.ToInt32(e.KeyChar) == 13)
                    prompt.Close();

            };
            Button confirmation = new Button() { Text = "Ok", Left = 20, Width = 85, Top = topButton };
            confirmation.Click += (sender, e) => { prompt.Close(); };
            Button cancelButton = new Button() { Text = "Cancel", Left = 175, Width = 85, Top = topButton };
            // Cancel returns the string "-1", so callers cannot tell it apart from an operator
            // typing -1. Closing with the window's X returns whatever is in the box.
            cancelButton.Click += (sender, e) => { inputTB.Text = "-1"; prompt.Close(); };
            prompt.Controls.Add(cancelButton);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.Controls.Add(inputTB);
            prompt.StartPosition = FormStartPosition.CenterScreen;
            prompt.ShowDialog();
            return inputTB.Text;
        }


        /// <summary>
        /// Perform a WINRUN, show a “Program Running dialog” and wait until the program terminates
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>

        public bool runExtranl(string nameBatchRun, string nameAndPathWiloConfig, string arguments, string nameAndPathExtraProcess, string namePC, string userPC, string passwordPC)
        {
            try
            {
                string workingDirectory = ""
                       , nameprocess = "", fullPath = "";
                string[] nameWiloconfig;
                // When both an extra process and a PC name are given, the extra process is
                // launched with the remote target and the tool path as leading arguments.
                // Otherwise the tool itself is launched, and its path is cleared so it is not
                // passed to itself as an argument.
                if (nameAndPathExtraProcess != null && nameAndPathExtraProcess != "" && namePC != null && namePC != "")
                {
                    nameprocess = nameAndPathExtraProcess;
                    buildFullPath(out fullPath, namePC, userPC, passwordPC);
                }
                else
                {
                    nameprocess = nameAndPathWiloConfig;
                    nameAndPathWiloConfig = "";
                }
                nameWiloconfig = nameprocess.Split('\\');
                
                for (int i = 0; i < nameWiloconfig.Length - 1; i++)
                {
                    workingDirectory = workingDirectory + nameWiloconfig[i] + "\\";
                }
                // The timeout is in seconds and is shorter than the 75 s used in
                // runWiloconfigWiburn.
                int timeOut_WAIT = (12);
                string stdoutString, stderrorString, ExitCode;
                // When fullPath or the tool path is empty, the argument string starts with spaces.
                proc.SpawnProcess(nameprocess, workingDirectory, fullPath + " " + nameAndPathWiloConfig + " " + arguments, //full pathof program, working path, parameters for program 
                false, //run with no Window
                "Please wait", //"Running Program Dialog" Title
                "", //"Please Wait" Display text or "" to not show dialog
                timeOut_WAIT, //time in seconds to Wait (-1 for infinite wait) //timeout MUST be greater than "Loop" Parameter
                true, //wait until program terminates
                true, //capture terminated status of program
                out stdoutString, //standardOut from wiloconfig
                out stderrorString, //standard Error
                out ExitCode //Wiloconfig Exit Code
                );
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", stdoutString);
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", stderrorString);
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", ExitCode);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
