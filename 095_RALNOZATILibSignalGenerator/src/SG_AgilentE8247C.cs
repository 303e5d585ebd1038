/*
 * Drives an RF signal generator over SCPI text commands, covering CW frequency and level, the RF
 * and modulation output switches, AM and pulse modulation, arbitrary-waveform playback, CDMA2000
 * channel tables and a digital-modulation (DMOD) command set. Each public method builds a command
 * string and sends it with WriteString. Each query reads its reply immediately afterwards with
 * ReadDouble, ReadInteger or ReadString, so a query write and its read must stay next to each
 * other. A failure is rethrown either with the method name prefixed to the exception Source or
 * wrapped in a new Exception with a method-specific message. Two pieces of state affect later
 * calls: AmplitudeUnits picks the range check and unit suffix in SetAmplitude, and DMODFormat is
 * inserted into every DMOD command path, so DMOD_SetDModFormatType should be called before the
 * other DMOD methods.
 */
using System;
using System.Linq;
using System.Text;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Every command in this class goes out through WriteString, and every reply is read with
    /// ReadDouble, ReadInteger or ReadString straight after the query that asks for it; any other
    /// write placed between the two would get the wrong reply.
    /// </summary>
    public class SG_AgilentE8247C : RALNOZA.TILib.Instrument.IEEE488Instrument, ISignalGenerator_CDMA2k, ISignalGenerator_arb, ISignalGenerator_DMOD, ISignalGenerator
    {
        /// <summary>
        /// SetAmplitude reads this to choose both the allowed level range and the unit suffix
        /// written after the number; the constructor starts it at DBM.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnits;
        /// <summary>
        /// Prepended to the exception Source in the catch blocks, so a caught error names this
        /// driver and the failing method ahead of whatever Source it already carried.
        /// </summary>
        private const string Header = "SG_AgilentE8247C: ";
        /// <summary>
        /// Its enum name is inserted as the second node of every DMOD command; for example, CUSTOM
        /// turns a modulation call into ":RAD:CUSTOM:MOD ...". Only DMOD_SetDModFormatType assigns
        /// it, and that method accepts CUSTOM alone.
        /// </summary>
        private SGDMODMCarrierType DMODFormat;
        public DModFilterTypeOption DMODFilterType;

        #region ISignalGenerator Members

        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set
            {
                amplitudeUnits = value;
            }
        }
        #endregion

        /// <summary>
        /// Starting in DBM lets SetAmplitude work before any caller has set AmplitudeUnits.
        /// </summary>
        public SG_AgilentE8247C()
        {
            AmplitudeUnits = SGAmplitudeUnits.DBM;
        }

        #region ISignalGeneratorInstrument Members

        public double MaxFreqRange
        {
            // SetFrequency uses this as its upper bound and scales it to each unit: 22e9 Hz, 22e6
            // kHz, 22000 MHz or 22 GHz.
            get { return 22e9; }

        }

        public double MinFreqRange
        {
            get { throw new Exception("The method or operation is not implemented."); }

        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                // Switches only the RF output state; the modulation output has its own switch in
                // EnableModulation.
                if (onOff)
                    WriteString(":OUTP:STAT ON");
                else
                    WriteString(":OUTP:STAT OFF");
            }
            catch (Exception er)
            {
                // The same exception object is rethrown with its Source prefixed, so callers keep
                // its type and Message and can still see which method failed.
                er.Source = Header + "EnableRFOutput " + er.Source;
                throw (er);
            }

        }

        public double GetAmplitude()
        {
            try
            {
                // The level is returned exactly as read. AmplitudeUnits is not applied here, so
                // the number is in whatever unit the instrument reports.
                WriteString(":POW:LEV:IMM:AMPL?");
                double ampl = ReadDouble();
                return ampl;
            }
            catch (Exception er)
            {
                er.Source = Header + "GetAmplitude " + er.Source;
                throw (er);
            }
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                string qryString = string.Format(":SOUR:FREQ?");
                WriteString(qryString);
                // The reply is treated as hertz and scaled to the requested unit. For example, a
                // reply of 2.4e9 returns 2400 for MHz and 2.4 for GHz.
                double freq_orig = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return freq_orig;
                    case SGFrequencyUnits.KHz:
                        return freq_orig / 1.0e3;
                    case SGFrequencyUnits.MHz:
                        return freq_orig / 1.0e6;
                    case SGFrequencyUnits.GHz:

                        return freq_orig / 1.0e9;
                    default:
                        // Reached only when freqUnit holds a value outside the four named units,
                        // such as an integer cast to the enum.
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
            }
            catch (Exception er)
            {
                er.Source = Header + "GetFrequency " + er.Source;
                throw (er);
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                WriteString(":OUTPut:STATe?");
                int state = ReadInteger();
                // Only a reply of exactly 1 counts as enabled; 0 or any other integer returns
                // false.
                if (state == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception er)
            {
                er.Source = Header + "IsRFOutputEnabled " + er.Source;
                throw (er);
            }
        }

        public void SetAmplitude(double level)
        {
            try
            {
                // The unit decides both the range and the suffix. For example, a level of -10.5 in
                // DBM passes the -136 to 20 check and is sent as ":POW:LEV:IMM:AMPL -10.50DBM".
                switch (AmplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        if (level < -136.0 || level > 20.0)
                            throw new ArgumentOutOfRangeException("Level", level,
                                                                  "Range of Amplitude level is -136 ~ 20 dBm");
                        // The ".00" format with the invariant culture always gives two decimals
                        // and a period as the separator.
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW:LEV:IMM:AMPL {0:.00}DBM", level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        // In dBuV the accepted span is -29 to 127. A level of 100 is sent as
                        // ":POW:LEV:IMM:AMPL 100.00DBUV".
                        if (level < -29.0 || level > 127.0)
                            throw new ArgumentOutOfRangeException("Level", level,
                                                                  "Range of Amplitude level is -29 ~ 127 dBuV");
                       WriteString(String.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW:LEV:IMM:AMPL {0:.00}DBUV", level));
                        break;
                    // Any other AmplitudeUnits value ends here, before anything is written to the
                    // instrument.
                    default:
                        throw new Exception("Unsupported amplitude units");
                }

            }
            catch (Exception er)
            {
                er.Source = Header + "SetAmplitude " + er.Source;
                throw (er);
            }
        }

        public void SetFrequency(double frequency, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Each case checks the value in the caller's own unit against the same 100 kHz to
                // 22 GHz span, scaled to that unit. For example, MHz allows 0.1 to 22000, and 50
                // kHz given as 0.05 MHz is rejected.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        if (frequency < 100e3 || frequency > MaxFreqRange)
                            throw new ArgumentOutOfRangeException("Frequency", frequency,
                                                                  "Range of frequency is 100 KHZ ~  22 GHZ");
                        break;
                    case SGFrequencyUnits.KHz:
                        if (frequency < 100 || frequency > MaxFreqRange / 1e3)
                            throw new ArgumentOutOfRangeException("Frequency", frequency,
                                                                  "Range of frequency is 100 KHZ ~ 22000000 KHZ");
                        break;
                    case SGFrequencyUnits.MHz:
                        if (frequency < 0.1 || frequency > MaxFreqRange / 1e6)
                            throw new ArgumentOutOfRangeException("Frequency", frequency,
                                                                  "Range of frequency is 0.1 MHZ ~ 22000 MHZ");
                        break;
                    case SGFrequencyUnits.GHz:
                        if (frequency < 0.0001 || frequency > MaxFreqRange / 1e9)
                            throw new ArgumentOutOfRangeException("Frequency", frequency,
                                                                  "Range of frequency is 0.0001 GHZ ~ 22 GHZ");
                        break;
                    default:
                        throw new
                            ArgumentOutOfRangeException("Frequency Unit", frequency,
                                                        "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                } // End swith

                // The invariant culture is used so the value always has a decimal point, never a
                // comma.
                string setString = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQuency:FIXed {0}{1}", frequency, freqUnit);
                WriteString(setString);

            }
            catch (Exception er)
            {
                er.Source = Header + "SetFrequency " + er.Source;

                throw (er);
            }
        }

        public void EnableModulation(bool onOff)
        {
            try
            {
                // This is the master modulation output switch; SetARBOn and StopArb also write it.
                if (onOff)
                    WriteString(":OUTP:MOD ON");
                else
                    WriteString(":OUTP:MOD OFF");
            }
            catch (Exception er)
            {
                er.Source = Header + "EnableModulation " + er.Source;
                throw (er);
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            try
            {

                // Only the pulse modulation state changes here; the modulation output switch is
                // left as it was.
                if (onOff)
                    WriteString(":PULM:STAT ON");
                else
                    WriteString(":PULM:STAT OFF");

            }
            catch (Exception er)
            {
                er.Source = Header + "EnablePulseModulation " + er.Source;

                throw (er);
            }
        }

        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsModulationEnabled()
        {
            try
            {
                WriteString(":OUTP:MOD:STAT?");
                int state = ReadInteger();
                // As with the RF output query, only a reply of 1 means enabled.
                if (state == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception er)
            {
                er.Source = Header + "IsModulationEnabled " + er.Source;

                throw (er);
            }
        }

        public void SetAMModulationParams(double rateKhz, double depth)
        {
            try
            {
                // Both the rate and the depth are checked before anything is written, so a bad
                // depth also leaves the rate unchanged. For example, rateKhz 1 and depth 30 send
                // ":AM:INT:FREQ 1KHZ" and then ":AM:DEPT 30PCT".
                if (rateKhz < .0001 || rateKhz > 50)
                    throw new ArgumentOutOfRangeException("RateKHz", rateKhz,
                                                          "Range of rateKhz is 0.0001KHz ~ 50 KHz");
                if (depth < 0 || depth > 100)
                    throw new ArgumentOutOfRangeException("Depth", depth,
                                                          "Range of depth is 0 ~ 100 percentage");
                string setString = string.Format(":AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(setString);
                setString = string.Format(":AM:DEPT {0}PCT", depth);
                WriteString(setString);

            }
            catch (Exception er)
            {
                er.Source = Header + "SetAMModulationParams " + er.Source;

                throw (er);
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // For the four listed types, the enum name becomes the SCPI node; AM, for example,
                // sends ":SOURCE:AM:STATE ON". NONE switches off the whole modulation output
                // instead of a single state, and types not listed send nothing.
                switch (modulation)
                {
                    case SGModulationType.AM:
                    case SGModulationType.EXTERN:
                    case SGModulationType.PULM:
                    case SGModulationType.EXTERN_PULSE:
                        WriteString(string.Format(":SOURCE:{0}:STATE ON", modulation));
                        break;
                    case SGModulationType.NONE:
                        WriteString(":OUTP:MOD OFF");
                        break;
                }
            }
            catch (Exception er)
            {
                er.Source = Header + "SetModulationType " + er.Source;

                throw (er);
            }
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            try
            {
                // The sample-rate reply is treated as hertz and scaled per unit, the same way
                // GetFrequency scales its reply.
                WriteString(":SOURCE:RADIO:ARB:CLOCK:SRATE?");
                double srate = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return srate;
                    case SGFrequencyUnits.KHz:
                        return (srate / 1e3);
                    case SGFrequencyUnits.MHz:
                        return (srate / 1e6);
                    case SGFrequencyUnits.GHz:
                        return (srate / 1e9);
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz/GHz");
                }

            }
            catch (Exception er)
            {
                er.Source = Header + "GetSampleRate " + er.Source;

                throw (er);
            }
        }

        public bool IsFileLoaded(string filename, string filesystem)
        {
            try
            {
                // Lists the catalog of the named file system. For example, "ARBI" produces the
                // query MMEM:CAT? "ARBI:".
                WriteString(String.Format("MMEM:CAT? \"{0}:\"", filesystem));
                // A two-second deadline is set for the whole read. It is checked before each
                // ReadString, so a long catalog can arrive over several reads that are joined in
                // readBack.
                DateTime timeToTimeout = DateTime.Now.AddSeconds(2);
                StringBuilder readBack = new StringBuilder();
                while (!readBack.ToString().EndsWith("\\n"))
                {
                    if (timeToTimeout < System.DateTime.Now)
                        throw new Exception("Exceeded time out");
                    readBack.Append(ReadString());
                }
                // The file name is uppercased before it is searched for in the collected catalog
                // text.
                return (readBack.ToString().Contains(filename.ToUpper()));
            }
            catch (Exception er)
            {
                // This wraps the failure in a new Exception whose message begins with the method
                // name. The caught exception is not attached as InnerException, and its Source is
                // not prefixed.
                throw new Exception("IsFileLoaded Failed: " + er.Message);
            }
        }

        public bool IsFileLoaded(string fileName)
        {
            try
            {
                // This overload needs the name in both the ARBI and the ARBQ catalogs. It reads
                // each catalog with a single ReadString and does not change the name's case before
                // searching.
                WriteString("MMEM:CAT? \"ARBI\"");
                string readBack = ReadString();
                // Returns false at the first catalog that lacks the name, so ARBQ is queried only
                // if ARBI matched.
                if (!readBack.Contains(fileName))
                    return false;

                WriteString("MMEM:CAT? \"ARBQ\"");
                readBack = ReadString();
                if (!readBack.Contains(fileName))
                    return false;

                return true;
            }
            catch (Exception er)
            {
                er.Source = Header + "IsFileLoaded " + er.Source;

                throw (er);
            }
        }

        public void LoadWaveformToMemory(string fileName)
        {
            try
            {
                // With 20000 ms steps, the polling loop below checks at most nine times, at 0,
                // 20000 and so on up to 160000 ms, before it gives up.
                int totalWaitTime = 180000; // approx 180 seconds/3mins from observations
                int curWaitTime = 0;
                // If the waveform is already in ARBI, the method sends nothing and returns.
                bool waveformInSys = IsFileLoaded(fileName, "ARBI");

                if (!waveformInSys)
                {
                    waveformInSys = IsFileLoaded(fileName, "NVARBI");

                    if (waveformInSys)
                    {
                        // SetARBOn(false) turns off both the ARB and the modulation output, and
                        // neither is turned back on here, so a caller must re-enable them
                        // afterwards.
                        SetARBOn(false); // Need to turn it off to delete ARBI file

                        // Need to delete the waveform in ARBI before copy
                        WriteString(":MMEM:DEL:ARB");  // deleting ARBI to prevent "Unable to Copy because implicit deletion of contents prevented"

                        // The same name is used on both sides of the copy. For example, "wave1" is
                        // copied from NVARBI:wave1 to ARBI:wave1.
                        string setString = string.Format(":MMEMORY:COPY \"NVARBI:{0}\", \"ARBI:{0}\"", fileName);
                        WriteString(setString);

                        waveformInSys = false;

                        // Each pass checks ARBI first and sleeps 20 s only if the file is not
                        // there yet, so a fast copy returns without any delay.
                        for (; curWaitTime < totalWaitTime && !waveformInSys; curWaitTime += 20000)
                        {
                            waveformInSys = IsFileLoaded(fileName, "ARBI");
                            if (waveformInSys)
                                break;
                            System.Threading.Thread.Sleep(20000);
                        }

                        if (!waveformInSys)
                            throw new Exception("The file could not load");

                        // Clears the instrument status after a successful copy.
                        WriteString("*CLS");
                    }
                    else
                        throw new Exception("The File doesnt exist in NVARBI");
                }
            }
            catch (Exception er)
            {
                // Every failure, including the not-found and timeout cases thrown above, leaves as
                // a new Exception carrying only the message text.
                throw (new Exception("LoadWaveformToMemory Failed: " + er.Message));
            }
        }

        public void SelectWaveformFromMemory(string fileName)
        {
            try
            {
                // Only the volatile ARBI catalog is checked. A waveform that exists only in NVARBI
                // must first be copied by LoadWaveformToMemory.
                bool waveformInSys = IsFileLoaded(fileName, "ARBI");
                if (waveformInSys)
                {
                    // For example, "wave1" is selected as :SOURCE:RADIO:ARB:WAVEFORM "ARBI:wave1".
                    string setString = string.Format(":SOURCE:RADIO:ARB:WAVEFORM \"ARBI:{0}\"", fileName);
                    WriteString(setString);
                }
                else
                    throw new Exception("The file is not present in the volatile memory");
            }
            catch (Exception er)
            {
                throw (new Exception("SelectWaveformFromMemory Failed: " + er.Message));
            }
        }

        public void SetARBOn(bool onOff)
        {
            try
            {
                // Both commands are set in the same direction and written in a fixed order: the
                // ARB state first, then the modulation output.
                string state1, state2;
                if (onOff)
                {
                    state1 = ":SOURCE:RADIO:ARB:STAT ON";
                    state2 = ":OUTPUT:MOD ON";
                }
                else
                {
                    state1 = ":SOURCE:RADIO:ARB:STAT OFF";
                    state2 = ":OUTPUT:MOD OFF";
                }
                WriteString(state1);
                WriteString(state2);

            }
            catch (Exception er)
            {
                throw (new Exception("SetARBOn Failed: " + er.Message));
            }
        }

        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Each case checks the same 1 Hz to 40 MHz span, expressed in the caller's unit.
                // For example, KHz allows 0.001 to 40000.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        if (sampleRate < 1.0 || sampleRate > 40e6)
                            throw new ArgumentOutOfRangeException("Sample Rate", sampleRate, "Range of Sample Clock Frequency is 1 Hz ~ 40 MHz");
                        break;
                    case SGFrequencyUnits.KHz:
                        if (sampleRate < .001 || sampleRate > 40e3)
                            throw new ArgumentOutOfRangeException("Sample Rate", sampleRate, "Range of Sample Clock Frequency is 0.001 KHz ~ 40 MHz");
                        break;
                    case SGFrequencyUnits.MHz:
                        if (sampleRate < .000001 || sampleRate > 40)
                            throw new ArgumentOutOfRangeException("Sample Rate", sampleRate, "Range of Sample Clock Frequency is 0.000001 MHz ~ 40 MHz");
                        break;
                    case SGFrequencyUnits.GHz:
                        if (sampleRate < .000000001 || sampleRate > 0.040)
                            throw new ArgumentOutOfRangeException("Sample Rate", sampleRate, "Range of Sample Clock Frequency is 1 Hz ~ 40 MHz");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz/GHz");
                }
                // The number and the unit name are separated by a space, so 10 with MHz is sent as
                // "SOURCE:RADIO:ARB:CLOCK:SRATE 10 MHz".
                string setString = string.Format("SOURCE:RADIO:ARB:CLOCK:SRATE {0} {1}", sampleRate, freqUnit);
                WriteString(setString);

            }
            catch (Exception er)
            {
                er.Source = Header + "SetSampleRate " + er.Source;

                throw (er);
            }
        }

        public void SetWaveformScaling(double _scaleFactor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StartArb(string flashName, bool inNV)
        {
            try
            {
                string setString;
                if (inNV)
                {
                    // Copy waveforms to ARBI
                    setString = string.Format("MMEM:COPY \"NVARBI:{0}\",\"ARBI:{1}\";", flashName, flashName);
                    WriteString(setString);
                    setString = string.Format("MMEM:COPY \"NVARBQ:{0}\",\"ARBQ:{1}\";", flashName, flashName);
                    WriteString(setString);

                }
                // The waveform is selected as a SEQ: entry. SetARBOn(true) then turns on both the
                // ARB and the modulation output.
                setString = string.Format("SOURCE:RADIO:ARB:WAVEFORM \"SEQ:{0}\"", flashName);
                WriteString(setString);
                SetARBOn(true);
            }
            catch (Exception er)
            {
                er.Source = Header + "StartArb " + er.Source;

                throw (er);
            }
        }

        public void StopArb()
        {
            try
            {
                // Turns off the ARB, then the modulation output, then the RF output, so StopArb
                // also silences the carrier, which SetARBOn(false) leaves on.
                WriteString(":RAD:ARB OFF;");
                WriteString(":OUTP:MOD OFF;");
                WriteString(":OUTP OFF;");
            }
            catch (Exception er)
            {
                er.Source = Header + "StopArb " + er.Source;

                throw (er);
            }
        }
        #endregion

        #region ISignalGenerator_SCPI3 Members

        public void EnableHighCrestMode(bool enable)
        {
            try
            {
                // For example, enable true sends ":DM:EX:HIC ON".
                string setString = ":DM:EX:HIC ";
                if (enable)
                    setString += "ON";
                else
                    setString += "OFF";
                WriteString(setString);
            }
            catch (Exception er)
            {
                throw (new Exception("EnableHighCrestMode Failed: " + er.Message));
            }
        }

        #endregion

        #region ISignalGenerator_CDMA2K Members

        public void CDMA2K_SetLinkType(LinkType linkType)
        {
            try
            {
                // The LinkType enum name is sent as it stands as the link parameter.
                string setString = String.Format(":SOURCE:RADIO:CDMA2000:ARB:LINK {0}", linkType);
                WriteString(setString);
            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetLinkType " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_SetRadioConfig(int radioConfig)
        {
            try
            {
                // The current link direction is read back on every call. A reply containing "FORW"
                // picks the forward path, and any other reply picks the reverse path.
                string setString = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(setString);
                string readBack = ReadString();
                if (readBack.Contains("FORW"))
                    setString = string.Format(":SOUR:RAD:CDMA2000:ARB:LINK:FORW:RCON {0}", radioConfig);
                else // Reverse link
                    setString = string.Format(":SOUR:RAD:CDMA2000:ARB:LINK:REV:RCON {0}", radioConfig);
                WriteString(setString);

            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetRadioConfig " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_SetupDCCh(int dataRate, double relativePower, TxData txData)
        {
            try
            {
                // The same link query as in CDMA2K_SetRadioConfig decides whether the channel
                // entry goes under FORW: or REV:.
                string setString = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(setString);
                string readBack = ReadString();
                setString = ":SOUR:RAD:CDMA2000:ARB:LINK:";
                if (readBack.Contains("FORW"))
                    setString += "FORW:";
                else // Reverse link
                    setString += "REV:";
                // For example, dataRate 9600 and relativePower -7 with RANDOM data on a forward
                // link send ":SOUR:RAD:CDMA2000:ARB:LINK:FORW:SET:TABL:CHAN
                // APP,DCONTROL,9600,-7,RAND".
                setString = string.Format("{0}SET:TABL:CHAN APP,DCONTROL,{1},{2},", setString, dataRate, relativePower);

                // TxData is mapped to the last field: ZERO gives "0", ONE gives "1" and RANDOM
                // gives "RAND".
                switch (txData)
                {
                    case TxData.ZERO:
                        setString += "0";
                        break;
                    case TxData.ONE:
                        setString += "1";
                        break;

                    case TxData.RANDOM:
                        setString += "RAND";
                        break;
                }
                WriteString(setString);

            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetupDCCh " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_SetupFCh(int dataRate, double relativePower, TxData txData)
        {
            try
            {
                string setString = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(setString);
                string readBack = ReadString();
                setString = ":SOUR:RAD:CDMA2000:ARB:LINK:";
                if (readBack.Contains("FORW"))
                    setString += "FORW:";
                else // Reverse link
                    setString += "REV:";
                // This builds the same APP row as CDMA2K_SetupDCCh, but the channel type is
                // TRAFFIC instead of DCONTROL.
                setString = string.Format("{0}SET:TABL:CHAN APP,TRAFFIC,{1},{2},", setString, dataRate, relativePower);

                switch (txData)
                {
                    case TxData.ZERO:
                        setString += "0";
                        break;
                    case TxData.ONE:
                        setString += "1";
                        break;

                    case TxData.RANDOM:
                        setString += "RAND";
                        break;
                }
                WriteString(setString);
            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetupFCh " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_SetupPilot(double relativePower, TxData txData)
        {
            try
            {
                string setString = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(setString);
                string readBack = ReadString();
                setString = ":SOUR:RAD:CDMA2000:ARB:LINK:";
                // The pilot path uses the long FORWARD:SETUP or REVERSE:SETUP node, not the short
                // FORW:/REV: form used by the other channel methods.
                if (readBack.Contains("FORW"))
                    setString += "FORWARD:SETUP";
                else // Reverse link
                    setString += "REVERSE:SETUP";
                // The S1PILOT setup is written before the channel-table entry that follows.
                string setString2 = setString + " S1PILOT";
                WriteString(setString2);

                // This row uses INIT rather than APP and a fixed rate of 9600. For example,
                // relativePower 0 on a forward link gives "...:LINK:FORWARD:SETUP:TABLE:CHANNEL
                // INIT,PILOT,9600,0," followed by the data code.
                setString = string.Format("{0}:TABLE:CHANNEL INIT,PILOT,9600,{1},", setString, relativePower);

                switch (txData)
                {
                    case TxData.ZERO:
                        setString += "0";
                        break;
                    case TxData.ONE:
                        setString += "1";
                        break;

                    case TxData.RANDOM:
                        setString += "RAND";
                        break;
                }
                WriteString(setString);
            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetupPilot " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_SetupSCh(int dataRate, double relativePower, TxData txData, int s1OrS2)
        {
            try
            {
                string setString = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(setString);
                string readBack = ReadString();
                setString = ":SOUR:RAD:CDMA2000:ARB:LINK:";
                if (readBack.Contains("FORW"))
                    setString += "FORW:";
                else // Reverse link
                    setString += "REV:";
                setString += "SET:TABL:CHAN APP,";
                // s1OrS2 picks the channel type: 1 gives S1TRAFFIC and 2 gives S2TRAFFIC.
                switch (s1OrS2)
                {
                    case 1:
                        setString += "S1TRAFFIC,";
                        break;
                    case 2:
                        setString += "S2TRAFFIC,";
                        break;
                }
                setString = string.Format("{0}{1},{2},", setString, dataRate, relativePower);

                switch (txData)
                {
                    case TxData.ZERO:
                        setString += "0";
                        break;
                    case TxData.ONE:
                        setString += "1";
                        break;

                    case TxData.RANDOM:
                        setString += "RAND";
                        break;
                }
                WriteString(setString);
            }
            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_SetupSCh " + er.Source;

                throw (er);
            }
        }

        public void CDMA2K_StateOnOff(bool onOff)
        {
            try
            {
                // Switches the CDMA2000 ARB personality on or off.
                if (onOff)
                    WriteString(":SOURCE:RADIO:CDMA2000:ARB:STATE ON");
                else
                    WriteString(":SOURCE:RADIO:CDMA2000:ARB:STATE OFF");
            }

            catch (Exception er)
            {
                er.Source = Header + "CDMA2K_StateOnOff " + er.Source;

                throw (er);
            }
        }

        public void EnableRFBlank(bool blank)
        {
            try
            {
                // Blanking is sent as 1 or 0, not as ON or OFF.
                if (blank)
                    WriteString(":SOURCE:RADIO:ARB:MARKER:RFBLANK 1");
                else
                    WriteString(":SOURCE:RADIO:ARB:MARKER:RFBLANK 0");
            }
            catch (Exception er)
            {
                er.Source = Header + "EnableRFBlank " + er.Source;

                throw (er);
            }
        }

        public bool IsRFBlankEnabled()
        {
            try
            {
                WriteString(":SOURCE:RADIO:ARB:MARKER:RFBLANK?");
                // Only a reply of 1 counts as blanking enabled.
                int state = ReadInteger();
                if (state == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception er)
            {
                er.Source = Header + "IsRFBlankEnabled " + er.Source;

                throw (er);
            }

        }

        public bool IsCDMA2KOptionAvailable()
        {
            try
            {
                WriteString(":DIAG:INFO:OPT?");
                string readBack = ReadString();
                // This is a substring search of the option list reply for "101".
                if (readBack.Contains("101"))
                    return true;
                else
                    return false;
            }
            catch (Exception er)
            {
                er.Source = Header + "IsCDMA2KOptionAvailable " + er.Source;

                throw (er);
            }
        }

        #endregion

        #region ISignalGeneratorDMOD Members

        public void DMOD_EnableARB(bool onOff)
        {
            try
            {
                // For example, with DMODFormat CUSTOM, true sends ":RAD:CUSTOM ON".
                WriteString(":RAD:" + DMODFormat + (onOff ? " ON" : " OFF"));
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_EnableARB " + er.Source;
                throw (er);
            }
        }
        #region Modulation Format Selection
        public void DMOD_SetDModFormatType(SGDMODMCarrierType type)
        {
            try
            {
                // Only CUSTOM is accepted. On rejection DMODFormat keeps its previous value.
                if (type != SGDMODMCarrierType.CUSTOM)
                    throw new ArgumentException("Only Custom type implemented so far", "type");

                DMODFormat = type;
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetDModFormatType " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            try
            {
                throw (new Exception("The method or operation is not implemented."));

            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetupMultiCarrier " + er.Source;

                throw (er);
            }

        }

        public void DMOD_SetupCustomMultiCarrier(string carrierFileName, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetupCustomMultiCarrier " + er.Source;

                throw (er);
            }
        }
        #endregion

        #region Baseband Gen
        public void DMOD_SetIQExternalFilter(DMODIQExtFilterTypeOption filter)
        {
            try
            {
                throw (new Exception("The method or operation is not implemented."));
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetIQExternalFilter " + er.Source;

                throw (er);
            }
        }

        public void DMOD_EnalbeIQExternalFilterAuto(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_EnalbeIQExternalFilterAuto " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetModulationType(DModModulationTypeOption type)
        {
            try
            {
                // NONE and MMSE_QPSK are rejected before anything is written. Other types are sent
                // by their enum name after ":MOD ".
                if ((type == DModModulationTypeOption.NONE) || (type == DModModulationTypeOption.MMSE_QPSK))
                    throw new ArgumentOutOfRangeException("type", type, "Unsupported modulation type");

                WriteString(":RAD:" + DMODFormat + ":MOD " + type);
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetModulationType " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName)
        {
            try
            {
                // Filters are written only for the listed formats. NONE and XARB return without
                // sending anything, and any other format throws.
                switch (DMODFormat)
                {
                    case SGDMODMCarrierType.NADC:
                    case SGDMODMCarrierType.PHS:
                    case SGDMODMCarrierType.TETRA:
                    case SGDMODMCarrierType.CUSTOM:
                    case SGDMODMCarrierType.XPSK:
                    case SGDMODMCarrierType.XMSK:  
                        switch (filter)
                        {
                            case DModFilterTypeOption.NYQuist:
                            case DModFilterTypeOption.RNYQuist:
                            case DModFilterTypeOption.RECTangle:
                            case DModFilterTypeOption.GAUSsian:
                                // The filter is sent by its enum name. For example, GAUSsian with
                                // CUSTOM sends ":RAD:CUSTOM:FILTER GAUSsian".
                                WriteString(":RAD:" + DMODFormat + ":FILTER " + filter);
                                break;
                            case DModFilterTypeOption.UserFIR:
                                // For a user FIR filter, the given file name is sent in quotes in
                                // place of a filter keyword.
                                WriteString(":RAD:" + DMODFormat + ":FILTER \"" + userFIRFileName + "\"");
                                break;
                        }
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("DMODFormat", DMODFormat, "Modulation format not supported");

                    case SGDMODMCarrierType.NONE:
                    case SGDMODMCarrierType.XARB:
                        break;
                }
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetDModFilter " + er.Source;

                throw (er);
            }
        }

        /// <summary>
        /// Reads back the active filter so DMOD_SetDModFilterAlpha knows which parameter the alpha
        /// value belongs to.
        /// </summary>
        private DModFilterTypeOption DMOD_GetDMODFilter()
        {
            try
            {
                WriteString(":RAD:" + DMODFormat + ":FILTER?");
                string readBack = ReadString();
                // The reply is uppercased, so the matching below does not depend on the case of
                // the reply.
                readBack = readBack.ToUpper();

                // RNYQ is tested before NYQ because "RNYQ" contains "NYQ". A root-Nyquist reply
                // would otherwise map to NYQuist. A reply matching none of the four names maps to
                // UserFIR.
                if (readBack.Contains("RNYQ"))
                    return DModFilterTypeOption.RNYQuist;
                if (readBack.Contains("NYQ"))
                    return DModFilterTypeOption.NYQuist;
                if (readBack.Contains("RECT"))
                    return DModFilterTypeOption.RECTangle;
                if (readBack.Contains("GAUS"))
                    return DModFilterTypeOption.GAUSsian;
                else
                    return DModFilterTypeOption.UserFIR;
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_GetDModFilter " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetDModFilterAlpha(double alpha)
        {
            try
            {
                // The 0 to 1 bound, both ends included, is checked before the filter is queried.
                if ((alpha > 1) || (alpha < 0))
                    throw new ArgumentOutOfRangeException("alpha", alpha, "Alpha must be between 0 and 1");

                DModFilterTypeOption type = DMOD_GetDMODFilter();

                // A Gaussian filter takes the value as BBT, and Nyquist or root-Nyquist takes it
                // as ALPHA. For example, 0.35 is written as ".350". Every other filter sends
                // nothing.
                switch (type)
                {
                    case DModFilterTypeOption.GAUSsian:
                        WriteString(string.Format(":RAD:" + DMODFormat + ":BBT {0:.000}", alpha));
                        break;
                    case DModFilterTypeOption.NYQuist:
                    case DModFilterTypeOption.RNYQuist:
                        WriteString(string.Format(":RAD:" + DMODFormat + ":ALPHA {0:.000}", alpha));
                        break;
                    case DModFilterTypeOption.RECTangle:
                        break;
                    case DModFilterTypeOption.IS95_2x:
                        break;
                    case DModFilterTypeOption.IS95_4x:
                        break;
                    case DModFilterTypeOption.IS801:
                        break;
                    case DModFilterTypeOption.IS901:
                        break;
                    case DModFilterTypeOption.IS2000_RC1_2x_8CH:
                        break;
                    case DModFilterTypeOption.IS2000_RC1_2x_24CH:
                        break;
                    case DModFilterTypeOption.W_IMT_TX_OQPSK:
                        break;
                    case DModFilterTypeOption.UserFIR:
                        break;
                }

            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetDModFilterAlpha " + er.Source;

                throw (er);
            }
        }

        #endregion

        #region IQ mod

        public void DMOD_EnableIQModAttenAuto(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_EnableIQModAttenAuto " + er.Source;

                throw (er);
            }
        }

        public void DMOD_EnableIQModFilterAuto(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_EnableIQModFilterAuto " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetIQModFilter(DMODIQModFilterTypeOption filter)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetIQModFilter " + er.Source;

                throw (er);
            }
        }

        #endregion

        #region Radio Config

        public void DMOD_SetSampleClockRate(double rateMHz)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetSampleClockRate " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetSymbolRate(double rateMsps)
        {
            try
            {
                // Msps is converted to symbols per second before sending. For example, 2.5 becomes
                // 2500000.
                WriteString(String.Format(":RAD:" + DMODFormat + ":SRATE {0}", rateMsps * 1e6));
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetSymbolRate " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SaveDMODSetupToFile(string fileName)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SaveDMODSetupToFile " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetCustomDMODFormat(string fileName)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetCustomDMODFormat " + er.Source;

                throw (er);
            }
        }
        #endregion
        #region External trigger

        public void DMOD_SetTriggerType(DMODTriggerType type)
        {
            try
            {
                switch (type)
                {
                    // Only CONTinuous and TRIG are sent, as the REP node; any other type throws.
                    case DMODTriggerType.CONTinuous:
                    case DMODTriggerType.TRIG:
                        WriteString(":RAD:" + DMODFormat + ":REP " + type);
                        break;

                    default :
                        throw new ArgumentOutOfRangeException("type", type, "Unsupported trigger type");

                }
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetTriggerType " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetContTriggerType(DMODContTriggerType type)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetContTriggerType " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetGateTriggerPolarity(DMODGateTriggerPolarity type)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetGateTriggerPolarity " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetTriggerSource(DMODTriggerSource source)
        {
            try
            {
                switch (source)
                {
                        // BUS, EXT and SINGLE are sent by enum name as the TRIG node; any other
                        // source throws.
                        case DMODTriggerSource.BUS:
                        case DMODTriggerSource.EXT:
                        case DMODTriggerSource.SINGLE:
                        WriteString(":RAD:" + DMODFormat + ":TRIG " + source);
                        break;
                    default :
                        throw new ArgumentOutOfRangeException("source", source, "Unsupported trigger source");

                }
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetTriggerSource " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetExtTriggerSource(DMODExtTriggerSource source)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetExtTriggerSource " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetExtTriggerDelay(bool onOff, double delay)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetExtTriggerDelay " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetExtTriggerSlope " + er.Source;

                throw (er);
            }
        }
        #endregion

        #region Modulation settings
        public void DMOD_SetFSKDeviation(double deviation, SGFrequencyUnits units)
        {
            try
            {
                 // The unit's enum name follows the value with no space. For example, 10 with KHz
                 // sends ":RAD:CUSTOM:MOD:FSK 10KHz" when DMODFormat is CUSTOM.
                 WriteString(String.Format(":RAD:" + DMODFormat + ":MOD:FSK {0}{1}", deviation, units));
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetFSKDeviation " + er.Source;

                throw (er);
            }
        }

        public void DMOD_SetMSKDeviation(double degrees)
        {
            try
            {
                // The deviation is sent in degrees with a "deg" suffix.
                WriteString(String.Format(":RAD:" + DMODFormat + ":MOD:MSK {0}deg", degrees));
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetMSKDeviation " + er.Source;

                throw (er);
            }
        }
        #endregion
        #region DMOD Data

        /// <summary>
        /// Sets the Custom data source
        /// </summary>
        /// <param name="type">Type of custom data source</param>
        /// <param name="filename">filename without extention</param>
        /// <param name="fix4Pattern">Pattern of Fixed 4 modulation</param>
        public void DMOD_SetCustomData(DModDataType type, string filename, int fix4Pattern)
        {
            try
            {
                // For PN9CCITT7, the file name is sent in quotes and the method returns at once,
                // so the type-name write at the end is skipped.
                if (type == DModDataType.PN9CCITT7)
                {
                    WriteString(":RAD:" + DMODFormat + ":DATA \"" + filename + "\"");
                    return;
                }
                if (type == DModDataType.FIX4)
                {
                    // The pattern must be 0 to 15. It is written first, and then the method goes
                    // on to select FIX4 as the data type.
                    if ((fix4Pattern < 0) || (fix4Pattern > 15))
                        throw new ArgumentOutOfRangeException("fix4Pattern", fix4Pattern, "Must be between 0 and 15");
                    WriteString(":RAD:" + DMODFormat + ":DATA:FIX4 " + fix4Pattern);
                }
                // All types except PN9CCITT7 are selected by enum name. For example, FIX4 with
                // DMODFormat CUSTOM sends ":RAD:CUSTOM:DATA FIX4".
                WriteString(":RAD:" + DMODFormat + ":DATA " + type);
            }
            catch (Exception er)
            {
                er.Source = "SG_AgilentE8247C: DMOD_SetCustomData " + er.Source;
                throw (er);
            }
        }


        #endregion


        #endregion

        #region ISignalGenerator Members


        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }

        public void LoadWaveformToMemory(string package, string pattern)
        {
            throw new NotImplementedException();
        }

        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotImplementedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// The explicit interface member passes ISignalGenerator.Reset on to this class's own
        /// Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            Reset();
        }
    }

}
