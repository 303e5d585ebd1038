/*
 * Drives the MT8820 call box as a signal generator by sending its text commands through the
 * inherited WriteString and Read* calls and parsing the replies. Frequency and level setters check
 * their input against fixed limits before sending anything. Modulation, connector and
 * loss-correction methods first query the active radio standard or output port, then choose which
 * command set applies. Most of them clear the status with *CLS before their commands and read the
 * status byte afterwards, so the error they report comes from the commands just sent. Each public
 * method tags the exception Source with its own name and rethrows.
 */
using System;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.Instrument;
using System.Collections.Generic;
using System.Threading;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_AnritsuMT8820 : IEEE488Instrument, ISignalGenerator_CallBox, ISignalGenerator
    {
        /// <summary>
        /// Prefix put in front of exception Source by every catch block, so a caller can see which
        /// driver and method failed.
        /// </summary>
        private const string Header = "SG_AnritsuMT8820: ";

        /// <summary>
        /// Lower limit in hertz; SetFrequency divides it by 1E6 to compare against a value already
        /// converted to MHz.
        /// </summary>
        public double MinFreqRange
        {
            get
            {
                return 30E6;
            }
        }

        /// <summary>
        /// Upper limit in hertz (2.7 GHz), used the same way as MinFreqRange.
        /// </summary>
        public double MaxFreqRange
        {
            get
            {
                return 2.7E9;
            }
        }

        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Normalises the input to MHz because the command is sent with an MHZ suffix; MHz
                // input needs no case. Example: 1.9 GHz becomes 1900, 900000 kHz becomes 900,
                // 2.1E9 Hz becomes 2100.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.GHz:
                        freq *= 1000.0;
                        break;
                    case SGFrequencyUnits.Hz:
                        freq /= 1E6;
                        break;
                    case SGFrequencyUnits.KHz:
                        freq /= 1000.0;
                        break;
                }

                // The check runs after conversion, so the accepted range is 30 to 2700 MHz
                // whatever unit was given. Example: 2.8 GHz becomes 2800 and is rejected before
                // anything is written.
                if (freq < MinFreqRange / 1E6 || freq > MaxFreqRange / 1E6)
                {
                    throw new ArgumentOutOfRangeException("Freq is out of range.");
                }

                // Invariant culture keeps the decimal point as '.', e.g. 1842.5 goes out as
                // "RXFREQ 1842.5MHZ" on any machine locale.
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "RXFREQ {0}MHZ", freq);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                // The same exception object is rethrown with the method name added to Source; its
                // type is kept, so callers can still catch ArgumentOutOfRangeException.
                ex.Source = Header + " SetFrequency " + ex.Source;
                throw (ex);
            }
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                // The reply is read as hertz: the Hz case returns it unchanged and the other cases
                // divide by powers of ten, e.g. 1900000000 read back as MHz gives 1900.
                WriteString("RXFREQ?");
                double freq = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return freq;
                    case SGFrequencyUnits.KHz:
                        return freq = freq / 1000.0;
                    case SGFrequencyUnits.MHz:
                        return freq = freq / 1000000.0;
                    case SGFrequencyUnits.GHz:
                        return freq = freq / 1000000000.0;
                    default:
                        throw new Exception("Invalid Unit");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + " GetFrequency " + ex.Source;
                throw (ex);
            }


        }

        public void SetAmplitude(double level)
        {
            try
            {
                // Accepted output level is -140 to -10 inclusive; anything outside throws before
                // the command is sent.
                if (level < -140 || level > -10)
                {
                    throw new ArgumentOutOfRangeException("Valid range [-140,-10]");
                }
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "OLVL {0}", level);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = Header + " SetAmplitude " + ex.Source;
                throw (ex);
            }
        }

        public double GetAmplitude()
        {
            try
            {
                WriteString("OLVL?");
                double level = ReadDouble();
                return level;
            }
            catch (Exception ex)
            {
                ex.Source = Header + " GetAmplitude " + ex.Source;
                throw (ex);
            }
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                // No query follows the write here; IsRFOutputEnabled reads the state back.
                string cmd = string.Format("LVL {0}", onOff ? "ON" : "OFF");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = Header + " EnableRFOutput " + ex.Source;
                throw (ex);
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                WriteString("LVL?");
                // Removes the two-character text backslash-n and uppercases the rest; only a reply
                // that is then exactly "ON" gives true, and any other reply gives false.
                string res = ReadString().Replace("\\n", "").ToUpper();
                if (res.Equals("ON"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = Header + " EnableRFOutput " + ex.Source;
                throw (ex);
            }
        }

        /// <summary>
        /// Makes sure the instrument is in the configured radio standard, then applies NONE or AM.
        /// The order is fixed: standard first, because changing standard reconfigures the
        /// instrument, then modulation, then the status check.
        /// </summary>
        public void SetModulationType(SGModulationType modType)
        {
            try
            {

                string selected;
                string cmd = "";
                string cmd2 = "";
                int maxtry = 0;
                TimeSpan ts;
                Dictionary<string, string> dtc = this.OptionalConfigureInfoList;
                string standard;
                // With no "Standard" option configured, CDMA2K is assumed together with its 1X
                // sub-standard command. GSM and WCDMA leave cmd empty, so no follow-up command is
                // sent for them.
                if (!dtc.TryGetValue("Standard", out standard))
                {
                    standard = "CDMA2K";
                    cmd = "C2KSTD 1X";
                }
                else
                {
                    standard = standard.ToUpper();
                    switch (standard)
                    {
                        case "GSM":
                            break;
                        case "CDMA2K":
                            cmd = "C2KSTD 1X";
                            break;
                        case "WCDMA":
                            cmd = "";
                            break;
                        default:
                            throw new Exception("Standard Not supported");
                    }
                }

                WriteString("STDSEL?");
                selected = ReadString();
                // Compares at most the first four characters of the standard name with the STDSEL?
                // reply, e.g. "CDMA" for CDMA2K, "WCDM" for WCDMA and all of "GSM".
                if (selected.StartsWith(standard.Substring(0, Math.Min(4, standard.Length))))
                {
                    if (!cmd.Equals(""))
                    {
                        WriteString(cmd);
                        string selected2 = ReadString();
                        // cmd.Substring(4, 2) of "C2KSTD 1X" is "TD"; if the reply does not start
                        // with that, the command is resent and the code waits 5 s for it to
                        // settle.
                        if (!selected2.StartsWith(cmd.Substring(4, 2)))
                        {
                            WriteString(cmd);
                            Thread.Sleep(5 * 1000);
                        }
                    }
                }
                else
                {
                    // Switching standard can take a long time, so the I/O timeout is raised to 30
                    // s for the switch and restored afterwards.
                    ts = IOTimeout;
                    IOTimeout = new TimeSpan(0, 0, 30);
                    cmd2 = "STDSEL " + standard;
                    WriteString(cmd2);
                    cmd2 = "";
                    // Polls STDSEL? once a second, up to 30 times, until any non-empty reply comes
                    // back, which lets the switch finish before further commands are sent.
                    while ((cmd2.Equals("")) && (maxtry < 30))
                    {
                        WriteString("STDSEL?");
                        cmd2 = ReadString();
                        cmd2.TrimEnd('\n');
                        Thread.Sleep(1 * 1000);
                        maxtry += 1;
                    }
                    IOTimeout = ts;
                    // Sends the sub-standard command after the switch; for GSM and WCDMA cmd is
                    // empty, and the empty string is still written.
                    WriteString(cmd);
                    Thread.Sleep(5 * 1000);
                }

                // Only NONE and AM are handled here; every other type throws after the standard
                // has already been changed.
                switch (modType)
                {
                    case SGModulationType.NONE:
                        WriteString("MOD OFF;AM OFF");
                        break;
                    case SGModulationType.AM:
                        WriteString("AM ON");
                        break;
                    default:
                        throw new Exception("NONE and AM are the only modulations supported by this method. "
                            + "Set up other modulations from their respective interfaces.");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + " SetModulationType " + ex.Source;
                throw (ex);
            }
        }

        /// <summary>
        /// Clears status so that a later CheckError reads only the errors raised by the commands
        /// sent in between.
        /// </summary>
        private void ClearError()
        {
            WriteString("*CLS");
        }

        /// <summary>
        /// Reads the status byte once: zero ends the loop, and a non-zero value clears status and
        /// throws with the number, so the loop never runs a second time.
        /// </summary>
        private void CheckError()
        {
            int error = 1;
            while (error != 0)
            {
                WriteString("*STB?");
                error = ReadInteger();
                if (error != 0)
                {
                    WriteString("*CLS");
                    throw new Exception("Instrument error:" + error);
                }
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
                // Status is cleared before and checked after, so any instrument error from MOD ON
                // or MOD OFF surfaces as an exception.
                ClearError();
                if (onOff)
                {
                    WriteString("MOD ON");
                }
                else
                {
                    // Turning modulation off also switches AM off, matching the NONE case in
                    // SetModulationType.
                    WriteString("MOD OFF;AM OFF");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + " EnableModulation " + ex.Source;
                throw (ex);
            }
        }

        public bool IsModulationEnabled()
        {
            try
            {
                WriteString("MOD?");
                // Unlike IsRFOutputEnabled the reply is not uppercased, so the comparison with
                // "ON" is case-sensitive.
                string res = ReadString().Replace("\\n", "");
                if (res.Equals("ON"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = Header + " IsModulationEnabled " + ex.Source;
                throw (ex);
            }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {

        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Explicit interface implementation that routes ISignalGenerator.Reset to the inherited
        /// instrument reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetConnectorConfiguration(ConnectionConfiguration conf)
        {
            try
            {
                ClearError();
                // EXT1_RX1 selects the AUX output and SG1_RX1 the MAIN output; any other
                // configuration throws before a command is sent, and CheckError is then skipped.
                switch (conf)
                {
                    case ConnectionConfiguration.EXT1_RX1:
                        WriteString("RFOUT AUX");
                        break;
                    case ConnectionConfiguration.SG1_RX1:
                        WriteString("RFOUT MAIN");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Unsupported connector configuration.");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + " SetConnectorConfiguration " + ex.Source;
                throw (ex);
            }
        }

        public void DisableInOutCorrection()
        {
            try
            {
                ClearError();
                WriteString("STDSEL?");
                string standard = ReadString();
                // The standard is read back from the instrument rather than from configuration.
                // WCDMA has three separate loss switches (UL, DL, AU) that are all turned off; the
                // other two standards use one switch.
                if (standard.Contains("CDMA2K"))
                {
                    WriteString("EXTLOSSW OFF");
                }
                else if (standard.Contains("GSM"))
                {
                    WriteString("EXTLOSSW OFF");
                }
                else if (standard.Contains("WCDMA"))
                {
                    WriteString("ULEXTLOSSW OFF");
                    WriteString("DLEXTLOSSW OFF");
                    WriteString("AUEXTLOSSW OFF");
                }
                else
                {
                    throw new Exception("Unsupported system setting.");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + " DisableInOutCorrection " + ex.Source;
                throw (ex);
            }
        }

        public void SetOutputCorrection(double loss)
        {
            try
            {
                ClearError();
                string cmd;
                // Defaults to EXT1_RX1 and changes to SG1_RX1 only when the RFOUT? reply contains
                // "MAIN", so an unexpected reply is treated as the AUX port.
                ConnectionConfiguration conf = ConnectionConfiguration.EXT1_RX1;
                string connection;
                WriteString("RFOUT?");
                connection = ReadString();
                if (connection.Contains("MAIN"))
                {
                    conf = ConnectionConfiguration.SG1_RX1;
                }

                string standard;
                WriteString("STDSEL?");
                standard = ReadString();
                // WCDMA writes the loss only for the active port, DL for MAIN and AU for AUX, and
                // then enables that port's loss switch.
                if (standard.Contains("WCDMA"))
                {
                    switch (conf)
                    {
                        case ConnectionConfiguration.SG1_RX1:
                            {
                                cmd = string.Format("DLEXTLOSS {0}", loss);
                                WriteString(cmd);
                                WriteString("DLEXTLOSSW ON");
                                break;
                            }
                        case ConnectionConfiguration.EXT1_RX1:
                            {
                                cmd = string.Format("AUEXTLOSS {0}", loss);
                                WriteString(cmd);
                                WriteString("AUEXTLOSSW ON");
                                break;
                            }
                    }
                }
                else if (standard.Contains("GSM"))
                {
                    {
                        // GSM writes the same loss to BAND1, BAND2 and BAND3 whatever the port,
                        // then enables the single switch.
                        cmd = string.Format("DLEXTLOSS BAND1,{0}", loss);
                        WriteString(cmd);
                        cmd = string.Format("DLEXTLOSS BAND2,{0}", loss);
                        WriteString(cmd);
                        cmd = string.Format("DLEXTLOSS BAND3,{0}", loss);
                        WriteString(cmd);
                        WriteString("EXTLOSSW ON");
                    }
                }
                else if (standard.Contains("CDMA2K"))
                {
                    // CDMA2K enables the switch before writing the values, then sets entries 0, 1
                    // and 3 of the MAIN (OEXTLOSS) or AUX (AUXEXTLOSS) table to the same loss.
                    WriteString("EXTLOSSW ON");
                    switch (conf)
                    {
                        case ConnectionConfiguration.SG1_RX1:
                            {
                                cmd = string.Format("OEXTLOSS 0,{0}", loss);
                                WriteString(cmd);
                                cmd = string.Format("OEXTLOSS 1,{0}", loss);
                                WriteString(cmd);
                                cmd = string.Format("OEXTLOSS 3,{0}", loss);
                                WriteString(cmd);
                                break;
                            }
                        case ConnectionConfiguration.EXT1_RX1:
                            {
                                cmd = string.Format("AUXEXTLOSS 0,{0}", loss);
                                WriteString(cmd);
                                cmd = string.Format("AUXEXTLOSS 1,{0}", loss);
                                WriteString(cmd);
                                cmd = string.Format("AUXEXTLOSS 3,{0}", loss);
                                WriteString(cmd);
                                break;
                            }
                    }
                }
                else
                {
                    throw new Exception("Unsupported system setting.");
                }
                // Runs only when a supported standard was matched; the unsupported branch throws
                // first.
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = Header + " SetOutputCorrection " + ex.Source;
                throw (ex);
            }
        }

        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }
    }
}
