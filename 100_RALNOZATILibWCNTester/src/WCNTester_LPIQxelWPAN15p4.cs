/*
 * Drives an LPIQxel tester through text commands to measure IEEE 802.15.4 (Zigbee) transmissions
 * and to load VSG waveforms. SetVSA only stores frequency, expected power, external attenuation,
 * trigger level and pre-time in fields. Nothing reaches the instrument until
 * MeasureTxPowerEVMFreqError runs SetupPowerAndModulation, which routes the RF port, builds the
 * one-point loss table, sets level, frequency, trigger and capture time, and arms the analyzer.
 * The measure method then requests power, TX quality and spectrum analyses and reads each reply as
 * comma-separated ASCII. The first field of each reply is a status code, and the remaining fields
 * are parsed by position. The isModuleOne flag, refreshed during path setup, selects the VSA1/VSG1
 * or VSA12/VSG12 command prefixes throughout.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    using RALNOZA.TILib.WCNTester.Common;

    /// <summary>
    /// WPAN 15.4 tester implementation for the LPIQxel equipment, providing the IOptionalConfigInfo item list through
    /// List<IOptionalConfigInfo_ItemInfo> GetItemInfoList();
    /// </summary>
    [WcnTesterRegistrationAttribute(DeviceName = "LPIQxel", ModuleName = "WPAN_15p4")]
    public class WCNTester_LPIQxelWPAN15p4 : WCNTester_LPIQxelCommon, IOptionalConfigInfo, IWCNTesterInterface_WPAN_15p4, IWCNTester
    {
        /// <summary>
        /// Defaults apply until SetVSA replaces them. 2405 MHz lies inside the 2150–2600 MHz window
        /// that SetFrequencyMHz accepts, and -25 lies inside the -100 to 0 dB trigger window.
        /// </summary>
        private double rfFrequencyMHz = 2405;
        private double expectedPowerDB = 15.0;
        private double triggerLevelDB = -25;
        /// <summary>
        /// No method in this class writes this field, so SetupPowerAndModulation always passes 3,
        /// which is inside the 0.000001 to 916 s range that SetTriggerTimeout enforces.
        /// </summary>
        private double triggerTimeout = 3;
        /// <summary>
        /// Stays 0, as does the pre-time below, until SetVSA sets it; this attenuation becomes the
        /// loss value of the single point written into the ExternalAttenuation table.
        /// </summary>
        private double externalAttenuationDB;
        private double triggerpreTime;
        /// <summary>
        /// Measure Average Power, EVM and Relative Tolerance
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="packetType"></param>
        /// <param name="numberOfAverages"></param>
        /// <param name="avgPower">Output - Power value of the DUT (dBm)</param>
        /// <param name="EVM_All">Output - EVM all measurement</param>
        /// <param name="EVM_PSDU">Output - EVM PSDU measurement</param>
        /// <param name="EVM_SHR_PHR">Output - EVM SHR measurement</param>
        /// <param name="EVMOffset_All">Output - EVM offset all measurement</param>
        /// <param name="EVMOffset_PSDU">Output - EVM offset PSDU measurement</param>
        /// <param name="EVMOffset_SHR_PHR">Output - EVM offset SHR measurement</param>
        /// <param name="freqError">Output - Frequency error (KHz)</param>
        /// <param name="symbolClockError">Output - Symbol clock error (ppm)</param>
        /// <param name="LOLeakage">Output - LO leakage measurement</param>
        /// <param name="SpecMargin_Lower">Output - Lower spec measurement dBr</param>
        /// <param name="SpecMargin_Upper">Output - Upper spec measurement dBr</param>
        public void MeasureTxPowerEVMFreqError(
            double channel,
            WPAN_15p4_PacketType packetType,
            int numberOfAverages,
            out double avgPower,
            out double EVM_All,
            out double EVM_PSDU,
            out double EVM_SHR_PHR,
            out double EVMOffset_All,
            out double EVMOffset_PSDU,
            out double EVMOffset_SHR_PHR,
            out double freqError,
            out double symbolClockError,
            out double LOLeakage,
            out double SpecMargin_Lower,
            out double SpecMargin_Upper)
        {
            // Set output values to -999 - meaning no measuremnet or problem in the function.
            avgPower = -999;
            // Every output gets a value here because all outputs are out parameters; any output
            // not reached below keeps -999.
            EVM_All = -999;
            EVM_PSDU = -999;
            EVM_SHR_PHR = -999;
            freqError = -999;
            symbolClockError = -999;
            EVMOffset_All = -999;
            EVMOffset_PSDU = -999;
            EVMOffset_SHR_PHR = -999;
            LOLeakage = -999;
            SpecMargin_Lower = -999;
            SpecMargin_Upper = -999;

            // Setting up for Power and number of averages
            SetupPowerAndModulation(numberOfAverages);

            // Commands to trigger and Match Zigbee mode commands
            WriteString(string.Format("ZIGBEE; CALC:POW 0,{0}", numberOfAverages));
            // Each analysis (power, TX quality, spectrum) runs on capture 0, averaged over
            // numberOfAverages; the FETC queries below read the results back.
            WriteString(string.Format("ZIGBEE;CALC:TXQ 0,{0}", numberOfAverages));
            WriteString(string.Format("ZIGBEE;CALC:SPEC 0,{0}", numberOfAverages));

            // Measurment Result      
            WriteString("FORMAT:READ:DATA ASC");
            // Errors from the calculation and format commands are raised here, before any result
            // is fetched.
            CheckForError();

            // Get avg power            
            WriteString("ZIGBEE; FETC:SEGM1:POW:AVER?");
            string result = ReadString();
            // Each reply is cut at the first two-character sequence backslash-n, because the
            // literal is escaped and is not a newline; if that sequence is absent, IndexOf gives
            // -1 and Substring throws ArgumentOutOfRangeException.
            int inx = result.IndexOf("\\n");
            result = result.Substring(0, inx);

            // The reply must be "status,value". For example, "0,14.8" gives avgPower 14.8, while
            // "3,14.8" takes the invalid-value branch and any other field count takes the
            // incomplete branch.
            string[] splitadrslt = result.Split(',');
            if (splitadrslt.Length == 2)
            {
                // int.Parse throws FormatException if the status field is not an integer, so a
                // malformed reply fails before either custom exception.
                if (int.Parse(splitadrslt[0]) == 0)
                {
                    string head = splitadrslt[1];
                    // NumberStyles.Any accepts signs, exponents, thousands separators and currency
                    // symbols under the current culture.
                    double response1 = double.Parse(head, System.Globalization.NumberStyles.Any);
                    avgPower = response1;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not <2, the result is incomplete.");
            }

            // Get Spec marking
            WriteString("ZIGBEE;FETC:SEGM1:SPEC:AVER:MARG?");
            result = ReadString();
            inx = result.IndexOf("\\n");
            result = result.Substring(0, inx);

            string[] adrSplitSpec = result.Split(',');
            // This query accepts status 0 or 1, while the other two accept only 0. No field count
            // is checked, so a reply with fewer than three fields makes ParseResult throw
            // IndexOutOfRangeException.
            if (int.Parse(adrSplitSpec[0]) == 0 || int.Parse(adrSplitSpec[0]) == 1)
            {
                // Field 1 is stored as the lower margin and field 2 as the upper margin.
                int typeOfresult = 1;
                SpecMargin_Lower = ParseResult(adrSplitSpec, typeOfresult);
                typeOfresult = 2;
                SpecMargin_Upper = ParseResult(adrSplitSpec, typeOfresult);
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            // Get Avg TX Quality
            WriteString("ZIGBEE; FETC:SEGM1:TXQ:AVER?");
            result = ReadString();
            inx = result.IndexOf("\\n");
            result = result.Substring(0, inx);

            string[] splitadrsltTXQ = result.Split(',');
            // The TX quality reply needs exactly 11 fields: index 0 is the status, 1–6 the three
            // EVM and three EVM offset values, 8 frequency error, 9 symbol clock error and 10 LO
            // leakage; index 7 is not read.
            if (splitadrsltTXQ.Length == 11)
            {
                if (int.Parse(splitadrsltTXQ[0]) == 0)
                {
                    int typeOfresult = 1;
                    EVM_All = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 2;
                    EVM_PSDU = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 3;
                    EVM_SHR_PHR = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 4;
                    EVMOffset_All = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 5;
                    EVMOffset_PSDU = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 6;
                    EVMOffset_SHR_PHR = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 8;
                    freqError = ParseResult(splitadrsltTXQ, typeOfresult);
                    // Dividing by 1000 gives the kHz value the summary promises; for example, a
                    // field of 12500 yields 12.5.
                    freqError = freqError/1000;

                    typeOfresult = 9;
                    symbolClockError = ParseResult(splitadrsltTXQ, typeOfresult);

                    typeOfresult = 10;
                    LOLeakage = ParseResult(splitadrsltTXQ, typeOfresult);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not <2, the result is incomplete.");
            }
        }

        /// <summary>
        /// Configure VSA
        /// </summary>
        /// <param name="rfFreqMHz">RF Freq</param>
        /// <param name="expectedPowerLeveldB"> expected Power</param>
        /// <param name="externalAttenuation">External Attenuation</param>
        /// <param name="triggerLevelDb">The trigger level for triggering the VSA</param>
        /// <param name="triggerPreTime">Trigger pre time in seconds</param>
        public void SetVSA(
            double rfFreqMHz,
            double expectedPowerLeveldB,
            double externalAttenuation,
            double triggerLevelDb,
            double triggerPreTime)
        {
            // These values are only stored; SetupPowerAndModulation sends them on the next
            // measurement, so a call made after a measurement affects only later ones.
            this.rfFrequencyMHz = rfFreqMHz;
            this.expectedPowerDB = expectedPowerLeveldB;
            this.externalAttenuationDB = externalAttenuation;
            this.triggerLevelDB = triggerLevelDb;
            this.triggerpreTime = triggerPreTime;
        }

        /// <summary>
        /// Sets the waveform file name loaded to memory
        /// </summary>
        /// <param name="packetType">Packet type</param>
        public void VSGModulationSet(WPAN_15p4_PacketType packetType)
        {
            CheckForError();

            SetRFPortVSG();

            // Deletes every stored loss table, including the ExternalAttenuation table that
            // SetPathlossTable builds; the next measurement setup rebuilds that table.
            Send("MEMory:TABLe:LOSS:DELete:ALL");
            CheckForError();

            string wavfilename = GetWavefileName(packetType.ToString());
            string waveFilePath = GetWavefilePathConfig();
            // Adds a backslash when the configured path ends in neither separator, so the file
            // name can be appended directly. For example, "waves" becomes "waves\" while "waves/"
            // is kept.
            if (!waveFilePath.EndsWith(@"\") && !waveFilePath.EndsWith("/"))
            {
                waveFilePath += @"\";
            }

            // The result goes into loadedWaveFile, shared with the base class, and that same
            // string is sent in the WAVE:LOAD command.
            this.loadedWaveFile = getLoadedWaveformPath(waveFilePath, wavfilename);

            // Load Zigbee waveform
            if (this.isModuleOne)
            {
                // isModuleOne holds whatever the last path setup recorded, and it chooses VSG1 or
                // VSG12 for the load.
                this.WriteString(string.Format("VSG1; WAVE:LOAD {0}", this.loadedWaveFile));
            }
            else
            {
                this.WriteString(string.Format("VSG12; WAVE:LOAD {0}", this.loadedWaveFile));
            }

            CheckForError();
        }

        /// <summary>
        /// Setting RF path analysis.
        /// </summary>
        /// <param name="frequencyMHz"></param>
        protected void SetRFPathlossVSA(double frequencyMHz)
        {            
            // There are two routing schemes. The LPIQxel branch uses the enum port setting and a
            // loss table; the other branch maps a numeric RFPort option onto router commands and
            // refreshes isModuleOne.
            if (IsEquipmentLPIQXEL())
            {
                this.SetPathlossTable(frequencyMHz);

                WCNTester_LPIQxelCommon.IQV_PORT_ENUM rfPort = GetRFPortConfig;
                // OFF turns loss compensation off on both RF1 and RF2. LEFT and RIGHT turn it on
                // for RF1 or RF2 and bind the ExternalAttenuation table. Any other enum value
                // sends nothing.
                switch (rfPort)
                {
                    case WCNTester_LPIQxelCommon.IQV_PORT_ENUM.IQV_PORT_OFF:
                        Send("VSA1;RFC:STAT OFF,RF1");
                        Send("VSA1;RFC:STAT OFF,RF2");
                        CheckForError();
                        break;

                    case WCNTester_LPIQxelCommon.IQV_PORT_ENUM.IQV_PORT_LEFT:
                        Send("VSA1;RFC:STAT ON,RF1");
                        Send("VSA1;RFC:USE \"ExternalAttenuation\",RF1");
                        CheckForError();
                        break;
                    case WCNTester_LPIQxelCommon.IQV_PORT_ENUM.IQV_PORT_RIGHT:
                        Send("VSA1;RFC:STAT ON,RF2");
                        Send("VSA1;RFC:USE \"ExternalAttenuation\",RF2");
                        CheckForError();
                        break;
                }
            }
            else
            {
                string portConfig = GetConfigOptionString("RFPort");
                if (String.IsNullOrEmpty(portConfig))
                {
                    throw new WCNCustomException("Failed to find RF Port information");
                }
                // int.Parse throws FormatException for non-numeric text. A number outside 1–8
                // passes here but matches no case below, so no routing command is sent.
                this.rfPort = int.Parse(portConfig);
                
                // Odd values route an A port to VSA1 through ROUT1, and even values route a B port
                // to VSA12 through ROUT12; for example, "4" sends RF2B to VSA12.
                switch (portConfig)
                {
                    case "1": 
                        Send("ROUT1;PORT:RES RF1A,VSA1");
                        break;
                    case "2": 
                        Send("ROUT12;PORT:RES RF1B,VSA12");
                        break;
                    case "3": 
                        Send("ROUT1;PORT:RES RF2A,VSA1");
                        break;
                    case "4": 
                        Send("ROUT12;PORT:RES RF2B,VSA12");
                        break;
                    case "5": 
                        Send("ROUT1;PORT:RES RF3A,VSA1");
                        break;
                    case "6": 
                        Send("ROUT12;PORT:RES RF3B,VSA12");
                        break;
                    case "7": 
                        Send("ROUT1;PORT:RES RF4A,VSA1");
                        break;
                    case "8":
                        Send("ROUT12;PORT:RES RF4B,VSA12");
                        break;
                }
                CheckForError();
                // Refreshed after routing because later VSA and VSG commands pick the 1 or 12
                // prefix from this flag.
                this.isModuleOne = this.IsModuleOneActive();
            }
        }

        /// <summary>
        /// Helper function to setup the pathloss table on the equipment.
        /// </summary>
        /// <param name="frequencyMHz">RF Frequency for VSA</param>
        private void SetPathlossTable(double frequencyMHz)
        {
            // The table is rebuilt from scratch on each call: all tables are deleted, then
            // ExternalAttenuation is selected, defined with FREQ and LOSS columns, and selected
            // again before the insert.
            Send("MEMory:TABLe:LOSS:DELete:ALL");
            CheckForError();

            Send("MEM:TABLE \"ExternalAttenuation\"");
            CheckForError();

            Send("MEM:TABLE:DEFINE \"FREQ,LOSS\"");
            CheckForError();

            Send("MEM:TABLE \"ExternalAttenuation\"");
            // The table holds a single point, for example "MEMory:TABLe:INSert:POINt 2405 MHz,0"
            // with the default values; string.Format writes both numbers in the current culture's
            // format.
            Send(string.Format("MEMory:TABLe:INSert:POINt {0} MHz,{1}", frequencyMHz, this.externalAttenuationDB));
            CheckForError();
        }

        /// <summary>
        /// Setting input power, external attenuation, number of averages, trigger level, trigger time out and trigger delay.
        /// </summary>
        /// <param name="numberOfAverages"></param>
        private void SetupPowerAndModulation(int numberOfAverages)
        {
            // Set RF Port
            SetRFPortVSA();

            // Set RF Path
            this.SetRFPathlossVSA(this.rfFrequencyMHz);

            // Setup Sampling rate to 80MHz
            if (this.isModuleOne)
            {
                WriteString("VSA11;SRAT 80000000");
            }
            else
            {
                WriteString("VSA12;SRAT 80000000");
            }
            CheckForError();

            // Setup Expected Power
            double expectedPower = this.expectedPowerDB;
            // With the default this sends "VSA1;RLEV 15" or "VSA12;RLEV 15".
            SetExpectedTxPower(expectedPower);

            // Set frequency
            SetFrequencyMHz(rfFrequencyMHz);

            // Trigger Setting
            SetTriggerLevelDB(triggerLevelDB);
            // Each of these setters checks its range and throws before sending a value that is out
            // of range.
            SetTriggerTimeout(triggerTimeout);
            SetTriggerPretime(this.triggerpreTime);
            if (this.isModuleOne)
            {
                WriteString("VSA1;TRIG:SOUR VIDeo");
                CheckForError();

                WriteString("VSA1;TRIG:TYPE EDGE");
                CheckForError();

                WriteString("VSA1;TRIG:SLOP POS");
                CheckForError();
            }
            else
            {
                WriteString("VSA12;TRIG:SOUR VIDeo");
                CheckForError();

                WriteString("VSA12;TRIG:TYPE EDGE");
                CheckForError();

                WriteString("VSA12;TRIG:SLOP POS");
                CheckForError();
            }

            // Two milliseconds per average: 10 averages give (2*10)/1000.0 = 0.02 s. The 1000.0
            // divisor keeps the division from truncating to zero.
            double captureTime = (2 * numberOfAverages) / 1000.0;
            if (this.isModuleOne)
            {
                WriteString(string.Format("VSA1;CAPT:TIME {0}", captureTime));
            }
            else
            {
                WriteString(string.Format("VSA12;CAPT:TIME {0}", captureTime));
            }
            
            CheckForError();

            // Matching Zigbee Mode commands
            WriteString("ZIGBEE; CLE:ALL");
            // CLE:ALL clears earlier Zigbee results, and UMAR 3 is set before INIT arms the
            // capture.
            CheckForError();
            WriteString("ZIGBEE;CONF:UMAR 3");
            CheckForError();

            // Setting trigger.
            if (this.isModuleOne)
            {
                // INIT arms the triggered capture that the CALC commands in
                // MeasureTxPowerEVMFreqError then analyse.
                WriteString("VSA1; INIT");
            }
            else
            {
                WriteString("VSA12; INIT");
            }
            
            CheckForError();
        }

        private void SetExpectedTxPower(double power)
        {
            if (this.isModuleOne)
            {
                // The power is appended to the command in the current culture's number format.
                WriteString("VSA1;RLEV " + power);
            }
            else
            {
                WriteString("VSA12;RLEV " + power);
            }            
            CheckForError();
        }

        /// <summary>
        /// Sets the trigger level in dB of the VSA.
        /// </summary>
        /// <param name="triggerLevelDb">The trigger level in dB.</param>
        private void SetTriggerLevelDB(double triggerLevelDb)
        {
            // The bounds are exclusive: -25 is sent, while 0 or -100 throws WCNCustomException
            // before anything is written.
            if ((triggerLevelDb > -100.00 && triggerLevelDb < 0.00))
            {
                if (this.isModuleOne)
                {
                    WriteString("VSA1;TRIG:LEV " + triggerLevelDb);
                }
                else
                {
                    WriteString("VSA12;TRIG:LEV " + triggerLevelDb);
                }
            }
            else
            {
                throw new WCNCustomException("Set triggerLevelDb failed, the range must be between -100.00~0.00 dB");
            }

            CheckForError();
        }

        private void SetTriggerTimeout(double triggerTimeout)
        {
            // The bounds are exclusive; the fixed 3 s value passes.
            if ((triggerTimeout > 0.000001 && triggerTimeout < 916))
            {
                if (this.isModuleOne)
                {
                    WriteString("VSA1;TRIG:TIM " + triggerTimeout);
                }
                else
                {
                    WriteString("VSA12;TRIG:TIM " + triggerTimeout);
                }
            }
            else
            {
                throw new WCNCustomException("Set triggerTimeout failed, the range must be between 0.000001~916 s");
            }

            CheckForError();
        }

        private void SetTriggerPretime(double triggerPreTime)
        {
            // The bounds of ±13.4 s are exclusive. An accepted value is sent negated, so 0.5
            // becomes "TRIG:OFFS:TIME -0.5".
            if ((triggerPreTime > -13.4 && triggerPreTime < 13.4))
            {
                // Trigger Pre-Time - Negated delay to compensate for target
                // trigger is delayed and not the VSA.
                triggerPreTime = triggerPreTime * -1;
                if (this.isModuleOne)
                {
                    WriteString("VSA1;TRIG:OFFS:TIME " + triggerPreTime);
                }
                else
                {
                    WriteString("VSA12;TRIG:OFFS:TIME " + triggerPreTime);
                }
            }
            else
            {
                throw new WCNCustomException("Set triggerPreTime failed, the range must be between -13.4~13.4 s");
            }

            CheckForError();
        }

        /// <summary>
        /// Sets the frequency of the VSA.
        /// </summary>
        /// <param name="rfFreqMHz">Over the air frequency in MHz.</param>
        private void SetFrequencyMHz(double rfFreqMHz)
        {
            // The bounds are exclusive, and the MHz value is sent in Hz: 2405 becomes "VSA1;FREQ
            // 2405000000". Input outside the range throws ArgumentOutOfRangeException and nothing
            // is sent.
            if (rfFreqMHz > 2150 && rfFreqMHz < 2600)
            {
                if (this.isModuleOne)
                {
                    WriteString("VSA1;FREQ " + (rfFreqMHz * 1000000));
                }
                else
                {
                    WriteString("VSA12;FREQ " + (rfFreqMHz * 1000000));
                }
                
                CheckForError();
            }
            else
            {
                throw new ArgumentOutOfRangeException(string.Format("Bluetooth Frequency {0} is not valid, range must be between 2.15~2.6 GHz", rfFreqMHz));
            }
        }

        /// <summary>
        /// Parse the result and get the double value
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="locationOfResult">location of result</param>
        /// <returns>Parsed double value</returns>
        private static double ParseResult(string[] result, int locationOfResult)
        {
            // The index is zero-based into the split reply. An index past the end throws
            // IndexOutOfRangeException, and non-numeric text throws FormatException.
            string head = result[locationOfResult];
            return double.Parse(head, System.Globalization.NumberStyles.Any);
        }

        /// <summary>
        /// Get the item info list
        /// </summary>
        /// <returns>List of all the IOptionalConfigInfo items as KVP</returns>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            // Each OptionalConfigureInfoList pair gives its key as name and its value as
            // defaultValue; an empty list yields an empty result.
            List<IOptionalConfigInfo_ItemInfo> retList = new List<IOptionalConfigInfo_ItemInfo>();
            IOptionalConfigInfo_ItemInfo temp = new IOptionalConfigInfo_ItemInfo();
            
            foreach (KeyValuePair<string, string> config in this.OptionalConfigureInfoList)
            {
                temp.name = config.Key;
                temp.defaultValue = config.Value;
                retList.Add(temp);
            }

            return retList;
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            // The IQxel takes its port routing from its own configuration; the option selects nothing here.
        }

        /// <summary>
        /// Any call to these interface members throws NotSupportedException, so callers cannot use
        /// them with this tester.
        /// </summary>
        public Type GetUnderlyingType()
        {
            throw new NotSupportedException();
        }

        public bool IsEntryValid(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetItemInfo(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetDutIndex(int dutIndex)
        {
            throw new NotSupportedException();
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            throw new NotSupportedException();
        }
    }
}
