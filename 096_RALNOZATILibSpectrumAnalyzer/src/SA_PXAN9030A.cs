/*
 * Controls a spectrum analyzer over SCPI text commands, adding third-order intercept, one-button
 * adjacent channel power, peak table, RF burst trigger and phase-noise measurements to the
 * inherited base driver. Most methods build a command string, send it with WriteString and, for
 * queries, read a reply with ReadString, ReadDouble or ReadInteger, then split the reply on commas
 * and convert fields by position. Replies can carry escaped line-ending text, so the parsers strip
 * it before converting. The peak table is fetched as a CSV file, which needs SetDirToSaTestDir to
 * put the analyzer in a known directory first; that method reads paths from the optional
 * configuration dictionary through GetConfigOptionString. The phase-noise methods wrap their
 * instrument calls, prefix the exception's Source with Header and a method tag, and rethrow.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer

{
    using System;
    using System.Collections.Generic;
    using RALNOZA.TILib.CustomException;
    using RALNOZA.TILib.SpectrumAnalyzer;

    /// <summary>
    /// Inherits the base driver's connection, error check and mode helpers (WriteString,
    /// ReadString, CheckForError, SetSAMode, OptionalConfigureInfoList) and implements the TOI,
    /// peak table, zero span and phase noise interfaces on top of them.
    /// </summary>
    public class SA_PXAN9030A : SA_MXAN9020A, ISpectrumAnalyzer_TOI, ISpectrumAnalyzer_PeakTable, ISpectrumAnalyzer_ZeroSpan, ISpectrumAnalyzer_PhaseNoise, ISpectrumAnalyzer
    {

        public SA_PXAN9030A()
        { }


        public double MinFreqRange { get { return 3; } }

        /// <summary>
        /// SetPNZLogPlotSpan multiplies this value by 1E6 and compares it with a stop offset in
        /// hertz, so the value is read as megahertz there: 50000 becomes 5E10 Hz.
        /// </summary>
        public double MaxFreqRange { get { return 50000; } }

        /// <summary>
        /// Prefixed to Exception.Source by the phase-noise methods so a caught error shows which
        /// driver raised it.
        /// </summary>
        public string Header { get { return "SA_PXAN9030A: "; } }

        /// <summary>
        /// Returns null when the key is absent rather than throwing; SetDirToSaTestDir relies on
        /// that null to fall back to its built-in paths.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string rtnStr = null;
            if (this.OptionalConfigureInfoList.ContainsKey(optionName))
            {
                rtnStr = this.OptionalConfigureInfoList[optionName];
            }

            return rtnStr;
        }

        public override void SetAttLevelAuto()
        {//override to include append to the ""POW:RF:ATT:AUTO ON""
            // *CLS clears the status registers and error queue, so errors left by earlier commands
            // are gone before CheckForError runs after the attenuation command.
            WriteString("*CLS");
            WriteString("POW:RF:ATT:AUTO ON");
            this.CheckForError();
            // The range optimization is sent only after the auto-attenuation command has passed
            // the error check, and is then checked separately.
            this.WriteString(":POW:RANG:OPT IMM");
            this.CheckForError();
        }

        #region TOI specific implementation

        public void ToiConfigure()
        {
            // The TOI measurement is configured and started only after switching to the spectrum
            // analyzer mode, so every later Toi setter acts on a running TOI measurement.
            SetSAMode();
            this.WriteString("CONFigure:TOI");
            this.WriteString("INITiate:TOI");
        }

        public void ToiContinuousMeasurement(bool offOn)
        {
            // The command has no TOI prefix, so it switches continuous sweep for whatever
            // measurement is active.
            string str = ":INITiate:CONTinuous " + (offOn ? "ON" : "OFF");
            this.WriteString(str);
        }

        public void ToiSetAverageCount(int count)
        {
            string str = ":TOI:AVERage:COUNt " + count;
            this.WriteString(str);
        }

      
        public void ToiSetAverageMode(SA_TOI_AVERAGE_MODE mode)
        {
            // Only EXPonential maps to the exponential keyword; every other enum value is sent as
            // REPeat.
            string str = "::TOI:AVERage:TCONtrol " + ((mode == SA_TOI_AVERAGE_MODE.EXPonential) ? "EXPonential" : "REPeat");
            this.WriteString(str);
        }
        
        public void ToiSetAverageState(bool offOn)
        {
            string str = ":TOI:AVERage " + (offOn ? "ON" : "OFF");
            this.WriteString(str);
        }

        public void ToiSetSweepPoints(int points)
        {
            string str = ":TOI:SWEep:POINts " + points;
            this.WriteString(str);
        }

        public void ToiSetSweepTime(double time, SATimeUnit units)
        {
            // The suffix starts as seconds and stays that way for any unit not listed below; for
            // example 2.5 with MSEC sends ":TOI:SWEep:TIME 2.5 ms".
            string unitSuffix = " s";
            SATimeUnit unit = units;
            if (unit == SATimeUnit.MSEC)
            {
                unitSuffix = " ms";
            }
            else if (unit == SATimeUnit.SEC)
            {
                unitSuffix = " s";
            }
            else if (unit == SATimeUnit.USEC)
            {
                unitSuffix = " us";
            }
            string str = ":TOI:SWEep:TIME " + time + unitSuffix;
            this.WriteString(str);
        }

        public void ToiSetCenterFrequency(double frequency, SAFrequencyUnit units)
        {
            // getUnitsString supplies the leading space, so 1.5 with MHZ sends ":FREQuency:CENTer
            // 1.5 MHz".
            string str = ":FREQuency:CENTer " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetLowerToneFrequency(double frequency, SAFrequencyUnit units)
        {
            string str = ":TOI:FREQuency:BASE:LOWer " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetRefLevel(double amplitude, SAAmplitudeUnit units)
        {
            // Only dBm is accepted; any other unit throws before anything is written, leaving the
            // reference level unchanged.
            if (units != SAAmplitudeUnit.DBM)
            {
                throw new Exception("ToiSetRefLevel() units must be dBm!");
            }
            string str = "DISPlay:TOI:VIEW:WINDow:TRACe:Y:RLEVel " + amplitude + " dBm";
            this.WriteString(str);
        }

        public void ToiSetResBW(double frequency, SAFrequencyUnit units)
        {
            string str = ":TOI:BANDwidth:RESolution " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetSpan(double frequency, SAFrequencyUnit units)
        {
            string str = ":TOI:FREQuency:SPAN " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetUpperToneFrequency(double frequency, SAFrequencyUnit units)
        {
            string str = ":TOI:FREQuency:BASE:UPPer " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetVideoBW(double frequency, SAFrequencyUnit units)
        {
            string str = ":TOI:BWIDth:VIDeo " + frequency + this.getUnitsString(units);
            this.WriteString(str);
        }

        public void ToiSetZeroSpan(bool offOn)
        {
            string str = ":TOI:ZSPan:STATe " + (offOn ? "ON" : "OFF");
            this.WriteString(str);
        }

        public void ToiMeasure(out double worstCaseOutputIntermodPointHz, out double worstCaseOutputIntermodPowerDBm, out double worstCaseOutputInterceptPowerDBm, out double lowerBaseFreqHz, out double lowerBasePowerDBm, out double upperBaseFreqHz, out double upperBasePowerDBm, out double lowerOutputIntermodPointHz, out double lowerOutputIntermodPowerDBm, out double lowerOutputInterceptPowerDBm, out double upperOutputIntermodPointHz, out double upperOutputIntermodPowerDBm, out double upperOutputInterceptPowerDBm)
        {
           // Each output is preset to -999.99, and the preset is overwritten field by field from
           // the reply below.
           worstCaseOutputIntermodPointHz = worstCaseOutputIntermodPowerDBm = worstCaseOutputInterceptPowerDBm = -999.99;
           lowerBaseFreqHz = lowerBasePowerDBm = upperBaseFreqHz = upperBasePowerDBm = -999.99;
           lowerOutputIntermodPointHz = lowerOutputIntermodPowerDBm = lowerOutputInterceptPowerDBm = -999.99;
           upperOutputIntermodPointHz = upperOutputIntermodPowerDBm = upperOutputInterceptPowerDBm = -999.99;
           
           // The fetch returns thirteen comma-separated values in a fixed order: the worst-case
           // intermod point, power and intercept, then the lower and upper base tone frequency and
           // power, then the lower and upper intermod point, power and intercept.
           string str = ":FETCh:TOI2?";

           this.WriteString(str);
           string response = this.ReadString();
           string[] strArray = response.Split(new char[] { ',' });
           // Only a reply of exactly 13 fields passes; any other count throws with the raw reply
           // text included.
           if ((strArray.Length > 13) || (strArray.Length < 13))
           {
               throw new Exception("ToiMeasure(): Return was not the right length:  \"" + response + "\"");
           }
           // ParseMarkerData needs each field in mantissa-E-exponent form, so a plain decimal
           // field makes it throw.
           worstCaseOutputIntermodPointHz = ParseMarkerData(strArray[0]);
           worstCaseOutputIntermodPowerDBm = ParseMarkerData(strArray[1]);
           worstCaseOutputInterceptPowerDBm = ParseMarkerData(strArray[2]);
           lowerBaseFreqHz = ParseMarkerData(strArray[3]);
           lowerBasePowerDBm = ParseMarkerData(strArray[4]);
           upperBaseFreqHz = ParseMarkerData(strArray[5]);
           upperBasePowerDBm = ParseMarkerData(strArray[6]);
           lowerOutputIntermodPointHz = ParseMarkerData(strArray[7]);
           lowerOutputIntermodPowerDBm = ParseMarkerData(strArray[8]);
           lowerOutputInterceptPowerDBm = ParseMarkerData(strArray[9]);
           upperOutputIntermodPointHz = ParseMarkerData(strArray[10]);
           upperOutputIntermodPowerDBm = ParseMarkerData(strArray[11]);
           upperOutputInterceptPowerDBm = ParseMarkerData(strArray[12]);
        }

        public void ToiMeasureIP3(out double worstCaseOutputInterceptPowerDBm)
        {
           worstCaseOutputInterceptPowerDBm = -999;
           
           string str = "MEASure:TOI:IP3?";
           
           this.WriteString(str);
           string response = this.ReadString();
           // The whole reply goes to ParseMarkerData, which keeps only the text before the first
           // comma and so returns the first value.
           worstCaseOutputInterceptPowerDBm = ParseMarkerData(response);
        }
        #endregion

        #region 1 button ACP

        public override void ConfigureOneButtonACP(SAACPConfig configParam)
        {
            // Switching mode, configuring ACP and selecting no radio standard come first, so the
            // offset lists written below are not replaced by a standard's presets.
            SetSAMode();

            WriteString("CONFigure:ACP");
            WriteString("INITiate:ACP");

            WriteString(":SENS:RAD:STAN:SEL NONE");   // no standard
            // The half-second pause follows the standard change, before the offset lists are sent.
            System.Threading.Thread.Sleep(500);

            // The three strings each receive exactly six comma-separated entries, one per offset,
            // in the same order.
            string command = ":ACPower:OFFSet:LIST ";
            string onOff = ":ACPower:OFFSet:LIST:STATe ";
            string bw = ":ACPower:OFFSet:LIST:BANDwidth ";
            // The loop reads indexes 0 to 5 of offsetOnOff, offsetFreq and offsetBW, so each array
            // needs at least six elements or an IndexOutOfRangeException is thrown.
            for (var i = 0; i < 6; i++)
            {
                // For example, with only offset 0 enabled at 5 MHz and 3.84 MHz bandwidth, the
                // lists become "5 MHz, 0, 0, 0, 0, 0", "ON, OFF, OFF, OFF, OFF, OFF" and "3.84
                // MHz, 0, 0, 0, 0, 0".
                if (configParam.offsetOnOff[i])
                {
                    command += configParam.offsetFreq[i].ToString() + " MHz";
                    onOff += "ON";
                    bw += configParam.offsetBW[i].ToString() + " MHz";
                }
                else
                {
                    command += "0";
                    onOff += "OFF";
                    bw += "0";
                }
                // A separator follows every entry except the sixth, so no list ends with a
                // trailing comma.
                if (i < 5)
                {
                    command += ", ";
                    onOff += ", ";
                    bw += ", ";
                }
            }
            WriteString(command);    // offset freq
            WriteString(onOff);      // offset on / off
            WriteString(bw);         // offset bw

            command = ":ACP:BWID:INT " + configParam.channelIntBW.ToString() + " MHz";
            WriteString(command);    // integration BW

            // The centre frequency is always sent in MHz, so ctrFreq must be given in MHz.
            command = string.Format(":FREQ:CENT {0} MHZ", configParam.ctrFreq);
            WriteString(command);    // center freq

            // The total power reference type and integration bandwidth method are set last, and
            // the measurement is started immediately afterwards with these settings.
            WriteString(":SENS:ACP:TYPE TPR");
            WriteString(":SENS:ACP:METH IBW");
            WriteString(":INIT:IMM");

        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            string str;
            str = "ACP:CORR:NOIS " + (onOff ? "ON" : "OFF");

            WriteString(str);
        }

        public override void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            string str;
            // Averaging is sent as 1 or 0 rather than ON or OFF.
            str = string.Format(":ACP:AVER {0}", (onOff ? 1 : 0));

            WriteString(str);

            // The count and mode are sent only when averaging is turned on; turning it off leaves
            // the instrument's previous count and mode in place.
            if (onOff)
            {
                str = string.Format(":ACP:AVER:COUN {0}", number);
                WriteString(str);

                // The mode is sent by its enum name, so the names must match the instrument's
                // keywords.
                WriteString(":ACP:AVER:TCON " + mode.ToString());
            }

        }

        public override void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            onOff = false;
            number = 0;
            WriteString(":ACP:AVER?");
            // Any positive reply counts as averaging on.
            int avgState = ReadInteger();
            onOff = avgState > 0;

            WriteString(":ACP:AVER:COUN?");
            // The count is read even when averaging is off, so callers get the instrument's stored
            // count.
            number = ReadInteger();
        }

        public override void GetOneButtonACP(out SAACPResult acpResult)
        {
            string str;
            string[] strArray;
            int index;
            int offsetIndex;

            acpResult = new SAACPResult();
            // The sweep time is read in seconds and sets how long to wait for the READ below.
            WriteString(":SWE:TIME?");
            double delayTime = ReadDouble();  // sweep time
            bool onOff = false;
            int number = 0;
            GetOneButtonACPAvgNum(out onOff, out number);
            // With averaging off, one sweep is assumed, so the wait becomes two sweeps plus the
            // buffer.
            if (!onOff)
            {
                number = 1;
            }

            // Wait time covers one sweep per average plus one extra, in ms. For example, a 0.05 s
            // sweep with 10 averages gives 0.05 * 11 * 1000 = 550 ms before the 200 is added.
            delayTime = delayTime * (number + 1) * 1000; // averaging number + 1 sweep

            WriteString("READ:ACP?");

            // Continuing the example above, 550 ms plus 200 gives a 750 ms sleep before the reply
            // is read.
            delayTime += 200;  // plus 200ms for buffer

            System.Threading.Thread.Sleep((int)delayTime);
            
            str = ReadString();
            // The reply can contain escaped line-ending text rather than control characters, so
            // the literal backslash sequences are removed before splitting.
            str = str.Replace("\\n", "").Replace("\\r", "");

            strArray = str.Split(new char[] { ',' });
            // Fewer than 28 fields is an error unless the reply has exactly three fields.
            if ((strArray.GetLength(0) < 28) && (strArray.GetLength(0) != 3))
            {
                throw new InstrumentException("Incomplete response string from PXA N9030A");
            }
            // In the 28-field layout, index 1 is the main channel power and each offset takes four
            // fields from index 4: negative relative, negative absolute, positive relative,
            // positive absolute. Offset 0 uses fields 4 to 7 and offset 5 uses fields 24 to 27.
            if (strArray.GetLength(0) == 28)
            {
                acpResult.mainChannelPower = Convert.ToDouble(strArray[1]);
                for (index = 0; index < 6; index++)
                {
                    acpResult.negOffsetRefPwr[index] = Convert.ToDouble(strArray[4 + (4 * index)]);
                    acpResult.negOffsetAbsPwr[index] = Convert.ToDouble(strArray[5 + (4 * index)]);
                    acpResult.posOffsetRefPwr[index] = Convert.ToDouble(strArray[6 + (4 * index)]);
                    acpResult.posOffsetAbsPwr[index] = Convert.ToDouble(strArray[7 + (4 * index)]);
                }
            }

            // The three-field reply holds only the main channel power and one negative and one
            // positive value, which fill both the relative and absolute slots of offset 0.
            if (strArray.GetLength(0) == 3)
            {
                acpResult.mainChannelPower = Convert.ToDouble(strArray[0]);
                acpResult.negOffsetRefPwr[0] = Convert.ToDouble(strArray[1]);
                acpResult.posOffsetRefPwr[0] = Convert.ToDouble(strArray[2]);
                acpResult.negOffsetAbsPwr[0] = Convert.ToDouble(strArray[1]);
                acpResult.posOffsetAbsPwr[0] = Convert.ToDouble(strArray[2]);

                // Offsets 1 to 5 are zeroed so nothing from a previous layout is left in the
                // result.
                for (offsetIndex = 1; offsetIndex < 6; offsetIndex++)
                {
                    acpResult.negOffsetRefPwr[offsetIndex] = 0;
                    acpResult.negOffsetAbsPwr[offsetIndex] = 0;
                    acpResult.posOffsetRefPwr[offsetIndex] = 0;
                    acpResult.posOffsetAbsPwr[offsetIndex] = 0;
                }
            }
         
        }

        #endregion
    
    #region Private Function

        private double ParseMarkerData(string rtnString)
        {
            double rtn;
            try
            {
                rtnString = rtnString.Replace('\n', ' ');
                rtnString = rtnString.Replace("\\n", " ");
                rtnString = rtnString.Replace("\\", " ");
                rtnString = rtnString.Replace("n", " ");
                
                // Only the text before the first comma is parsed, and it must contain an E; with
                // no E, val2[1] throws, and the catch below wraps that error.
                string[] val1 = rtnString.Split(',');
                string[] val2 = val1[0].Split('E');

                double base_value = Convert.ToDouble(val2[0]);
                double base_exp = Convert.ToDouble(val2[1]);

                // For example, "2.5E+00" returns 2.5 at once, while "1.5E+06" gives 1.5 times 10
                // to the power 6, which is 1500000.
                if ((int)base_exp == 0)
                {
                    return base_value;
                }
                
                double val = base_value * Math.Pow(10, base_exp);
                rtn = val;
            }
            catch (Exception error)
            {
                // Every parse failure is rethrown as a general Exception whose message contains
                // the inner error text.
                throw new Exception("ParseMarkerData() in PXA N9030A Error: parsing marker data\r\n" + error);
            }
            return rtn;
        }

        private string  getUnitsString(SAFrequencyUnit units)
        {
            // Each suffix starts with a space so callers can append it directly after the number;
            // any enum value not listed falls back to hertz.
            string unitSuffix = " Hz";

            SAFrequencyUnit unit = units;
            switch (unit)
            {
                case SAFrequencyUnit.GHZ:
                    unitSuffix = " GHz";
                    break;
                case SAFrequencyUnit.HZ:
                    unitSuffix = " Hz";
                    break;
                case SAFrequencyUnit.KHZ:
                    unitSuffix = " kHz";
                    break;
                case SAFrequencyUnit.MHZ:
                    unitSuffix = " MHz";
                    break;
            }
            return unitSuffix;

        }

        
        #endregion

        public void SetSweptSpecAnMode()
        {
            // The mode is switched first and measurements are then turned off; a failure of the
            // first ConfigureMeasureOff is retried once, and a second failure propagates to the
            // caller.
            SetSAMode();
            try
            {
                this.ConfigureMeasureOff();
            }
            catch(Exception)
            {
                this.ConfigureMeasureOff();
            }
        }
        #region Peak Table
        public void EnablePeakTable(bool onOff)
        {
            // The readout is set to ALL on every call, including when the table is being turned
            // off.
            string cmd = ":CALCulate:MARKer:PEAK:TABLe:STATe " + (onOff ? "ON" : "OFF");
            this.WriteString(cmd);
            cmd = ":CALCulate:MARKer:PEAK:TABLe:READout ALL";
            this.WriteString(cmd);
        }

        public void GetPeakTable(out double[] frequencies, out double[] powerValues)
        {
            // Both outputs start as one-element arrays holding -998.89 and are replaced only when
            // at least one row parses, so callers get that value when no peaks are found.
            frequencies = new double[1] { -998.89 };
            powerValues = new double[1] { -998.89 };

            List<double> rtnFreqs = new List<double> ();
            List<double> rtnValues = new List<double>();

            //*****************
            // The marker table is saved in a csv file.  It takes force to get this csv file into an array.  
            // First, set the directory, then save the CSV file on the SA, then transfer the file, then delete the csv file
            //*****************
            this.SetDirToSaTestDir();
            
            // The file name is given without a folder here but read and deleted below as
            // results\ptbl.csv, so the store depends on the current directory that
            // SetDirToSaTestDir has just set.
            this.WriteString(":MMEMory:STORe:RESults:PTABle \"ptbl.csv\"");
            // The directory is checked and set again after the store and before the file is read
            // back.
            this.SetDirToSaTestDir();

            this.WriteString(":MMEMory:DATA? \"results\\ptbl.csv\"");
            string response = this.ReadString();

            // parse it...
            // 1st - dressing - the \\r\\n are in the wrong place for me so remove, and replace the section line return with a character that I won't ever find in the response string
            response = response.Replace("\\r\\n", "|");
            // After the line breaks become "|", any leftover escaped return text is dropped, so
            // each line splits cleanly on commas.
            response = response.Replace("\\r", "");

            string[] lines = response.Split('|');
            // The file is deleted on the analyzer as soon as its contents are in memory, before
            // parsing.
            this.WriteString(":MMEMory:DELete \"results\\ptbl.csv\"");
            
            // my csv file has a header string first line with a "DATA" header, then a blank line, then the data - find that section and then start forming
            // the array.
            int currentString = 0;            
            
            // find the start line for the DATA
            for(; currentString < lines.Length; currentString++)
            {
                // The marker is matched without regard to case; if no line starts with DATA, the
                // index ends at lines.Length and no rows are parsed.
                if(lines[currentString].ToUpper().StartsWith("DATA"))
                {
                    // For example, lines "hdr", "DATA", "", "1,1.0E9,-20.5" give DATA at index 1,
                    // so parsing starts at index 3.
                    currentString += 2;  // move past the "DATA", and blank line - this now points to the actual data
                    break;
                }
                
            }

            string[] line_members;
            double freq;
            double amptd;
            while(currentString < lines.Length) 
            {
                line_members = lines[currentString].Split(',');
                // Column 1 is the frequency and column 2 the amplitude; rows with fewer than three
                // columns or with either value not parsing as a number are skipped without error.
                if(line_members.Length >= 3)
                {
                    if(double.TryParse(line_members[1], out freq) && (double.TryParse(line_members[2], out amptd)))
                    {
                        rtnFreqs.Add(freq);
                        rtnValues.Add(amptd);
                    }
                }

                currentString++;
            }

            // The two lists grow together, so their counts always match and the arrays stay paired
            // by index.
            if (rtnFreqs.Count > 0)
            {
                frequencies = rtnFreqs.ToArray();
                powerValues = rtnValues.ToArray();
            }
        }
        #endregion
               
        public void SetupTriggerDelay(double TrigDelayus)
        {
            //clear status register
            WriteString("*CLS");
            //TrigDelayus is given in microseconds and sent to the analyzer in ms
            string delay = string.Format("TRIG:RFB:DEL {0} ms", (TrigDelayus/1000));

            WriteString( delay);
            // The error check runs after *CLS and the delay command, so any error it finds comes
            // from this delay setting.
            this.CheckForError();
        }

        public void SetVideoTriggerModeRFBurst(double traceLevel, bool positiveSlope)
        {
            // Passes the trace level and slope to the inherited video trigger setup with the RF
            // burst source.
            this.SetVideoTriggerMode(VideoTriggerMode.RFBURST, traceLevel, positiveSlope);
            
        }

        /// <summary>
        /// Puts the analyzer's file directory on one of two data folders: each comes from the
        /// optional configuration ("DataDir", "DataDir2") when set, or from a built-in path
        /// otherwise.
        /// </summary>
        private void SetDirToSaTestDir()
        {
            // The optional configuration could have a tag of DataDir that holds the data directory.  If nothing is configured for that tag, use the analyzer's D-drive as the data root
            string saDataPath = this.GetConfigOptionString("DataDir");
            if (saDataPath == null)
            {
                saDataPath = @"D:\Users\Instrument\Documents\SA\data\SAN";
            }

            // besides possibly configuring for RALNOZA tests, consider the 'legacy' around here...which has the SA saving data to the 'My Documents' of the active user on the SA
            string saDataPath2 = this.GetConfigOptionString("DataDir2");
            if (saDataPath2 == null)
            {
                saDataPath2 = @"D:\Users\Instrument\My Documents\SA\data\SAN";
            }



            // The current directory is queried first, and nothing is changed when it already
            // contains either path.
            this.WriteString(":MMEMory:CDIRectory?");
            string rtnDir = this.ReadString();

            // Matching uses Contains, so a current directory below either data path also counts as
            // already set.
            if (!rtnDir.Contains(saDataPath) && !rtnDir.Contains(saDataPath2))
            {
                this.WriteString(":MMEMory:CDIRectory '" + saDataPath + "'");
                this.WriteString(":MMEMory:CDIRectory?");
                rtnDir = this.ReadString();

                // When the first path does not take effect, the second path is tried, and the
                // method throws only if that one does not take effect either.
                if (!rtnDir.Contains(saDataPath))
                {
                    this.WriteString(":MMEMory:CDIRectory '" + saDataPath2 + "'");
                    this.WriteString(":MMEMory:CDIRectory?");
                    rtnDir = this.ReadString();
                    if (!rtnDir.Contains(saDataPath2))
                    {
                        // these paths should be valid - the builds should have created them - if they are not, this is an issue - throw an exception
                        throw new Exception("Error: cannot set directory to '" + saDataPath + "', it is set to :" + rtnDir);
                    }
                }
            }

        }

        public double GetPNZSFRSweepTimeMS()
        {
            try
            {
                this.WriteString(":SFR:SWE:TIME?");
                // The reply is in seconds and is converted to milliseconds; for example 0.02
                // becomes 20.
                return (this.ReadDouble()*1000);
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":GetPNZSFRSweepTime " + err.Source;
                throw err;
            }
        }

        public void MeasurePNZLogPlot(out double carrierPower, out double carrierFreq, out double rmsPNZdegree, out double rmsPNZradian, out double residualFM, out double startOffsetPNZ, out double stopOffsetPNZ)
        {
            try
            {
                // *WAI is sent before starting the log plot so commands already queued finish
                // first; the fetch then returns that log plot's results.
                this.WriteString("*WAI");
                this.WriteString(":INIT:LPL");
                this.WriteString(":FETC:LPL?");
                string rtnStr = this.ReadString();
                rtnStr = rtnStr.Replace("\\n", "").Replace("\\r", "");
                string[] rtnStrArray = rtnStr.Split(new char[] { ',' });

                // At least seven fields are needed; any fields after the seventh are ignored.
                if (rtnStrArray.GetLength(0) < 7)
                {
                    throw new InstrumentException("Incomplete Phase Noise SFR measurement response.");
                }

                carrierPower = Convert.ToDouble(rtnStrArray[0]);
                // The carrier frequency is divided by 1000000, so a reply of 1.0E9 Hz returns 1000
                // MHz; the other outputs are returned as read.
                carrierFreq = Convert.ToDouble(rtnStrArray[1])/1000000; //in MHz
                rmsPNZdegree = Convert.ToDouble(rtnStrArray[2]);
                rmsPNZradian = Convert.ToDouble(rtnStrArray[3]);
                residualFM = Convert.ToDouble(rtnStrArray[4]);
                startOffsetPNZ = Convert.ToDouble(rtnStrArray[5]);
                stopOffsetPNZ = Convert.ToDouble(rtnStrArray[6]);

            }
            catch (Exception err)
            {
                err.Source = this.Header + ":MeasurePNZLogPlot " + err.Source;
                throw err;
            }

            
        }

        public double MeasurePNZLogPlotAtOffset(double offset, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The marker is set to position mode and moved to the offset, which is sent with
                // the enum name as its unit; its Y value is then read.
                this.WriteString(":CALC:LPL:MARK:MODE POS");
                this.WriteString(string.Format(":CALC:LPL:MARK:X {0} {1}", offset, freqUnit.ToString()));
                this.WriteString(":CALC:LPL:MARK:Y?");
                double rtnvar = this.ReadDouble();
                
                return rtnvar;
            }
            catch (Exception err)
            {
                err.Source = this.Header + ": " + err.Source;
                throw err;
            }
        }

        public void MeasurePNZSFR(out double carrierPower, out double carrierFreq, out double initCarrierFreq, out double carrierFreqDelta, out double ssbNoise, out double ssbNoiseAvg)
        {
            try
            {
                //measure carrier frequency and power of carrier
                this.WriteString(":INIT:SFR");
                // The SFR read returns six fields: carrier power, carrier frequency, initial
                // carrier frequency, frequency delta and two single-sideband noise values.
                this.WriteString(":READ:SFR?");
                string rtnStr = this.ReadString();
                rtnStr = rtnStr.Replace("\\n", "").Replace("\\r", "");
                string[] rtnStrArray = rtnStr.Split(new char[] { ',' });

                if (rtnStrArray.GetLength(0) < 6)
                {
                    throw new InstrumentException("Incomplete Phase Noise SFR measurement response.");
                }

                carrierPower = Convert.ToDouble(rtnStrArray[0]);
                // The three frequency fields are converted from hertz to MHz; the power and noise
                // fields are returned as read.
                carrierFreq = Convert.ToDouble(rtnStrArray[1])/1000000; //in MHz
                initCarrierFreq = Convert.ToDouble(rtnStrArray[2])/1000000; //in MHz
                carrierFreqDelta = Convert.ToDouble(rtnStrArray[3])/1000000;//in MHz
                ssbNoise = Convert.ToDouble(rtnStrArray[4]);
                ssbNoiseAvg = Convert.ToDouble(rtnStrArray[5]);
            }
            catch(Exception err)
            {
                err.Source = this.Header + ":MeasurePNZSFR " + err.Source;
                throw err;
            }
        }

        public void SetIntoPhaseNoiseMode()
        {
            try
            {
                // The mode is queried first and PNOISE is selected only when the analyzer is not
                // already in it.
                if (!this.IsSAinPNZMode())
                {
                    this.WriteString(":INST:SEL PNOISE");
                }
            }
            catch (Exception err)
            {
                err.Source += this.Header + ":SetIntoPhaseNoiseMode " + err.Source;
                throw err;
            }
        }

        public void SetPNZCarrierFreq(double carrierFreq)
        {
            try
            {
                // The f format gives two decimals, so 1234.5678 sends ":FREQ:CARR 1234.57MHZ";
                // carrierFreq is in MHz.
                this.WriteString(string.Format(":FREQ:CARR {0:f}MHZ", carrierFreq));
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZCarrierFreq " + err.Source;
                throw err;
            }
        }

        public void SetPNZCarrierSearchSpan(bool auto, double span)
        {
            try
            {
                // In auto mode the span argument is not used; otherwise the span in MHz is written
                // first and auto search is then turned off.
                if (auto)
                {
                    this.WriteString(":FREQ:CARR:SEAR:AUTO ON");
                }
                else
                {
                    this.WriteString(string.Format("FREQ:CARR:SEAR:SPAN {0:f}MHz", span));
                    this.WriteString("FREQ:CARR:SEAR:AUTO OFF");
                }
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZCarrierSearchSpan " + err.Source;
                throw err;
            }
        }

        public void SetPNZLogPlotAverageNum(bool onOff, int count)
        {
            try
            {
                if (onOff)
                {
                    // The count is checked only when averaging is turned on, and an out-of-range
                    // count throws before anything is written.
                    if (count < 1 || count > 1000)
                    {
                        throw new ArgumentOutOfRangeException("count", "LogPlot average count valid range [1,1000]");
                    }
                    this.WriteString(string.Format(":LPL:AVER:COUNT {0}", count));
                    this.WriteString(":LPL:AVER ON");
                }
                else
                {
                    this.WriteString(":LPL:AVER OFF");
                }
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotAverageNum " + err.Source;
                throw err;
            }
        }

        public void SetPNZLogPlotFiltering(PNZLogPlotFilteringOption filtering)
        {
            try
            {
                // The enum name is appended directly after "FILT:", so each enum name must be a
                // valid filter keyword.
                this.WriteString(":LPL:FILT:" + filtering.ToString());
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotFiltering " + err.Source;
                throw err;
            }
        }

        public void SetPNZLogPlotRefLevel(double RefLevel)
        {
            try
            {
                // The f format rounds the reference level to two decimals, for example -10.456
                // becomes -10.46.
                this.WriteString(string.Format("DISP:LPL:VIEW:WIND:TRAC:Y:RLEV {0:f}", RefLevel));
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotRefLevel " + err.Source;
                throw err;
            }
        }

        public void SetPNZLogPlotSmoothing(double percentage)
        {
            try
            {
                // Both 0 and 16 are accepted; anything outside that range throws before the
                // command is sent.
                if (percentage < 0 || percentage > 16)
                {
                    throw new ArgumentOutOfRangeException(string.Format("Smoothing percentage {0} is out of range [0, 16]", percentage));
                }
                this.WriteString(string.Format(":LPL:SMO {0}", percentage));
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotAverageNum " + err.Source;
                throw err;
            }
        }

        public void SetPNZLogPlotSpan(double startOffset, double stopOffset, SAFrequencyUnit freqUnit)
        {
            try
            {
                // tempStart holds the start offset in hertz; hertz itself falls through the
                // default case unscaled. For example, a start of 10 kHz gives tempStart 10000.
                double tempStart = startOffset;

                switch (freqUnit)
                {
                    case SAFrequencyUnit.GHZ:
                        tempStart *= 1000000000;
                        break;
                    case SAFrequencyUnit.KHZ:
                        tempStart *= 1000;
                        break;
                    case SAFrequencyUnit.MHZ:
                        tempStart *= 1000000;
                        break;
                    default:
                        break;
                }
                // The three-hertz floor is checked in hertz, so a start of 0.002 kHz (2 Hz) is
                // rejected while 0.003 kHz passes.
                if (tempStart < 3)
                {
                    throw new ArgumentOutOfRangeException("Start offset must be greater than 3Hz.");
                }
                // The decade rules compare startOffset and stopOffset in the caller's unit. For
                // example, a start of 10 allows a stop from 100 up to 10^10. The stop is also
                // capped by MaxFreqRange, which is in MHz, so it is compared in hertz.
                if (startOffset > (stopOffset / 10))
                {
                    throw new ArgumentOutOfRangeException("Start offset must be 1 decade less than Stop offset.");
                }
                // The ratio tempStart over startOffset is the unit's multiplier. For example, with
                // kHz a stop of 40000000 scales to 4E10 Hz, which is under the 5E10 Hz cap, so it
                // passes.
                if (stopOffset > (startOffset * 1000000000) || stopOffset * (tempStart / startOffset) > MaxFreqRange * 1E6)
                {
                    throw new ArgumentOutOfRangeException("Max stop offset is nine decades greater tahn start offset.");
                }
                // The offsets are sent in the caller's unit with the enum name as suffix, for
                // example ":LPL:FREQ:OFFS:STAR 10KHZ".
                this.WriteString(string.Format(":LPL:FREQ:OFFS:STAR {0}{1}", startOffset, freqUnit.ToString()));
                this.WriteString(string.Format(":LPL:FREQ:OFFS:STOP {0}{1}", stopOffset, freqUnit.ToString()));
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotFiltering " + err.Source;
                throw err;
            }
        }

        public void SetPNZMeasureOption(SAPNZMeasureOption option)
        {
            try
            {
                // The option is appended by its enum name, so each name selects the matching
                // CONFigure measurement.
                this.WriteString(":CONF:" + option);
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZMeasureOption " + err.Source;
                throw err;
            }
        }

        public void SetPNZSFRAverageNum(bool onOff, int count)
        {
            try
            {
                if (onOff)
                {
                    // The SFR count is checked the same way as the log plot count: only when
                    // averaging is enabled, and inclusive of 1 and 1000.
                    if (count < 1 || count > 1000)
                    {
                        throw new ArgumentOutOfRangeException("count", "SFR average count valid range [1,1000]");
                    }
                    this.WriteString(string.Format(":SFR:AVER:COUNT {0}", count));
                    this.WriteString(":SFR:AVER ON");
                }
                else
                {
                    this.WriteString(":SFR:AVER OFF");
                }
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZSFRAverageNum " + err.Source;
                throw err;
            }
        }

        public void SetPNZSFRSpotOffset(double offset)
        {
            try
            {
                // The offset is in MHz, so 0.0001 MHz is the 100 Hz floor and 100 MHz the ceiling;
                // for example 0.01 sends ":SFR:SOFF 0.01MHZ".
                if (offset < .0001 || offset > 100)
                {
                    throw new ArgumentOutOfRangeException("Spot Freq Offset", "Valid frequency offset [100Hz, 100MHz]");
                }
                this.WriteString(string.Format(":SFR:SOFF {0:f}MHZ", offset));
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZSFRSpotOffset " + err.Source;
                throw err;
            }
        }

        public void SetPNZSFRSweepTimeMS(bool auto, double sweepTime)
        {
            try
            {
                // The range check runs before the auto branch, so callers asking for auto sweep
                // time must still pass a value from 1 to 1000.
                if (sweepTime > 1000 || sweepTime < 1)
                {
                    throw new ArgumentOutOfRangeException("sweepTime", "Valid range of sweepTime is [1,1000] in ms.");
                }
                if (auto)
                {
                    this.WriteString(":SFR:SWE:TIME:AUTO ON");
                }
                else
                {
                    // The sweep time is written before auto is turned off.
                    this.WriteString(string.Format(":SFR:SWE:TIME {0:f}ms", sweepTime));
                    this.WriteString(":SFR:SWE:TIME:AUTO OFF");
                }
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZSFRSweepTime " + err.Source;
                throw err;
            }
        }

        private bool IsSAinNFMode()
        {
            this.WriteString("INST:SEL?");
            string modestr = this.ReadString();
            // The mode reply is upper-cased and searched for NFIGURE, so any reply containing that
            // word counts as noise figure mode.
            if (!(modestr.ToUpper().Contains("NFIGURE")))
            {
                return false;
            }
            return true;
        }

        private bool IsSAinPNZMode()
        {
            this.WriteString("INST:SEL?");
            string modestr = this.ReadString();
            // Like IsSAinNFMode, this matches PNOISE anywhere in the upper-cased reply.
            if (!(modestr.ToUpper().Contains("PNOISE")))
            {
                return false;
            }
            return true;
        }

        public void SetTraceSmoothing(int smoothingPercentage)
        {
            try
            {
                // The percentage is sent without a range check, unlike SetPNZLogPlotSmoothing,
                // which limits it to 0 to 16.
                string buffer = string.Format(":SENS:LPL:SMO {0}", smoothingPercentage);
                this.WriteString(buffer);
            }
            catch (Exception err)
            {
                err.Source = this.Header + "SetTraceSmoothing " + err.Source;
                throw err;
            }
        }

        public void ReadDecadeTable(out double[] doubleArray)
        {
            doubleArray = null;
            List<double> values = new List<double>();
            double val = 999.999;
            try
            {
                int bytesLength = 1024;

                // The decade table is turned on before the read, and the reply is read with a 1024
                // length argument.
                this.WriteString(":CALC:LPL:DEC:TABL:STAT ON");
                this.WriteString(":READ:LPL6?");
                string rtnString = this.ReadString(bytesLength);
                int startPoint, endPoint;
                startPoint = 0;
                
                bool endOfString = false;
                // The loop cuts the reply at each comma and converts each piece; the final piece,
                // with no comma after it, has its escaped newline text removed. For example
                // "1.5,-80.2,-95\n" yields 1.5, -80.2 and -95.
                do
                {
                    endPoint = rtnString.IndexOf(',', startPoint);
                    string tempString;
                    if (endPoint < 0)
                    {
                        endOfString = true;
                        tempString = rtnString.Substring(startPoint);
                        tempString = tempString.Replace("\\n", "");
                    }
                    else
                    {
                        tempString = rtnString.Substring(startPoint, endPoint - startPoint);
                    }
                    val = Convert.ToDouble(tempString);
                    
                    values.Add(val);
                    
                    // When no comma is left, endPoint is -1 and startPoint becomes 0, but
                    // endOfString already ends the loop after this pass.
                    startPoint = endPoint +1;
                       
                } while (!endOfString);
            }
            catch (Exception err)
            {
                err.Source = this.Header + "ReadLogPlot " + err.Source;
                throw err;
            }
            doubleArray = values.ToArray();
           
        }

        public void SetIntRMSdBcMode(double LeftFreq, double RightFreq, SAFrequencyUnit freqUnit, bool NoiseFlooExt, bool MechAttnOverdrive, out double IntRMSPhNoise)
        {
            // Preset to 999.999, and replaced by the marker reading once every command succeeds.
            IntRMSPhNoise = 999.999;
            try
            {
                // The RMS noise marker function is set to dBc mode and *WAI lets those settings
                // complete before noise floor extension and overdrive are set.
                this.WriteString(":CALC:LPL:MARK:FUNC RMSN");
                this.WriteString(":CALC:LPL:MARK:RMSN:MODE DBC");
                this.WriteString("*WAI");
                string onOffStr = (NoiseFlooExt ? "ON" : "OFF");
                this.WriteString("CORR:NOIS:FLO " + onOffStr);
                onOffStr = (MechAttnOverdrive ? "ON" : "OFF");
                this.WriteString("LPL:ODR " + onOffStr);
                // The band check runs after the mode, noise floor and overdrive commands, so those
                // settings stay applied when it throws; equal left and right frequencies pass.
                if (RightFreq < LeftFreq)
                {
                    throw new ArgumentOutOfRangeException("Right frequency must be greater than Left frequency");
                }
                this.WriteString(string.Format(":CALC:LPL:MARK:BAND:LEFT {0}{1}", LeftFreq, freqUnit.ToString()));
                this.WriteString(string.Format(":CALC:LPL:MARK:BAND:RIGHT {0}{1}", RightFreq, freqUnit.ToString()));
                // *WAI before the query lets the band edges take effect before the integrated
                // noise value is read.
                this.WriteString("*WAI");
                this.WriteString(":CALC:LPL:MARK:Y?");
                IntRMSPhNoise = this.ReadDouble();
            }
            catch (Exception err)
            {
                err.Source = this.Header + ":SetPNZLogPlotFiltering " + err.Source;
                throw err;
            }
        }
    }

}
