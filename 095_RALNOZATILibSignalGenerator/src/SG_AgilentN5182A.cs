/*
 * Drives a SCPI signal generator through the IEEE 488 base class and implements the plain, ARB and
 * digital-modulation generator interfaces. Methods write SCPI text with WriteString, and queries
 * read the reply straight afterwards with ReadString, ReadDouble or ReadInteger, so each query and
 * its read must stay paired. Many methods then check the event status register through CheckESR or
 * CheckError. Most rethrow failures after putting Header and the method name into the exception
 * Source. The amplitudeUnits and DMODFormat fields hold state that later SetAmplitude and
 * DMOD_SetDModFilter calls depend on. The waveform methods expect a file to be copied into the
 * WFM1 store before it is selected.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    using System;
    using System.Threading;
    using RALNOZA.TILib.CustomException;
    using System.Text;
    using System.Globalization;
    using RALNOZA.TILib.Instrument;

    /// <summary>
    /// This is a SCPI based instrument. Details of the capabilities and interfacing is provided in:
    /// Programming Guide from Agilent at:
    /// http://cp.literature.agilent.com/litweb/pdf/N5131-90296.pdf
    /// 
    /// Key capabilities of N5182A:
    /// 100kHz - 6GHz 
    /// AM, FM, Pulse, Pulse Train, PM, Clock Pulse, Sweep; DMOD
    /// ARB and Multicarrier
    /// </summary>
    public class SG_AgilentN5182A : IEEE488Instrument, ISignalGenerator_arb, ISignalGenerator_DMOD, ISignalGenerator
    {
        /// <summary>
        /// Prefix placed before the method name in the Source of rethrown exceptions. It is a
        /// protected field rather than a constant, so a derived class can assign its own prefix in
        /// its constructor.
        /// </summary>
        protected string Header = "SG_AgilentN5182A: ";

        #region ISignalGenerator Members

        /// <summary>
        /// Fixed lower limit of 100 kHz (0.1e6 Hz). Both MinFreqRange and the range check and error
        /// text in SetFrequency use it.
        /// </summary>
        private const double minFreqHz = 0.1e6;
        public double MinFreqRange
        {
            get { return minFreqHz; }
        }


       

        /// <summary>
        /// Based on freq range type in instrument query
        /// </summary>
        protected virtual double getFreqRangeFromSG()
        {
            // Asks the instrument for its installed-option list and maps a substring of the reply
            // to the upper frequency limit in Hz: a reply containing 503 gives 3 GHz, one
            // containing 506 gives 6 GHz, and anything else gives 1 GHz. The 503 test runs first,
            // so a reply holding both yields 3 GHz. The method is virtual, and a derived class
            // replaces this mapping with its own.
            WriteString(":DIAG:INF:OPT?");
            double returnValue;
            string str=ReadString();
            if (str.Contains("503"))
            {
                returnValue = 3.0e9;
            }
            else if (str.Contains("506"))
            {
                returnValue = 6.0e9;
            }
            else
            {
                returnValue = 1.0e9;
            }

            return returnValue;
        }

        //Storage for property
        private SGAmplitudeUnits amplitudeUnits;

        /// <summary>
        /// Digital-modulation format recorded by DMOD_SetDModFormatType, which only ever stores
        /// CUSTOM. Until then it holds the enum's default value. DMOD_SetDModFilter reads it to
        /// decide whether a filter command is sent or an exception thrown.
        /// </summary>
        private SGDMODMCarrierType DMODFormat;

        public double MaxFreqRange
        {
            get
            {
                // Not cached: every read sends the option query and consumes its reply, so each
                // access costs one instrument round trip.
                return getFreqRangeFromSG();
            }
        }

        /// <summary>
        /// Set the amplitude units DBM or others (see SGAmplitudeUnits)
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            set
            {
                // Only stores the unit locally. Nothing reaches the instrument until SetAmplitude
                // formats a level with it.
                amplitudeUnits = value;
            }
            get
            {
                return amplitudeUnits;
            }
        }


        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The conversion to Hz is used only for the range check. The command below still
                // sends the caller's number and unit, so 2.5 GHz is checked as 2.5e9 Hz but sent
                // as 2.5GHz.
                double freqHz = ConvertToHz(freq, freqUnit);

                // Reading MaxFreqRange queries the option list, so each SetFrequency call makes
                // one query before the set command.
                double maxFreqHz = MaxFreqRange;

                // Both limits are inclusive: 100 kHz passes and 99.9 kHz throws. The message shows
                // the caller's value and unit, such as 99.9KHz, and with a 6e9 maximum the text
                // reads "Frequency range is 100kHz to 6GHz" because the limits are divided by 1e3
                // and 1e9.
                if ((freqHz < minFreqHz) || (freqHz > maxFreqHz))
                {
                    string msg = freq + ((SGFrequencyUnits)freqUnit).ToString();
                    throw new ArgumentOutOfRangeException("Frequency", msg, string.Format("Frequency range is {0}kHz to {1}GHz", minFreqHz /1e3, maxFreqHz / 1e9));
                }

                // The number is formatted with the invariant culture, so the decimal separator
                // is always a point, for example "2.5GHz".
                WriteString(string.Format(CultureInfo.InvariantCulture, ":FREQ:FIX {0}{1}", freq, freqUnit));
            }
            catch (Exception ex)
            {
                // Puts the header and method name in front of the existing Source and rethrows the
                // same exception object, so the caller still sees the original exception type; the
                // other handlers of this form follow the same pattern.
                ex.Source = Header + "SetFrequency " + ex.Source;
                throw ex;
            }
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString(":FREQ:FIX?");
                // The fixed-frequency reply is read as a number in Hz and then scaled, so a reply
                // of 2.4e9 requested in MHz returns 2400.
                double freq = ReadDouble();
                return ConvertHzToUnit(freq, freqUnit);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetFrequency " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// The unit comes from the AmplitudeUnits property, not from a parameter, so it must be set
        /// before calling this. The ".00" format rounds dBm and dBuV values to two decimals; volts
        /// are sent unrounded.
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {
                // For example, -12.3 in DBM is sent as ":POW -12.30DBM", and 0.5 is sent as ".50"
                // because the format has no integer digit. A unit outside the three cases throws
                // before anything is written.
                switch (amplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        WriteString(string.Format(CultureInfo.InvariantCulture, ":POW {0:.00}DBM", level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        WriteString(string.Format(CultureInfo.InvariantCulture, ":POW {0:.00}DBUV", level));
                        break;
                    case SGAmplitudeUnits.V:
                        WriteString(string.Format(CultureInfo.InvariantCulture, ":POW {0}V", level));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits,
                                                              "Unsupported amplitude units");
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAmplitude " + ex.Source;
                throw ex;
            }
        }

        public double GetAmplitude()
        {
            double amp = 0;
            try
            {
                WriteString(":POW?");
                amp = ReadDouble();
                // The status check runs after the reading, so an error bit set by the instrument
                // throws and the value already read is not returned.
                CheckESR();

            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAmplitude " + ex.Source;
                throw ex;
            }
            return amp;
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":OUTP:STAT ON");
                }
                else
                {
                    WriteString(":OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        public bool IsRFOutputEnabled()
        {
            bool onOff = false;
            try
            {
                WriteString(":OUTP:STAT?");
                // Any non-zero integer reply counts as on; only 0 means off.
                onOff = (ReadInteger() == 0) ? false : true;
                CheckESR();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsRFOutputEnabled " + ex.Source;
                throw ex;
            }
            return onOff;
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // The option query decides the path. With a modulation option present, the summary
                // modulation output is switched off and then the chosen modulator is turned on.
                // Without one, NONE is accepted silently and any other type throws
                // InstrumentException.
                string optionList;

                //check if an modulation format is available
                if (checkModulationOption(out optionList))
                {
                    //individual modulators will be turn onmodulator connecting to the SG
                    //but we want to control summary modulation from SGmode so disable this first
                    WriteString(":OUTP:MOD OFF");

                    // NONE turns no modulator on. In every case the summary output stays off after
                    // this method until EnableModulation(true) turns it back on.
                    switch (modulation)
                    {
                        case SGModulationType.AM:
                            WriteString(":SOUR:AM:STAT ON"); break;
                        case SGModulationType.FM:
                            WriteString(":SOUR:FM:STAT ON"); break;
                        case SGModulationType.PM:
                            WriteString(":SOUR:PM:STAT ON"); break;
                        case SGModulationType.PULM:
                            WriteString(":SOUR:PULM:STAT ON"); break;
                        case SGModulationType.NONE:
                            {
                                break;
                            }
                        default: throw new ArgumentOutOfRangeException("Modulation Type", modulation, "Unsupported modulation type");
                    }
                    CheckESR();
                }
                else
                {
                    if (modulation != SGModulationType.NONE)
                        throw new InstrumentException("No Modulation Type is available");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetModulationType " + ex.Source;
                throw ex;
            }
        }

        public SGModulationType GetModulationType()
        {
            try
            {

                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetModulationType " + ex.Source;
                throw ex;
            }
        }

        public void EnableModulation(bool onOff)
        {
            try
            {
                // Switches the same summary modulation output that SetModulationType and
                // SetARBOn(false) turn off. No option check or status check is made here.
                if (onOff)
                {
                    WriteString(":OUTP:MOD ON");
                }
                else
                {
                    WriteString(":OUTP:MOD OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableModulation " + ex.Source;
                throw ex;
            }
        }

        public bool IsModulationEnabled()
        {
            bool enabled = false;
            try
            {
                // Returns false without asking for the state when no modulation option is
                // installed. Otherwise Convert.ToBoolean makes any non-zero reply true.
                string optionList;

                //check if an modulation format is available
                if (checkModulationOption(out optionList))
                {
                    WriteString(":OUTP:MOD:STAT?");
                    enabled = Convert.ToBoolean(ReadInteger());
                    CheckESR();

                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsModulationEnabled " + ex.Source;
                throw ex;
            }
            return enabled;
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAMModulationParams " + ex.Source;
                throw ex;
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnablePulseModulation " + ex.Source;
                throw ex;
            }
        }

        #endregion


        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Convert frequency in Hz to unit frequency
        /// </summary>
        /// <param name="freqHz"></param>
        private double ConvertHzToUnit(double freqHz, SGFrequencyUnits units)
        {
            // Divides by powers of 1000, so 1.5e9 Hz requested in GHz gives 1.5. An unknown unit
            // throws ArgumentOutOfRangeException.
            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return freqHz;
                case SGFrequencyUnits.KHz:
                    return (freqHz / 1000);
                case SGFrequencyUnits.MHz:
                    return (freqHz / 1000000);
                case SGFrequencyUnits.GHz:
                    return (freqHz / 1000000000);
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");
            }
        }

        /// <summary>
        /// Convert unit frequency to Hz
        /// </summary>
        /// <param name="frequency"></param>
        private double ConvertToHz(double frequency, SGFrequencyUnits units)
        {
            // Inverse of ConvertHzToUnit: 250 in MHz gives 2.5e8 Hz. Only SetFrequency calls it,
            // and only for its range check.
            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return frequency;
                case SGFrequencyUnits.KHz:
                    return (frequency * 1000);
                case SGFrequencyUnits.MHz:
                    return (frequency * 1000000);
                case SGFrequencyUnits.GHz:
                    return (frequency * 1000000000);
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");
            }
        }

        private void CheckESR()
        {
            // Reads the standard event status register and masks it with 0x3C, which covers the
            // bits worth 0x04 to 0x20 that IEEE 488.2 assigns to query, device-dependent,
            // execution and command errors. For example, 0x30 throws "ESR 0x30 indicates error",
            // while 0x01 (operation complete) passes.
            byte esr = GetESR();

            //bit 3, 4 or 5 with valid error or request control bit set
            if ((esr & (byte)0x3C) != 0)
            {
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }


        /// <summary>
        /// Make sure modulation is available in SG
        /// </summary>
        /// <param name="optionList"> list of options available in SG as string by query</param>
        /// <returns> true if Modulation option is available, false otherwise</returns>
        private bool checkModulationOption(out string optionList)
        {
            // An out parameter must be assigned before the method returns, and starting empty
            // covers the paths below.
            optionList = "";

            try
            {
                WriteString(":DIAG:INF:OPT?");
                optionList = ReadString();
                // The reply is matched by substring, so any one of the three codes appearing
                // anywhere in the option list makes modulation count as available.
                if ((optionList.Contains("UNT")) || (optionList.Contains("UNU")) || (optionList.Contains("UMW")))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // Any failure of the query or read is rethrown as an InstrumentException carrying
                // only the original message. Callers such as SetModulationType therefore see that
                // type rather than the original one.
                throw new InstrumentException("Failt to get option list:" + e.Message);//in case option is not available
            }
        }

        public void EnableHighCrestMode(bool enable)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {


            try
            {

                WriteString(":SOURce:RADio:ARB:SCLock:RATE?");
                // The ARB sample-clock reply is read in Hz and divided down, so 1e8 requested in
                // MHz gives 100. This getter accepts GHz, which SetSampleRate rejects.
                double sampleRate = ReadDouble();



                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return sampleRate;
                    case SGFrequencyUnits.KHz:
                        return (sampleRate / 1000);
                    case SGFrequencyUnits.MHz:
                        return (sampleRate / 1000000);
                    case SGFrequencyUnits.GHz:
                        return (sampleRate / 1000000000);
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz/GHz");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetSampleRate " + ex.Source;
                throw ex;
            }
        }

        public bool IsFileLoaded(string filename, string filesystem)
        {
            try
            {
                // Lists the catalog of the named store; the waveform methods pass WFM1 or NVWFM. A
                // colon is added after the store name inside the quotes.
                WriteString(string.Format(":MMEMory:CATalog? \"{0}:\"", filesystem));
                // Reads are appended until the accumulated text ends with the terminator the loop
                // tests for, or until two seconds after the query have passed. The deadline is
                // checked only before each read, so one blocking read can run past it.
                DateTime timeout = DateTime.Now.AddSeconds(2);
                var response = new StringBuilder();
                while (!response.ToString().EndsWith(@"\n"))
                {
                    if (timeout < DateTime.Now)
                        throw new Exception("Exceeded time out");
                    response.Append(ReadString());
                }
                // A substring test against the upper-cased name, so "tone" matches a catalog entry
                // TONE and also TONE2.
                return response.ToString().Contains(filename.ToUpper());

            }
            catch (Exception ex)
            {
                // Every failure, including the timeout, becomes a plain Exception whose message
                // starts with "IsFileLoaded Failed: "; the original exception type is not kept.
                throw new Exception("IsFileLoaded Failed: " + ex.Message);
            }
        }

        public bool IsFileLoaded(string filename)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LoadWaveformToMemory(string fileName)
        {
            try
            {
                // Polling budget in milliseconds. The loop checks WFM1, then sleeps 20 s, until
                // the slept total reaches 180 s. That allows up to nine checks, so a copy that
                // never appears blocks the caller for about three minutes before throwing.
                const int timout = 1000 * 180;
                const int sleepTime = 1000 * 20;
                int counter = 0;
                string sCommand;
                bool isLoaded;

                //if there, load the waveform to the WFM1
                isLoaded = IsFileLoaded(fileName, "WFM1");
                // A file already present in WFM1 is left as it is: no copy is made and the ARB
                // state is not touched, so the call goes straight to the status check.
                if (!isLoaded)
                {
                    //if not there load it from file system
                    isLoaded = IsFileLoaded(fileName, "NVWFM");
                    if (isLoaded)
                    {
                        //It's important to turn off ARB before switching WFM files to avoid pulsing the waveform output to peak amplitude.
                        SetARBOn(false);
                        //first clear anything there as this is volatile space
                        WriteString(":MMEM:DELETE:WFM1");



                        //copy it to memory
                        sCommand = string.Format(":MEM:COPY:NAME \"NVWFM:{0}\",\"WFM1:{0}\"", fileName);
                        // The same file name is used in both stores, so for TONE the command is
                        // :MEM:COPY:NAME "NVWFM:TONE","WFM1:TONE".
                        WriteString(sCommand);
                        //wait until its actually available
                        isLoaded = false;
                        while ((counter < timout) && (!isLoaded))
                        {
                            isLoaded = IsFileLoaded(fileName, "WFM1");
                            if (isLoaded)
                                break;
                            Thread.Sleep(sleepTime);
                            counter += sleepTime;
                        }
                        if (!isLoaded)
                        {
                            throw new Exception("The file could not load");
                        }
                        // Under IEEE 488.2, *CLS clears the status registers, so bits set during
                        // the delete and copy steps are cleared before CheckError reads the
                        // register. On the path where the file was already in WFM1, no clear is
                        // sent.
                        WriteString("*CLS");
                    }
                    else
                    {
                        throw new Exception("The File doesnt exist in NVWFM");
                    }
                }
                CheckError();
            }
            catch (Exception ex)
            {
                // Here Source is appended to rather than prefixed, so the header and method name
                // follow the original source.
                ex.Source = ex.Source + " " + Header + "LoadWaveformToMemory";
                throw ex;
            }
        }

        private void CheckError()
        {
            // Same 0x3C mask and message as CheckESR; the two waveform methods call this one.
            byte esr = GetESR();

            //bit 3,4 or 5 with valid error or request control bit set
            if ((esr & 0x3C) != 0)
            { 
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        public void SelectWaveformFromMemory(string fileName)
        {
            try
            {
                string cmd; 
                bool isLoaded;

                //if there, select the custom WFM1
                isLoaded = IsFileLoaded(fileName, "WFM1");
                // Selection needs the file to be in the volatile WFM1 store already, so
                // LoadWaveformToMemory must run first for files kept only in NVWFM. Otherwise this
                // throws without sending anything.
                if (isLoaded)
                {
                    // For TONE the command is :SOURCE:RADIO:ARB:WAVEFORM "WFM1:TONE"; the doubled
                    // quotes in the verbatim string produce the literal quote marks.
                    cmd = string.Format(@":SOURCE:RADIO:ARB:WAVEFORM ""WFM1:{0}""", fileName);
                    WriteString(cmd);
                }
                else
                {
                    throw new Exception("The file is not present in the volatile memory");
                }
                CheckError();

            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " " + Header + "SelectWaveformFromMemory";
                throw ex;
            }
        }

        public void SetARBOn(bool onOff)
        {
            try
            {
                string cmd1, cmd2;
                if (onOff)
                {
                    cmd1 = ":SOURCE:RADIO:ARB:STAT ON";
                    cmd2 = ":OUTPUT:MOD ON";
                }
                else
                {
                    cmd1 = ":SOURCE:RADIO:ARB:STAT OFF";
                    cmd2 = ":OUTPUT:MOD OFF";
                }
                // The ARB state is sent before the summary modulation output in both directions.
                // Turning ARB on therefore also turns output modulation on, and turning it off
                // also turns modulation off.
                WriteString(cmd1);
                WriteString(cmd2);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with a prefixed message, dropping the original
                // type and Source. When LoadWaveformToMemory calls this, its own handler receives
                // the wrapper.
                throw new Exception("SetARBOn Failed: " + ex.Message);
            }
        }

        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            try
            {
                double hz = 0;

                // Scales to Hz before sending, so 50 MHz is sent as ":SOURce:RADio:ARB:SCLock:RATE
                // 50000000". GHz falls to the default case and throws.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        hz = sampleRate;
                        break;
                    case SGFrequencyUnits.KHz:
                        hz = sampleRate * 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        hz = sampleRate * 1000000;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz");

                }
                var cmd = string.Format(":SOURce:RADio:ARB:SCLock:RATE {0}", hz);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetSampleRate " + ex.Source;
                throw ex;
            }
        }

        public void SetWaveformScaling(double _scaleFactor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StartArb(string flashName, bool inNV)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StopArb()
        {
            throw new Exception("The method or operation is not implemented.");
        }




        public void DMOD_EnableARB(bool onOff)
        {
            try
            {
                // Appends " ON" or " OFF" to the state command, giving for example
                // ":SOUR:RAD:DMOD:ARB:STATE ON".
                WriteString(":SOUR:RAD:DMOD:ARB:STATE" + (onOff ? " ON" : " OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_EnableARB " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_EnableIQModAttenAuto(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_EnableIQModFilterAuto(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_EnalbeIQExternalFilterAuto(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SaveDMODSetupToFile(string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetContTriggerType(DMODContTriggerType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetCustomDMODFormat(string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetCustomData(DModDataType type, string filename, int fix4Pattern)
        {
        }

        public void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName)
        {
            try
            {
                // The filter command is sent only when DMODFormat is one of the six listed formats
                // and the filter is one of the four named types. Any other filter value, such as
                // FILE, sends nothing and raises no error. The NONE and User formats also send
                // nothing, and any other format throws.
                switch (DMODFormat)
                {
                    case SGDMODMCarrierType.WCDMA:
                    case SGDMODMCarrierType.EDGE:
                    case SGDMODMCarrierType.TD_SCDMA:
                    case SGDMODMCarrierType.CDMA2K:
                    case SGDMODMCarrierType.PDC:
                    case SGDMODMCarrierType.CUSTOM:
                        switch (filter)
                        {
                            case DModFilterTypeOption.RNYQuist:
                            case DModFilterTypeOption.NYQuist:
                            case DModFilterTypeOption.GAUSsian:
                            case DModFilterTypeOption.RECTangle:
                                // The enum name is written as the argument, for example
                                // ":SOUR:RAD:DMOD:ARB:FILTER RNYQuist".
                                WriteString(":SOUR:RAD:DMOD:ARB:FILTER " + filter);
                                break;
                        }
                        break;
                    case SGDMODMCarrierType.NONE:
                    case SGDMODMCarrierType.User:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("DMODFormat", DMODFormat, "Modulation format not supported");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetDModFilter " + ex.Source;
                throw ex;
            }
        }
        private DModFilterTypeOption DMOD_GetDMODFilter()
        {
            try
            {
                WriteString(":SOUR:RAD:DMOD:ARB:FILTER?");
                string sFilter = ReadString();
                sFilter = sFilter.ToUpper();
                // Order matters: RNYQ is tested before NYQ because a root-Nyquist reply also
                // contains NYQ and would otherwise be read as NYQuist. The reply is upper-cased
                // first, and a reply matching none of the four becomes FILE.
                if (sFilter.Contains("RNYQ"))
                    return DModFilterTypeOption.RNYQuist;
                else if (sFilter.Contains("NYQ"))
                    return DModFilterTypeOption.NYQuist;
                else if (sFilter.Contains("RECT"))
                    return DModFilterTypeOption.RECTangle;
                else if (sFilter.Contains("GAUS"))
                    return DModFilterTypeOption.GAUSsian;
                else
                    return DModFilterTypeOption.FILE;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_GetDModFilter " + ex.Source;
                throw ex;
            }
        }


        public void DMOD_SetDModFilterAlpha(double alpha)
        {
            try
            {
                // Both ends are allowed: 1.0 passes, while 1.01 throws before anything is sent.
                if (alpha < 0.0 || alpha > 1.0)
                {
                    throw new ArgumentOutOfRangeException("alpha", alpha, "Alpha must be between 0 and 1");
                }
                // The filter is read back from the instrument, so how alpha is used depends on the
                // filter active there. Gaussian takes it as the BBT value, Nyquist and root
                // Nyquist take it as alpha, and any other filter ignores it.
                DModFilterTypeOption currentFilter = DMOD_GetDMODFilter();
                switch (currentFilter)
                {
                    case DModFilterTypeOption.GAUSsian:
                        // The ".000" format keeps three decimals without a leading zero, so 0.35
                        // is sent as ".350" and 1 as "1.000".
                        WriteString(String.Format(":SOUR:RAD:DMOD:ARB:FILTER:BBT {0:.000}", alpha));
                        break;
                    case DModFilterTypeOption.NYQuist:
                    case DModFilterTypeOption.RNYQuist:
                        WriteString(String.Format(":SOUR:RAD:DMOD:ARB:FILTER:ALPHA {0:.000}", alpha));
                        break;
                    default:
                        //N/A to any other type. Let it be done without any error.
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetDModFilterAlpha " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetDModFormatType(SGDMODMCarrierType type)
        {
            try
            {
                // Any type other than CUSTOM throws ArgumentException and leaves DMODFormat
                // unchanged.
                if ((type != SGDMODMCarrierType.CUSTOM))
                    throw new ArgumentException("Only Custom type implemented so far", "type");
                DMODFormat = type;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetDModFormatType " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetExtTriggerDelay(bool onOff, double delay)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetExtTriggerSource(DMODExtTriggerSource source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Set FSK (GFSK) deviation.
        /// </summary>
        /// <param name="deviation"></param>
        /// <param name="units"></param>
        public void DMOD_SetFSKDeviation(double deviation, SGFrequencyUnits units)
        {
            try
            {
                // The number and the unit enum name are joined without a space, so 10 with KHz
                // gives ":SOUR:RAD:DMOD:ARB:MOD:FSK 10KHz".
                WriteString(string.Format(":SOUR:RAD:DMOD:ARB:MOD:FSK {0}{1}", deviation, units));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetFSKDeviation " + ex.Source;
                throw ex;
            }

        }

        public void DMOD_SetGateTriggerPolarity(DMODGateTriggerPolarity type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetIQExternalFilter(DMODIQExtFilterTypeOption filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetIQModFilter(DMODIQModFilterTypeOption filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetMSKDeviation(double degrees)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetModulationType(DModModulationTypeOption type)
        {
            try
            {
                // FSK and MSK are rejected before sending; any other type is written as its enum
                // name after the MOD command.
                if ((type == DModModulationTypeOption.FSK) || (type == DModModulationTypeOption.MSK))
                {
                    throw new ArgumentOutOfRangeException("type", type, "Unsupported modulation type");
                }
                WriteString(":SOUR:RAD:DMOD:ARB:MOD " + type);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetModulationType " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetSampleClockRate(double rateMHz)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetSymbolRate(double rateMsps)
        {
            try
            {
                // Converts Msps to symbols per second, so 2.5 is sent as 2500000.
                WriteString(String.Format(":SOUR:RAD:DMOD:ARB:SRATE {0}", rateMsps * 1000000));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DMOD_SetSymbolRate " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetTriggerSource(DMODTriggerSource source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetTriggerType(DMODTriggerType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetupCustomMultiCarrier(string carrierFileName, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        void ISignalGenerator.Reset()
        {
            // Forwards to the inherited Reset, so a caller holding the ISignalGenerator interface
            // reaches the base-class reset.
            Reset();
        }

        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        public void LoadWaveformToMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }
    }
}
