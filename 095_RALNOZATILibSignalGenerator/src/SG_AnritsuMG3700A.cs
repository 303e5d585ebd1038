/*
 * Drives a signal generator through text commands written and read by the IEEE488Instrument base:
 * frequency, level and units, RF output and modulation switching, sample rate, and loading and
 * selecting waveform files. Queries send a command ending in ?, read the reply, trim it, and then
 * either match it against fixed keywords or parse it as a number. The waveform members share the
 * FileSystem field. IsFileLoaded(filename, filesystem), which SelectWaveformFromMemory(filename,
 * filesystem) also calls, stores the package name that the one-argument LoadWaveformToMemory and
 * SelectWaveformFromMemory need, so one of those must run first. Methods wrapped in try/catch
 * append a label to the exception's Source before rethrowing it.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_AnritsuMG3700A : IEEE488Instrument, ISignalGenerator_arb
    {
        const string Header = "SG_AnritsuMG3700A: ";
        /// <summary>
        /// Package name remembered from the last IsFileLoaded(filename, filesystem) call. It is
        /// null until then, and while it is null the one-argument LoadWaveformToMemory and
        /// SelectWaveformFromMemory throw an InstrumentException. The two-argument
        /// LoadWaveformToMemory reads its own argument and does not set this field.
        /// </summary>
        private string FileSystem;

        private void checkForErrors()
        {
        }

        #region ISignalGenerator Members

        /// <summary>
        /// Both range limits, 250000 here and 3e9 below, are constants; the instrument is not
        /// queried for them.
        /// </summary>
        public double MinFreqRange
        {
            get { return 250000; }
        }

        public double MaxFreqRange
        {
            get { return 3e9; }
        }

        /// <summary>
        /// The getter sends OLU? and maps the trimmed reply: DBM becomes SGAmplitudeUnits.DBM and
        /// DBU becomes DBUV. Any other reply throws an InstrumentException. The setter does the
        /// reverse mapping and rejects every other enum value before anything is sent.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {

                try
                {
                    WriteString("OLU?");
                    // Trim removes surrounding whitespace such as a trailing line end, so the
                    // exact-match comparisons below see only the keyword.
                    string unit = ReadString().Replace("\\n", "").Trim();
                    if (unit == "DBM")
                        return SGAmplitudeUnits.DBM;
                    if (unit == "DBU")
                        return SGAmplitudeUnits.DBUV;

                    throw new InstrumentException(string.Format("Unrecognized units returned: {0}.", unit));

                }
                catch (Exception ex)
                {
                    // Appending the accessor name to Source tells the caller which accessor
                    // failed; the same exception object is then rethrown.
                    ex.Source += " GetAmplitudeUnits";
                    throw ex;
                }
            }
            set
            {
                try
                {
                    string mgUnit;

                    if (value == SGAmplitudeUnits.DBM)
                        mgUnit = "DBM";
                    else if (value == SGAmplitudeUnits.DBUV)
                        mgUnit = "DBU";
                    else
                        throw new InstrumentException("This SG only accepts DBM or DBUV.");

                    WriteString(string.Format("OLU {0}\n", mgUnit));
                    checkForErrors();

                }
                catch (Exception ex)
                {
                    ex.Source += " SetAmplitudeUnits";
                    throw ex;
                }
            }
        }

        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The enum name is appended directly after the number, e.g. 100 and MHz give "FREQ
                // 100MHz". The number is formatted with the invariant culture, so the decimal
                // separator is always a point.
                WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0}{1}", freq, freqUnit));
                checkForErrors();

            }
            catch (Exception ex)
            {
                ex.Source += " SetFrequency";
                throw ex;
            }
        }

        /// <summary>
        /// The reply is parsed with the invariant culture and treated as hertz, then divided for
        /// the requested unit: a reply of 2400000000 with MHz returns 2400. Any enum value other
        /// than the four handled throws ArgumentOutOfRangeException, after the query has already
        /// been sent.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString("FREQ?");
                string freqString = ReadString().Replace("\\n", "").Trim();
                checkForErrors();

                double freq = Convert.ToDouble(freqString, System.Globalization.CultureInfo.InvariantCulture);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return freq;
                    case SGFrequencyUnits.KHz:
                        return freq / 1e3;
                    case SGFrequencyUnits.MHz:
                        return freq / 1e6;
                    case SGFrequencyUnits.GHz:
                        return freq / 1e9;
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

        /// <summary>
        /// Sends the level as a bare number with no unit suffix, formatted with the invariant
        /// culture: -10.5 gives "OLVL -10.5".
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {
                WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "OLVL {0}", level));
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " SetAmplitude";
                throw ex;
            }
        }

        public double GetAmplitude()
        {
            try
            {
                WriteString("OLVL?");
                string amp = ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                return Convert.ToDouble(amp, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                ex.Source += "  GetAmplitude";
                throw ex;
            }
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string onOffString = string.Format("LVL {0}", onOff ? "ON" : "OFF");
                WriteString(onOffString);
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " EnableRFOutput";
                throw ex;
            }
        }

        /// <summary>
        /// Only an exact ON reply counts as enabled; any other reply returns false.
        /// </summary>
        public bool IsRFOutputEnabled()
        {
            try
            {
                WriteString("LVL?");
                string status = ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                return (status == "ON");
            }
            catch (Exception ex)
            {
                ex.Source += "  IsRFOutputEnabled";
                throw ex;
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends DMOD ON or DMOD OFF. SetARBOn forwards here, so switching the ARB and switching
        /// modulation send the same command.
        /// </summary>
        public void EnableModulation(bool onOff)
        {
            try
            {
                string onOffString = string.Format("DMOD {0}", onOff ? "ON" : "OFF");
                WriteString(onOffString);
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " EnableModulation";
                throw ex;
            }
        }

        public bool IsModulationEnabled()
        {
            try
            {
                WriteString("DMOD?");
                string status = ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                return status == "ON";
            }
            catch (Exception ex)
            {
                ex.Source += "  IsModulationEnabled";
                throw ex;
            }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableHighCrestMode(bool enable)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// GHz is rewritten as MHz before sending, so 1.2 GHz becomes "SAMPLINGCLK 1200MHz". Other
        /// units pass through, with the enum name appended directly after the number.
        /// </summary>
        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            try
            {

                if (freqUnit == SGFrequencyUnits.GHz)
                {
                    freqUnit = SGFrequencyUnits.MHz;
                    sampleRate *= 1000;
                }
                WriteString(string.Format("SAMPLINGCLK {0}{1}", sampleRate, freqUnit));
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " SetSampleRate";
                throw ex;
            }
        }

        /// <summary>
        /// Parses the SAMPLINGCLK? reply as hertz and scales it like GetFrequency: 50000000 read
        /// with MHz gives 50.
        /// </summary>
        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString("SAMPLINGCLK?");
                string freqString = ReadString().Replace("\\n", "").Trim();
                checkForErrors();

                double freq = Convert.ToDouble(freqString);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return freq;
                    case SGFrequencyUnits.KHz:
                        return freq / 1e3;
                    case SGFrequencyUnits.MHz:
                        return freq / 1e6;
                    case SGFrequencyUnits.GHz:
                        return freq / 1e9;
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

        public bool IsFileLoaded(string filename)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Queries LDFILE? for the package and file and returns true only for an EXIST reply. It
        /// stores filesystem in FileSystem before sending anything, so the field is set even when
        /// the file is absent or the query fails. That stored value is what lets the one-argument
        /// load and select methods run.
        /// </summary>
        public bool IsFileLoaded(string filename, string filesystem)
        {
            try
            {
            FileSystem = filesystem;
            WriteString(string.Format("LDFILE? WMA,\"{0}\",\"{1}\"", filesystem, filename));
            string status = ReadString().Replace("\\n", "").Trim();
            checkForErrors();
            return (status == "EXIST");
            }
            catch (Exception ex)
            {
                ex.Source += " LoadWaveformToMemory";
                throw ex;
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload with the stored package name. An exception from
        /// there carries both labels in Source, ending in "  LoadWaveformToMemory
        /// LoadWaveformToMemory".
        /// </summary>
        public void LoadWaveformToMemory(string fileName)
        {
            try
            {

                if (FileSystem == null)
                    throw new InstrumentException("In order to use the sig gen interface version of LoadWaveformToMemory, IsFileLoaded(string filename, string filesystem) must be called first, so that the file system (\"package\") is set. An alternative is to use the custom LoadWaveformToMemory, which includes a filesystem parameter.");
                LoadWaveformToMemory(fileName, FileSystem);
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " LoadWaveformToMemory";
                throw ex;
            }
        }
        /// <summary>
        /// Has the same FileSystem precondition as the one-argument load. The two-argument overload
        /// it calls has no catch of its own, so only this method's label is added, after any label
        /// IsFileLoaded has already appended.
        /// </summary>
        public void SelectWaveformFromMemory(string fileName)
        {
            try
            {
                if (FileSystem == null)
                    throw new InstrumentException("In order to use the sig gen interface version of SelectWaveformFromMemory, IsFileLoaded(string filename, string filesystem) must be called first, so that the file system (\"package\") is set. An alternative is to use the custom SelectWaveformFromMemory, which includes a filesystem parameter.");
                SelectWaveformFromMemory(fileName, FileSystem);
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " SelectWaveformFromMemory";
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

        public void SetARBOn(bool onOff)
        {
            EnableModulation(onOff);
        }
        #endregion

        #region ISignalGenerator_arb Members

        /// <summary>
        /// Loads the waveform file into the MG3700 vector source.
        /// </summary>
        public void LoadWaveformToMemory(string filename, string filesystem)
        {
            // The first LDFILE? reply decides the path. EXIST means the file is already loaded and
            // nothing more is sent. ENABLE loads directly. NEED_OPTIMIZE sends WMOPTIMIZE WMA
            // first, and DELETE_PATTERN sends DELFILEWM ALL first, each followed by a load. Any
            // other reply throws an InstrumentException quoting it. A timeout inside LoadWaveform
            // arrives here as a plain Exception and is labelled like the rest.
            try
            {
                WriteString(string.Format("LDFILE? WMA,\"{0}\",\"{1}\"", filesystem, filename));
                string status = ReadString().Replace("\\n", "").Trim();
                
                if (status != "EXIST")
                {
                    if (status == "ENABLE")
                        LoadWaveform(filesystem, filename);
                    else if (status == "NEED_OPTIMIZE")
                    {
                        WriteString("WMOPTIMIZE WMA");
                        LoadWaveform(filesystem, filename);
                    }
                    else if (status == "DELETE_PATTERN")
                    {
                        WriteString("DELFILEWM ALL");
                        LoadWaveform(filesystem, filename);
                    }
                    else
                        throw new InstrumentException(string.Format("Unable to load file: {0}.", status));
                }
                    
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += "  LoadWaveformToMemory";
                throw ex;
            }
        }

        /// <summary>
        /// Issues LDFILE, then polls LDFILE? back to back, with no pause between queries. It
        /// returns as soon as a reply is EXIST; if 180 seconds of wall-clock time pass first, it
        /// throws a plain Exception. Any other reply, including an error status, keeps the loop
        /// polling until the deadline.
        /// </summary>
        private void LoadWaveform(string filesystem, string filename)
        {
                WriteString(string.Format("LDFILE WMA,\"{0}\",\"{1}\"", filesystem, filename));

                double timer = 180; // 180 seconds
                DateTime endTime = DateTime.Now.AddSeconds(timer);

                string status = "EXIST";
                while (DateTime.Now < endTime)
                {
                    WriteString(string.Format("LDFILE? WMA,\"{0}\",\"{1}\"", filesystem, filename));
                    status = ReadString().Replace("\\n", "").Trim();

                    if (status == "EXIST")
                        return;
                }

                throw new Exception("Load file failed!");
        }

        /// <summary>
        /// Has no catch of its own, so the InstrumentException for a file not in memory, and
        /// anything IsFileLoaded throws, reach the caller without this method's label. The
        /// IsFileLoaded call also stores filesystem in FileSystem.
        /// </summary>
        public void SelectWaveformFromMemory(string filename, string filesystem)
        {
            if (IsFileLoaded(filename, filesystem))
                WriteString(string.Format("LOADEDFILESEL WMA,\"{0}\",\"{1}\"", filesystem, filename));
            else
                throw new InstrumentException("File is not in memory.");

            checkForErrors();
        }

        #endregion

        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit interface implementation that forwards ISignalGenerator.Reset to the
        /// IEEE488Instrument base Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }
}
