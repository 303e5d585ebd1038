/*
 * Drives a spectrum analyzer by sending SCPI text commands with WriteString, reading replies with
 * ReadString and raising instrument errors through CheckForError. The channel power methods share
 * the isCPMode flag. The first configuration call after construction, or after
 * ConfigureMeasureOff, sends :CONF:CHP and waits before any further commands. ConfigureMeasureOff
 * clears the flag so the next configuration re-enters that mode. SetCenterFreq converts the
 * frequency to Hz only to decide on a microwave preselector bypass, then sends the caller's own
 * value and unit. Most methods catch exceptions, prefix Source with a tag and the method name, and
 * rethrow.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Threading;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Driver for Agilent N9040B UXA Spectrum Analyzer.
    /// </summary>
    public class SA_UXAN9040B : SA_EXAN9010A, ISpectrumAnalyzer_OneButtonMeasurement
    {
        private const string not_tested = "Method not tested";
        /// <summary>
        /// Returns the Min Frequency Range in MHz for the spectrum analyzer
        /// </summary>
        public double MinFreqRange
        {
            // 3E-6 MHz is 3 Hz.
            get { return 3E-6; }
        }

        /// <summary>
        /// Returns the Max Frequency Range in MHz for the spectrum analyzer
        /// </summary>
        public double MaxFreqRange
        {
            // 50E3 MHz is 50 GHz.
            get { return 50E3; }
        }

        /// <summary>
        /// Returns the Max Ref Level in dbm
        /// </summary>
        public double MaxRefLevel
        {
            get { return 30.0; }
        }

        /// <summary>
        /// Header prefixed to exceptions and error messages
        /// </summary>
        public string Header
        {
            get { return "SA_UXAN9040B: "; }
        }

        /// <summary>
        /// Caches whether SetSAMode has already checked the application. Once it is true, SetSAMode
        /// sends nothing, and nothing in this class sets it back to false.
        /// </summary>
        bool isSAMode = false;
        /// <summary>
        /// True from the first channel power configuration call until ConfigureMeasureOff succeeds.
        /// While it is true, the Configure methods skip :CONF:CHP and the 500 ms wait.
        /// </summary>
        bool isCPMode = false;

        /// <summary>
        /// Preselector state for MicrowavePreselBypass. STD sends ON and BYPASS sends OFF.
        /// </summary>
        public enum PreSelBypassPath
        {
            STD,   
            BYPASS
        }

        /// <summary>
        /// Upper-cases the selected-application reply, so the WCDMA match ignores case. A true
        /// result has a side effect: :RAD:DEV MS is sent before returning.
        /// </summary>
        private bool IsInWCDMAMode()
        {
            WriteString("INST:SEL?");
            String strRead = ReadString();
            if (!strRead.ToUpper().Contains("WCDMA"))
            {
                return false;
            }
            WriteString(":RAD:DEV MS");
            return true;
        }

        /// <summary>
        /// Only the first call queries the instrument. Any reply containing "SA" after upper-casing
        /// counts as already selected, so no INST:SEL SA is sent.
        /// </summary>
        private void SetSAMode()
        {
            if (!isSAMode)
            {
                WriteString("INST:SEL?");
                String strRead = ReadString();
                if (!strRead.ToUpper().Contains("SA"))
                {
                    WriteString("INST:SEL SA");
                }
                isSAMode = true;
            }
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            string SCPI_COMMAND = ":FREQ:CENT ";
            // calcFreq is used only for the bypass threshold. HZ matches no case, so the value
            // stays in Hz unchanged.
            double calcFreq = Frequency;
            switch (freqUnit)
            {
                case SAFrequencyUnit.GHZ:
                    {
                        calcFreq *= 1E9;
                        break;
                    }
                case SAFrequencyUnit.MHZ:
                    {
                        calcFreq *= 1E6;
                        break;
                    }
                case SAFrequencyUnit.KHZ:
                    {
                        calcFreq *= 1E3;
                        break;
                    }
            }

            // If a center frequency greater than 3400 MHz is needed,
            // the microwave preselector is bypassed.
            if (calcFreq > 3.4E9)
            {
                // Example: 3.5 with GHZ gives 3.5E9 Hz, which is above 3.4E9, so the bypass
                // command goes out before the frequency. This method only ever requests BYPASS.
                // Setting a lower frequency later leaves the preselector as it was.
                MicrowavePreselBypass(PreSelBypassPath.BYPASS);
            }
            
            // The caller's value is concatenated with invariant number formatting and
            // sent with its own unit suffix.
            switch (freqUnit)
            {
                // An unsupported unit reaches the default case and throws only here, after the
                // threshold check has already run.
                case SAFrequencyUnit.HZ:
                    {
                        WriteString(SCPI_COMMAND + Frequency.ToString(CultureInfo.InvariantCulture) + " Hz");
                        break;
                    }
                case SAFrequencyUnit.KHZ:
                    {
                        WriteString(SCPI_COMMAND + Frequency.ToString(CultureInfo.InvariantCulture) + " KHz");
                        break;
                    }
                case SAFrequencyUnit.MHZ:
                    {
                        WriteString(SCPI_COMMAND + Frequency.ToString(CultureInfo.InvariantCulture) + " MHz");
                        break;
                    }
                case SAFrequencyUnit.GHZ:
                    {
                        WriteString(SCPI_COMMAND + Frequency.ToString(CultureInfo.InvariantCulture) + " GHz");
                        break;
                    }
                default:
                    {
                        throw new ArgumentException("Unit not supported");
                    }
            }

        }//public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)

        private void MicrowavePreselBypass(PreSelBypassPath path)
        {
            try
            {
                // Any value other than BYPASS, including STD, sends ON.
                switch (path)
                {
                    case PreSelBypassPath.BYPASS:
                        WriteString(":POW:MW:PRES OFF");
                        break;
                    case PreSelBypassPath.STD:
                        WriteString(":POW:MW:PRES ON");
                        break;
                    default:
                        WriteString(":POW:MW:PRES ON");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Tags the exception with Header and the method name before rethrowing, so callers
                // can see which driver call failed.
                ex.Source = Header + "MicrowavePreselBypass " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Change power instrument's mode
        /// </summary>
        /// <param name="onOff">True = enable</param>
        public void EnableIntPreamp(bool onOff)
        {
            try
            {
                // CheckForError after each command makes an instrument-side rejection throw here,
                // where the catch tags it.
                if (onOff)
                {
                    this.WriteString(":POW:GAIN ON");
                    CheckForError();
                }
                else
                {
                    this.WriteString(":POW:GAIN OFF");
                    this.CheckForError();
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableIntPreamp " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Enables noise marker to improve instrument's performance
        /// </summary>
        /// <param name="noiseMarker">true = Enable</param>
        public void EnableNoiseMarker(bool noiseMarker)
        {
            // Acts on marker 1 only. There is no try/catch, so errors from CheckForError propagate
            // without the Header prefix.
            if (noiseMarker)
            {
                WriteString(":CALC:MARK1:FUNC NOIS");
                CheckForError();
            }
            else
            {
                WriteString(":CALC:MARK1:FUNC OFF");
                CheckForError();
            }
        }

        /// <summary>
        /// Configures Average power measurement mode
        /// </summary>
        /// <param name="cppParams">Average power measurement parameters structure</param>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {
                // The 500 ms sleep gives the instrument time to switch into channel power
                // measurement before the settings below are sent.
                if (!isCPMode)
                {
                    isCPMode = true;
                    WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }

                string scpiStr = string.Format(":CHP:AVER {0}", (cppParams.averageOn) ? "ON" : "OFF");
                WriteString(scpiStr);
                // The count and termination control are sent only when averaging is on.
                // EXPONENTIAL maps to EXP and every other mode maps to REP.
                if (cppParams.averageOn)
                {
                    scpiStr = string.Format(":CHP:AVER:COUNT {0}", cppParams.averageNum);
                    WriteString(scpiStr);

                    if (cppParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                        scpiStr = string.Format(":CHP:AVER:TCON EXP");
                    else
                        scpiStr = string.Format(":CHP:AVER:TCON REP");
                    WriteString(scpiStr);
                }

                // integBW and span are taken as MHz. Example: integBW 3.84 and span 5 under a
                // culture using a period give ":CHP:BAND:INT 3.84 MHZ" and ":CHP:FREQ:SPAN 5 MHZ".
                scpiStr = string.Format(":CHP:BAND:INT {0} MHZ", cppParams.integBW);
                WriteString(scpiStr);

                scpiStr = string.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span);
                WriteString(scpiStr);

                scpiStr = string.Format(":CHP:FILT {0}", (cppParams.rrcFilterOn) ? "ON" : "OFF");
                WriteString(scpiStr);

                // The filter alpha is sent only when the RRC filter is on. Otherwise the
                // instrument keeps its previous alpha.
                if (cppParams.rrcFilterOn)
                {
                    scpiStr = string.Format("CHP:FILT:ALPHA {0}", cppParams.filterAlpha);
                    WriteString(scpiStr);
                }

                // Asks the instrument to pick the input range automatically once, instead of
                // leaving auto ranging on.
                if (cppParams.optRefLevel)
                {
                    WriteString(":POW:RANG:AUTO ONCE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// This function configures Resolution and Video bandwidth
        /// </summary>
        /// <param name="cpbwParams">Channel Power Resolution/Video bandwidth structure</param>
        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            try
            {
                //Enters CP Meaurement mode (only if it's nt on it yet
                if (!isCPMode)
                {
                    isCPMode = true;
                    WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }
                //configura BW
                string scpiStr = string.Format(":CHP:BAND {0} MHZ", cpbwParams.rbw);
                // rbw and vbw are taken as MHz. Checking for errors after each command shows which
                // bandwidth the instrument rejected.
                WriteString(scpiStr);
                CheckForError();

                scpiStr = string.Format(":CHP:BAND:VID {0} MHZ", cpbwParams.vbw);
                WriteString(scpiStr);
                CheckForError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPowerBW " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// This fucntion configures detector type and trace type
        /// </summary>
        /// <param name="cpdtParams">Channel Power: Detector type and trace type structure.</param>
        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            try
            {
                //Enters CP Meaurement mode (only if it's nt on it yet
                if (!isCPMode)
                {
                    isCPMode = true;
                    WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }
                
                //Config detector
                string strDetector = null;
                // Several options share a detector string. RMSDetector and RMS both send AVER, and
                // NEG and NegativePeakDetector2 both send NEG. Any unlisted option falls back to
                // AVER.
                switch (cpdtParams.detector)
                {
                    case DetectionTypeOption.SMP:
                        {
                            strDetector = "SAMP";
                            break;
                        }
                    case DetectionTypeOption.RMSDetector:
                        {
                            strDetector = "AVER";
                            break;
                        }
                    case DetectionTypeOption.POS:
                        {
                            strDetector = "POS";
                            break;
                        }
                    case DetectionTypeOption.NEG:
                        {
                            strDetector = "NEG";
                            break;
                        }
                    case DetectionTypeOption.NegativePeakDetector2:
                        {
                            strDetector = "NEG";
                            break;
                        }
                    case DetectionTypeOption.RMS:
                        {
                            strDetector = "AVER";
                            break;
                        }
                    default:
                        {
                            strDetector = "AVER";
                            break;
                        }
                }//switch (cpdtParams.detector)

                string scpiStr = string.Format("CHP:DET {0}", strDetector);
                WriteString(scpiStr);
                CheckForError();

                //Config trace
                string strTrace = null;
                // NONE maps to WRIT, and any option without its own case falls back to AVER.
                switch (cpdtParams.trace)
                {
                    case TraceTypeOption.NONE:
                        {
                            strTrace = "WRIT";
                            break;
                        }
                    case TraceTypeOption.AVER:
                        {
                            strTrace = "AVER";
                            break;
                        }
                    case TraceTypeOption.MAXH:
                        {
                            strTrace = "MAXH";
                            break;
                        }
                    default:
                        {
                            strTrace = "AVER";
                            break;
                        }
                }//switch (cpdtParams.trace)
                scpiStr = string.Format("TRAC:CHP:TYPE {0}", strTrace);
                WriteString(scpiStr);
                CheckForError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPowerDetectorTraceType " + ex.Source;
                throw ex;
            }
        }
        
        /// <summary>
        /// Configue Sweep time for channel power measurement
        /// </summary>
        /// <param name="time">time in ms</param>
        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            // The value goes out in milliseconds, for example 20 gives "CHP:SWE:TIME 20 ms".
            // Unlike the Configure methods above, this method does not check isCPMode or enter
            // channel power mode.
            string scpiStr = string.Format("CHP:SWE:TIME {0} ms", time);
            WriteString(scpiStr);
            CheckForError();
        }

        /// <summary>
        /// Return Channel power measurement results
        /// </summary>
        /// <returns></returns>
        public ChannelPowerResults GetChannelPower()
        {
            try
            {
                ChannelPowerResults cppResults;

                // READ? starts a measurement and returns the result as one comma-separated reply.
                WriteString(":READ:CHP?");

                // The literal "\\n" is a backslash followed by n, so Replace removes that
                // two-character sequence, not a newline character.
                string scpiStr = ReadString().Replace("\\n", "");

                // Example: "-10.5,-76.3" yields channelPower -10.5 and powerSpectralDensity -76.3.
                // A reply with fewer than two fields throws an index exception, which the catch
                // tags.
                string[] number = scpiStr.Split(',');

                // Parsed with the invariant culture. Field 0 is channel power and field 1 is power
                // spectral density.
                cppResults.channelPower = Convert.ToDouble(number[0], CultureInfo.InvariantCulture);
                cppResults.powerSpectralDensity = Convert.ToDouble(number[1], CultureInfo.InvariantCulture);

                return cppResults;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetChannelPower " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Configures signal analyzer for Measue Off
        /// </summary>
        public void ConfigureMeasureOff()
        {
            try
            {
                // isCPMode is cleared only after CheckForError passes. If the instrument rejects
                // CONF:SAN, the flag stays true.
                WriteString("CONF:SAN");
                CheckForError();
                isCPMode = false;
            }
            catch (Exception ex)
            {
                // This method uses its own literal prefix instead of Header.
                ex.Source = "UXAN9040B:COnfigureMeasureOff " + ex.Source;
                throw ex;
            }
        }// public void ConfigureMeasureOff()

    }//public class SA_UXAN9040B : SA_EXAN9010A
}
