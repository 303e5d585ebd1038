/*
 * Sends SCPI text commands to a signal generator and reads its replies, using the write and read
 * methods inherited from IEEE488Instrument. Nearly every public method follows the same path:
 * build a command string, call WriteString, read a reply with ReadDouble, ReadInteger or
 * ReadString if it is a query, then call checkForErrors. Any exception is tagged by appending the
 * method name to its Source before it is rethrown. Text replies are passed through myTrimCR and
 * matched against fixed strings to give enum values. The amplitude unit is held in a field, so the
 * AmplitudeUnits setter must run before SetAmplitude. Waveforms are loaded by sending a file's
 * bytes as one binary block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


using RALNOZA.TILib.Instrument;


//instruction library:
/*
 * https://cdn.rohde-schwarz.com/pws/dl_downloads/dl_application/application_notes/1ma105/1MA105_1e_9kHz_B5_OI.pdf
 * 
 * [SMB100A]
 * {ARBitrary:LOW1MM} {on|off|1|0} ARBitrary low freq. mode optimized for baseband input 
 * {AM:DEPTh:SBIT:IAMP} <number> Set internal AM value when using SBIT function 
 * {AM:DEPTh:SBIT:SIGN} {POS|NEG} The sign of the SBIT generated AM modulation 
 * {AM:DEPTh:SBIT[:STATe]} {on|off|1|0} Enable, disable the SBIT function 
 * TRIGger{:SCAN}:I2C:AMPLitude {1|2|3|4} {1|2|3|4} I2C bus signal amplitudes.Bus voltages 
 * Note: "Level Parameter Support": See "Applicability Constraints" at the bottom of this page. 
 * 
 * 
 * [SMC100A]
 * {ARBitrary:LOW1MM} {on|off|1|0} ARBitrary low freq. mode optimized for baseband input 
 * {AM:DEPTh:SBIT:IAMP} <number> Set internal AM value when using SBIT function 
 * {AM:DEPTh:SBIT:SIGN} {POS|NEG} The sign of the SBIT generated AM modulation 
 * {AM:DEPTh:SBIT[:STATe]} {on|off|1|0} Enable, disable the SBIT function 
 * TRIGger{:SCAN}:I2C:AMPLitude {1|2|3|4} {1|2|3|4} I2C bus signal amplitudes.Bus voltages 
 * Note: "Level Parameter Support": See "Applicability Constraints" at the bottom of this page. 
 * 
 * 
 * [SMJ100A]
 * {ARBitrary:LOW1MM} {on|off|1|0} ARBitrary low freq. mode optimized for baseband input 
 * {AM:DEPTh:SBIT:IAMP} <number> Set internal AM value when using SBIT function 
 * {AM:DEPTh:SBIT:SIGN} {POS|NEG} The sign of the SBIT generated AM modulation 
 * {AM:DEPTh:SBIT[:STATe]} {on|off|1|0} Enable, disable the SBIT function 
 * TRIGger{:SCAN}:I2C:AMPLitude {1|2|3|4} {1|2|3|4} I2C bus signal amplitudes.Bus voltages 
 * Note: "Level Parameter Support": See "Applicability Constraints" at the bottom of this page. 
 * 
 * 
 * [SMU200A]
 * [:SOURce]:FREQuency[:CW|:FIXed]:MANual (bad name) <freq># 
 * [:SOURce]:FREQuency[:CW|:FIXed]:ROSCillator#   
 * [:SOURce]:FREQuency[:CW|:FIXed]:ROUT   
 * [:SOURce]:FREQuency:OFFSet  offsetValue# (for PLL antenna coupling)
 */


namespace RALNOZA.TILib.SignalGenerator
{
    // Definitions can be found in the 'Command Information' section
    // of the SMB100A operation manual.
    //
    // ****This class only supports SCPI commands***
    public class SG_RS_SMB100A : IEEE488Instrument, ISignalGenerator_FM, ISignalGenerator_arb
    {
        private const string Header = "SG_RS_SMB100A: ";                  // Used to identify log messages

        /// <summary>
        /// Every command calls this after writing. Any error detection added here applies to all of
        /// them, including the ARB load.
        /// </summary>
        protected void checkForErrors()
        {
        }

        //---------------------------------
        // works just like Trim to remove \r at end
        private string myTrimCR(string value)
        {
            // Drops the last two characters without looking at them, on the assumption that the
            // reply ends with a carriage return and a line feed. For "INT\r\n" (length 5) this is
            // Remove(3), which gives "INT". If the reply is shorter than two characters, Remove
            // gets a negative index and throws ArgumentOutOfRangeException. If the reply has only
            // one terminator character, a real character is cut, and the callers' switch
            // statements then reach their default throw.
            int valueSize = value.Length;
            return value.Remove(valueSize - 2);                                         // remove last 2 characters: CR/LF
        }

        
        #region ISignalGenerator members (must match interface)

        // no comments for these

        public virtual double MinFreqRange
        {
            // Lower bound in Hz. SetFrequency divides it by 1e3, 1e6 or 1e9 to check values given
            // in kHz, MHz or GHz, so 9e3 Hz becomes 9 kHz, 0.009 MHz and 0.000009 GHz. Because the
            // property is virtual, a derived class that overrides it also changes the limit that
            // SetFrequency enforces.
            get { return 9e3; }
        }

        /// <summary>
        /// Upper bound in Hz, scaled the same way. 6e9 Hz is 6,000,000 kHz, 6000 MHz or 6 GHz, and
        /// SetFrequency accepts these bounds inclusively.
        /// </summary>
        public virtual double MaxFreqRange
        {
            get { return 6e9; }
        }

        /// <summary>
        /// Unit that SetAmplitude formats the level in. It is read only there and at the moment of
        /// each call, so changing AmplitudeUnits between two SetAmplitude calls changes how the
        /// same number is sent. Until the setter runs, the field holds the enum's default value.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnits;
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                return amplitudeUnits;
            }
            set
            {
                // Volts and VoltsEMF are refused before the field is touched, so after a refused
                // set the previous unit stays in force. Every other enum value is stored without
                // any further check.
                switch (value)
                {
                    case SGAmplitudeUnits.Volts:
                    case SGAmplitudeUnits.VoltsEMF:
                        throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits, "Unsupported amplitude units");
                    default:
                        amplitudeUnits = value;
                        break;
                }
            }
        }

        // set the carrier frequency of the rf output signal
        public virtual void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            // The try block wraps the range checks as well as the instrument write. That means a
            // range error also leaves with ": SetFrequency" appended to its Source, just like an
            // I/O error does. Every public method in this class that has a try block uses this
            // same tagging.
            try
            {
                // The range is checked in the caller's own unit rather than after converting to
                // Hz. For example, 2.4 with GHz is compared with 9e3/1e9 and 6e9/1e9, which is 6,
                // and passes. It is then sent as "FREQ 2.4 GHz".
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        // Both bounds are inclusive: 9000 Hz and 6e9 Hz pass, while 8999.9 Hz
                        // throws. The message text repeats the limits as fixed text, so it does
                        // not follow an override of MinFreqRange or MaxFreqRange.
                        if (freq < MinFreqRange || freq > MaxFreqRange)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 9000 HZ to 6000000000 HZ");
                        }
                        break;
                    case SGFrequencyUnits.KHz:
                        // With kHz the limits become 9 and 6,000,000. For example, 8.5 kHz throws
                        // before anything is written to the instrument.
                        if (freq < MinFreqRange / 1e3 || freq > MaxFreqRange / 1e3)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 9 KHZ to 6000000 KHZ");
                        }
                        break;
                    case SGFrequencyUnits.MHz:
                        if (freq < MinFreqRange / 1e6 || freq > MaxFreqRange / 1e6)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 0.009 MHZ to 6000 MHZ");
                        }
                        break;
                    case SGFrequencyUnits.GHz:
                        if (freq < MinFreqRange / 1e9 || freq > MaxFreqRange / 1e9)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 0.000009 GHZ to 6 GHZ");
                        }
                        break;
                    // Reached only by a unit value outside the four named units. It throws before
                    // any command is built, so the instrument is not touched.
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
                // freq is formatted with the invariant culture, and the unit comes from the enum
                // name, such as "KHz", so "1.5" is sent whatever the host's decimal separator.
                string command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0} {1}", freq, freqUnit.ToString());
                // The error check runs only after the write. If WriteString throws, checkForErrors
                // is skipped and the exception goes straight to the catch block.
                WriteString(command);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": SetFrequency"; throw ex; }
        }

        // query the carrier frequency of the rf output signal
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            // The query is written and its reply is read before the requested unit is validated.
            // An invalid unit therefore still uses up the instrument's reply before the default
            // branch throws.
            try
            {
                // the SMB100A gets the frequency in Hz; 
                // returns double;
                WriteString("FREQ?");
                // The code treats the reply as Hz, and the switch below only divides it, so the Hz
                // case returns the reading unchanged.
                double freq = ReadDouble();

                // convert to appropriate frequency
                switch (freqUnit)
                {
                    // Conversion from Hz by division. For example, a reading of 1.5e9 returns
                    // 1.5e6 for KHz, 1500 for MHz or 1.5 for GHz.
                    case SGFrequencyUnits.KHz:
                        freq /= 1e3;
                        break;
                    case SGFrequencyUnits.MHz:
                        freq /= 1e6;
                        break;
                    case SGFrequencyUnits.GHz:
                        freq /= 1e9;
                        break;
                    case SGFrequencyUnits.Hz:
                        break;
                    // When this throw happens the reply has already been read, so the exchange
                    // with the instrument stays in step even though the call fails.
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
                // The error check comes after the unit conversion, so an error found there throws
                // and the converted value is discarded.
                checkForErrors();
                return freq;
            }
            catch (Exception ex) { ex.Source += ": GetFrequency"; throw ex; }
        }
        
        // set the level of the rf output signal
        public void SetAmplitude(double level)
        {
            try 
            {
                // The switch uses the amplitudeUnits field, not a parameter, so the unit comes
                // from the last successful AmplitudeUnits set.
                switch (amplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        // Logarithmic units are sent with two decimals in the invariant culture.
                        // For example, -10.456 becomes "POW -10.46 DBM", so any precision beyond
                        // hundredths of a dB is rounded away before it is sent.
                        WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0:F2} DBM", level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0:F2} DBUV", level));
                        break;                                    
                    case SGAmplitudeUnits.UV:
                        // Linear units get six decimals. For example, 0.0000123 UV becomes "POW
                        // 0.000012 UV", because the F6 format rounds at the sixth decimal place.
                        WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0:F6} UV", level));
                        break;                           
                    case SGAmplitudeUnits.MV:                
                        WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0:F6} MV", level));
                        break;
                    case SGAmplitudeUnits.V:
                        WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0:F6} V", level));
                        break;
					// The same two units that the AmplitudeUnits setter refuses are also refused
					// here, so the field cannot send them even if it holds one of them.
					case SGAmplitudeUnits.Volts:
					case SGAmplitudeUnits.VoltsEMF:
						throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits, "Unsupported amplitude units");
					// Any other unit sends the bare number with no unit, so the instrument applies
					// its own current default unit to the value.
					default:
					    WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW {0}", level));
						break;
                }
                checkForErrors();
            } 
            catch (Exception ex) { ex.Source += ": SetAmplitude"; throw ex; } 
        }
        
        // query the level of the rf output signal
        public double GetAmplitude()
        {
            // The reply is returned as read. Unlike GetFrequency, nothing here converts it to
            // match AmplitudeUnits, so a level set in MV is still read back as the instrument
            // reports it.
            try
            {
                // the SMB100A gets the amplitude, in dBm; 
                // returns a double;
                WriteString("POW?");
                double amplitude = ReadDouble();
                checkForErrors();
                return amplitude;
            }
            catch (Exception ex) { ex.Source += ": GetAmplitude"; throw ex; }
        }
        
        // enables or disables the rf output signal
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                // For example, true sends "OUTP ON". This command switches only the RF output and
                // does not change the modulation state.
                string command = "OUTP " + (onOff ? "ON" : "OFF");
                WriteString(command);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": EnableRFOutput"; throw ex; }
        }
        
        // queries the status (enabled or disabled) of the rf output signal
        public bool IsRFOutputEnabled()
        {
            try
            {
                WriteString("OUTP?");
                // The state reply is read as an integer. Only exactly 1 counts as enabled, so 0 or
                // any other number returns false.
                int count = ReadInteger();
                checkForErrors();
                
                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": IsRFOutputEnabled"; throw ex; }
        }

        // set the type of modulation
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // Each modulation case switches on only its own modulation and does not turn the
                // others off. To go from AM to FM alone, call with NONE first, or use
                // FM_SetAMStateOnOff(false).
                switch (modulation)
                {
                    case SGModulationType.AM:
                        WriteString("AM:STAT ON");
                        break;
                    case SGModulationType.FM:
                        WriteString("FM:STAT ON");
                        break;
                    case SGModulationType.STEReo:
                        WriteString("STER:STAT ON");
                        break;
                    case SGModulationType.PULM:
                        WriteString("PULM:STAT ON");
                        break;
                    // NONE sends five separate commands, in this order: AM, FM, pulse, PM and
                    // finally the overall MOD:STAT. After this, EnableModulation(true) is needed
                    // before any modulation that is turned on again takes effect. checkForErrors
                    // runs only once, after all five writes.
                    case SGModulationType.NONE:
                        WriteString("AM:STAT OFF");
                        WriteString("FM:STAT OFF");
                        WriteString("PULM:STAT OFF");
                        WriteString("PM:STAT OFF");
                        WriteString("MOD:STAT OFF");

                        break;
                    default:
                        // Any type that has no case here, including members the enum may gain
                        // later, throws a plain Exception. That exception is then tagged with ":
                        // SetModulationType" in the catch block.
                        throw new Exception(String.Format("{0} modulation is not supported by this method.", modulation));
                }

                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": SetModulationType"; throw ex; }
        }

        // query the type of modulation
        public SGModulationType GetModulationType()
        {
            // Every call throws, so a caller cannot read back the modulation type through this
            // class. The individual state queries, such as FM_GetAMStateOnOff, are the way to read
            // each modulation's state.
            throw new Exception("The method or operation is not implemented.");
        }
        
        // enables or disables the modulation of the rf output signal
        public void EnableModulation(bool onOff)
        {
            try
            {
                // MOD:STAT is the overall modulation switch, separate from the AM:STAT or FM:STAT
                // that SetModulationType sets. A modulation type that is switched on still needs
                // this switch to be on, and the NONE case of SetModulationType turns it off.
                string command = "MOD:STAT " + (onOff ? "ON" : "OFF");
                WriteString(command);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": EnableModulation"; throw ex; }
        }

        // queries the status (enabled or disabled) of the modulation of the rf output signal
        public bool IsModulationEnabled()
        {
            try
            {
                WriteString("MOD:STAT?");
                // Decoded the same way as IsRFOutputEnabled: a reply of 1 returns true and
                // anything else returns false.
                int value = ReadInteger();
                checkForErrors();

                return (value == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": IsModulationEnabled"; throw ex; }
        }        
        #endregion

        #region extended ISignalGenerator members (match existing code from CR210's original E4438C)

        // set the AM modulation parameters
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                // Four commands are sent in a fixed order: the depth, then an internal source,
                // then the LF generator frequency, then its shape. The AM state itself is not
                // switched on here; that is done by SetModulationType(AM) or FM_SetAMStateOnOff.
                string cmd;
                cmd = String.Format("AM:DEPT {0}PCT", depthPCT);
                WriteString(cmd);
                WriteString("AM:SOUR INT");
                // The rate arrives in kHz and is sent with no unit, multiplied by 1000. For
                // example, rateKhz 1.5 gives "LFO:FREQ 1500". The depth of 30 gives "AM:DEPT
                // 30PCT", with no space between the number and PCT.
                cmd = String.Format("LFO:FREQ {0}", rateKhz * 1000.0);
                WriteString(cmd);
                // LFO:FREQ and LFO:SHAP are also sent by FM_SetLFFreq, FM_SetSTEReoLFGenFreq,
                // FM_SetLFOutputShape and FM_SetSTEReoLFGenShape. Calling any of those afterwards
                // changes the AM rate and shape set here, and calling this method changes what
                // they set.
                WriteString("LFO:SHAP SINE");                    // Set frequency(1Hz-20kHz), type (SINE or SQUARE)
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": SetAMModulationParams"; throw ex; }
        }
        
        // turn/off pulse modulation 
        public void EnablePulseModulation(bool onOff)
        {
            try
            {
                // Sends the same PULM:STAT command that SetModulationType(PULM) and its NONE case
                // send. The three calls therefore act on one and the same instrument setting.
                WriteString("PULM:STAT " + (onOff ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": EnablePulseModulation"; throw ex; }
        }

        // turn on/off leveled mode
        public void LockAttenuator(bool locked)
        {
            // Every call throws a plain Exception, and nothing is sent to the instrument.
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        //############################ From SG_RS_SMX100A ##################################################
        // comments for these FM methods can be found in the SMX100A VISA library header file (t_SGSMX.h)
        public bool FM_IsB5OptionAvailable()
        {
            // Every call throws, so callers of the FM interface cannot use this method to find out
            // whether the option exists.
            throw new Exception("The method or operation is not implemented.");
        }

        public void FM_SetAMStateOnOff(bool onOff)
        {
            try
            {
                // Writes the same AM:STAT setting that SetModulationType touches, so the two
                // methods overwrite each other's effect on AM.
                String cmd = "AM:STAT " + (onOff == true ? "ON" : "OFF");
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetAMStateOnOff"; throw ex; }
        }

        public bool FM_GetAMStateOnOff()
        {
            try
            {
                WriteString("AM:STAT?");
                // A reply of 1 maps to true and any other integer maps to false, the same decoding
                // used by every state query in this class.
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetAMStateOnOff"; throw ex; }
        }

        public void FM_SetFMStateOnOff(bool onOff)
        {
            try
            {
                // FM:STAT is shared with SetModulationType(FM) and with its NONE case, which
                // switches FM off.
                String cmd = "FM:STAT " + (onOff == true ? "ON" : "OFF");
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMStateOnOff"; throw ex; }
        }

        public bool FM_GetFMStateOnOff()
        {
            try
            {
                WriteString("FM:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMStateOnOff"; throw ex; }
        }

        public void FM_SetFMSource(FMSourceOption option)
        {
            try
            {
                string tempStr;
                // Each enum member is mapped to its SCPI text by hand rather than by ToString. Any
                // member without a case here throws before anything is written.
                switch (option)
                {
                    case FMSourceOption.EXT:
                        tempStr = "EXT";
                        break;
                    case FMSourceOption.INT:
                        tempStr = "INT";
                        break;
                    case FMSourceOption.INTPLUSEXT:
                        // The combined source is sent as a comma list, "FM:SOUR INT,EXT".
                        // FM_GetFMSource expects exactly this text back for INTPLUSEXT.
                        tempStr = "INT,EXT";
                        break;
                    default:
                        throw new Exception("Invalid FM Source.");
                }

                WriteString("FM:SOUR " + tempStr);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMSource"; throw ex; }
        }

        public FMSourceOption FM_GetFMSource()
        {
            try
            {
                WriteString("FM:SOUR?");
                // The trimmed reply must equal one of three exact strings, and the comparison is
                // case-sensitive. Any other text, including a reply whose terminator is not two
                // characters long, reaches the default throw before checkForErrors runs.
                string outputStr = myTrimCR(ReadString());
                FMSourceOption option;
                switch (outputStr)
                {
                    case "EXT":
                        option = FMSourceOption.EXT;
                        break;
                    case "INT":
                        option = FMSourceOption.INT;
                        break;
                    case "INT,EXT":
                        option = FMSourceOption.INTPLUSEXT;
                        break;
                    default:
                        throw new Exception("Invalid FM Source.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMSource"; throw ex; }
        }

        public void FM_SetFMMode(FMModeOption option)
        {
            try
            {
                // The enum member name is sent as it is, for example "FM:MODE NORMal". SCPI
                // mnemonics are not case-sensitive, and the mixed case only marks the short form,
                // which is why the getter matches the short form "NORM".
                String cmd = String.Format("FM:MODE {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMMode"; throw ex; }
        }

        public FMModeOption FM_GetFMMode()
        {
            try
            {
                WriteString("FM:MODE?");
                string outputStr = myTrimCR(ReadString());
                FMModeOption option;
                switch (outputStr)
                {
                    // Replies are compared with the short uppercase forms. For example, "LNO" maps
                    // back to LNOise and "HDEV" maps back to HDEViation.
                    case "NORM":
                        option = FMModeOption.NORMal;
                        break;
                    case "LNO":
                        option = FMModeOption.LNOise;
                        break;
                    case "HDEV":
                        option = FMModeOption.HDEViation;
                        break;
                    default:
                        throw new Exception("Invalid FM Mode.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMMode"; throw ex; }
        }

        public void FM_SetFMDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The value and the enum name are joined with a space. For example, 75 with KHz
                // gives "FM:DEV 75 KHz". Nothing checks the value against the FM mode's limits
                // before it is sent.
                String cmd = String.Format("FM:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMDeviation"; throw ex; }
        }

        public double FM_GetFMDeviation()
        {
            try
            {
                WriteString("FM:DEV?");
                // The reply is returned as read, with no conversion to any SGFrequencyUnits. A
                // value set in kHz therefore comes back in whatever unit the instrument reports.
                double width = ReadDouble();
                checkForErrors();
                return width;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMDeviation"; throw ex; }
        }

        public void FM_SetFMExtDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Built the same way as FM_SetFMDeviation, but it writes the separate
                // external-input deviation.
                String cmd = String.Format("FM:EXT:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMExtDeviation"; throw ex; }
        }

        public double FM_GetFMExtDeviation()
        {
            try
            {
                WriteString("FM:EXT:DEV?");
                double width = ReadDouble();
                checkForErrors();
                return width;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMExtDeviation"; throw ex; }
        }

        public void FM_SetFMExtCoupling(FMExtCouplingOption option)
        {
            try
            {
                // The enum name, such as AC or DC, is sent directly. FM_GetFMExtCoupling accepts
                // only these two exact replies.
                String cmd = String.Format("FM:EXT:COUP {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetFMExtCoupling"; throw ex; }
        }

        public FMExtCouplingOption FM_GetFMExtCoupling()
        {
            try
            {
                WriteString("FM:EXT:COUP?");
                // Only "AC" or "DC" is accepted after trimming, and any other reply throws.
                string outputStr = myTrimCR(ReadString());
                FMExtCouplingOption option;
                switch (outputStr)
                {
                    case "AC":
                        option = FMExtCouplingOption.AC;
                        break;
                    case "DC":
                        option = FMExtCouplingOption.DC;
                        break;
                    default:
                        throw new Exception("Invalid FM External Coupling.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMExtCoupling"; throw ex; }
        }

        public double FM_GetFMSensitivity()
        {
            try
            {
                // A query only: the reply is returned as a double, with no unit conversion.
                WriteString("FM:SENS?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetFMSensitivity"; throw ex; }
        }

        public void FM_SetSTEReoDirect(string value)
        {
            try
            {
                // The value is wrapped in double quotes and sent as it is. For example, "x"
                // becomes STER:DIR "x", and the caller supplies the whole content between the
                // quotes.
                WriteString("STER:DIR \"" + value + "\"");
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoDirect"; throw ex; }
        }

        public string FM_GetSTEReoDirect(string regValue)
        {
            try
            {
                // The query carries a quoted argument. The trimmed reply string is returned
                // without being parsed or checked.
                WriteString("STER:DIR? \"" + regValue + "\"");
                string value = myTrimCR(ReadString());
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoDirect"; throw ex; }
        }

        public void FM_SetSTEReoStateOnOff(bool onOff)
        {
            try
            {
                // STER:STAT is the same setting that SetModulationType(STEReo) switches on.
                // SetModulationType's NONE case does not send it.
                WriteString("STER:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoStateOnOff()
        {
            try
            {
                WriteString("STER:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoStateOnOff"; throw ex; }
        }

        public void FM_SetSTEReoDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The format is the same as FM:DEV. For example, 67.5 with KHz gives "STER:DEV
                // 67.5 KHz".
                String cmd = String.Format("STER:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoDeviation"; throw ex; }
        }

        public double FM_GetSTEReoDeviation()
        {
            try
            {
                WriteString("STER:DEV?");
                double width = ReadDouble();
                checkForErrors();
                return width;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoDeviation"; throw ex; }
        }

        public void FM_SetSTEReoSource(STEReoSourceOption option)
        {
            try
            {
                // The enum name is sent directly, and FM_GetSTEReoSource accepts back only OFF,
                // LREX, SPEX or LFG.
                String cmd = String.Format("STER:SOUR {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoSource"; throw ex; }
        }

        public STEReoSourceOption FM_GetSTEReoSource()
        {
            try
            {
                WriteString("STER:SOUR?");
                string outputStr = myTrimCR(ReadString());
                STEReoSourceOption option;
                // A case-sensitive exact match. Any reply outside the four listed strings throws.
                switch (outputStr)
                {
                    case "OFF":
                        option = STEReoSourceOption.OFF;
                        break;
                    case "LREX":
                        option = STEReoSourceOption.LREX;
                        break;
                    case "SPEX":
                        option = STEReoSourceOption.SPEX;
                        break;
                    case "LFG":
                        option = STEReoSourceOption.LFG;
                        break;
                    default:
                        throw new Exception("Invalid STEReo Source.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoSource"; throw ex; }
        }

        public void FM_SetSTEReoMode(STEReoModeOption option)
        {
            try
            {
                // Three members are renamed to their SCPI text: LeftMinusRight is sent as REL,
                // RightMinusLeft as REML and LeftPlusRight as RNEL. All other members are sent by
                // name, for example "STER:AUD:MODE LEFT". The getter maps the same five strings
                // back.
                String cmd = String.Format("STER:AUD:MODE {0}",
                    option == STEReoModeOption.LeftMinusRight ? "REL" :
                    option == STEReoModeOption.RightMinusLeft ? "REML" :
                    option == STEReoModeOption.LeftPlusRight ? "RNEL" : option.ToString());
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoMode"; throw ex; }
        }

        public STEReoModeOption FM_GetSTEReoMode()
        {
            try
            {
                WriteString("STER:AUD:MODE?");
                string outputStr = myTrimCR(ReadString());
                STEReoModeOption option;
                // "RIGH" maps to RIGHt, the short form of that member's name. The three renamed
                // members map back from the same strings that the setter sent.
                switch (outputStr)
                {
                    case "LEFT":
                        option = STEReoModeOption.LEFT;
                        break;
                    case "RIGH":
                        option = STEReoModeOption.RIGHt;
                        break;
                    case "REL":
                        option = STEReoModeOption.LeftMinusRight;
                        break;
                    case "REML":
                        option = STEReoModeOption.RightMinusLeft;
                        break;
                    case "RNEL":
                        option = STEReoModeOption.LeftPlusRight;
                        break;
                    default:
                        throw new Exception("Invalid STEReo Mode.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoMode"; throw ex; }
        }

        public void FM_SetSTEReoLFGenFreq(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Sends the same LFO:FREQ setting that FM_SetLFFreq and SetAMModulationParams
                // send. For example, 1 with KHz gives "LFO:FREQ 1 KHz".
                String cmd = String.Format("LFO:FREQ {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoLFGenFreq"; throw ex; }
        }

        public double FM_GetSTEReoLFGenFreq()
        {
            try
            {
                WriteString("LFO:FREQ?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoLFGenFreq"; throw ex; }
        }

        public void FM_SetSTEReoLFGenShape(LFOutputShapeOption option)
        {
            try
            {
                // The same LFO:SHAP command as FM_SetLFOutputShape, so the two methods overwrite
                // each other.
                String cmd = String.Format("LFO:SHAP {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoLFGenShape"; throw ex; }
        }

        public LFOutputShapeOption FM_GetSTEReoLFGenShape()
        {
            try
            {
                WriteString("LFO:SHAP?");
                string outputStr = myTrimCR(ReadString());
                LFOutputShapeOption option;
                // The instrument answers with the short form "SQU" for SQUare, so comparing
                // against the enum name would not match.
                switch (outputStr)
                {
                    case "SINE":
                        option = LFOutputShapeOption.SINE;
                        break;
                    case "SQU":
                        option = LFOutputShapeOption.SQUare;
                        break;
                    default:
                        throw new Exception("Invalid STEReo Mode.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoLFGenShape"; throw ex; }
        }

        public void FM_SetSTEReoExtRLImpedance(STEReoExtRLImpedanceOption option)
        {
            try
            {
                string tempStr;
                // The enum members are renamed to the instrument's text: Z100KOHM is sent as
                // "100KOHM" and Z600OHM as "600OHM".
                switch (option)
                {
                    case STEReoExtRLImpedanceOption.Z100KOHM:
                        tempStr = "100KOHM";
                        break;
                    case STEReoExtRLImpedanceOption.Z600OHM:
                        tempStr = "600OHM";
                        break;
                    default:
                        throw new Exception("Invalid STEReo Ext RL Impedance.");
                }

                WriteString("STER:EXT:IMP " + tempStr);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoExtRLImpedance"; throw ex; }
        }

        public STEReoExtRLImpedanceOption FM_GetSTEReoExtRLImpedance()
        {
            try
            {
                WriteString("STER:EXT:IMP?");
                string outputStr = myTrimCR(ReadString());
                STEReoExtRLImpedanceOption option;
                // Replies are matched to the same two strings that the setter sends.
                switch (outputStr)
                {
                    case "100KOHM":
                        option = STEReoExtRLImpedanceOption.Z100KOHM;
                        break;
                    case "600OHM":
                        option = STEReoExtRLImpedanceOption.Z600OHM;
                        break;
                    default:
                        throw new Exception("Invalid STEReo Ext RL Impedance.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoExtRLImpedance"; throw ex; }
        }

        public void FM_SetSTEReoPreemphasisStateOnOff(bool onOff)
        {
            try
            {
                // Only switches pre-emphasis on or off. The time constant is set separately by
                // FM_SetSTEReoPreemphasisValue.
                WriteString("STER:AUD:PRE:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoPreemphasisStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoPreemphasisStateOnOff()
        {
            try
            {
                WriteString("STER:AUD:PRE:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoPreemphasisStateOnOff"; throw ex; }
        }

        public void FM_SetSTEReoPreemphasisValue(STEReoPreemphasisValueOption option)
        {
            try
            {
                string tempStr;
                // The time constant is sent with a unit suffix. For example, T50US gives
                // "STER:AUD:PRE 50us".
                switch (option)
                {
                    case STEReoPreemphasisValueOption.T50US:
                        tempStr = "50us";
                        break;
                    case STEReoPreemphasisValueOption.T75US:
                        tempStr = "75us";
                        break;
                    default:
                        throw new Exception("Invalid STEReo Preemphasis Value.");
                }

                WriteString("STER:AUD:PRE " + tempStr);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoPreemphasisValue"; throw ex; }
        }

        public STEReoPreemphasisValueOption FM_GetSTEReoPreemphasisValue()
        {
            try
            {
                WriteString("STER:AUD:PRE?");
                string outputStr = myTrimCR(ReadString());
                STEReoPreemphasisValueOption option;
                // The reply is read as text in seconds, not in microseconds. 50 µs is 0.00005 s
                // and 75 µs is 0.000075 s. The match is on exact text, so any other rendering of
                // the same number reaches the default throw.
                switch (outputStr)
                {
                    case "0.00005":
                        option = STEReoPreemphasisValueOption.T50US;
                        break;
                    case "0.000075":
                        option = STEReoPreemphasisValueOption.T75US;
                        break;
                    default:
                        throw new Exception("Invalid STEReo Preemphasis value.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoPreemphasisValue"; throw ex; }
        }

        public void FM_SetSTEReoMaxModFreq(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The maximum modulation frequency is sent as a value and a unit name. For
                // example, 15 with KHz gives "STER:MMF 15 KHz".
                String cmd = String.Format("STER:MMF {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoMaxModFreq"; throw ex; }
        }

        public double FM_GetSTEReoMaxModFreq()
        {
            try
            {
                WriteString("STER:MMF?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoMaxModFreq"; throw ex; }
        }

        public void FM_SetSTEReoPilotStateOnOff(bool onOff)
        {
            try
            {
                // Switches the pilot tone. Its deviation and phase are set by the two methods that
                // follow.
                WriteString("STER:PIL:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoPilotStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoPilotStateOnOff()
        {
            try
            {
                WriteString("STER:PIL:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoPilotStateOnOff"; throw ex; }
        }

        public void FM_SetSTEReoPilotDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Same format as the other deviation setters, for example "STER:PIL:DEV 6.75 KHz".
                String cmd = String.Format("STER:PIL:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoPilotDeviation"; throw ex; }
        }

        public double FM_GetSTEReoPilotDeviation()
        {
            try
            {
                WriteString("STER:PIL:DEV?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoPilotDeviation"; throw ex; }
        }

        public void FM_SetSTEReoPilotPhase(double value, SGPhaseUnits phaseUnit)
        {
            try
            {
                // Unlike the frequency setters, the value and the unit name are joined with no
                // space between them.
                String cmd = String.Format("STER:PIL:PHASE {0}{1}", value, phaseUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoPilotPhase"; throw ex; }
        }

        public double FM_GetSTEReoPilotPhase()
        {
            try
            {
                // The reply is returned as a double, in whatever unit the instrument reports. It
                // is not converted to SGPhaseUnits.
                WriteString("STER:PIL:PHAS?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoPilotPhase"; throw ex; }
        }

        public void FM_SetSTEReoARIStateOnOFF(bool onOff)
        {
            try
            {
                // Switches the ARI subcarrier. Its deviation and identification are set
                // separately.
                WriteString("STER:ARI:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoARIStateOnOFF"; throw ex; }
        }

        public bool FM_GetSTEReoARIStateOnOFF()
        {
            try
            {
                WriteString("STER:ARI:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoARIStateOnOFF"; throw ex; }
        }

        public void FM_SetSTEReoARIDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                String cmd = String.Format("STER:ARI:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoARIDeviation"; throw ex; }
        }

        public double FM_GetSTEReoARIDeviation()
        {
            try
            {
                WriteString("STER:ARI:DEV?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoARIDeviation"; throw ex; }
        }

        public void FM_SetSTEReoARIIdent(STEReoARIIdentOption option)
        {
            try
            {
                // The enum name is sent directly. The getter accepts back only OFF, DK, BK or
                // DKBK.
                String cmd = String.Format("STER:ARI:TYPE {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoARIIdent"; throw ex; }
        }

        public STEReoARIIdentOption FM_GetSTEReoARIIdent()
        {
            try
            {
                WriteString("STER:ARI:TYPE?");
                string outputStr = myTrimCR(ReadString());
                STEReoARIIdentOption option;
                // An exact, case-sensitive match against the four names that the setter sends.
                switch (outputStr)
                {
                    case "OFF":
                        option = STEReoARIIdentOption.OFF;
                        break;
                    case "DK":
                        option = STEReoARIIdentOption.DK;
                        break;
                    case "BK":
                        option = STEReoARIIdentOption.BK;
                        break;
                    case "DKBK":
                        option = STEReoARIIdentOption.DKBK;
                        break;
                    default:
                        throw new Exception("Invalid ARI Ident.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoARIIdent"; throw ex; }
        }

        public void FM_SetSTEReoARIBKCode(STEReoARIBKCodeOption option)
        {
            try
            {
                // The code letter is sent by its enum name. For example, C gives "STER:ARI:BK:CODE
                // C".
                String cmd = String.Format("STER:ARI:BK:CODE {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoARIBKCode"; throw ex; }
        }

        public STEReoARIBKCodeOption FM_GetSTEReoARIBKCode()
        {
            try
            {
                WriteString("STER:ARI:BK:CODE?");
                // The initial A only satisfies definite assignment. Every reply other than "A"
                // through "F" reaches the final else and throws, so A is returned only for an "A"
                // reply.
                STEReoARIBKCodeOption option = STEReoARIBKCodeOption.A;
                string outputStr = myTrimCR(ReadString());
                if ( outputStr.Equals("A") )
                {
                    option = STEReoARIBKCodeOption.A;
                }
                else if ( outputStr.Equals("B") )
                {
                    option = STEReoARIBKCodeOption.B;
                }
                else if (outputStr.Equals("C"))
                {
                    option = STEReoARIBKCodeOption.C;
                }
                else if (outputStr.Equals("D"))
                {
                    option = STEReoARIBKCodeOption.D;
                }
                else if (outputStr.Equals("E"))
                {
                    option = STEReoARIBKCodeOption.E;
                }
                else if (outputStr.Equals("F"))
                {
                    option = STEReoARIBKCodeOption.F;
                }
                else
                {
                    // Thrown before checkForErrors runs. Like the other parse errors in this
                    // class, it leaves tagged with the method name.
                    throw new Exception("Invalid ARI BK code.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoARIBKCode"; throw ex; }
        }

        public void FM_SetSTEReoRDSStateOnOFF(bool onOff)
        {
            try
            {
                // Switches RDS. Its deviation, data set and traffic flags are set by the methods
                // that follow.
                WriteString("STER:RDS:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoRDSStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoRDSStateOnOFF()
        {
            try
            {
                WriteString("STER:RDS:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSStateOnOFF"; throw ex; }
        }

        public void FM_SetSTEReoRDSDeviation(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Same value-and-unit format as the other deviation setters.
                String cmd = String.Format("STER:RDS:DEV {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoRDSDeviation"; throw ex; }
        }

        public double FM_GetSTEReoRDSDeviation()
        {
            try
            {
                WriteString("STER:RDS:DEV?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSDeviation"; throw ex; }
        }

        public void FM_SetSTEReoRDSDataSet(STEReoRDSDataSetOption option)
        {
            try
            {
                // The enum name, DS1 to DS5, is sent directly, and the getter maps the same five
                // strings back.
                String cmd = String.Format("STER:RDS:DAT {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoRDSDataSet"; throw ex; }
        }

        public STEReoRDSDataSetOption FM_GetSTEReoRDSDataSet()
        {
            try
            {
                WriteString("STER:RDS:DAT?");
                // Any reply outside DS1 to DS5 throws.
                string outputStr = myTrimCR(ReadString());
                STEReoRDSDataSetOption option;
                switch (outputStr)
                {
                    case "DS1":
                        option = STEReoRDSDataSetOption.DS1;
                        break;
                    case "DS2":
                        option = STEReoRDSDataSetOption.DS2;
                        break;
                    case "DS3":
                        option = STEReoRDSDataSetOption.DS3;
                        break;
                    case "DS4":
                        option = STEReoRDSDataSetOption.DS4;
                        break;
                    case "DS5":
                        option = STEReoRDSDataSetOption.DS5;
                        break;
                    default:
                        throw new Exception("Invalid RDS Data Set.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSDataSet"; throw ex; }
        }

        public void FM_SetSTEReoRDSTrafficProgStateOnOff(bool onOff)
        {
            try
            {
                // Switches the traffic programme flag. The traffic announcement flag is a separate
                // command, STER:RDS:TRAF:ANN.
                WriteString("STER:RDS:TRAF:PROG:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoRDSTrafficProgStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoRDSTrafficProgStateOnOff()
        {
            try
            {
                WriteString("STER:RDS:TRAF:PROG:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSTrafficProgStateOnOff"; throw ex; }
        }

        public void FM_SetSTEReoRDSTrafficAnnouncStateOnOff(bool onOff)
        {
            try
            {
                // Switches the traffic announcement flag, independently of the traffic programme
                // flag.
                WriteString("STER:RDS:TRAF:ANN:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetSTEReoRDSTrafficAnnouncStateOnOff"; throw ex; }
        }

        public bool FM_GetSTEReoRDSTrafficAnnouncStateOnOff()
        {
            try
            {
                WriteString("STER:RDS:TRAF:ANN:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSTrafficAnnouncStateOnOff"; throw ex; }
        }

        public string FM_GetSTEReoRDSProgSrvcName()
        {
            try
            {
                WriteString("STER:RDS:PROG:NAME?");
                // Unlike the enum getters, this reply is not passed through myTrimCR, so any
                // terminator characters the read leaves in place are returned to the caller as
                // part of the name.
                string value = ReadString();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSProgSrvcName"; throw ex; }
        }

        public string FM_GetSTEReoRDSProgIdent()
        {
            try
            {
                WriteString("STER:RDS:PROG:IDEN?");
                // Returned untrimmed, in the same way as FM_GetSTEReoRDSProgSrvcName.
                string value = ReadString();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetSTEReoRDSProgIdent"; throw ex; }
        }

        public void FM_SetLFOutputStateOnOff(bool onOff)
        {
            try
            {
                // Switches the LF output on or off. The frequency and shape commands below apply
                // to the same LF generator.
                WriteString("LFO:STAT " + (onOff == true ? "ON" : "OFF"));
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFOutputStateOnOff"; throw ex; }
        }

        public bool FM_GetLFOutputStateOnOff()
        {
            try
            {
                WriteString("LFO:STAT?");
                int count = ReadInteger();
                checkForErrors();

                return (count == 1) ? true : false;      // returns TRUE or FALSE 
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFOutputStateOnOff"; throw ex; }
        }

        public void FM_SetLFOutputShape(LFOutputShapeOption option)
        {
            try
            {
                // The same LFO:SHAP command as FM_SetSTEReoLFGenShape and the last step of
                // SetAMModulationParams.
                String cmd = String.Format("LFO:SHAP {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFOutputShape"; throw ex; }
        }

        public LFOutputShapeOption FM_GetLFOutputShape()
        {
            try
            {
                WriteString("LFO:SHAP?");
                string outputStr = myTrimCR(ReadString());
                LFOutputShapeOption option;
                switch (outputStr)
                {
                    case "SINE":
                        option = LFOutputShapeOption.SINE;
                        break;
                    case "SQU":
                        option = LFOutputShapeOption.SQUare;
                        break;
                    default:
                        throw new Exception("Invalid LF Output Shape.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFOutputShape"; throw ex; }
        }

        public void FM_SetLFFreq(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The same LFO:FREQ setting as FM_SetSTEReoLFGenFreq and SetAMModulationParams.
                // FM_GetLFFreq and FM_GetSTEReoLFGenFreq both read it back.
                String cmd = String.Format("LFO:FREQ {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFFreq"; throw ex; }
        }

        public double FM_GetLFFreq()
        {
            try
            {
                WriteString("LFO:FREQ?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFFreq"; throw ex; }
        }

        public void FM_SetLFFreqManual(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Writes LFO:FREQ:MAN, which is a separate setting from the plain LFO:FREQ written
                // by FM_SetLFFreq.
                String cmd = String.Format("LFO:FREQ:MAN {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFFreqManual"; throw ex; }
        }

        public double FM_GetLFFreqManual()
        {
            try
            {
                WriteString("LFO:FREQ:MAN?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFFreqManual"; throw ex; }
        }

        public void FM_SetLFFreqMode(LFFreqModeOption option)
        {
            try
            {
                // The enum name is sent directly. The getter matches the short forms "CW", "FIX"
                // and "SWE".
                String cmd = String.Format("LFO:FREQ:MODE {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFFreqMode"; throw ex; }
        }

        public LFFreqModeOption FM_GetLFFreqMode()
        {
            try
            {
                WriteString("LFO:FREQ:MODE?");
                string outputStr = myTrimCR(ReadString());
                LFFreqModeOption option;
                // "FIX" maps to FIXed and "SWE" maps to SWEep, because the instrument answers with
                // short forms.
                switch (outputStr)
                {
                    case "CW":
                        option = LFFreqModeOption.CW;
                        break;
                    case "FIX":
                        option = LFFreqModeOption.FIXed;
                        break;
                    case "SWE":
                        option = LFFreqModeOption.SWEep;
                        break;
                    default:
                        throw new Exception("Invalid LF Output Frequency Mode.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFFreqMode"; throw ex; }
        }

        public void FM_SetLFFreqStart(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Start and stop are separate commands, each with a value and a unit name. For
                // example, "LFO:FREQ:STAR 20 Hz".
                String cmd = String.Format("LFO:FREQ:STAR {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFFreqStart"; throw ex; }
        }

        public double FM_GetLFFreqStart()
        {
            try
            {
                WriteString("LFO:FREQ:STAR?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFFreqStart"; throw ex; }
        }

        public void FM_SetLFFreqStop(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Same format as the start frequency. The two bounds are sent independently and
                // are not compared with each other here.
                String cmd = String.Format("LFO:FREQ:STOP {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFFreqStop"; throw ex; }
        }

        public double FM_GetLFFreqStop()
        {
            try
            {
                WriteString("LFO:FREQ:STOP?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFFreqStop"; throw ex; }
        }

        public void FM_SetLFVoltage(double value)
        {
            try
            {
                // The voltage is sent with no unit, so the instrument applies its own default
                // unit.
                String cmd = String.Format("LFO:VOLT {0}", value);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFVoltage"; throw ex; }
        }

        public double FM_GetLFVoltage()
        {
            try
            {
                WriteString("LFO:VOLT?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFVoltage"; throw ex; }
        }

        public void FM_SetLFSweepDwell(double value, SGTimeUnits timeUnit)
        {
            try
            {
                // The time unit is written by its SGTimeUnits enum name, after a space.
                String cmd = String.Format("LFO:SWE:DWEL {0} {1}", value, timeUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepDwell"; throw ex; }
        }

        public double FM_GetLFSweepDwell()
        {
            try
            {
                WriteString("LFO:SWE:DWEL?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepDwell"; throw ex; }
        }

        public void FM_LFSweepExecute()
        {
            try
            {
                // A single trigger command with no reply. checkForErrors runs right after the
                // write.
                WriteString("LFO:SWE:EXEC");
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_LFSweepExecute"; throw ex; }
        }

        public void FM_SetLFSweepMode(LFSweepFreqModeOption option)
        {
            try
            {
                // The enum name is sent directly, and the getter matches the short forms "AUTO",
                // "MAN" and "STEP".
                String cmd = String.Format("LFO:SWE:MODE {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepMode"; throw ex; }
        }

        public LFSweepFreqModeOption FM_GetLFSweepMode()
        {
            try
            {
                WriteString("LFO:SWE:MODE?");
                string outputStr = myTrimCR(ReadString());
                LFSweepFreqModeOption option;
                switch (outputStr)
                {
                    case "AUTO":
                        option = LFSweepFreqModeOption.AUTO;
                        break;
                    case "MAN":
                        option = LFSweepFreqModeOption.MANual;
                        break;
                    case "STEP":
                        option = LFSweepFreqModeOption.STEP;
                        break;
                    default:
                        throw new Exception("Invalid LF Sweep Freq Mode.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepMode"; throw ex; }
        }

        public void FM_SetLFSweepPoints(int value)
        {
            try
            {
                // An integer point count, sent with no unit and with no range check before
                // sending.
                String cmd = String.Format("LFO:SWE:POIN {0}", value);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepPoints"; throw ex; }
        }

        public int FM_GetLFSweepPoints()
        {
            try
            {
                WriteString("LFO:SWE:POIN?");
                int value = ReadInteger();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepPoints"; throw ex; }
        }

        public void FM_SetLFSweepShape(LFSweepShapeOption option)
        {
            try
            {
                // The getter matches "SAWT" and "TRI", the short forms of SAWTooth and TRIangle.
                String cmd = String.Format("LFO:SWE:SHAP {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepShape"; throw ex; }
        }

        public LFSweepShapeOption FM_GetLFSweepShape()
        {
            try
            {
                WriteString("LFO:SWE:SHAP?");
                string outputStr = myTrimCR(ReadString());
                LFSweepShapeOption option;
                switch (outputStr)
                {
                    case "SAWT":
                        option = LFSweepShapeOption.SAWTooth;
                        break;
                    case "TRI":
                        option = LFSweepShapeOption.TRIangle;
                        break;
                    default:
                        throw new Exception("Invalid LF Sweep Shape.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepShape"; throw ex; }
        }

        public void FM_SetLFSweepSource(LFSweepSourceOption option)
        {
            try
            {
                // The enum name, LF1 or LF2, is sent directly.
                String cmd = String.Format("LFO:SWE:LFS {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepSource"; throw ex; }
        }

        public LFSweepSourceOption FM_GetLFSweepSource()
        {
            try
            {
                WriteString("LFO:SWE:LFS?");
                string outputStr = myTrimCR(ReadString());
                LFSweepSourceOption option;
                switch (outputStr)
                {
                    case "LF1":
                        option = LFSweepSourceOption.LF1;
                        break;
                    case "LF2":
                        option = LFSweepSourceOption.LF2;
                        break;
                    default:
                        throw new Exception("Invalid LF Sweep Source.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepSource"; throw ex; }
        }

        public void FM_SetLFSweepSpacing(LFSweepSpacingOption option)
        {
            try
            {
                // The enum name, LIN or LOG, is sent directly. It decides whether the linear or
                // the logarithmic step below applies.
                String cmd = String.Format("LFO:SWE:SPAC {0}", option);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepSpacing"; throw ex; }
        }

        public LFSweepSpacingOption FM_GetLFSweepSpacing()
        {
            try
            {
                WriteString("LFO:SWE:SPAC?");
                string outputStr = myTrimCR(ReadString());
                LFSweepSpacingOption option;
                switch (outputStr)
                {
                    case "LIN":
                        option = LFSweepSpacingOption.LIN;
                        break;
                    case "LOG":
                        option = LFSweepSpacingOption.LOG;
                        break;
                    default:
                        throw new Exception("Invalid LF Sweep Spacing.");
                }

                checkForErrors();
                return option;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepSpacing"; throw ex; }
        }

        public void FM_SetLFSweepStepLinear(double value, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The linear step is sent as a value and a unit name, for example
                // "LFO:SWE:STEP:LIN 100 Hz".
                String cmd = String.Format("LFO:SWE:STEP:LIN {0} {1}", value, freqUnit);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepStepLinear"; throw ex; }
        }

        public double FM_GetLFSweepStepLinear()
        {
            try
            {
                WriteString("LFO:SWE:STEP:LIN?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepStepLinear"; throw ex; }
        }

        public void FM_SetLFSweepStepLog(double value)
        {
            try
            {
                // The logarithmic step is always sent as a percentage. For example, 5 gives
                // "LFO:SWE:STEP:LOG 5 PCT".
                String cmd = String.Format("LFO:SWE:STEP:LOG {0} PCT", value);
                WriteString(cmd);
                checkForErrors();
            }
            catch (Exception ex) { ex.Source += ": FM_SetLFSweepStepLog"; throw ex; }
        }

        public double FM_GetLFSweepStepLog()
        {
            try
            {
                WriteString("LFO:SWE:STEP:LOG?");
                double value = ReadDouble();
                checkForErrors();
                return value;
            }
            catch (Exception ex) { ex.Source += ": FM_GetLFSweepStepLog"; throw ex; }
        }

        public void SetIntoSGMode()
        {
            // This method and the interface members below it throw NotSupportedException without
            // sending anything. The exceptions are the one-argument LoadWaveformToMemory and
            // SelectWaveformFromMemory, SetARBOn, SetSampleRate, StartArb and StopArb.
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        public void EnableHighCrestMode(bool enable)
        {
            throw new NotSupportedException();
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        public bool IsFileLoaded(string filename, string filesystem)
        {
            throw new NotSupportedException();
        }

        public bool IsFileLoaded(string filename)
        {
            throw new NotSupportedException();
        }

        public void LoadWaveformToMemory(string package, string pattern)
        {
            // The two-argument overload throws. The one-argument overload below is the one that
            // actually transfers a file.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads an existing .BIN file containing a waveform and loads the file to the RS Instrument
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadWaveformToMemory(string fileName)
        {
            // The existence check is outside the try block, so this exception is not tagged with
            // the method name. It is thrown before any file is opened or any byte is sent.
            if (!System.IO.File.Exists(fileName))
            {
                throw new Exception("File: " + fileName + " does not exist");
            }
            // For example, "C:\\w\\sine.bin" gives "sine". Any directory in the argument is
            // dropped, so files with the same name in different folders land on the same
            // instrument name.
            string waveName = Path.GetFileNameWithoutExtension(fileName);      //get the name of the waveform file without the extension for device reference "sine" for "sine.bin"
            // The command text ends in a comma and a space, and the block header follows directly
            // after it. For example, BB:ARB:WAV:DATA "/var/user/sine", #41000 is followed by the
            // data.
            string arbFileLoc = "BB:ARB:WAV:DATA \"/var/user/" + waveName + "\", ";
            byte[] arbFileLocBytes = Encoding.ASCII.GetBytes(arbFileLoc);
            // The whole file is read into memory in one go, so the transfer is a single write of
            // header plus data.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader binaryReader = new BinaryReader(fileStream);
            long numBytes = fileStream.Length;
            // The long length is cast to int, which assumes the file fits in an int-sized array.
            byte[] waveData = binaryReader.ReadBytes((int)numBytes);
            // The file is closed before anything is sent, so the file is released even if the
            // write that follows fails.
            fileStream.Close();
            fileStream.Dispose();
            binaryReader.Close();
            // The header is computed from the number of bytes actually read, not from the file
            // length reported earlier.
            string arbitraryBlockHeader = getArbitraryBlockHeader(waveData.Length);
            byte[] arbitraryHeaderBytes = Encoding.ASCII.GetBytes(arbitraryBlockHeader);

            // Order matters: command text first, then the block header, then the raw bytes. The
            // instrument reads exactly the number of bytes stated in the header after the digits.
            List<byte> cmd = new List<byte>(arbFileLocBytes);
            List<byte> Hdr = new List<byte>(arbitraryHeaderBytes);
            List<byte> data = new List<byte>(waveData);
            cmd.AddRange(Hdr);
            cmd.AddRange(data);
            byte[] cmdOut = cmd.ToArray();
            // Exceptions thrown by the write are passed on to the caller, so a failed transfer
            // surfaces from this method.
            try { Write(cmdOut); }
            catch (Exception ex) { ex.Source += ": LoadWaveformToMemory"; throw ex; }
            // Runs outside the try block, so an error raised here is not tagged with this method
            // name.
            checkForErrors();
        }
        
        /// <summary>
        /// gets the header required block transfers to an RS instrument
        /// </summary>
        /// <param name="count"> number of bytes of the waveform to transfer</param>
        /// <returns></returns>
        private string getArbitraryBlockHeader(int count)
        {
            // Builds an IEEE 488.2 definite-length block header: "#", then the number of digits in
            // the count, then the count itself. For example, 1000 bytes gives "#41000" and 0 bytes
            // gives "#10". The digit count is a single character, which covers counts of up to
            // nine digits.
            string countStr = Convert.ToString(count);
            string arbitraryBlockHeader = "#" + Convert.ToString(countStr.Length) + countStr;
            return arbitraryBlockHeader;
        }

        /// <summary>
        /// Loads a user defined waveform that is in memory of the instrument to the lead waveform for playback/sweep mode
        /// </summary>
        /// <param name="package"></param>
        /// <param name="pattern"></param>

        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Loads a user defined waveform that is in memory of the instrument to the lead waveform for playback/sweep mode
        /// </summary>
        /// <param name="fileName"></param>
        public void SelectWaveformFromMemory(string fileName)
        {
            // The name is wrapped in single quotes and sent as given. It is not built the way
            // LoadWaveformToMemory builds its "/var/user/" path, so the caller supplies whatever
            // form the instrument needs.
            string arbFileLoc = "BB:ARB:WAV:SEL '" + fileName + "'";
            WriteString(arbFileLoc);
            checkForErrors();
        }

        /// <summary>
        /// set the state of the arberitrary mode on the siggen to ON/OFF
        /// </summary>
        /// <param name="onOff"></param>
        public void SetARBOn(bool onOff)
        {
            // Uses the long SCPI form with an explicit SOURce1 prefix, for example
            // "SOURce1:BB:ARBitrary:STATe ON".
            string cmdOut = "SOURce1:BB:ARBitrary:STATe " + (onOff ? "ON" : "OFF");
            WriteString(cmdOut);
            checkForErrors();
        }

        /// <summary>
        /// specifies the symbol rate to be used in Baseband arbitrary mode.
        /// </summary>
        /// <param name="sampleRate"></param>
        /// <param name="freqUnit"></param>
        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            // The initial " MHz" never reaches the instrument, because every case that does not
            // throw overwrites it.
            string freqUnitOutput = " MHz";
            switch (freqUnit)
            {
                case SGFrequencyUnits.Hz:
                    freqUnitOutput = "Hz";
                    break;
                case SGFrequencyUnits.KHz:
                    freqUnitOutput = "KHz";
                    break;
                case SGFrequencyUnits.MHz:
                    freqUnitOutput = "MHz";
                    break;
                default:
                    // GHz is refused here, unlike in SetFrequency. Only Hz, KHz and MHz are
                    // accepted.
                    throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz");
            }
            // For example, 100 with MHz gives "BB:ARB:CLOC 100 MHz".
            string cmdOut = String.Format("BB:ARB:CLOC {0} {1}", sampleRate, freqUnitOutput);
            WriteString(cmdOut);
        }

        /// <summary>
        /// Specifies the waveform scaling in arbitrary mode. The waveform scaling parameter controls the maximum I and Q signal amplitudes.  Meant to 
        /// not set the I Q amplitudes too high after a file has been selected.  Highly suggested to leave at 70% until you determine your max before 
        /// crest factor.
        /// </summary>
        /// <param name="_scaleFactor">value ranging between 1 and 99 percent, inclusive.  Percentage value of the maximum achievable I and Q values</param>
        public void SetWaveformScaling(double _scaleFactor)
        {
            // Throws without sending anything, so the waveform scaling cannot be changed through
            // this class.
            throw new NotSupportedException();
        }

        public void StartArb(string flashName, bool inNV)
        {
        }
         

        public void StopArb()
        {
        }
  
        #region constructor and Init_Device definition

        /// <summary>
        /// Takes no arguments and sets no state of its own. The amplitude unit field therefore
        /// starts at its enum default.
        /// </summary>
        public SG_RS_SMB100A() 
        {
            
        }
        #endregion

        /// <summary>
        /// An explicit interface implementation, so it can be called only through an
        /// ISignalGenerator reference. It forwards to the Reset inherited from IEEE488Instrument.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }
}
