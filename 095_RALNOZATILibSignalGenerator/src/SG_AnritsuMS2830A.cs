/*
 * Controls the signal generator function of an instrument that is switched into SG mode with INST
 * SG, through text commands written and read by the IEEE488Instrument base. Nearly all members are
 * explicit interface implementations, so they are reached only through ISignalGenerator or
 * ISignalGenerator_arb references. The public load and select methods take package and pattern
 * separately and use different commands from the interface versions. The interface waveform
 * methods instead take one string holding the package and pattern joined by a comma, and query the
 * instrument's state before and after acting. Unsupported operations throw NotImplementedException
 * with ErrorMessage.
 */
using System;
using System.Threading;
using System.Globalization;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_AnritsuMS2830A : IEEE488Instrument, ISignalGenerator_arb
    {
        const string Header = "SG_AnritsuMS2830A: ";

        const string ErrorMessage = "The method or operation is not supported by this equipment";

        /// <summary>
        /// Option numbers searched for as substrings of the option catalog reply in
        /// GetOptionToFreqRange. The first pair selects a 3.6e9 limit and the second pair 6e9.
        /// </summary>
        const string minFreqrangeID_1 = "20";
        const string minFreqrangeID_2 = "120";
        const string maxFreqrangeID_1 = "21";
        const string maxFreqrangeID_2 = "121";

        #region ISignalGenerator Members

        SGAmplitudeUnits ISignalGenerator.AmplitudeUnits
        {
            get
            {
                throw new NotImplementedException(ErrorMessage);
            }
            set
            {
                throw new NotImplementedException(ErrorMessage);
            }
        }

        /// <summary>
        /// Only sends INST SG and does not wait for the mode change. Reset sends the same command
        /// and then polls IsinSGMode.
        /// </summary>
        public void SetIntoSGMode()
        {
            WriteString("INST SG");
        }

        void ISignalGenerator.EnableModulation(bool onOff)
        {
            try
            {
                string OnOffString = string.Format("OUTP:MOD {0}", (onOff) ? "ON" : "OFF");
                WriteString(OnOffString);
            }
            catch (Exception ex)
            {
                ex.Source += " EnableModulation";
                throw ex;
            }
        }

        /// <summary>
        /// On sends PMO INT and off sends PMO OFF.
        /// </summary>
        void ISignalGenerator.EnablePulseModulation(bool onOff)
        {
            try
            {
                string OnOffString = string.Format("PMO {0}", (onOff) ? "INT" : "OFF");
                WriteString(OnOffString);
            }
            catch (Exception ex)
            {
                ex.Source += " EnablePulseModulation";
                throw ex;
            }
        }

        void ISignalGenerator.EnableRFOutput(bool onOff)
        {
            try
            {
                string OnOffString = string.Format("OUTP {0}", (onOff) ? "ON" : "OFF");
                WriteString(OnOffString);
            }
            catch (Exception ex)
            {
                ex.Source += " EnableRFOutput";
                throw ex;
            }
        }

        /// <summary>
        /// Always requests the level in DBM through POW? DBM and parses the reply with ReadDouble.
        /// </summary>
        double ISignalGenerator.GetAmplitude()
        {
            try
            {
                WriteString("POW? DBM");
                double level = ReadDouble();
                return level;
            }
            catch (Exception ex)
            {
                ex.Source += "  GetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// The ReadDouble result is treated as hertz: 6000000000 with GHz returns 6.
        /// </summary>
        double ISignalGenerator.GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString("FREQ?");
                double freq = ReadDouble();

                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return freq;
                    case SGFrequencyUnits.KHz:
                        return (freq / 1e3);
                    case SGFrequencyUnits.MHz:
                        return (freq / 1e6);
                    case SGFrequencyUnits.GHz:
                        return (freq / 1e9);
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
            }
            catch (Exception ex)
            {
                ex.Source += "  GetFrequency:";
                throw ex;
            }
        }

        SGModulationType ISignalGenerator.GetModulationType()
        {
            throw new NotImplementedException(ErrorMessage);
        }

        /// <summary>
        /// The reply is read as an integer, and only 1 means enabled; 0 or any other value returns
        /// false.
        /// </summary>
        bool ISignalGenerator.IsModulationEnabled()
        {
            try
            {
                WriteString("OUTP:MOD?");
                int tempInt = ReadInteger();
                if (1 == tempInt)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source += "  IsModulationEnabled";
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same integer convention as IsModulationEnabled: 1 is on, anything else is off.
        /// </summary>
        bool ISignalGenerator.IsRFOutputEnabled()
        {
            try
            {
                WriteString("OUTP?");
                int outputEnable = ReadInteger();
                if (1 == outputEnable)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source += "  IsRFOutputEnabled";
                throw ex;
            }
        }

        void ISignalGenerator.LockAttenuator(bool locked)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        /// <summary>
        /// Constant 6e9, returned without querying the instrument or calling GetOptionToFreqRange.
        /// </summary>
        double ISignalGenerator.MaxFreqRange
        {
            get {return 6e9;}
        }

        double ISignalGenerator.MinFreqRange
        {
            get {return 250000;}
        }

        /// <summary>
        /// Sets the command language, switches to SG mode, then checks IsinSGMode until it reports
        /// true or 10000 ms of counted sleep pass. Checks are 100 ms apart, at most 100 of them,
        /// and the first runs before any sleep. *CLS and *RST are sent only after the mode is
        /// confirmed. If it never appears, an Exception is thrown and no reset is sent.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            try
            {
                int timeout = 10000;
                int counter = 0;
                int counterStep = 100;
                bool isSetToSAMode = false;
                WriteString("SYST:LANG NAT");
                WriteString("INST SG");
                //Wait until a flag is set returned.
                while (counter < timeout && !isSetToSAMode)
                {
                    isSetToSAMode = IsinSGMode();
                    Thread.Sleep(counterStep);
                    counter = counter + counterStep;
                }
                if (!isSetToSAMode)
                    throw new Exception("The instrument has not been set to Signal Analyzer mode.");
                WriteString("*CLS");
                WriteString("*RST");
            }
            catch (Exception ex)
            {
                ex.Source += "  Reset";
                throw ex;
            }
        }

        void ISignalGenerator.SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        /// <summary>
        /// Sends a bare number formatted with the invariant culture: -20 gives "POW -20".
        /// </summary>
        void ISignalGenerator.SetAmplitude(double level)
        {
            try
            {
                string levelString = string.Format(CultureInfo.InvariantCulture, "POW {0}", level); 
                WriteString(levelString);
            }
            catch (Exception ex)
            {
                ex.Source += " SetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// Maps the unit to an upper-case suffix instead of using the enum name: 2.4 with GHz gives
        /// "FREQ 2.4GHZ". Unhandled enum values throw before anything is sent.
        /// </summary>
        void ISignalGenerator.SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {

                string commmandFreq;
               switch (freqUnit)
                {
                case (SGFrequencyUnits.Hz):
                    commmandFreq = string.Format(CultureInfo.InvariantCulture, "FREQ {0}HZ", freq);
                        break;

                case (SGFrequencyUnits.KHz):
                    commmandFreq = string.Format(CultureInfo.InvariantCulture, "FREQ {0}KHZ", freq);
                        break;

                case (SGFrequencyUnits.MHz):
                    commmandFreq = string.Format(CultureInfo.InvariantCulture, "FREQ {0}MHZ", freq);
                        break;

                case (SGFrequencyUnits.GHz):
                    commmandFreq = string.Format(CultureInfo.InvariantCulture, "FREQ {0}GHZ", freq);
                        break;

                default:
                    throw new ArgumentOutOfRangeException("Frequency unit received is:", freqUnit, " Acceptable frequency units are HZ/KHZ/MHZ/GHZ");

                }
                WriteString(commmandFreq);

            }
            catch (Exception ex)
            {
                ex.Source += " SetFrequency";
                throw ex;
            }

        }

        void ISignalGenerator.SetModulationType(SGModulationType modulation)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        #endregion

        /// <summary>
        /// Queries the option catalog and picks a frequency limit. The first comma-separated field
        /// is parsed as a 16-bit integer: 0 throws an InstrumentException, and a non-numeric field
        /// throws from Convert. Matching is a substring test on the whole reply, so any field
        /// containing 20, such as 120 or 220, returns 3.6e9. Every other reply returns 6e9.
        /// </summary>
        private double GetOptionToFreqRange()
        {
            try
            {
                WriteString("SYST:HARD:OPT:CAT?");
                string optionString = ReadString();
                //char 0 to parse the option
                string[] result = optionString.Split(',');
                if (Convert.ToInt16(result[0]) == 0)
                    throw new InstrumentException("An error occurs.");

                if (optionString.Contains(minFreqrangeID_1) ||
                    optionString.Contains(minFreqrangeID_2))
                {
                    return 3.6e9;
                }
                else if (optionString.Contains(maxFreqrangeID_1) ||
                    optionString.Contains(maxFreqrangeID_2))
                {
                    return 6e9;
                }
                else
                    return 6e9;//default
            }
            catch (Exception ex)
            {
                // Unlike the appended labels in the interface members above, this catch puts the
                // class and method label in front of the original Source.
                ex.Source = "SG_AnritsuMS2830A: GetOptionChoice " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Upper-cases the INST? reply and returns true whenever SG appears anywhere in it.
        /// </summary>
        private bool IsinSGMode()
        {
            WriteString("INST?");
            string value = ReadString();
            if (!value.ToUpper().Contains("SG"))
            {
                return false;
            }
            return true;

        }

        #region ISignalGenerator_arb Members

        void ISignalGenerator_arb.EnableHighCrestMode(bool enable)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        double ISignalGenerator_arb.GetSampleRate(SGFrequencyUnits freqUnit)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        /// <summary>
        /// Walks the loaded-file list: LOADEDFILENUM? gives the count n, then LOADEDFILENAME? 0
        /// through n-1 are queried one by one. It returns true at the first reply that contains
        /// both filesystem and filename as substrings, in either order. A count of 0 returns false
        /// with no further queries, and a name inside a longer name also matches.
        /// </summary>
        bool ISignalGenerator_arb.IsFileLoaded(string filename, string filesystem)
        {
            try
            {
                WriteString("LOADEDFILENUM?");
                int loadedItems = ReadInteger();
                if (loadedItems != 0)
                {
                    for (int i = 0; i < loadedItems; ++i)
                    {
                        string command = string.Format("LOADEDFILENAME? {0}", i);
                        WriteString(command);
                        string value = ReadString();
                        if (value.Contains(filesystem) && value.Contains(filename))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_AnritsuMS2830A: IsFileLoaded " + ex.Source;
                throw ex;
            }
        }

		/// <summary>
		/// Same walk as the two-argument overload, but only filename must appear in a reply, so a
		/// pattern of that name in any package matches.
		/// </summary>
		bool ISignalGenerator_arb.IsFileLoaded(string filename)
        {
            try
            {
                WriteString("LOADEDFILENUM?");
                int loadedItems = ReadInteger();
                if (loadedItems != 0)
                {
                    for (int i = 0; i < loadedItems; ++i)
                    {
                        string command = string.Format("LOADEDFILENAME? {0}", i);
                        WriteString(command);
                        string value = ReadString();
                        if (value.Contains(filename))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_AnritsuMS2830A: IsFileLoaded " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// fileName must be "package,pattern"; for example, "PKG,PAT" sends LDFILE? "PKG","PAT".
        /// Without a comma, index [1] throws IndexOutOfRangeException, which the catch labels and
        /// rethrows; text after a second comma is ignored. A reply containing EXIST returns at
        /// once. Otherwise LDFILE is sent, CheckForOPC is called, and the query is repeated; an
        /// InstrumentException quoting the reply is thrown if it still lacks EXIST.
        /// </summary>
        void ISignalGenerator_arb.LoadWaveformToMemory(string fileName)
        {
            try
            {
                //Parse the package name and pattern name.
                string[] fileNameParsed = fileName.Split(',');
                string command = string.Format("LDFILE? \"{0}\",\"{1}\"", fileNameParsed[0], fileNameParsed[1]);
                WriteString(command);
                string value = ReadString();
                if (value.Contains("EXIST"))
                {
                    return;
                }
                else
                {
                    command = string.Format("LDFILE \"{0}\",\"{1}\"", fileNameParsed[0], fileNameParsed[1]);
                    WriteString(command);
                    base.CheckForOPC();
                    // Queried after LDFILE has reported operation complete.
                    command = string.Format("LDFILE? \"{0}\",\"{1}\"", fileNameParsed[0], fileNameParsed[1]);
                    WriteString(command);
                    value = ReadString();
                    if (value.Contains("EXIST"))
                    {
                        return;
                    }
                    else
                    {
                        throw new InstrumentException(string.Format("The equipment can not load this waveform due to the reason as follows: {0}", value));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = "SG_AnritsuMS2830A: LoadWaveformToMemory " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// The first check looks for the whole fileName, comma included (for example "PKG,PAT"), in
        /// the LOADEDFILESEL? reply. Only if that text is absent is LOADEDFILESEL sent with the two
        /// parts quoted separately. After selecting, only a reply containing NONE counts as
        /// failure, and any other reply is accepted. A fileName without a comma passes the split
        /// but throws at [1] once a selection is needed.
        /// </summary>
        void ISignalGenerator_arb.SelectWaveformFromMemory(string fileName)
        {
            try
            {
                //Parse the package name and pattern name.
                string[] fileNameParsed = fileName.Split(',');
                WriteString("LOADEDFILESEL?");
                string value = ReadString();
                if (value.Contains(fileName))
                {
                    return;
                }
                else
                {
                    string command = string.Format("LOADEDFILESEL \"{0}\",\"{1}\"", fileNameParsed[0], fileNameParsed[1]);
                    WriteString(command);
                    WriteString("LOADEDFILESEL?");
                    value = ReadString();
                    if (value.Contains("NONE"))
                    {
                        throw new InstrumentException("The equipment can not select this waveform");
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = "SG_AnritsuMS2830A: SelectWaveformFromMemory " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Loads with MMEM:LOAD:WAV and then calls CheckForOPC. There is no existence check before
        /// or after, and no catch, so failures reach the caller without a label.
        /// </summary>
        public void LoadWaveformToMemory(string package, string pattern)
        {
            string cmd = string.Format("MMEM:LOAD:WAV \"{0}\", \"{1}\"", package, pattern);
            WriteString(cmd);
            base.CheckForOPC();
        }

        /// <summary>
        /// Selects with RAD:ARB:WAV and then calls CheckForOPC; the current selection is not
        /// checked first or confirmed afterwards.
        /// </summary>
        public void SelectWaveformFromMemory(string package, string pattern)
        {
            string cmd = string.Format("RAD:ARB:WAV \"{0}\", \"{1}\"", package, pattern);
            WriteString(cmd);
            base.CheckForOPC();
        }

        void ISignalGenerator_arb.SetARBOn(bool onOff)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        void ISignalGenerator_arb.SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        void ISignalGenerator_arb.SetWaveformScaling(double _scaleFactor)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        void ISignalGenerator_arb.StartArb(string flashName, bool inNV)
        {
            throw new NotImplementedException(ErrorMessage);
        }

        void ISignalGenerator_arb.StopArb()
        {
            throw new NotImplementedException(ErrorMessage);
        }

        #endregion

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }
    }
}
