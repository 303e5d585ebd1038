/*
 * Drives a signal generator with the same SCPI command-and-reply pattern as SG_RS_SMIQ03B, and
 * adds digital-modulation control through the SOUR:DM command tree. Most setters send one command
 * and then call CheckError, which reads the error queue and throws on the first reported error.
 * Multi-step setters check after each step, so a failure stops the sequence before later commands
 * are sent. Enum options are translated to the instrument's short keywords. An option with no
 * mapping either throws or sends nothing, depending on the method. Reset queries identity, resets
 * the instrument and drains the error queue so later checks start from an empty queue.
 */
using System;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMIQ06B : IEEE488Instrument, ISignalGenerator_DMOD, ISignalGenerator
    {
        private const string Header = "SG_RS_SMIQ06B: ";

        /// <summary>
        /// These limits are in hertz. SetFrequency compares against them as 0.3 and 6400 MHz after
        /// dividing both by 1e6.
        /// </summary>
        public double MinFreqRange { get { return 300.0e3; } }
        public double MaxFreqRange { get { return 6.4e9; } }

        //Purpose:  Routine will read a string from the instrument and remove the '\n' character.
        private string ReadStringTrimmed()
        {
            string s = ReadString();
            // Strips each backslash-n pair so the reply can be parsed. Receive does the same
            // stripping and also removes NUL characters.
            s = s.Replace("\\n", "");
            return s;
        }

        /// <summary>
        /// This property get/set the amplitude units
        /// Readings of the amplitude are in these units
        /// Set Of the amplitude are in these units
        /// </summary>
        /// 
        public SGAmplitudeUnits AmplitudeUnits
        {
            // Enum.Parse is case-sensitive, so the reply must spell an SGAmplitudeUnits member
            // exactly. Otherwise ArgumentException is thrown, tagged with GetAmplitudeUnits and
            // rethrown.
            get
            {
                try
                {
                    WriteString("UNIT:POW?");
                    SGAmplitudeUnits units = (SGAmplitudeUnits)Enum.Parse(typeof(SGAmplitudeUnits), ReadStringTrimmed());
                    CheckError();
                    return units;
                }
                catch (Exception e)
                {
                    e.Source += ": GetAmplitudeUnits";
                    throw e;
                }
            }

            set
            {
                try
                {
                    // The enum name becomes the unit keyword. A keyword the instrument rejects is
                    // reported by CheckError as an exception.
                    WriteString("UNIT:POW " + value.ToString());
                    CheckError();
                }
                catch (Exception e)
                {
                    e.Source += ": SetAmplitudeUnits";
                    throw e;
                }
            }
        }

        /// <summary>
        /// Sets the current frequency.
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="freqUnitsString"></param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            // Example: 2 GHz scales to 2000 MHz, and 500 Hz scales to 0.0005 MHz. MHz and any
            // unlisted unit pass through unchanged.
            try
            {
                // convert the freq to MHZ
                switch (freqUnit)
                {
                    case SGFrequencyUnits.GHz:
                        freq *= (1.0e3);
                        break;

                    case SGFrequencyUnits.Hz:
                        freq /= (1e6);
                        break;

                    case SGFrequencyUnits.KHz:
                        freq /= (1e3);
                        break;
                }

                // With limits of 0.3 and 6400 MHz, the 0.0005 MHz example throws here before any
                // command is sent, while 2000 MHz passes.
                if ((freq < MinFreqRange / 1.0e6) || (freq > MaxFreqRange / 1.0e6))
                    throw new ArgumentOutOfRangeException("Freq is out of range.");

                // Invariant culture keeps the decimal point whatever the host locale, so 2000.25
                // goes out as "SOUR:FREQ 2000.25MHZ" followed by a line feed.
                string cmdStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:FREQ {0}MHZ\n", freq);
                WriteString(cmdStr);
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  SetFrequency " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Gets the current frequency.
        /// </summary>
        /// <param name="freqUnit">
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString("SOUR:FREQ?");
                // The instrument reports hertz. For example, a reply of 1.5E9 requested in MHz
                // returns 1500.
                double f = Convert.ToDouble(ReadStringTrimmed(), System.Globalization.CultureInfo.InvariantCulture);

                switch (freqUnit)
                {
                    //convert from HZ to the desired unit
                    case SGFrequencyUnits.Hz:
                        break;

                    case SGFrequencyUnits.KHz:
                        f /= 1000.0;
                        break;

                    case SGFrequencyUnits.MHz:
                        f /= 1.0e6;
                        break;

                    case SGFrequencyUnits.GHz:
                        f /= 1.0e9;
                        break;

                    default:
                        // Only the four listed units are accepted. Any other value throws here,
                        // before the error queue is read.
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                // The queue is read only after the reply has parsed and been scaled, so a parse
                // failure goes straight to the catch.
                CheckError();
                return (f);
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  GetFrequency " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the current amplitude.
        /// </summary>
        /// <param name="level">The level in amplitude units defined by the current instance</param>
        public void SetAmplitude(double level)
        {
            try
            {
                // Reading AmplitudeUnits runs a UNIT:POW? query and an error check before the
                // level is sent. The unit name follows the number with no space, and the number is
                // formatted with invariant culture.
                string cmdStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:POW {0}{1}\n", level, AmplitudeUnits);
                WriteString(cmdStr);
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  SetAmplitude " + e.Source;
                throw e;
            }
        }

        public double GetAmplitude()
        {
            try
            {
                //  Query the current amplitude setting. This will include an appended units suffix if dBm is selected.
                WriteString("SOUR:POW?");
                double amp = ReadDouble();
                return amp;
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  GetAmplitude " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Enables the RF output of the instrument.
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                // The queue is checked right after the switch, so a rejected state change throws
                // from this call.
                string cmdStr = string.Format("OUTP:STAT {0}\n", onOff ? "ON" : "OFF");
                WriteString(cmdStr);
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  EnableRFOutput " + e.Source;
                throw e;
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                WriteString("OUTP:STAT?");
                int retVal = ReadInteger();
                // The state is read as an integer, and only 1 counts as enabled. A reply of 0 or
                // any other number returns false.
                return (retVal == 1);
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  EnableRFOutput " + e.Source;
                throw e;
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // Each supported type checks the queue inside its case and again after the switch,
                // so a successful call reads the queue twice. AM, FM and PM each select internal
                // source INT1 and enable the chosen type in one semicolon-chained command. Any
                // other type throws before anything is sent.
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        WriteString("SOUR:MOD:STAT OFF");
                        CheckError();
                        break;

                    case SGModulationType.AM:
                        WriteString("SOUR:AM:SOUR INT1; STAT ON\n");
                        CheckError();
                        break;

                    case SGModulationType.FM:
                        WriteString("SOUR:FM:SOUR INT1; STAT ON\n");
                        CheckError();
                        break;

                    case SGModulationType.PM:
                        WriteString("SOUR:PM:SOUR INT1; STAT ON\n");
                        CheckError();
                        break;

                    default:
                        throw new Exception("PULM is not supported.");
                }

                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  SetModulationType " + e.Source;
                throw e;
            }
        }

        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Enables the RF output of the instrument.
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableModulation(bool onOff)
        {
            try
            {
                // This is the same global state command that SetModulationType sends for NONE when
                // onOff is false.
                WriteString("SOUR:MOD:STAT " + (onOff ? "ON" : "OFF"));
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  EnableModulation " + e.Source;
                throw e;
            }
        }

        public bool IsModulationEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends *CLS and then reads one error-queue entry, repeating both until a reply contains
        /// "No error". The loop has no upper bound, so it runs for as long as the instrument keeps
        /// answering with anything else.
        /// </summary>
        private void ClearError()
        {
            string errMsg;

            do
            {
                WriteString("*CLS");
                WriteString(":SYST:ERR?");
                errMsg = ReadStringTrimmed();

            } while (!errMsg.Contains("No error"));
        }

        /// <summary>
        /// Reads a single queue entry. A reply containing "No error" returns normally. Any other
        /// reply is appended and thrown immediately, so the loop ends on its first pass either way
        /// and only the first queued entry is reported.
        /// </summary>
        private void CheckError()
        {
            string errorMsg = "";
            for (int i = 0; i < 64; ++i)
            {
                WriteString(":SYST:ERR?");
                string errMsg = ReadStringTrimmed();
                if (errMsg.Contains("No error"))
                    return;

                errorMsg += errMsg + "\n";
                if (errorMsg != "")
                    throw new Exception("Instrument error:\n" + errorMsg);
            }
        }

        /// <summary>
        /// Rate and depth are formatted with the host's current culture, and each is checked on its
        /// own. A rejected rate therefore throws before the depth command is sent.
        /// </summary>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                string cmdStr = string.Format("SOUR:AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(cmdStr);
                CheckError();

                cmdStr = string.Format("SOUR:AM {0}PCT", depthPCT);
                WriteString(cmdStr);
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B:  SetAMModulationParams " + e.Source;
                throw e;
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region ISignalGenerator Members

        /// <summary>
        /// The identity reply is read and discarded so it is not left waiting in front of later
        /// replies. After *RST, ClearError drains the error queue so that the next CheckError sees
        /// only errors raised after the reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            try
            {
                WriteString("*IDN?");
                Receive();
                WriteString("*RST");
                ClearError();
            }
            catch (Exception e)
            {
                e.Source = "Reset " + e.Source;
                throw e;
            }
        }

        //****************************************************************************
        protected string Receive()
        {
            //Read on the line
            string reply = ReadString();

            //remove escaped newlines and null characters
            reply = reply.Replace("\\n", "");
            // NUL characters are removed here in addition to the backslash-n pairs, which
            // ReadStringTrimmed does not do.
            reply = reply.Replace("\0", "");

            return reply;
        }


        #endregion

        #region ISignalGenerator_DMOD Members

        public void DMOD_EnableARB(bool onOff)
        {
            try
            {
                // Turns digital modulation on or off as a whole. The leading space belongs to the
                // appended token, so the command reads ":SOUR:DM:STAT ON".
                WriteString(":SOUR:DM:STAT" + (onOff ? " ON" : " OFF"));
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_EnableARB " + e.Source;
                throw e;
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
            try
            {
                // The type checks are separate ifs rather than a switch. LIST returns early after
                // selecting the named data list. The other handled types match no later check and
                // so fall through. A type that matches none of the checks sends nothing and
                // returns without error.
                if (type == DModDataType.LIST)
                {
                    WriteString("SOUR:DM:SOUR DLIS");
                    CheckError();
                    // The data-list file name is appended unquoted after the select keyword.
                    WriteString(":SOUR:DM:DLIS:SEL " + filename);
                    CheckError();
                    return;
                }

                if (type == DModDataType.FIX4)
                {
                    WriteString("SOUR:DM:SOUR PATT");
                    CheckError();

                    // fix4Pattern is read only for FIX4. 0 maps to ZERO, 1 to ONE and 2 to ALT.
                    // Any other value throws after the source has already been switched to PATT.
                    if (fix4Pattern == 0)
                    {
                        WriteString(":SOUR:DM:PATT ZERO");
                        CheckError();
                    }
                    else if (fix4Pattern == 1)
                    {
                        WriteString("SOUR:DM:PATT ONE");
                        CheckError();
                    }
                    else if (fix4Pattern == 2)
                    {
                        WriteString("SOUR:DM:PATT ALT");
                        CheckError();
                    }
                    else
                    {
                        throw new Exception("Value must be between 0 to 2 to stand for ZERO, ONE or ALTernate.");
                    }
                }

                // SERIAL only switches the data source; no further setting follows.
                if (type == DModDataType.SERIAL)
                {
                    WriteString("SOUR:DM:SOUR SER");
                    CheckError();
                }

                // PN5 and PN11 throw before anything is sent, because no earlier branch matched
                // them.
                if ((type == DModDataType.PN11) || (type == DModDataType.PN5))
                {
                    throw new Exception("The box does not support PN5 or PN11");
                }

                // PN15, PN20 and PN9 each select the PRBS source and then the sequence length,
                // checking the queue after both steps.
                if (type == DModDataType.PN15)
                {
                    WriteString("SOUR:DM:SOUR PRBS");
                    CheckError();
                    WriteString(":SOUR:DM:PRBS 15");
                    CheckError();
                }

                if (type == DModDataType.PN20)
                {
                    WriteString("SOUR:DM:SOUR PRBS");
                    CheckError();
                    WriteString(":SOUR:DM:PRBS 20");
                    CheckError();
                }

                // PN15_1 sends exactly the same two commands as PN15, so both end with a PRBS
                // length of 15.
                if (type == DModDataType.PN15_1)
                {
                    WriteString("SOUR:DM:SOUR PRBS");
                    CheckError();
                    WriteString(":SOUR:DM:PRBS 15");
                    CheckError();
                }

                if (type == DModDataType.PN9)
                {
                    WriteString("SOUR:DM:SOUR PRBS");
                    CheckError();
                    WriteString(":SOUR:DM:PRBS 9");
                    CheckError();
                }

                //Unsupported
                if (type == DModDataType.RANDOM || type == DModDataType.TPC || type == DModDataType.TSC
                    || type == DModDataType.XPHS || type == DModDataType.XPN11)
                {
                    // These named types reach here having sent nothing, and throw.
                    throw new Exception("The box does not support this data type");
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetCustomData " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName)
        {
            try
            {
                string cmdStr;
                // Cases map to instrument keywords; for example, NYQuist maps to COS, RNYQuist to
                // SCOS and IS95_EQ to EIS95. An option with no case sends nothing and returns
                // without error.
                switch (filter)
                {
                    case DModFilterTypeOption.UserFIR:
                        // Length is read before anything is sent. A null name therefore throws
                        // NullReferenceException, and a name over 7 characters throws, both before
                        // the filter type changes.
                        if (userFIRFileName.Length > 7)
                            throw new Exception("File name can't be longer than 7 characters.");

                        // The filter type is switched to USER before the list is selected. The
                        // name is then wrapped in single quotes in the select command.
                        cmdStr = string.Format("SOUR:DM:FILT:TYPE USER");
                        WriteString(cmdStr);
                        CheckError();

                        cmdStr = string.Format(":SOUR:DM:FLIS:SEL '{0}'", userFIRFileName);
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.APCO25:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE APCO");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.GAUSsian:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE GAUS");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.IS95:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE IS95");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.IS95_EQ:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE EIS95");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.NYQuist:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE COS");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.RECTangle:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE RECT");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.RNYQuist:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE SCOS");
                        WriteString(cmdStr);
                        CheckError();
                        break;

                    case DModFilterTypeOption.WCDMa:
                        cmdStr = string.Format(":SOUR:DM:FILT:TYPE WCDM");
                        WriteString(cmdStr);
                        CheckError();
                        break;
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetDModFilter " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Pass in double between 0 to 1 inclusive.
        /// </summary>
        public void DMOD_SetDModFilterAlpha(double alpha)
        {
            try
            {
                // Both ends are inclusive: 0.0 and 1.0 are accepted, and 1.0001 throws. The value
                // is formatted with the host's current culture.
                if (alpha < 0.0 || alpha > 1.0)
                    throw new ArgumentOutOfRangeException("Valid alpha range [0.000, 1.000]");

                string cmdStr = string.Format(":SOUR:DM:FILT:PAR {0}", alpha);
                WriteString(cmdStr);
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetDModFilterAlpha " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetDModFormatType(SGDMODMCarrierType type)
        {
            try
            {
                string setting = null;
                // Maps each standard to the instrument's short keyword; for example, TETRA maps to
                // TETR and GSM_EDGE to GSME.
                switch (type)
                {
                    case SGDMODMCarrierType.APCO25_C4FM:
                        setting = "APCF";
                        break;

                    case SGDMODMCarrierType.APCO25_CQPSK:
                        setting = "APCQ";
                        break;

                    case SGDMODMCarrierType.CDPD:
                        setting = "CDPD";
                        break;

                    case SGDMODMCarrierType.DECT:
                        setting = "DECT";
                        break;

                    case SGDMODMCarrierType.GSM_EDGE:
                        setting = "GSME";
                        break;

                    case SGDMODMCarrierType.GSM:
                        setting = "GSM";
                        break;

                    case SGDMODMCarrierType.NADC_TDMA:
                        setting = "NADC";
                        break;

                    case SGDMODMCarrierType.PDC:
                        setting = "PDC";
                        break;

                    case SGDMODMCarrierType.PHS:
                        setting = "PHS";
                        break;

                    case SGDMODMCarrierType.PWT:
                        setting = "PWT";
                        break;

                    case SGDMODMCarrierType.TETRA:
                        setting = "TETR";
                        break;
                }

                // A type with no case leaves setting null, so nothing is sent and the call returns
                // without error.
                if (setting != null)
                {
                    string cmdStr = string.Format(":SOUR:DM:STAN {0}", setting.ToString());
                    WriteString(cmdStr);
                    CheckError();
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetDModFormatType " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetExtTriggerDelay(bool onOff, double delay)
        {
            try
            {
                if (onOff)
                {
                    // Only an enabled delay is range-checked, inclusive at both ends: 0 and 65535
                    // pass, and 65535.5 throws.
                    if (delay < 0.0 || delay > 65535.0)
                        throw new ArgumentOutOfRangeException("Valid delay range {0,65535)");

                    // The delay is formatted with the host's current culture and has no unit
                    // suffix.
                    string cmdStr = string.Format(":SOUR:DM:TRIG:DEL {0}", delay);
                    WriteString(cmdStr);
                    CheckError();
                }
                else
                {
                    //Specify 0 time to turn it off
                    string cmdStr = string.Format(":SOUR:DM:TRIG:DEL 0");
                    // Disabling sends a delay of 0; the delay argument is not read in this branch.
                    WriteString(cmdStr);
                    CheckError();
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetExtTriggerDelay " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope)
        {
            // The slope keyword is the enum member's name exactly as ToString returns it.
            try
            {
                // This uses the same SOUR:DM command tree as the other DMOD commands.
                string cmdStr = string.Format(":SOUR:DM:TRIG:SLOP {0}", slope.ToString());
                WriteString(cmdStr);
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetExtTriggerSlope " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetExtTriggerSource(DMODExtTriggerSource source)
        {
            try
            {
                string cmdStr = string.Format(":SOUR:DM:TRIG:SOUR EXT");
                WriteString(cmdStr);
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetExtTriggerSource " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetFSKDeviation(double deviation, SGFrequencyUnits units)
        {
            try
            {
                // The unit keyword is the SGFrequencyUnits member name, separated from the number
                // by a space. The deviation is formatted with the host's current culture.
                WriteString(string.Format(":SOUR:DM:FSK:DEV {0} {1}", deviation, units.ToString()));
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetFSKDeviation " + e.Source;
                throw e;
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
                string setting = null;
                // Maps each modulation option to its instrument keyword; for example, IS95OQPSK
                // maps to OIS95 and P4DQPSK to P4DQ. Unmapped options leave setting null and send
                // nothing.
                switch (type)
                {
                    case DModModulationTypeOption.BPSK:
                        setting = "BPSK";
                        break;

                    case DModModulationTypeOption.FSK2:
                        setting = "FSK2";
                        break;

                    case DModModulationTypeOption.FSK4:
                        setting = "FSK4";
                        break;

                    case DModModulationTypeOption.IS95OQPSK:
                        setting = "OIS95";
                        break;

                    case DModModulationTypeOption.IS95QPSK:
                        setting = "QIS95";
                        break;

                    case DModModulationTypeOption.GMSK:
                        setting = "GMSK";
                        break;

                    case DModModulationTypeOption.OQPSK:
                        setting = "OQPSK";
                        break;

                    case DModModulationTypeOption.P4DQPSK:
                        setting = "P4DQ";
                        break;

                    case DModModulationTypeOption.PSK8:
                        setting = "PSK8";
                        break;

                    case DModModulationTypeOption.QAM16:
                        setting = "QAM16";
                        break;

                    case DModModulationTypeOption.QAM256:
                        setting = "QAM256";
                        break;

                    case DModModulationTypeOption.QAM32:
                        setting = "QAM32";
                        break;

                    case DModModulationTypeOption.QAM64:
                        setting = "QAM64";
                        break;

                    case DModModulationTypeOption.QPSK:
                        setting = "QPSK";
                        break;
                }

                if (setting != null)
                {
                    string cmdStr = ":SOUR:DM:FORM " + setting;
                    WriteString(cmdStr);
                    CheckError();
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetModulationType " + e.Source;
                throw e;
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
                // Accepts 0.001 to 7 inclusive, in mega-symbols per second. For example, 0.0243
                // goes out as ":SOUR:DM:SRAT 0.0243 MHz" in a culture that uses a decimal point.
                if (rateMsps < 0.001 || rateMsps > 7.00000)
                    throw new ArgumentOutOfRangeException("Valid sample clock rate [1kHz, 7MHz]");

                string cmdStr = string.Format(":SOUR:DM:SRAT {0} MHz", rateMsps);
                WriteString(cmdStr);
                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetSymbolRate " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetTriggerSource(DMODTriggerSource source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetTriggerType(DMODTriggerType type)
        {
            try
            {
                // CONTinuous maps to the AUTO sequence mode and SINGle to SING. Every other
                // trigger type throws ArgumentOutOfRangeException before anything is sent.
                switch (type)
                {
                    case DMODTriggerType.CONTinuous:
                        WriteString(":SOUR:DM:SEQ AUTO");
                        CheckError();
                        break;

                    case DMODTriggerType.SINGle:
                        WriteString(":SOUR:DM:SEQ SING");
                        CheckError();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("type", type, "Unsupported trigger type");
                }
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ06B: DMOD_SetTriggerType " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetupCustomMultiCarrier(string carrierFileName, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// This class offers no mode or module selection; both of these methods throw
        /// NotSupportedException.
        /// </summary>
        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }
    }
}
