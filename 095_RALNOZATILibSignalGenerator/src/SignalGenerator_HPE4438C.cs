/*
 * Controls an RF signal generator over an IEEE 488 link. Each interface call becomes command text
 * sent with WriteString, and replies are read back with ReadString or ReadDouble. The methods
 * cover the common RF settings, CDMA2000 channel tables, ARB waveform memory, multicarrier digital
 * modulation, WCDMA setups and ALC. The only state kept in the object is the amplitude unit, which
 * SetAmplitude reads. Everything else lives in the instrument, so several methods first query it,
 * for example the CDMA2000 link direction or a memory catalog. Errors are read from the instrument
 * error queue by CheckError, and slow commands are followed by *OPC and polled in
 * WaitForCommandComplete. Some calls depend on order: LoadWaveformToMemory must come before
 * SelectWaveformFromMemory, and CDMA2K_SetupPilot before the other CDMA2000 channel methods.
 */
using System;
using System.IO;
using System.Threading;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// implements Generic Signal Generator interface
    /// for Hewlett Packard 4438C
    /// </summary>
    public class SignalGenerator_HPE4438C : IEEE488Instrument,
        ISignalGenerator_CDMA2k, ISignalGenerator_DMOD, ISignalGenerator_arb,
        ISignalGenerator_WCDMA, ISignalGenerator_ALC, ISignalGenerator
    {
        private const string Header = "HPE4438C ";
        /// <summary>
        /// Unit selection read only by SetAmplitude, where it picks both the allowed range and the
        /// unit word sent with the level. GetAmplitude does not consult it.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnits;

        /// <summary>
        /// Starts in dBm, so SetAmplitude checks levels against -136 to 20 until a caller switches
        /// to DBUV.
        /// </summary>
        public SignalGenerator_HPE4438C()
        {
            AmplitudeUnits = SGAmplitudeUnits.DBM;
        }

        #region ISignalGenerator

        #region Common 

        /// <summary>
        /// Plain get/set with no validation and no instrument traffic. A change takes effect on the
        /// next SetAmplitude call.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set { amplitudeUnits = value; }
        }

        /// <summary>
        /// Fixed value returned without asking the instrument. Unlike GetFrequency it takes no unit
        /// argument.
        /// </summary>
        public double MaxFreqRange
        {
            get { return 3e+9; }
        }

        public double MinFreqRange
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        
        /// <summary>
        /// The unit is sent as a text suffix, so the instrument does the scaling and no numeric
        /// conversion happens here.
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The invariant culture keeps the decimal separator a period whatever the machine
                // locale. The custom format gives up to eleven decimals and drops trailing zeros,
                // so 1850.5 with MHz becomes ':SOURCE:FREQUENCY:CW 1850.5MHz', with no space
                // before the unit.
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOURCE:FREQUENCY:CW {0:#.###########}", freq);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        command += "Hz";
                        break;
                    case SGFrequencyUnits.KHz:
                        command += "kHz";
                        break;
                    case SGFrequencyUnits.MHz:
                        command += "MHz";
                        break;
                    case SGFrequencyUnits.GHz:
                        command += "GHz";
                        break;
                    default:
                        // This throw is raised inside the try, so it passes through the catch
                        // below and reaches the caller with the method tag added to Source.
                        throw new Exception("SetFrequency Failed: unknown freq units");
                }
                WriteString(command);

                CheckError();
            }
            catch (Exception ex)
            {
                // The same exception object is rethrown with a method tag appended to Source.
                // Message and type stay unchanged, so callers can still catch specific types such
                // as ArgumentOutOfRangeException; the other common and ARB methods repeat this
                // pattern.
                ex.Source = ex.Source + " HPE4438C SetOutputFrequency";
                throw ex;
            }
        }

        /// <summary>
        /// Reads the frequency as a number and treats the reply as Hz, scaling it by division. A
        /// reply of 1.8505e9 read with MHz returns 1850.5. The error queue is not checked here.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            double freq;
            string command;


            try
            {
                command = string.Format(":SOUR:FREQ?");
                WriteString(command);
                freq = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        break;
                    case SGFrequencyUnits.KHz:
                        freq /= 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        freq /= 1000000;
                        break;
                    case SGFrequencyUnits.GHz:
                        freq /= 1000000000;
                        break;
                    default:
                        throw new Exception("GetFrequency Failed: unknown freq units");
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped in a new plain Exception whose message starts with
                // 'GetFrequency Failed: ', so the original exception type is not passed on to
                // callers.
                throw new Exception("GetFrequency Failed: " + ex.Message);
            }

            return freq;
        }

        /// <summary>
        /// The level is taken in the unit held by AmplitudeUnits and range-checked before anything
        /// is written, so an out-of-range value never reaches the instrument.
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {
                // CDMA PCS has amplitude range of -136dBm to 20dBm
                switch (this.AmplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        if ((level < -136) || (level > 20))
                        {
                            throw new ArgumentOutOfRangeException("Level", level, "Range of Amplitude level is -136 ~ 20 dBm");
                        }
                        // The '.00' format drops the leading zero: -10 gives ':POWer -10.00 DBM'
                        // and 0.5 gives ':POWer .50 DBM'.
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POWer {0:.00} DBM", level));
                        break;
                    // The dBuV bounds -29 and 127 are each 107 above the dBm bounds -136 and 20.
                    case SGAmplitudeUnits.DBUV:
                        if ((level < -29) || (level > 127))
                        {
                            throw new ArgumentOutOfRangeException("Level", level, "Range of Amplitude level is -29 ~ 127 dBuV");
                        }
                        // Three decimals here against two for dBm, so 60 gives ':POWer 60.000
                        // DBUV'.
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POWer {0:0.000} DBUV", level));
                        break;
                    default:
                        throw new Exception("SetAmplitude Failed: Unsupported amplitude units ");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// Returns the number the instrument reports, with no conversion and no reference to
        /// AmplitudeUnits. The error queue is read after the value, so a pending error throws even
        /// though a level was read.
        /// </summary>
        public double GetAmplitude()
        {
            try
            {
                string command = string.Format(":POW?");
                WriteString(command);
                double level = ReadDouble();
                CheckError();
                return level;
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C GetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// Switches only the RF output. The ARB and modulation switches are separate: StartArb and
        /// SetARBOn leave this setting alone, while StopArb turns it off.
        /// </summary>
        public void EnableRFOutput(bool onOff)
        {
            try
            {

                string cmd;
                if (onOff)
                {
                    cmd = "OUTPUT:STATE ON";
                }
                else
                {
                    cmd = "OUTPUT:STATE OFF";
                }
                WriteString(cmd);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C EnableRFOutput";
                throw ex;
            }
        }
        
        public bool IsRFOutputEnabled()
        {
            try
            {
                string cmd = "OUTPUT:STATE?";
                WriteString(cmd);
                // The reply is read before CheckError so that the state answer is not mixed up
                // with the error-queue answer.
                string rsp = ReadString();
                CheckError();

                // Any response containing "ON", or the numeric reply "1", counts as enabled.
                if (rsp.Contains("ON") || rsp.Replace("\\n", "").Trim() == "1")
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C IsRFOutputEnabled";
                throw ex;
            }
        }


        /// <summary>
        /// NONE turns the ARB player off before turning modulation off. These are the same two
        /// commands StopArb starts with, but RF output stays as it was.
        /// </summary>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        WriteString(":RAD:ARB OFF;");
                        WriteString(":OUTP:MOD OFF;");
                        break;
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SetModulationType";
                throw ex;
            }
        }

        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableModulation(bool onOff)
        {
            try
            {
                // "*OPC" is sent after the modulation command so that WaitForCommandComplete can
                // detect when the instrument finishes. Removing it would make every call time out.
                if (onOff)
                {
                    WriteString(":OUTP:MOD ON;");
                }
                else
                {
                    WriteString(":OUTP:MOD OFF;");
                }
                WriteString("*OPC");
                // 15000 is the pass limit for WaitForCommandComplete. Each pass sleeps at least 1
                // ms, so the wait lasts about 15 s or longer before it throws.
                WaitForCommandComplete(15000);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C EnableModulation";
                throw ex;
            }
        }

        public bool IsModulationEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The flag is inverted: locked true sends ':POW:ATT:AUTO OFF' so the attenuator holds its
        /// setting, and locked false returns it to automatic control.
        /// </summary>
        public void LockAttenuator(bool locked)
        {
            try
            {
                WriteString(":POW:ATT:AUTO " + (locked ? "OFF" : "ON"));
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C LockAttenuator";
                throw ex;
            }
        }

        public void EnableRFBlank(bool blank)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsRFBlankEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion //Common

        #region ISignalGenerator_CDMA2k

        /// <summary>
        /// Sets only the link direction. The other CDMA2K setup methods read this direction back
        /// from the instrument rather than from a field, so it should be set before they run.
        /// </summary>
        public void CDMA2K_SetLinkType(LinkType type)
        {
            String cmd;
            try
            {
                if (type == LinkType.FORWARD)
                    cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK FORWARD";
                else
                    cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK REVERSE";

                WriteString(cmd);
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a new Exception with a method prefix on the message, the
                // pattern shared by each CDMA2K method. None of them reads the error queue.
                throw new Exception("CDMA2K_SetLinkType Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the current link direction first. A reply containing 'FORW' selects the forward
        /// RCON path and any other reply selects reverse. radioConfig goes out unchecked, so 3 on
        /// the forward link gives ':SOUR:RAD:CDMA2000:ARB:LINK:FORW:RCON 3'.
        /// </summary>
        public void CDMA2K_SetRadioConfig(int radioConfig)
        {
            String cmd;
            try
            {
                cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(cmd);
                string rsp = ReadString();

                if (rsp.Contains("FORW"))
                    cmd = string.Format(":SOUR:RAD:CDMA2000:ARB:LINK:FORW:RCON {0}", radioConfig);
                else
                    cmd = string.Format(":SOUR:RAD:CDMA2000:ARB:LINK:REV:RCON {0}", radioConfig);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_SetRadioConfig Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Starts a fresh channel table. The S1PILOT setup is selected, then an INIT row replaces
        /// the table with a single pilot. Call this before CDMA2K_SetupDCCh, CDMA2K_SetupFCh and
        /// CDMA2K_SetupSCh, whose APP rows are appended after it.
        /// </summary>
        public void CDMA2K_SetupPilot(double relativePower, TxData txData)
        {
            String cmd;
            try
            {
                cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(cmd);
                string rsp = ReadString();

                // This path uses the long keywords FORWARD/REVERSE with SETUP, while the other
                // channel methods use the short forms FORW:/REV: with SET. Both address the same
                // link subtree.
                string pathToUse = ":SOURCE:RADIO:CDMA2000:ARB:LINK:";
                if (rsp.Contains("FORW"))
                    pathToUse += "FORWARD:SETUP";
                else
                    pathToUse += "REVERSE:SETUP";

                //first set the channel in config mode
                cmd = pathToUse + " S1PILOT";
                WriteString(cmd);

                // The pilot row carries the fixed value 9600, then relativePower as written, then
                // the data-pattern code. So -7 with RANDOM on the forward link ends in
                // ':FORWARD:SETUP:TABLE:CHANNEL INIT,PILOT,9600,-7,RAND'.
                cmd = string.Format("{0}:TABLE:CHANNEL INIT,PILOT,9600,{1},", pathToUse, relativePower);
                // Alternating_0_1s maps to '0', Alternating_1_0s to '1' and RANDOM to 'RAND'. The
                // same mapping is repeated in each channel method.
                switch (txData)
                {
                    case TxData.Alternating_0_1s:
                        cmd += "0";
                        break;
                    case TxData.Alternating_1_0s:
                        cmd += "1";
                        break;
                    case TxData.RANDOM:
                        cmd += "RAND";
                        break;
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_SetupPilot Failed: " + ex.Message);
            }
        }

        public void CDMA2K_SetupDCCh(int dataRate, double relativePower, TxData txData)
        {
            String cmd;
            try
            {
                cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(cmd);
                string rsp = ReadString();

                string pathToUse = ":SOURCE:RADIO:CDMA2000:ARB:LINK:";
                if (rsp.Contains("FORW"))
                    pathToUse += "FORW:";
                else
                    pathToUse += "REV:";

                // Appends a DCONTROL row. dataRate 9600 and power -10 on the forward link give
                // ':SOURCE:RADIO:CDMA2000:ARB:LINK:FORW:SET:TABL:CHAN APP,DCONTROL,9600,-10,'
                // followed by the pattern code.
                cmd = string.Format("{0}SET:TABL:CHAN APP,DCONTROL,{1},{2},", pathToUse,
                    dataRate, relativePower);
                switch (txData)
                {
                    case TxData.Alternating_0_1s:
                        cmd += "0";
                        break;
                    case TxData.Alternating_1_0s:
                        cmd += "1";
                        break;
                    case TxData.RANDOM:
                        cmd += "RAND";
                        break;
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_SetupDCCh Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as CDMA2K_SetupDCCh, but the appended row is of kind TRAFFIC and goes after
        /// the rows already in the table started by CDMA2K_SetupPilot.
        /// </summary>
        public void CDMA2K_SetupFCh(int dataRate, double relativePower, TxData txData)
        {
            String cmd;
            try
            {

                cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(cmd);
                string rsp = ReadString();

                string pathToUse = ":SOURCE:RADIO:CDMA2000:ARB:LINK:";
                if (rsp.Contains("FORW"))
                    pathToUse += "FORW:";
                else
                    pathToUse += "REV:";


                cmd = string.Format("{0}SET:TABL:CHAN APP,TRAFFIC,{1},{2},", pathToUse,
                    dataRate, relativePower);
                switch (txData)
                {
                    case TxData.Alternating_0_1s:
                        cmd += "0";
                        break;
                    case TxData.Alternating_1_0s:
                        cmd += "1";
                        break;
                    case TxData.RANDOM:
                        cmd += "RAND";
                        break;
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_SetupFCh Failed: " + ex.Message);
            }
        }

        public void CDMA2K_SetupSCh(int dataRate, double relativePower, TxData txData,
            int s1OrS2)
        {
            String cmd;
            try
            {

                cmd = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
                WriteString(cmd);
                string rsp = ReadString();

                string pathToUse = ":SOURCE:RADIO:CDMA2000:ARB:LINK:";
                if (rsp.Contains("FORW"))
                    pathToUse += "FORW:";
                else
                    pathToUse += "REV:";

                pathToUse += "SET:TABL:CHAN APP,";
                // s1OrS2 picks the row kind: 1 gives S1TRAFFIC and 2 gives S2TRAFFIC.
                switch (s1OrS2)
                {

                    case 1:
                        pathToUse += "S1TRAFFIC,";
                        break;
                    case 2:
                        pathToUse += "S2TRAFFIC,";
                        break;
                }

                // With s1OrS2 2, rate 19200 and power -12 on the reverse link, this builds
                // '...:LINK:REV:SET:TABL:CHAN APP,S2TRAFFIC,19200,-12,' and then the pattern code.
                cmd = string.Format("{0}{1},{2},", pathToUse, dataRate, relativePower);
                switch (txData)
                {
                    case TxData.Alternating_0_1s:
                        cmd += "0";
                        break;
                    case TxData.Alternating_1_0s:
                        cmd += "1";
                        break;
                    case TxData.RANDOM:
                        cmd += "RAND";
                        break;
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_SetupSCh Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes only the CDMA2000 ARB state command. The modulation and RF output switches are
        /// left as they are.
        /// </summary>
        public void CDMA2K_StateOnOff(bool onOff)
        {
            String cmd;
            try
            {
                cmd = ":SOURCE:RADIO:CDMA2000:ARB:STATE";
                if (onOff)
                    cmd += " ON";
                else
                    cmd += " OFF";

                WriteString(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception("CDMA2K_StateOnOff Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// The option-list reply is searched for the text '101' anywhere in it. No error-queue
        /// check follows.
        /// </summary>
        public bool IsCDMA2KOptionAvailable()
        {
            String cmd;
            try
            {
                cmd = ":DIAG:INFO:OPT?";
                WriteString(cmd);
                string rsp = ReadString();
                if (rsp.Contains("101"))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("IsCDMA2KOptionAvailable Failed: " + ex.Message);
            }

        }

        #endregion

        #region ISignalGenerator_arb

        /// <summary>
        /// The unit goes out as a separate word after a space, unlike SetFrequency which joins
        /// them. 100 with MHz gives 'SOURCE:RADIO:ARB:CLOCK:SRATE 100.000 MHz'.
        /// </summary>
        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The value is sent with the unit suffix given by freqUnit.
                string unit;
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        unit = "Hz";
                        break;
                    case SGFrequencyUnits.KHz:
                        unit = "kHz";
                        break;
                    case SGFrequencyUnits.MHz:
                        unit = "MHz";
                        break;
                    case SGFrequencyUnits.GHz:
                        unit = "GHz";
                        break;
                    default:
                        throw new Exception("SetSampleRate Failed: unknown freq units");
                }
                string command = string.Format("SOURCE:RADIO:ARB:CLOCK:SRATE {0:0.000} {1}",
                    sampleRate, unit);
                WriteString(command);

                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SetSampleRate";
                throw ex;
            }
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            double sampleRate;
            string command;


            try
            {
                command = string.Format(":SOURCE:RADIO:ARB:CLOCK:SRATE?");
                WriteString(command);
                string strrsp = ReadString();
                sampleRate = Convert.ToDouble(strrsp);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        break;
                    case SGFrequencyUnits.KHz:
                        sampleRate /= 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        sampleRate /= 1000000;
                        break;
                    case SGFrequencyUnits.GHz:
                        sampleRate /= 1000000000;
                        break;
                    default:
                        throw new Exception("GetSampleRate Failed: Unknown unit type requested");
                }

                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C GetSampleRate";
                throw ex;
            }
            return sampleRate;
        }

        /// <summary>
        /// Lists the named memory catalog and runs a plain substring test for the upper-cased name.
        /// 'wave1' counts as found whenever the catalog text contains 'WAVE1' anywhere, including
        /// inside a longer entry.
        /// </summary>
        public bool IsFileLoaded(string filename, string fileSystem)
        {
            try
            {
                // The catalog path is the file-system name followed by a colon, for example
                // 'MMEM:CAT? "WFM1:"'.
                string command = string.Format("MMEM:CAT? \"{0}:\"", fileSystem);
                WriteString(command);
                string rsp = ReadString();
                bool status = rsp.Contains(filename.ToUpper());
                CheckError();
                return status;
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C IsFileLoaded";
                throw ex;
            }
        }

        /// <summary>
        /// The name must appear in both the ARBI and the ARBQ catalogs for true. Unlike the
        /// two-argument overload, the name is matched with its case unchanged.
        /// </summary>
        public bool IsFileLoaded(string filename)
        {
            try
            {
                string command = string.Format("MMEM:CAT? \"ARBI\"");
                WriteString(command);
                string rsp = ReadString();
                bool retVal = (rsp.Contains(filename));

                command = string.Format("MMEM:CAT? \"ARBQ\"");
                WriteString(command);
                rsp = ReadString();
                retVal = retVal && rsp.Contains(filename);

                CheckError();
                return retVal;
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C IsFileLoaded";
                throw ex;
            }
        }


        /// <summary>
        /// Ensures the waveform is in volatile WFM1 memory. If it is already there, only the error
        /// check runs. Otherwise it must be in NVWFM, from which it is copied; if it is in neither,
        /// the method throws. The ARB player is turned off before the copy and not turned back on,
        /// so SelectWaveformFromMemory and then SetARBOn are needed afterwards.
        /// </summary>
        public void LoadWaveformToMemory(string fileName)
        {
            try
            {
                string command;
                int timeout = 180000;
                int timeElapsed = 0;
                bool fileloaded;


                fileloaded = IsFileLoaded(fileName, "WFM1");
                if (!fileloaded)
                {
                    fileloaded = IsFileLoaded(fileName, "NVWFM");
                    if (fileloaded)
                    {
                        SetARBOn(false);
                        // WFM1 is cleared only on the copy path, never when the file is already
                        // loaded.
                        WriteString(":MMEM:DELETE:WFM1");

                        command = string.Format(":MMEMORY:COPY \"{0}@NVWFM\", \"{0}@WFM1\"", fileName);
                        WriteString(command);
                        fileloaded = false;

                        // Polls the catalog every 20 s. Checks happen at 0, 20, ... 160 s, nine in
                        // all. The sleep after the last check brings timeElapsed to 180000 and
                        // ends the loop, so a copy not visible by the 160 s check fails.
                        while ((timeElapsed < timeout) && (!fileloaded))
                        {
                            fileloaded = IsFileLoaded(fileName, "WFM1");

                            if (fileloaded) break;

                            Thread.Sleep(20000);
                            timeElapsed += 20000;
                        }

                        if (!fileloaded) throw new Exception("The file could not load");

                        // Clears the status registers after a successful copy, before the final
                        // CheckError.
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
                ex.Source = ex.Source + " HPE4438C LoadWaveformToMemory";
                throw ex;
            }
        }


        /// <summary>
        /// Precondition: the file must already be in WFM1, normally placed there by
        /// LoadWaveformToMemory. The selection path is 'WFM1:' followed by the name.
        /// </summary>
        public void SelectWaveformFromMemory(string fileName)
        {
            try
            {

                string command;

                bool fileexists = IsFileLoaded(fileName, "WFM1");
                if (fileexists)
                {
                    command = string.Format(":SOURCE:RADIO:ARB:WAVEFORM \"WFM1:{0}\"", fileName);
                    WriteString(command);
                }
                else
                {
                    throw new Exception("The file is not present in the volatile memory");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SelectWaveformFromMemory";
                throw ex;
            }
        }


        public void SetWaveformScaling(double _scaleFactor)
        {
            try
            {

                // The factor is formatted with the machine's current culture and sent without a
                // range check.
                string command = string.Format(":RADio:ARB:RSCaling {0}", _scaleFactor);
                WriteString(command);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SetWaveformScaling";
                throw ex;
            }
        }
        public void StartArb(string flashName, bool inNV)
        {
            try
            {

                string command;
                if (inNV)
                {
                    command = string.Format("MMEM:COPY \"NVARBI:{0}\",\"ARBI:{1}\";", flashName, flashName);
                    WriteString(command);
                    command = string.Format("MMEM:COPY \"NVARBQ:{0}\",\"ARBQ:{1}\";", flashName, flashName);
                    WriteString(command);
                }
                command = string.Format("SOURCE:RADIO:ARB:WAVEFORM \"SEQ:{0}\"", flashName);
                WriteString(command);
                WriteString(":SOURCE:RADIO:ARB:STATE ON;");
                WriteString(":OUTP:MOD ON;");
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C StartArb";
                throw ex;
            }
        }

        /// <summary>
        /// Turns ARB, modulation and RF output off, in that order. After this call,
        /// EnableRFOutput(true) is needed for the RF output to be on again.
        /// </summary>
        public void StopArb()
        {
            try
            {

                WriteString(":RAD:ARB OFF;");
                WriteString(":OUTP:MOD OFF;");
                WriteString(":OUTP OFF;");
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C StopArb";
                throw ex;
            }
        }

        /// <summary>
        /// In both directions the ARB state is written before the modulation switch.
        /// </summary>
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
                WriteString(cmd1);
                WriteString(cmd2);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C SetARBOn";
                throw ex;
            }
        }

        public void EnableHighCrestMode(bool enable)
        {
            try
            {
                // Maps the flag to ON or OFF, and CheckError reports anything the instrument
                // rejected.
                string command = string.Format(":SOUR:RAD:ARB:HCR {0}", enable ? "ON" : "OFF");
                WriteString(command);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = ex.Source + " HPE4438C EnableHighCrestMode";
                throw ex;
            }
        }

        #endregion

        #region ISignalGenerator_DMOD

        /// <summary>
        /// Builds a multicarrier table in which every row uses the same DMOD file, spaced
        /// freqSpacing MHz apart and centred on zero offset. The start offset is
        /// -freqSpacing*(n-1)/2, so 4 carriers at 5 MHz get -7.5, -2.5, 2.5 and 7.5 MHz, and a
        /// single carrier sits at 0.
        /// </summary>
        public void DMOD_SetupCustomMultiCarrier(string carrierFileName, int numCarriers,
            double freqSpacing, bool fixedPhase)
        {
            try
            {
                WriteString(":SOUR:RAD:DMOD:ARB:SET MCAR");
                if (numCarriers < 1 || numCarriers > 100)
                    throw new ArgumentOutOfRangeException("CarrierNum", numCarriers, "Valid range [1,100]");

                string cmd;
                double freqOffset = -freqSpacing * (numCarriers - 1) / 2;
                for (int i = 0; i < numCarriers; i++)
                {
                    // The first row uses INIT to start a new table and each later row uses APP to
                    // append, so the table ends up with exactly numCarriers rows.
                    if( i == 0 )
                    {
                        // freqOffset is inserted with the default number format and 'MHz' joined
                        // directly to it.
                        cmd = string.Format(":RAD:DMOD:ARB:SET:MCAR:TABL INIT,\"{0}@DMOD\",{1}MHz,0", carrierFileName, freqOffset);
                    }
                    else
                    {
                        cmd = string.Format(":RAD:DMOD:ARB:SET:MCAR:TABL APP,\"{0}@DMOD\",{1}MHz,0", carrierFileName, freqOffset);
                    }
                    WriteString(cmd);
                    freqOffset += freqSpacing;
                }

                Thread.Sleep(200);

                // The FIX or RAND phase mode is written once, after all rows have been sent.
                cmd = string.Format(":RAD:DMOD:ARB:SET:MCAR:PHAS {0}", fixedPhase ? "FIX" : "RAND");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                // The DMOD methods prepend the tag to Source, whereas the common and ARB methods
                // append it.
                ex.Source = "HPE4438C:DMOD_SetupCustomMultiCarrier " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Lets the instrument build the table from a built-in carrier type: the enum name, count
        /// and spacing go in one command. The 'f' format gives two decimals, so 3 carriers at 5 MHz
        /// send ':RAD:DMOD:ARB:SET:MCAR &lt;type&gt;,3,5.00 MHz'.
        /// </summary>
        public void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers,
            double freqSpacing, bool fixedPhase)
        {
            try
            {
                WriteString(":SOUR:RAD:DMOD:ARB:SET MCAR");
                string command = string.Format(":RAD:DMOD:ARB:SET:MCAR {0},",
                                               type.ToString());
                if (numCarriers < 1 || numCarriers > 100)
                    throw new ArgumentOutOfRangeException("CarrierNum", numCarriers,
                        "Valid range is [1,100]");

                command += string.Format("{0},{1:f} MHz", numCarriers, freqSpacing);

                WriteString(command);

                Thread.Sleep(100);

                command = string.Format(":RAD:DMOD:ARB:SET:MCAR:PHAS {0}",
                                        fixedPhase ? "FIX" : "RAND");
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetupMultiCarrier " + ex.Source;
                throw ex;
            }

        }


        /// <summary>
        /// Waits on *OPC after the state change. The same wait follows in DMOD_SaveDMODSetupToFile,
        /// DMOD_SetDModFilter, DMOD_SetDModFilterAlpha, DMOD_SetDModFormatType and
        /// DMOD_SetSymbolRate. The other DMOD writes return right after sending, and no DMOD method
        /// reads the error queue.
        /// </summary>
        public void DMOD_EnableARB(bool onOff)
        {
            try
            {

                string cmd = string.Format(":RAD:DMOD:ARB:STAT {0}",
                                           onOff ? "ON" : "OFF");
                WriteString(cmd);
                WriteString("*OPC");
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_EnableARB " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetCustomData(DModDataType type, string filename, int fix4Pattern)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetFSKDeviation(double deviation,
                                         SGFrequencyUnits units)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetMSKDeviation(double degrees)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_EnableIQModAttenAuto(bool onOff)
        {
            try
            {
                // Maps the flag to ON or OFF for automatic I/Q modulator attenuation.
                string cmd = String.Format(":RAD:DMOD:ARB:IQ:MOD:ATT:AUTO {0}",
                                           onOff ? "ON" : "OFF");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_EnableIQModAttenAuto " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_EnableIQModFilterAuto(bool onOff)
        {
            try
            {
                // Maps the flag to ON or OFF for automatic I/Q modulator filter selection.
                string cmd = String.Format(":RAD:DMOD:ARB:IQ:MOD:FILT:AUTO {0}",
                                           onOff ? "ON" : "OFF");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_EnableIQModFilterAuto " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_EnalbeIQExternalFilterAuto(bool onOff)
        {
            try
            {
                // Maps the flag to ON or OFF for automatic I/Q external filter selection.
                string cmd = String.Format(":RAD:DMOD:ARB:IQ:EXT:FILT:AUTO {0}",
                                           onOff ? "ON" : "OFF");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_EnalbeIQExternalFilterAuto " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SaveDMODSetupToFile(string fileName)
        {
            try
            {
                // The name is quoted and sent as given, and the store is waited on through *OPC.
                string cmd = string.Format(":RAD:DMOD:ARB:SET:STOR \"{0}\"", fileName);
                WriteString(cmd);
                WriteString("*OPC");
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SaveDMODSetupToFile " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetContTriggerType(DMODContTriggerType type)
        {
            try
            {
                // The enum member name is sent verbatim as the command parameter, so member names
                // must match the instrument keywords. This holds for every ToString-based command
                // in this class.
                string cmd = String.Format(":RAD:DMOD:ARB:TRIG:TYPE:CONT:TYPE {0}", type.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetContTriggerType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Upper-cases the name, then looks it up in the DMOD catalog by substring. An absent file
        /// throws 'File name not found' before the selection is sent, and the selection uses the
        /// upper-cased name.
        /// </summary>
        public void DMOD_SetCustomDMODFormat(string fileName)
        {
            try
            {
                fileName = fileName.ToUpper();
                string cmd = ":MEM:CAT:DMOD?";
                WriteString(cmd);
                string rsp = ReadString();
                if (!rsp.Contains(fileName))
                    throw new Exception("File name not found");

                cmd = String.Format(":RAD:DMOD:ARB:SET \"{0}\"", fileName);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetCustomDMODFormat " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName)
        {
            try
            {
                string cmd;
                // UserFIR sends the quoted file name as the filter. Any other value sends its enum
                // name unquoted and ignores userFIRFileName.
                if (filter == DModFilterTypeOption.UserFIR)
                {
                    cmd = String.Format(":RAD:DMOD:ARB:FILT \"{0}\"", userFIRFileName);
                }
                else
                {

                    cmd = String.Format(":RAD:DMOD:ARB:FILT {0}", filter.ToString());
                }
                WriteString(cmd);
                WriteString("*OPC");
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetDModFilter " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetDModFilterAlpha(double alpha)
        {
            try
            {
                // "*OPC" is written after the command, so the operation-complete bit is set
                // only once the command has finished.
                if (alpha < 0 || alpha > 1.0)
                    throw new ArgumentOutOfRangeException("Valid alpha range [0.000, 1.000]");

                string cmd = String.Format(":RAD:DMOD:ARB:FILT:ALPH {0}", alpha);
                WriteString(cmd);
                WriteString("*OPC");

                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetDModFilterAlpha " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetDModFormatType(SGDMODMCarrierType type)
        {
            try
            {
                string cmd = string.Format(":RAD:DMOD:ARB:SET {0}", type.ToString());

                WriteString(cmd);
                WriteString("*OPC");
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetDModFormatType " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetExtTriggerDelay(bool onOff, double delay)
        {
            try
            {
                // The state command goes out first. The delay is range-checked and sent only when
                // enabling, and is ignored when disabling. Accepted values run from 1e-8 to 40
                // inclusive and are sent in the default number format.
                string cmd = String.Format(":RAD:DMOD:ARB:TRIG:EXT:DEL:STAT {0}",
                                           onOff ? "ON" : "OFF");
                WriteString(cmd);
                if (onOff)
                {
                    if (delay < 1E-8 || delay > 40)
                        throw new ArgumentOutOfRangeException("Valid delay range {1e-8, 4e1)");

                    cmd = String.Format(":RAD:DMOD:ARB:TRIG:EXT:DEL {0}", delay);
                    WriteString(cmd);
                }
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetExtTriggerDelay " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope)
        {
            try
            {
                string cmd = String.Format(":RAD:DMOD:ARB:TRIG:EXT:SLOP {0}",
                                           slope.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetExtTriggerSlope " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetExtTriggerSource(DMODExtTriggerSource source)
        {
            try
            {
                string cmd = String.Format(":RAD:DMOD:ARB:TRIG:EXT {0}", source.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetExtTriggerSource " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetGateTriggerPolarity(DMODGateTriggerPolarity type)
        {
            try
            {
                string cmd = String.Format(":RAD:DMOD:ARB:TRIG:TYPE:GATE:ACT {0}",
                                           type.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetGateTriggerPolarity " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetIQExternalFilter(DMODIQExtFilterTypeOption filter)
        {
            try
            {
                string cmd;
                // Maps the two known options to the literal values 40e6 and THR. Any other value
                // throws InvalidDataException, the reason System.IO is imported; the throw is
                // inside the try, so it gets the method tag like any other failure.
                switch (filter)
                {
                    case DMODIQExtFilterTypeOption.Filter40e6:
                        cmd = string.Format(":RAD:DMOD:ARB:IQ:EXT:FILT 40e6");
                        break;
                    case DMODIQExtFilterTypeOption.THRough:
                        cmd = string.Format(":RAD:DMOD:ARB:IQ:EXT:FILT THR");
                        break;
                    default:
                        throw new InvalidDataException("Unknown filter type");
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetIQExternalFilter " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetIQModFilter(DMODIQModFilterTypeOption filter)
        {
            try
            {
                string cmd;
                // Filter2e6 maps to the value 2.1e6, Filter40e6 to 40e6 and THRough to THR. Any
                // other value throws.
                switch (filter)
                {
                    case DMODIQModFilterTypeOption.Filter2e6:
                        cmd = string.Format(":RAD:DMOD:ARB:IQ:MOD:FILT 2.1e6");
                        break;
                    case DMODIQModFilterTypeOption.Filter40e6:
                        cmd = string.Format(":RAD:DMOD:ARB:IQ:MOD:FILT 40e6");
                        break;
                    case DMODIQModFilterTypeOption.THRough:
                        cmd = string.Format(":RAD:DMOD:ARB:IQ:MOD:FILT THR");
                        break;
                    default:
                        throw new InvalidDataException("Unknown filter type");
                }
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetIQModFilter " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetModulationType(DModModulationTypeOption type)
        {
            try
            {
                string cmd = string.Format(":RAD:DMOD:ARB:MOD:TYPE {0}",
                                           type.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetModulationType " + ex.Source;
                throw ex;
            }

        }

        public void DMOD_SetSymbolRate(double rateMsps)
        {
            try
            {
                // rateMsps is in Msps: the lower bound 1e-6 is 1 sps and the upper bound is 50
                // Msps. 3.84 sends ':RAD:DMOD:ARB:SRAT 3.84Msps'.
                if (rateMsps < 1e-6 || rateMsps > 50)
                    throw new ArgumentOutOfRangeException(
                        "Min is 1sps, max is at most 50Msps based on modulation type");

                string cmd = string.Format(":RAD:DMOD:ARB:SRAT {0}Msps", rateMsps);
                WriteString(cmd);
                WriteString("*OPC");
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetSymbolRate " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetSampleClockRate(double rateMHz)
        {
            try
            {
                // The accepted range is 1e-6 to 100 MHz, that is 1 Hz to 1e8 Hz. Unlike the symbol
                // rate, no *OPC wait follows.
                if (rateMHz < 1e-6 || rateMHz > 1e2)
                    throw new ArgumentOutOfRangeException("Valid sample clock rate [1, 1e8]");

                string cmd = string.Format(":RAD:DMOD:ARB:SCL:RATE {0}MHz", rateMHz);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetSampleClockRate " + ex.Source;
                throw ex;
            }
        }


        public void DMOD_SetTriggerSource(DMODTriggerSource source)
        {
            try
            {
                // Sends the trigger-source enum name verbatim.
                string cmd = string.Format(":RAD:DMOD:ARB:TRIG {0}",
                                           source.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetTriggerSource " + ex.Source;
                throw ex;
            }
        }

        public void DMOD_SetTriggerType(DMODTriggerType type)
        {
            try
            {
                // Sends the trigger-type enum name verbatim.
                string cmd = string.Format(":RAD:DMOD:ARB:TRIG:TYPE {0}",
                                           type.ToString());
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C:DMOD_SetTriggerType " + ex.Source;
                throw ex;
            }
        }
        #endregion
        #endregion ISignalGenerator
        #region Private methods

        /// <summary>
        /// Polls the Event Status Register until bit 0 (operation complete) is set. The callers
        /// send "*OPC" after their command so that this bit gets set when the command finishes.
        /// </summary>
        private void WaitForCommandComplete(int timeOutMs)
        {
            // Wait for  Command complete
            byte status = GetESR();
            // Counts loop passes, not milliseconds. Each pass makes a GetESR query and a Sleep(1)
            // that can last longer than 1 ms, so a limit of 15000 means at least 15 s.
            int timeout = 0;
            // The post-increment compares before counting, so at most timeOutMs passes run. A
            // first status of 0x21 masks to 1, and no pass runs at all.
            while (((status & 0x01) == 0x00) && (timeout++ < timeOutMs))
            {
                status = GetESR();
                System.Threading.Thread.Sleep(1);		// Wait some time before retry
            }
            if ((status & 0x01) == 0x00)				// Timeout if command not complete
            {
                throw new Exception("Command not completed.");
            }
        }


        #endregion

        #region ISignalGenerator_WCDMA

        /// <summary>
        /// Uses QueryString, so the error queue is drained before the query and checked after it.
        /// The reply is searched for '400' anywhere in the text.
        /// </summary>
        public bool IsWCDMAOptionAvailable()
        {
            try
            {
                string rsp = QueryString(":DIAG:INFO:OPT?");
                return rsp.Contains("400");
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C IsWCDMAOptionAvailable " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_DLEnableMultiCarrier(bool onOff)
        {
            try
            {
                // On selects the MCAR setup and off selects the DPCH1 setup. No separate
                // multicarrier switch is sent.
                if (onOff)
                    WriteCommand(":RAD:WCDM:TGPP:ARB:LINK:DOWN:SET MCAR");
                else
                    WriteCommand(":RAD:WCDM:TGPP:ARB:LINK:DOWN:SET DPCH1");
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_DLEnableMultiCarrier " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_DLSetOptACP(WCDMAOptACPOption option)
        {
            try
            {
                WriteCommand(":RAD:WCDM:TGPP:ARB:LINK:DOWN:OACP " +
                    option.ToString());
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_DLSetOptACP " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_DLSetupChannel(WCDMADLChannelOption channel,
            string customFileName)
        {
            try
            {
                string cmd = ":RAD:WCDM:TGPP:ARB:LINK:DOWN:SET ";
                // Custom requires a non-empty file name, which is appended unquoted after SET. Any
                // other option sends its enum name.
                if (channel == WCDMADLChannelOption.Custom)
                {
                    if (customFileName == null || customFileName.Length == 0)
                    {
                        throw new ArgumentNullException("Null custom file name.");
                    }
                    cmd += customFileName;
                }
                else
                {
                    cmd += channel.ToString();
                }
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_DLSetupChannel " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_DLSetupMultiCarrier(WCDMADLMultiCarrierOption setup,
            string customFileName)
        {
            try
            {
                string cmd = ":RAD:WCDM:TGPP:ARB:LINK:DOWN:SET ";
                // Same rule as WCDMA_DLSetupChannel: Custom needs a non-empty name appended
                // unquoted, and any other option sends its enum name.
                if (setup == WCDMADLMultiCarrierOption.Custom)
                {
                    if (customFileName == null || customFileName.Length == 0)
                    {
                        throw new ArgumentNullException("Null custom file name.");
                    }
                    cmd += customFileName;
                }
                else
                {
                    cmd += setup.ToString();
                }
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_DLSetupMultiCarrier " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_SetLinkType(WCDMALinkType linkType)
        {
            try
            {
                // Sends the link-type enum name verbatim through WriteCommand.
                string cmd = ":RAD:WCDM:TGPP:ARB:LINK " + linkType.ToString();
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_SetLinkType " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_StateOnOff(bool onOff)
        {
            try
            {
                string cmd = ":RAD:WCDM:TGPP:ARB " + (onOff ? "ON" : "OFF");
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_StateOnOff " + ex.Source;
                throw ex;
            }
        }


        public void WCDMA_ULSetOptACP(WCDMAOptACPOption option)
        {
            try
            {
                string cmd = ":RAD:WCDM:TGPP:ARB:LINK:UP:OACP " +
                         option.ToString();
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_ULSetOptACP " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_ULSetScrambleCode(int code)
        {
            try
            {
                // 0xFFFFFFF is 28 set bits, 268435455. The lower bound rejects negative codes.
                if (code < 0 || code > 0xFFFFFFF)
                {
                    throw new ArgumentOutOfRangeException("Invalid code. Valid range" +
                        "[0x0, 0xFFFFFFF]");
                }
                // Formats in lower-case hex with the #H prefix, so 255 sends
                // ':RAD:WCDM:TGPP:ARB:LINK:UP:SCRAMBLE #Hff'.
                string cmd = String.Format(":RAD:WCDM:TGPP:ARB:LINK:UP:SCRAMBLE #H{0:x}",
                    code);
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_ULSetScrambleCode " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_ULSetupChannel(WCDMAULChannelOption channel,
            string customFileName)
        {
            try
            {
                string cmd = ":RAD:WCDM:TGPP:ARB:LINK:UP:SET ";
                if (channel == WCDMAULChannelOption.Custom)
                {
                    if (customFileName == null || customFileName.Length == 0)
                    {
                        throw new ArgumentNullException("Null custom file name.");
                    }
                    cmd += customFileName;
                }
                else
                {
                    cmd += channel.ToString();
                }
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_ULSetupChannel " + ex.Source;
                throw ex;
            }
        }

        public void WCDMA_SetARBSampleClockRateMHz(double rate)
        {
            try
            {
                if (rate < 1e-6 || rate > 1e2)
                {
                    throw new ArgumentOutOfRangeException("Invalid rate. Valid range" +
                        "[1Hz, 1e8Hz]");
                }
                // Converts MHz to Hz and rounds to a whole number. 7.68 sends
                // ':RAD:WCDM:TGPP:ARB:SCL:RATE 7680000', and the lower bound 1e-6 sends 1.
                string cmd = String.Format(":RAD:WCDM:TGPP:ARB:SCL:RATE {0:0}",
                    rate * 1e6);
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C WCDMA_SetARBSampleClockRate " + ex.Source;
                throw ex;
            }
        }

        #region Private Helper Functions
        /// <summary>
        /// Clears the error queue before writing, so the CheckError afterwards reports only errors
        /// raised by this command. The WCDMA and ALC methods send their commands through here.
        /// </summary>
        private void WriteCommand(string cmd)
        {
            ClearError();
            WriteString(cmd);
            CheckError();
        }

        /// <summary>
        /// Same clear-write-check sequence for queries. The reply is read before the error queue is
        /// queried, so the answer and the error replies do not mix.
        /// </summary>
        private string QueryString(string cmd)
        {
            ClearError();
            WriteString(cmd);
            string rsp = ReadString();
            CheckError();
            return rsp;
        }

        /// <summary>
        /// Reads and discards error entries until a reply contains 'No error', leaving the queue
        /// empty for the command that follows.
        /// </summary>
        private void ClearError()
        {
            string error;
            do
            {
                WriteString(":SYST:ERR?");
                error = ReadString();
            }
            while (!error.Contains("No error"));
        }

        /// <summary>
        /// Reads error entries, stopping at a reply containing 'No error'. Any other reply raises
        /// an exception whose message starts 'Instrument error:' followed by that reply. The count
        /// of 64 bounds the number of reads.
        /// </summary>
        private void CheckError()
        {
            string error = "";
            for (int ctr = 0; ctr < 64; ctr++)
            {
                WriteString(":SYST:ERR?");
                string newError = ReadString();
                if (newError.Contains("No error"))
                    break;
                else
                    error += newError + "\n";
                if (error != "")
                    throw new Exception("Instrument error:\n" + error);
            }
        }
        #endregion
        #endregion

        #region ISignalGenerator_ALC

        public void EnableALC(bool onOff)
        {
            try
            {
                // Maps the flag to ON or OFF for the ALC loop, sent through WriteCommand.
                string cmd = string.Format(":POW:ALC {0}", onOff ? "ON" : "OFF");
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C EnableALC " + ex.Source;
                throw ex;
            }
        }

        public void EnableALCSearchSpan(bool onOff)
        {
            try
            {
                // Maps the flag to ON or OFF for the search span, sent through WriteCommand.
                string cmd = string.Format(":POW:ALC:SEAR:SPAN {0}", onOff ? "ON" : "OFF");
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C EnableALCSearchSpan " + ex.Source;
                throw ex;
            }
        }

        public void SetALCBandwidth(ALCBWOption bandwidth)
        {
            try
            {
                // Auto only switches automatic bandwidth on. Any other value first switches it
                // off, then sends the enum name with 'BW_' removed as the bandwidth, so a member
                // named BW_x sends ':POW:ALC:BAND x'.
                if (bandwidth == ALCBWOption.Auto)
                {
                    WriteCommand(":POW:ALC:BAND:AUTO ON");
                }
                else
                {
                    WriteCommand(":POW:ALC:BAND:AUTO OFF");
                    String bw = bandwidth.ToString();
                    bw = bw.Replace("BW_", "");
                    bw = ":POW:ALC:BAND " + bw;
                    WriteCommand(bw);
                }
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCBandwidth " + ex.Source;
                throw ex;
            }
        }

        public void SetALCLevel(double level)
        {
            try
            {
                // The range is inclusive, -20 to 20. 2.5 sends ':POW:ALC:LEV 2.5dB'.
                if (level > 20 || level < -20)
                    throw new ArgumentOutOfRangeException("Valid ALC level range [-20, 20]");
                string cmd = string.Format(":POW:ALC:LEV {0}dB", level);
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCLevel " + ex.Source;
                throw ex;
            }
        }

        public void SetALCPowerSearchMode(ALCPwrSearchOption pwrSearch)
        {
            try
            {
                // Sends the power-search enum name verbatim.
                string cmd = string.Format(":POW:ALC:SEAR {0}", pwrSearch.ToString());
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCPowerSearchMode " + ex.Source;
                throw ex;
            }
        }

        public void SetALCSearchReference(ALCPwrSearchRefOption searchRef)
        {
            try
            {
                // Sends the search-reference enum name verbatim.
                string cmd = string.Format(":POW:ALC:SEAR:REF {0}", searchRef.ToString());
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCSearchReference " + ex.Source;
                throw ex;
            }
        }

        public void SetALCSearchSpanStartMHz(double startFreq)
        {
            try
            {
                // The value is in MHz, so 1800 sends ':POW:ALC:SEAR:SPAN:START 1800MHZ'. No order
                // against the stop frequency is checked.
                string cmd = string.Format(":POW:ALC:SEAR:SPAN:START {0}MHZ", startFreq);
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCSearchSpanStartMHz " + ex.Source;
                throw ex;
            }
        }

        public void SetALCSearchSpanStopMHz(double stopFreq)
        {
            try
            {
                // The value is in MHz, so 2200 sends ':POW:ALC:SEAR:SPAN:STOP 2200MHZ'.
                string cmd = string.Format(":POW:ALC:SEAR:SPAN:STOP {0}MHZ", stopFreq);
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCSearchSpanStopMHz " + ex.Source;
                throw ex;
            }
        }

        public void SetALCSearchSpanType(ALCSearchSpanTypeOption type)
        {
            try
            {
                // Sends the span-type enum name verbatim.
                string cmd = string.Format(":POW:ALC:SEAR:SPAN:TYPE {0}", type.ToString());
                WriteCommand(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4438C SetALCSearchSpanType " + ex.Source;
                throw ex;
            }
        }
        #endregion //ISignalGenerator_ALC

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

        /// <summary>
        /// Explicit interface member: callers reach it only through an ISignalGenerator reference,
        /// and it forwards to the base class Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }
}
