using System;
using System.Collections.Generic;
using System.Globalization;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Each instance keeps the analyzer settings in the fields below. Every setup path begins with
    /// *RST, so each measurement re-sends all of them: values stored by SetBTVSA carry over between
    /// measurements, but instrument state set by an earlier measurement does not.
    /// </summary>
    public class WCNTester_LPIQxelBT : WCNTester_LPIQxelCommon, IOptionalConfigInfo, IWCNTesterInterface_BT, IWCNTesterInterface_BT_NS, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IWCNTester, IWCNTesterInterface_BT_ListMode
    {
        #region IWCNTesterInterface_BT_NS Members
        /// <summary>
        /// Centre frequency for the analyzer, in MHz. SetFrequencyMHz accepts only values strictly
        /// between 2150 and 2600, so the default 2402 is sent as VSA1;FREQ 2402000000.
        /// </summary>
        private double rfFrequencyMHz = 2402.0f;
        /// <summary>
        /// Loss between the device and the tester, in dB. It is subtracted from expectedPowerDB to
        /// get the reference level and added to most fetched powers. With 10 dB of loss, a reading
        /// of -5 is reported as 5.
        /// </summary>
        private double externalAttenuationDB = 0;
        /// <summary>
        /// Expected device power in dB. SetupPowerAndModulation sends expectedPowerDB -
        /// externalAttenuationDB as the reference level, while the combined ACP method sends this
        /// value unadjusted.
        /// </summary>
        private double expectedPowerDB = 15.0f;
        /// <summary>
        /// Video trigger level. It must lie strictly between -100 and 0, or SetTriggerLevelDB
        /// throws during setup before any capture starts.
        /// </summary>
        private double triggerLevelDB = -25.0f;
        /// <summary>
        /// Trigger timeout in seconds. SetBTVSA has no parameter for it and nothing in the class
        /// assigns it again, so every setup sends 3.
        /// </summary>
        private double triggerTimeout = 3;
        /// <summary>
        /// Pre-trigger time in seconds. SetTriggerPretime negates it before sending, so 0.001 goes
        /// out as a trigger offset of -0.001.
        /// </summary>
        private double triggerpreTime = 0;
        /// <summary>
        /// Accepts a routing file path and does nothing with it. Routing in this class is done
        /// through SetRFPortVSA, SetRFPortVSG and the port switch in the combined ACP method.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
        }

        /// <summary>
        /// The index is not stored, so it has no effect on any command this class sends.
        /// </summary>
        public void SetDutIndex(int dutindex)
        {
        }

        /// <summary>
        /// Sends nothing to the instrument and changes no field.
        /// </summary>
        public void SetActivePortMaskRouting()
        {
        }
        
        /// <summary>
        /// Reads the WaveformBluetoothAddress option as six comma-separated hex bytes and returns
        /// them in reverse order. For example, 01,02,03,04,05,06 yields the bytes
        /// 06,05,04,03,02,01.
        /// </summary>
        byte[] IWCNTesterInterface_BT_NS.GetWaveformBluetoothAddress()
        {
            // Read the Bluetooth address from config file
            string strBTAddress = GetConfigOptionString("WaveformBluetoothAddress");
            // A missing option throws here. An empty string passes this check but fails the length
            // check below, because splitting it gives one field.
            if (strBTAddress == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }

            string[] parameters = strBTAddress.Split(',');
            if (parameters.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            Byte[] btAddress = new Byte[6];
            for (int i = 0; i < 6; i++)
            {
                // The first field lands in index 5 and the last in index 0. Parsing with HexNumber
                // accepts only hex digits and throws FormatException for other text, or
                // OverflowException for a value above FF such as 1FF.
                btAddress[5 - i] = Byte.Parse(parameters[i], System.Globalization.NumberStyles.HexNumber);
            }

            return btAddress;
        }

        /// <summary>
        /// Sets up a fresh capture, asks for the classic transmitter-quality calculation, and
        /// returns field 8 of the 13-field averaged reply without scaling. txChannel and packetType
        /// are not read; the frequency comes from rfFrequencyMHz.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            // CALC:TXQ analyses the capture that VSA1; INIT started inside
            // SetupPowerAndModulation, so it must come after that call and before the fetch.
            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:CLAS:AVER?");
            string result = ReadString();
            // The reply is cut at the first literal backslash-n pair: "\\n" is a backslash
            // followed by n, not a newline. If the pair is absent, IndexOf gives -1 and Substring
            // throws ArgumentOutOfRangeException.
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            // Any other field count, or a non-zero status in field 0, throws instead of returning
            // a partial value. int.Parse itself throws FormatException on a status that is not an
            // integer.
            if (fields.Length == 13)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[8];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 13, the result is incomplete.");
            }
        }

        /// <summary>
        /// Follows the same sequence as MeasureDeltaF1Average but returns field 10 of the classic
        /// average reply, also without scaling.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:CLAS:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 13)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[10];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 13, the result is incomplete.");
            }
        }

        /// <summary>
        /// Fetches the EDR reply and lets FetchEnhancedRateResultsFromTestBox take field 1 and
        /// divide it by 100.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:EDR?");
            return FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex.EDRAverageDEVM);
        }

        /// <summary>
        /// Works like the average DEVM method but reads field 2, so a reply value of 12 is returned
        /// as 0.12.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:EDR?");
            return FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex.EDRPeakDEVM);
        }

        /// <summary>
        /// Returns field 3 of the classic average reply. MeasureGFSKDeltaF2AndCarrierDrift reports
        /// the same field as CarrierDrift.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:CLAS:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 13)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[3];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 13, the result is incomplete.");
            }
        }

        /// <summary>
        /// Returns field 1 of the classic average reply. The BT_DH1 branches of the combined
        /// measurements use the same field for FrequencyTolerance.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:CLAS:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 13)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 13, the result is incomplete.");
            }
        }

        /// <summary>
        /// Uses the power calculation instead of TXQ and expects a two-field reply of status and
        /// power. The result has externalAttenuationDB added, so -5 read with 10 dB of loss returns
        /// 5.
        /// </summary>
        double IWCNTesterInterface_BT_NS.MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            SetupPowerAndModulation();

            WriteString("BT; CALC:POW 0,1");
            CheckForError();

            WriteString("BT; FETC:POW:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 2)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return (fValue + externalAttenuationDB);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 2, the result is incomplete.");
            }
        }

        /// <summary>
        /// Only stores values; nothing is sent until a later setup runs, so call this before
        /// measuring. triggerTimeout is not among the parameters and keeps its value.
        /// </summary>
        public void SetBTVSA(double rfFreqMHz,
                            double expectedPowerLeveldB,
                            double externalAttenuation,
                            double triggerLevelDb,
                            double triggerPreTime)
        {
            rfFrequencyMHz = rfFreqMHz;
            expectedPowerDB = expectedPowerLeveldB;
            externalAttenuationDB = externalAttenuation;
            triggerLevelDB = triggerLevelDb;
            triggerpreTime = triggerPreTime;

        }

        /// <summary>
        /// Resets the instrument, routes the generator port, and loads the waveform file named by
        /// the value stored under the given configuration key. The built path is kept in the
        /// inherited loadedWaveFile.
        /// </summary>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            WriteString("*RST");
            CheckForError();

            SetRFPortVSG();

            string iqGenerationType = "";
            //get the signal type to generate
            iqGenerationType = GetConfigOptionString(ConfigFileKey);

            // Null and empty both count as an absent key, so the lookup must succeed before any
            // path is built.
            if (string.IsNullOrEmpty(iqGenerationType))
                throw new WCNCustomException("Waveform file location not found in tester configuration file");

            string wavePath = GetWavefilePathConfig();

            // Append "\" if it does not end with it
            if (!wavePath.EndsWith(@"\") && !wavePath.EndsWith("/"))
            {
                // A folder given as C:\waves becomes C:\waves\, while one ending in / is left
                // unchanged, so both separators are accepted.
                wavePath += @"\";
            }

            // loadedWaveFile is shared with the base class, and the same string goes verbatim into
            // WAVE:LOAD.
            loadedWaveFile = getLoadedWaveformPath(wavePath, iqGenerationType);
            WriteString("VSG1; WAVE:LOAD " + loadedWaveFile);
            CheckForError();
        }

        /// <summary>
        /// Picks the waveform from packetType's enum name via GetWavefileName instead of a
        /// caller-supplied key. btContinuous is not read, and the rest matches VSGLoadWaveform
        /// except for an extra error check after routing.
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            WriteString("*RST");
            CheckForError();

            SetRFPortVSG();
            CheckForError();

            string iqGenerationType = GetWavefileName(packetType.ToString());

            string wavePath = GetWavefilePathConfig();

            // Append "\" if it does not end with it
            if (!wavePath.EndsWith(@"\") && !wavePath.EndsWith("/"))
            {
                wavePath += @"\";
            }

            loadedWaveFile = getLoadedWaveformPath(wavePath, iqGenerationType);
            WriteString("VSG1; WAVE:LOAD " + loadedWaveFile);
            CheckForError();
        }
        #endregion


        #region IWCNTesterInterface_BT_WLAN
        /// <summary>
        /// Measures averaged power with the attenuation added back. For BT_DH1 only, it then runs a
        /// classic TXQ calculation on the same capture to get frequency tolerance; other packet
        /// types get -999.
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType,
            out double PowerdBm, out double FrequencyTolerance)
        {
            SetupPowerAndModulation();

            WriteString("BT; CALC:POW 0,3");
            CheckForError();

            WriteString("BT; FETC:POW:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 2)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    PowerdBm = (fValue + externalAttenuationDB);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 2, the result is incomplete.");
            }


            // Both out values must be assigned on every path that returns, and -999 marks
            // FrequencyTolerance as not measured.
            if (packetType == BTPacketType.BT_DH1)
            {
                WriteString("BT;CALC:TXQ 0,3");
                CheckForError();

                WriteString("BT;FETC:TXQ:CLAS:AVER?");
                result = ReadString();
                // @"\n" is the same backslash-n pair as "\\n" above, so both replies are cut in
                // the same way.
                tt = result.IndexOf(@"\n");
                result = result.Substring(0, tt);
                fields = result.Split(',');
                if (fields.Length == 13)
                {
                    if (int.Parse(fields[0]) == 0)
                    {
                        string value = fields[1];
                        FrequencyTolerance = double.Parse(value, NumberStyles.Any);

                    }
                    else
                    {
                        throw new WCNCustomException("Result value is invalid.");
                    }
                }
                else
                {
                    throw new WCNCustomException("Result length is not 13, the result is incomplete.");
                }
            }
            else
            {
                FrequencyTolerance = -999;
            }


        }

        /// <summary>
        /// CarrierDriftRate is never measured, so it is set to -999 up front. One classic average
        /// reply then supplies DeltaF2 from field 10 and CarrierDrift from field 3, neither scaled.
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            CarrierDriftRate = -999;
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:CLAS:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 13)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[10];
                    DeltaF2 = double.Parse(value, NumberStyles.Any);

                    value = fields[3];
                    CarrierDrift = double.Parse(value, NumberStyles.Any);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 13, the result is incomplete.");
            }
        }

        /// <summary>
        /// Reads one EDR reply and takes both DEVM values from it, each divided by 100, so a single
        /// fetch serves both outputs.
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:EDR?");
            string result = ReadString();
            // Ending the substring at IndexOf - 1 also drops the character just before the
            // backslash-n pair. A missing pair makes the length -2, and Substring throws.
            result = result.Substring(0, result.IndexOf(@"\n") - 1);

            string[] resultSegments = result.Split(',');
            // There is no field-count check here, so a reply with fewer than three fields throws
            // IndexOutOfRangeException when the DEVM fields are read.
            if (resultSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            int resultLocation;
            resultLocation = (int)EnhancedRateResultParameterIndex.EDRAverageDEVM;
            // The enum values double as field indexes: EDRAverageDEVM is 1 and EDRPeakDEVM is 2,
            // right after the status in field 0.
            AverageDEVM = double.Parse(resultSegments[resultLocation]);
            AverageDEVM = AverageDEVM / 100;

            resultLocation = (int)EnhancedRateResultParameterIndex.EDRPeakDEVM;
            PeakDEVM = double.Parse(resultSegments[resultLocation]);
            PeakDEVM = PeakDEVM / 100;
        }


        /// <summary>
        /// Runs its own full setup instead of SetupPowerAndModulation. The expected power is sent
        /// unadjusted, and the attenuation is registered with the instrument as a port correction
        /// at rfFrequencyMHz, so PowerdBm below is taken without adding externalAttenuationDB. One
        /// CALC:ALL then supplies power, DH1 frequency tolerance, seven ACP values and the 20 dB
        /// bandwidth.
        /// </summary>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(
            int txChannel,
            BTPacketType packetType,
            out double PowerdBm,
            out double FrequencyTolerance,
            out double FH_FL,
            out double[] results)
        {
            WriteString("*RST");
            CheckForError();

            SetRFPortVSA();
            SetExpectedTxPower(expectedPowerDB);
            // With the default fields this builds ROUT1;PORT:CORR1:ADD 2402MHz,0.
            string command = "ROUT1;PORT:CORR1:ADD " + rfFrequencyMHz + "MHz," + externalAttenuationDB;

            WriteString(command);
            CheckForError();

            IQV_PORT_ENUM rfPort = GetRFPortConfig;
            // Only the left and right ports get a correction binding. IQV_PORT_OFF just checks for
            // errors, and any other value sends nothing.
            switch (rfPort)
            {
                case IQV_PORT_ENUM.IQV_PORT_OFF:
                    CheckForError();
                    break;
                case IQV_PORT_ENUM.IQV_PORT_LEFT:
                    Send("ROUT1;PORT:CORR1:USE RF1A,VSA1");
                    CheckForError();
                    break;
                case IQV_PORT_ENUM.IQV_PORT_RIGHT:
                    Send("ROUT1;PORT:CORR1:USE RF2A,VSA1");
                    CheckForError();
                    break;
            }

            SetFrequencyMHz(rfFrequencyMHz);
            SetTriggerLevelDB(triggerLevelDB);
            SetTriggerTimeout(triggerTimeout);
            SetTriggerPretime(triggerpreTime);

            WriteString("VSA1;TRIG:SOUR VIDeo");
            CheckForError();
            WriteString("VSA1;TRIG:TYPE EDGE");
            CheckForError();
            WriteString("VSA1;TRIG:SLOP POS");
            CheckForError();
            WriteString("VSA1;CAPT:TIME 0.0125");
            CheckForError();

            WriteString("BT; CLE:ALL");
            CheckForError();
            WriteString("BT;CONF:UMAR 3");
            CheckForError();
            WriteString("BT; CONF:IFBW 1300KHZ");
            CheckForError();
            WriteString("BT;CONF:DRAT AUTO");
            CheckForError();
            WriteString("VSA1; INIT");
            CheckForError();

            // CALC:ALL runs every analysis at once, so the power, TXQ, ACP and bandwidth fetches
            // below all read the same capture without further calculation commands.
            WriteString("BT;CALC:ALL 0,3");
            CheckForError();

            WriteString("BT;FETC:POW:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 2)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    PowerdBm = fValue;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 2, the result is incomplete.");
            }

            // For BT_DH1 only, field 1 of the classic reply gives frequency tolerance. No separate
            // TXQ calculation is sent, because CALC:ALL already ran.
            if (packetType == BTPacketType.BT_DH1)
            {
                WriteString("BT;FETC:TXQ:CLAS:AVER?");
                result = ReadString();
                tt = result.IndexOf(@"\n");
                result = result.Substring(0, tt);
                fields = result.Split(',');
                if (fields.Length == 13)
                {
                    if (int.Parse(fields[0]) == 0)
                    {
                        string value = fields[1];
                        FrequencyTolerance = double.Parse(value, NumberStyles.Any);

                    }
                    else
                    {
                        throw new WCNCustomException("Result value is invalid.");
                    }
                }
                else
                {
                    throw new WCNCustomException("Result length is not 13, the result is incomplete.");
                }
            }
            else
            {
                FrequencyTolerance = -999;
            }

            // Sized from ThreeChannelACPResultLength, so it holds 7 values.
            results = new double[ThreeChannelACPResultLength];
            // Switches replies to ASCII only when the current setting does not already contain
            // ASC, because the parsing below splits text on commas.
            base.WriteString("SYS;FORM:READ:DATA?");
            result = ReadString();
            if (!result.Contains("ASC"))
            {
                base.WriteString("SYS;FORM:READ:DATA ASC");
            }

            WriteString("BT;FETC:ACP:AVER?");
            result = ReadString();
            tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            fields = result.Split(',');

            // A 12-field ACP reply has its status in field 0 and the seven values in fields 3 to
            // 9. TryParse leaves 0 in any slot whose text does not parse instead of throwing.
            if (fields.Length == 12)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    for (int i = 0; i < ThreeChannelACPResultLength; i++)
                    {
                        double.TryParse(fields[i + 3], out results[i]);
                    }
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 12, the result is incomplete.");
            }


            // The 20 dB bandwidth is fetched for BT_DH1, EDR and LE1M; other packet types get
            // -999. The value is divided by 1000000, so 950000 becomes 0.95.
            if (packetType == BTPacketType.BT_DH1 || packetType == BTPacketType.EDR ||
                packetType == BTPacketType.LE1M)
            {
                WriteString("FETC:SPEC:20BW:AVER?");
                result = ReadString();
                tt = result.IndexOf("\\n");
                result = result.Substring(0, tt);
                fields = result.Split(',');
                if (fields.Length == 2)
                {
                    if (int.Parse(fields[0]) == 0)
                    {
                        string value = fields[1];
                        FH_FL = double.Parse(value, NumberStyles.Any);
                        FH_FL = FH_FL / 1000000;
                    }
                    else
                    {
                        throw new WCNCustomException("Result value is invalid.");
                    }
                }
                else
                {
                    throw new WCNCustomException("Result length is not 2, the result is incomplete.");
                } 
            }
            else
            {
                FH_FL = -999;
            }

            // Clear the routing table
            WriteString("ROUT1;PORT:CORR:CLEAR:ALL");
            CheckForError();
        }

        /// <summary>
        /// Number of ACP values copied from each 12-field ACP reply, starting at field 3. Both ACP
        /// parsers use it. A value of 10 or more would index past field 11 and throw.
        /// </summary>
        int ThreeChannelACPResultLength = 7;
        #endregion

        #region IWCNTesterInterface_BLE

        /// <summary>
        /// Fills five LE values from one 12-field LE average reply: fields 1, 6, 7, 8 and 9, each
        /// divided by 1000, so 25000 becomes 25. txChannel and phyType are not read.
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(
            int txChannel,
            out double frequencyOffsetKHz,
            out double driftFnMaxKHz,
            out double driftF0_FnMaxKHz,
            out double driftF1_F0MaxKHz,
            out double driftF1_Fn5KHz,
            LePhyTypeOptions phyType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:LEN:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 12)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    frequencyOffsetKHz = double.Parse(value) / 1000;

                    value = fields[6];
                    driftFnMaxKHz = double.Parse(value) / 1000;

                    value = fields[7];
                    driftF0_FnMaxKHz = double.Parse(value) / 1000;

                    value = fields[8];
                    driftF1_F0MaxKHz = double.Parse(value) / 1000;

                    value = fields[9];
                    driftF1_Fn5KHz = double.Parse(value) / 1000;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 12, the result is incomplete.");
            }
        }


        /// <summary>
        /// Returns field 2 of the LE average reply divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:LEN:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 12)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[2];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue / 1000;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 12, the result is incomplete.");
            }
        }

        /// <summary>
        /// Uses the dedicated DF2M query instead of the LE average reply, after making sure replies
        /// come back as ASCII text.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            SetupPowerAndModulation();

            WriteString("SYS;FORM:READ:DATA?");
            string result = ReadString();
            if (!result.Contains("ASC"))
            {
                WriteString("SYS;FORM:READ:DATA ASC");
            }

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:LEN:DF2M?");
            result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            // There is no field-count check: only fields 0 and 1 are read, and a one-field reply
            // throws IndexOutOfRangeException.
            if (int.Parse(fields[0]) == 0)
            {
                string value = fields[1];
                double fValue = double.Parse(value, NumberStyles.Any);
                return fValue / 1000;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// Returns field 3 of the LE average reply divided by 1000. LE_MeasureDeltaF2Max takes its
        /// value from the separate DF2M query.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            SetupPowerAndModulation();

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:TXQ:LEN:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 12)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[3];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return fValue / 1000;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 12, the result is incomplete.");
            }
        }

        /// <summary>
        /// Same parse as MeasureOutputPower, with externalAttenuationDB added to the fetched power.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            SetupPowerAndModulation();

            WriteString("BT; CALC:POW 0,3");
            CheckForError();

            WriteString("BT; FETC:POW:AVER?");
            string result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (fields.Length == 2)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    double fValue = double.Parse(value, NumberStyles.Any);
                    return (fValue + externalAttenuationDB);
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 2, the result is incomplete.");
            }
        }

        /// <summary>
        /// Combines the DF2M query with the LE average reply from the same TXQ calculation. deltaF2
        /// comes from DF2M field 1, and offset, drift and max drift rate come from fields 1, 7 and
        /// 9 of the average reply, all divided by 1000. initialFrequencyOffset is not measured and
        /// stays -999.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(
            int txChannel,
            out double deltaF2,
            out double frequencyOffset,
            out double frequencyDrift,
            out double maxDriftRate,
            out double initialFrequencyOffset,
            LePhyTypeOptions phyType)
        {
            initialFrequencyOffset = -999;
            SetupPowerAndModulation();

            WriteString("SYS;FORM:READ:DATA?");
            string result = ReadString();
            if (!result.Contains("ASC"))
            {
                WriteString("SYS;FORM:READ:DATA ASC");
            }

            WriteString("BT;CALC:TXQ 0,3");
            CheckForError();

            WriteString("BT;FETC:LEN:DF2M?");
            result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] fields = result.Split(',');
            if (int.Parse(fields[0]) == 0)
            {
                string value = fields[1];
                deltaF2 = double.Parse(value) / 1000;
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }

            // No new calculation is sent; this fetch reads the same TXQ calculation as the DF2M
            // query above.
            WriteString("BT;FETC:TXQ:LEN:AVER?");
            result = ReadString();
            tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            fields = result.Split(',');
            if (fields.Length == 12)
            {
                if (int.Parse(fields[0]) == 0)
                {
                    string value = fields[1];
                    frequencyOffset = double.Parse(value) / 1000;

                    value = fields[7];
                    frequencyDrift = double.Parse(value) / 1000;

                    value = fields[9];
                    maxDriftRate = double.Parse(value) / 1000;
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 12, the result is incomplete.");
            }
        }

        /// <summary>
        /// Sends nothing, and isQTISCPI is always false from this class.
        /// </summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            isQTISCPI = false;
        }

        /// <summary>
        /// Sends nothing and ignores dirty; isQTISCPI is always false.
        /// </summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
        }

        /// <summary>
        /// Parses the ACP reply the same way as the combined BT method but adds
        /// externalAttenuationDB to each of the seven values. results stays null unless the reply
        /// has 12 fields and status 0, and both failures throw.
        /// </summary>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results,
            LePhyTypeOptions phyType)
        {
            results = null;
            SetupPowerAndModulation();

            WriteString("SYS;FORM:READ:DATA?");
            string result = ReadString();
            if (!result.Contains("ASC"))
            {
                WriteString("SYS;FORM:READ:DATA ASC");
            }

            WriteString("BT;CALC:ALL 0,3");
            CheckForError();

            WriteString("BT;FETC:ACP:AVER?");
            result = ReadString();
            var tt = result.IndexOf("\\n");
            result = result.Substring(0, tt);
            string[] resultSegments = result.Split(',');

            if (resultSegments.Length == 12)
            {
                if (int.Parse(resultSegments[0]) == 0)
                {
                    results = new double[ThreeChannelACPResultLength];
                    for (int i = 0; i < ThreeChannelACPResultLength; i++)
                    {
                        double.TryParse(resultSegments[i + 3], out results[i]);
                        // A slot that fails to parse becomes 0 plus the attenuation rather than an
                        // error.
                        results[i] += this.externalAttenuationDB;
                    }
                }
                else
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
            }
            else
            {
                throw new WCNCustomException("Result value is invalid.");
            }
        }

        /// <summary>
        /// The payload length is not applied, and the default of 37 has no effect.
        /// </summary>
        public void SetLEPayloadExtension(int lePayload = 37)
        {
            //Not supported
        }

        #endregion
        #region Private Functions
        /// <summary>
        /// Field positions in the EDR TXQ reply. Numbering starts at 1 because field 0 is the
        /// status, which runs EDRAverageDEVM 1 through RelTxPower 7. DEVM99Percent (3) is not read
        /// by index; MeasureEDR_ALL gets the 99% value from a separate query.
        /// </summary>
        private enum EnhancedRateResultParameterIndex
        {
            EDRAverageDEVM = 1,
            EDRPeakDEVM,
            DEVM99Percent,
            Omega_i,
            Omega_o,
            Omega_i_o,
            RelTxPower
        };

        /// <summary>
        /// Reads the reply to a fetch the caller has already sent, so it must be called right after
        /// writing the query. It checks status field 0 and returns the chosen field divided by 100,
        /// so 8.5 becomes 0.085.
        /// </summary>
        private double FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex resultLocation)
        {
            string result = ReadString();
            result = result.Substring(0, result.IndexOf(@"\n") - 1);
            string[] resultSegments = result.Split(',');
            if (resultSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultToRetrun = double.Parse(resultSegments[(int)resultLocation]);
            resultToRetrun /= 100;

            return resultToRetrun;
        }

        /// <summary>
        /// Both bounds are exclusive, so 2150 and 2600 themselves throw. The value is sent in
        /// hertz: 2480 MHz goes out as 2480000000.
        /// </summary>
        private void SetFrequencyMHz(double rfFreqMHz)
        {
            if ((rfFreqMHz > 2150) && (rfFreqMHz < 2600))
            {
                WriteString("VSA1;FREQ " + (rfFreqMHz * 1000000));
                CheckForError();
            }
            else
            {
                throw new ArgumentOutOfRangeException("Bluetooth Frequency " + rfFreqMHz + " is not valid, range must be between 2.15~2.6 GHz");
            }
        }

        /// <summary>
        /// Same steps as SetupPowerAndModulation except the capture is twice as long, 0.025 s
        /// instead of 0.0125 s. numberOfAverages and txMode are not read.
        /// </summary>
        private void SetupListMode(int numberOfAverages, BTTxListModeType txMode)
        {
            WriteString("*RST");
            CheckForError();

            SetRFPortVSA();
            // Reference level is the expected power at the tester port: with 15 dB expected and 10
            // dB of loss, VSA1;RLEV 5 is sent.
            double sa = expectedPowerDB - externalAttenuationDB;
            SetExpectedTxPower(sa);
            SetFrequencyMHz(rfFrequencyMHz);
            SetTriggerLevelDB(triggerLevelDB);
            SetTriggerTimeout(triggerTimeout);
            SetTriggerPretime(triggerpreTime);

            WriteString("VSA1;TRIG:SOUR VIDeo");
            CheckForError();
            WriteString("VSA1;TRIG:TYPE EDGE");
            CheckForError();
            WriteString("VSA1;TRIG:SLOP POS");
            CheckForError();
            WriteString("VSA1;CAPT:TIME 0.025");
            CheckForError();

            WriteString("BT; CLE:ALL");
            CheckForError();
            WriteString("BT;CONF:UMAR 3");
            CheckForError();
            WriteString("BT; CONF:IFBW 1300KHZ");
            CheckForError();
            WriteString("BT;CONF:DRAT AUTO");
            CheckForError();
            // INIT starts the capture, so it must come after every VSA and BT setting above. Later
            // calculation and fetch commands work on this capture.
            WriteString("VSA1; INIT");
            CheckForError();
        }

        /// <summary>
        /// Shared setup for most single measurements. *RST clears earlier state, then port,
        /// reference level, frequency, trigger and analysis settings are sent in order. Each is
        /// followed by CheckForError, so the first failure throws before capture starts.
        /// </summary>
        private void SetupPowerAndModulation()
        {
            WriteString("*RST");
            CheckForError();

            SetRFPortVSA();
            double sa = expectedPowerDB - externalAttenuationDB;
            SetExpectedTxPower(sa);
            SetFrequencyMHz(rfFrequencyMHz);
            SetTriggerLevelDB(triggerLevelDB);
            SetTriggerTimeout(triggerTimeout);
            SetTriggerPretime(triggerpreTime);

            WriteString("VSA1;TRIG:SOUR VIDeo");
            CheckForError();
            WriteString("VSA1;TRIG:TYPE EDGE");
            CheckForError();
            WriteString("VSA1;TRIG:SLOP POS");
            CheckForError();
            // Capture length of 0.0125 s; the list-mode setup uses 0.025 s.
            WriteString("VSA1;CAPT:TIME 0.0125");
            CheckForError();

            WriteString("BT; CLE:ALL");
            CheckForError();
            WriteString("BT;CONF:UMAR 3");
            CheckForError();
            WriteString("BT; CONF:IFBW 1300KHZ");
            CheckForError();
            WriteString("BT;CONF:DRAT AUTO");
            CheckForError();
            WriteString("VSA1; INIT");
            CheckForError();
        }

        /// <summary>
        /// The power is appended with default double formatting, so -3.5 goes out as VSA1;RLEV
        /// -3.5.
        /// </summary>
        private void SetExpectedTxPower(double power)
        {
            WriteString("VSA1;RLEV " + power);
            CheckForError();
        }

        /// <summary>
        /// The range is exclusive, so -100 and 0 throw. CheckForError is reached only after a
        /// successful write.
        /// </summary>
        private void SetTriggerLevelDB(double triggerLevelDb)
        {
            if ((triggerLevelDb > -100) && (triggerLevelDb < 0))
            {
                WriteString("VSA1;TRIG:LEV " + triggerLevelDb);
            }
            else
            {
                throw new WCNCustomException("Set triggerLevelDb failed, the range must be between -100.00~0.00 dB");
            }
            CheckForError();
        }
        /// <summary>
        /// Accepts more than 0.000001 and less than 916 seconds; the fixed value 3 always passes.
        /// </summary>
        private void SetTriggerTimeout(double triggerTimeout)
        {
            if ((triggerTimeout > 0.000001) && (triggerTimeout < 916))
            {
                WriteString("VSA1;TRIG:TIM " + triggerTimeout);
            }
            else
            {
                throw new WCNCustomException("Set triggerTimeout failed, the range must be between 0.000001~916 s");
            }
            CheckForError();
        }
        /// <summary>
        /// The range check runs on the value before negation, so the symmetric bounds hold either
        /// way. A pre-time of 0.002 is sent as VSA1;TRIG:OFFS:TIME -0.002.
        /// </summary>
        private void SetTriggerPretime(double triggerPreTime)
        {
            if ((triggerPreTime > -13.4) && (triggerPreTime < 13.4))
            {
                triggerPreTime = triggerPreTime * -1;
                WriteString("VSA1;TRIG:OFFS:TIME " + triggerPreTime);
            }
            else
            {
                throw new WCNCustomException("Set triggerPreTime failed, the range must be between -13.4~13.4 s");
            }
            CheckForError();
        }
        #endregion

        #region IOptionalConfigInfo Members

        /// <summary>
        /// Copies each entry of the inherited OptionalConfigureInfoList into the returned list,
        /// with the key as name and the value as defaultValue. An empty dictionary gives an empty
        /// list.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> InfoList = new List<IOptionalConfigInfo_ItemInfo>();

            IOptionalConfigInfo_ItemInfo Info = new IOptionalConfigInfo_ItemInfo();

            foreach (KeyValuePair<string, string> entry in OptionalConfigureInfoList)
            {
                Info.name = entry.Key;
                Info.defaultValue = entry.Value;
                InfoList.Add(Info);
            }
            return InfoList;
        }

        #endregion


        #region IWCNTesterInterface_BT_ListMode Members

        /// <summary>
        /// Fetches and parses the results of the capture that SetupBTListMode started. It sends no
        /// *RST, routing or INIT, so SetupBTListMode must run first. Each reply is a flat list of
        /// status and value fields for several packet types, read at fixed positions with the
        /// matching status checked before each value.
        /// </summary>
        public BTListMode_TXResults MeasureBTTXListMode(BTTxListModeType txMode)
        {
            BTListMode_TXResults results = new BTListMode_TXResults();

            WriteString("BT");

            //Turn-on all measurements for selected packets in list-mode to get all results
            switch (txMode)
            {
                case BTTxListModeType.NonsignalingMode:
                    WriteString("BT;calc:all 0, 9");
                    break;
                // The two BREDR configuration modes send no calculation command, so their fetches
                // read whatever results the instrument already holds.
                case BTTxListModeType.BREDRConfigurationMode1:
                    break;
                case BTTxListModeType.BREDRConfigurationMode2:
                    break;
            }
            CheckForError();

            #region Get Power
            // Power fields come in status/value pairs: DH1 in fields 0 and 1, DH5 in 2 and 3, 2DH5
            // in 8 and 9, 3DH5 in 10 and 11, and LE1M in 12 and 13. Fields 4 to 7 are skipped, and
            // each value gets externalAttenuationDB added.
            WriteString("BT;FETC:SEGM1:POW?");

            //Read results
            var powerData = ReadString();
            // Like the other list-mode parsers, this cuts one character before the backslash-n
            // pair and checks no field count, so a short reply throws IndexOutOfRangeException at
            // the first missing index.
            powerData = powerData.Substring(0, powerData.IndexOf(@"\n") - 1);
            var powerDataSegments = powerData.Split(',');

            //Check results for NaNs
            if (powerDataSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            //Run Average power measurement
            results.AveragePower_DH1 = double.Parse(powerDataSegments[1], NumberStyles.Any) + this.externalAttenuationDB;

            //Check results for NaNs
            if (powerDataSegments[2] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            //Run Average power measurement
            results.AveragePower_DH5 = double.Parse(powerDataSegments[3], NumberStyles.Any) + this.externalAttenuationDB;

            //Check results for NaNs
            if (powerDataSegments[8] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            //Run Average power measurement
            results.AveragePower_2DH5 = double.Parse(powerDataSegments[9], NumberStyles.Any) + this.externalAttenuationDB;

            //Check results for NaNs
            if (powerDataSegments[10] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            //Run Average power measurement
            results.AveragePower_3DH5 = double.Parse(powerDataSegments[11], NumberStyles.Any) + this.externalAttenuationDB;

            //Check results for NaNs
            if (powerDataSegments[12] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            //Run Average power measurement
            results.AveragePower_LE1M = double.Parse(powerDataSegments[13], NumberStyles.Any) + this.externalAttenuationDB;
            #endregion

            #region Get Bandwidth
            // Only the second status/value pair, fields 2 and 3, is read. The value is divided by
            // 1000000, so 1000000 becomes 1.
            WriteString("BT;FETCh:SEGM1:20BW?");

            //Read results
            var bandwidthData = ReadString();
            bandwidthData = bandwidthData.Substring(0, bandwidthData.IndexOf(@"\n") - 1);
            var bandwidthDataSegments = bandwidthData.Split(',');

            //Check results for NaNs
            if (bandwidthDataSegments[2] != "0")
            {
                throw new WCNCustomException("Failed to capture 20DB Bandwidth results from the box");
            }

            double result = double.Parse(bandwidthDataSegments[3], NumberStyles.Any);
            results.Bandwidth_20dB = result / 1000000;
            #endregion

            #region Get Delta F1, DeltaF2 AVG, DeltaF2 Max, Freq Offset, Freq Drift, Max Drift Rate 
            // Classic TXQ positions used here: status 26 guards delta F1 at 34. Status 39 guards
            // delta F2 max at 49, delta F2 average at 48, drift at 42 and max drift rate at 50.
            // Status 0 guards frequency offset at 1. Every value is divided by 1000.
            WriteString("BT;FETC:TXQ:CLAS?");
            //Read results
            var tran = ReadString();
            tran = tran.Substring(0, tran.IndexOf(@"\n") - 1);
            var transmitterDataSegments = tran.Split(',');

            //Check results for NaNs
            if (transmitterDataSegments[26] != "0")
            {
                throw new WCNCustomException("Failed to capture Delta F1 result from the box");
            }
            result = double.Parse(transmitterDataSegments[34], NumberStyles.Any);
            result = result / 1000;
            results.DeltaF1_GFSK = result;

            //Check results for NaNs
            if (transmitterDataSegments[39] != "0")
            {
                throw new WCNCustomException("Failed to capture Delta F2 Max result from the box");
            }
            result = double.Parse(transmitterDataSegments[49], NumberStyles.Any);
            result = result / 1000;
            results.DeltaF2Max_GFSK = result;

            //Check results for NaNs
            if (transmitterDataSegments[39] != "0")
            {
                throw new WCNCustomException("Failed to capture Delta F2 AVG result from the box");
            }
            result = double.Parse(transmitterDataSegments[48], NumberStyles.Any);
            result = result / 1000;
            results.DeltaF2AVG_GFSK = result;

            //Check results for NaNs
            if (transmitterDataSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture Freq offset result from the box");
            }
            result = double.Parse(transmitterDataSegments[1], NumberStyles.Any);
            result = result / 1000;
            results.FreqOffset_GFSK = result;

            //Check results for NaNs
            if (transmitterDataSegments[39] != "0")
            {
                throw new WCNCustomException("Failed to capture Freq drift result from the box");
            }
            result = double.Parse(transmitterDataSegments[42], NumberStyles.Any);
            result = result / 1000;
            results.FreqDrift_GFSK = result;

            //Check results for NaNs
            if (transmitterDataSegments[39] != "0")
            {
                throw new WCNCustomException("Failed to capture Max drift rate result from the box");
            }
            result = double.Parse(transmitterDataSegments[50], NumberStyles.Any);
            result = result / 1000;
            // Drift rate is stored as a magnitude, so -12000 becomes 12.
            results.MaxDriftRate_GFSK = Math.Abs(result);
            #endregion

            #region Get EDR measurements
            // EDR positions: status 52 guards 2DH5 average DEVM at 53 and peak at 54, and status
            // 65 guards 3DH5 average at 66 and peak at 67. Each value is divided by 100.
            WriteString("BT;FETC:TXQ:EDR?");
            //Read results
            var EDR = ReadString();
            EDR = EDR.Substring(0, EDR.IndexOf(@"\n") - 1);
            var enhancedrateDataSegments = EDR.Split(',');

            //Check results for NaNs
            if (enhancedrateDataSegments[52] != "0")
            {
                throw new WCNCustomException("Failed to capture 2DH5 peak DEVM result from the box");
            }
            result = double.Parse(enhancedrateDataSegments[54], NumberStyles.Any);
            result = result / 100;
            results.DEVM_Peak_2DH5 = result;

            //Check results for NaNs
            if (enhancedrateDataSegments[52] != "0")
            {
                throw new WCNCustomException("Failed to capture 2DH5 AVG DEVM result from the box");
            }
            result = double.Parse(enhancedrateDataSegments[53], NumberStyles.Any);
            result = result / 100;
            results.DEVM_AVG_2DH5 = result;

            //Check results for NaNs
            if (enhancedrateDataSegments[65] != "0")
            {
                throw new WCNCustomException("Failed to capture 3DH5 peak DEVM result from the box");
            }
            result = double.Parse(enhancedrateDataSegments[67], NumberStyles.Any);
            result = result / 100;
            results.DEVM_Peak_3DH5 = result;

            //Check results for NaNs
            if (enhancedrateDataSegments[65] != "0")
            {
                throw new WCNCustomException("Failed to capture 3DH5 AVG DEVM result from the box");
            }
            result = double.Parse(enhancedrateDataSegments[66], NumberStyles.Any);
            result = result / 100;
            results.DEVM_AVG_3DH5 = result;
            #endregion

            #region Get LE1M Measurements
            // LE1M positions: status 84 guards delta F1 at 86. Status 96 guards delta F2 at 99,
            // offset at 97, drift at 103 and max drift rate at 105. Values are divided by 1000,
            // and the drift rate is made positive with Math.Abs.
            WriteString("BT;FETC:SEGM1:TXQ:LEN?");
            //Read results
            string LE1M = ReadString();
            LE1M = LE1M.Substring(0, LE1M.IndexOf(@"\n") - 1);
            var LE1MDataSegments = LE1M.Split(',');

            //Check results for NaNs
            if (LE1MDataSegments[84] != "0")
            {
                throw new WCNCustomException("Failed to capture LE Delat F1 result from the box");
            }
            result = double.Parse(LE1MDataSegments[86], NumberStyles.Any);
            result = result / 1000;
            results.DeltaF1_LE1M = result;

            //Check results for NaNs
            if (LE1MDataSegments[96] != "0")
            {
                throw new WCNCustomException("Failed to capture LE Delta F2 result from the box");
            }
            result = double.Parse(LE1MDataSegments[99], NumberStyles.Any);
            result = result / 1000;
            results.DeltaF2_LE1M = result;

            //Check results for NaNs
            if (LE1MDataSegments[96] != "0")
            {
                throw new WCNCustomException("Failed to capture LE Freq Offset result from the box");
            }
            result = double.Parse(LE1MDataSegments[97], NumberStyles.Any);
            result = result / 1000;
            results.FreqOffset_LE1M = result;

            //Check results for NaNs
            if (LE1MDataSegments[96] != "0")
            {
                throw new WCNCustomException("Failed to capture LE Freq Drift result from the box");
            }
            result = double.Parse(LE1MDataSegments[103], NumberStyles.Any);
            result = result / 1000;
            results.FreqDrift_LE1M = result;

            //Check results for NaNs
            if (LE1MDataSegments[96] != "0")
            {
                throw new WCNCustomException("Failed to capture LE Max Drift rate from the box");
            }
            result = double.Parse(LE1MDataSegments[105], NumberStyles.Any);
            result = result / 1000;
            results.MaxDriftRate_LE1M = Math.Abs(result);
            #endregion

            return results;
        }

        /// <summary>
        /// Always returns true, because a failing setup step throws instead of returning false.
        /// </summary>
        public bool SetupBTListMode(int numberOfAverages, BTTxListModeType txMode)
        {
            this.SetupListMode(numberOfAverages, txMode);
            return true;
        }

        /// <summary>
        /// Builds the list-mode address pair from two options. ListMode-BDADDRESS is required and
        /// is parsed exactly like the waveform address, six hex bytes stored in reverse order.
        /// ListMode-LTADDRESS is optional.
        /// </summary>
        public void GetListModeWaveformBD_LTAddress(out ListModeRxBD_LTAddress BD_LTAddress)
        {
            BD_LTAddress = new ListModeRxBD_LTAddress();

            // Read the Bluetooth address from config file
            string strBTAddress = GetConfigOptionString("ListMode-BDADDRESS");
            if (strBTAddress == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth list mode Rx address from the config file");
            }

            string[] parameters = strBTAddress.Split(',');
            if (parameters.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            Byte[] btAddress = new Byte[6];
            for (int i = 0; i < 6; i++)
            {
                btAddress[5 - i] = Byte.Parse(parameters[i], System.Globalization.NumberStyles.HexNumber);
            }
            BD_LTAddress.BDAddress = btAddress;

            // Read the LT address from the config file
            string strLTAddress = GetConfigOptionString("ListMode-LTADDRESS");
            // A missing LT address defaults to 0. A present one must be a decimal byte from 0 to
            // 255, so 8 parses while 0x8 or 300 throw.
            if (strLTAddress == null)
            {
                BD_LTAddress.LTAddress = 0;
            }
            else
            {
                if (!Byte.TryParse(strLTAddress, out BD_LTAddress.LTAddress))
                {
                    throw new WCNCustomException("LT Address not in correct format");
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets every output to -999, then runs one CALC:ALL on a fresh capture that feeds three
        /// fetches. The EDR reply gives DEVM, omega and relative power, the power reply gives
        /// average power, and a separate query gives 99% DEVM. Any non-zero status throws, so a
        /// successful return never mixes measured values with -999.
        /// </summary>
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99, out double EDRAverageDEVM,
            out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
        {
            //Set the defaults
            EDRAverageDEVM = -999;
            EDRPeakDEVM = -999;
            AvgPower = -999;
            RelativeTxPower = -999;
            DEVM99 = -999;
            Omega_i = -999;
            Omega_o = -999;
            Omega_i_o = -999;

            this.SetupPowerAndModulation();

            // CALC:ALL prepares every analysis, so the three fetches below need no further
            // calculation commands.
            WriteString("BT;CALC:ALL 0,1");
            CheckForError();

            #region Get EDR results - EDRAverageDEVM, EDRPeakDEVM, Omega_i,Omega_o, Omega_i_o, RelativeTxPower
            WriteString("BT;FETC:TXQ:EDR?");
            //Read results
            var EDR = ReadString();
            EDR = EDR.Substring(0, EDR.IndexOf(@"\n") - 1);
            var enhancedrateDataSegments = EDR.Split(',');

            //Check results for NaNs
            if (enhancedrateDataSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            int resultLocation;

            //Get EDR Average DEVM measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.EDRAverageDEVM;
            EDRAverageDEVM = double.Parse(enhancedrateDataSegments[resultLocation]);
            EDRAverageDEVM = EDRAverageDEVM / 100;

            //Get EDR Peak DEVM measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.EDRPeakDEVM;
            EDRPeakDEVM = double.Parse(enhancedrateDataSegments[resultLocation]);
            EDRPeakDEVM = EDRPeakDEVM / 100;

            //Get EDR Omega_i measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.Omega_i;
            // Omega values are divided by 1000 rather than 100, so 15000 becomes 15.
            Omega_i = double.Parse(enhancedrateDataSegments[resultLocation]);
            Omega_i = Omega_i / 1000;

            //Get EDR Omega_o measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.Omega_o;
            Omega_o = double.Parse(enhancedrateDataSegments[resultLocation]);
            Omega_o = Omega_o / 1000;

            //Get EDR Omega_i_o measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.Omega_i_o;
            Omega_i_o = double.Parse(enhancedrateDataSegments[resultLocation]);
            Omega_i_o = Omega_i_o / 1000;

            //Get EDR relative Tx power measurement
            resultLocation = (int)EnhancedRateResultParameterIndex.RelTxPower;
            // RelativeTxPower comes from field 7 and is returned without scaling.
            RelativeTxPower = double.Parse(enhancedrateDataSegments[resultLocation]);
            #endregion

            #region Get AvgPower
            // Average power gets externalAttenuationDB added, as in MeasureOutputPower.
            WriteString("BT;FETC:POW:AVER?");
            //Read results
            var powerData = ReadString();
            powerData = powerData.Substring(0, powerData.IndexOf(@"\n") - 1);
            var powerDataSegments = powerData.Split(',');

            //Check results for NaNs
            if (powerDataSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            //Run Average power measurement
            AvgPower = double.Parse(powerDataSegments[1]) + this.externalAttenuationDB;
            #endregion

            #region Get DEVM99
            // The 99% DEVM value comes from its own query rather than the EDR reply's
            // DEVM99Percent position.
            WriteString("BT;FETC:SEGM:EDR:99EV?");
            //Read results
            var devmData = ReadString();
            devmData = devmData.Substring(0, devmData.IndexOf(@"\n") - 1);
            var devmDataSegments = devmData.Split(',');

            //Check results for NaNs
            if (devmDataSegments[0] != "0")
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            //Get DEVM99 measurement
            DEVM99 = double.Parse(devmDataSegments[1]);
            // The 99 % DEVM reply is scaled by 1/100, as for average and peak DEVM; 35 becomes
            // 0.35.
            DEVM99 = DEVM99 / 100;
            #endregion
        }

        /// <summary>
        /// phyMode is not stored, so every LE measurement uses the same setup whatever value is
        /// passed.
        /// </summary>
        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
          //Always LE1M
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            // The IQxel takes its port routing from its own configuration; the option selects nothing here.
        }

        // Calls this driver has no IQxel command for.
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
        {
            // Callers get NotSupportedException at once, before any command reaches the
            // instrument.
            throw new NotSupportedException();
        }

        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
        {
            // Throws without sending anything. The seven-value ACP reply is covered by
            // LE_MeasureInbandEmission and the combined BT method.
            throw new NotSupportedException();
        }

        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
        {
            throw new NotSupportedException();
        }

        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The phyType default matters only to callers, because the method throws whatever is
        /// passed.
        /// </summary>
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
        {
            throw new NotSupportedException();
        }

        public void SetLEStableModulation(bool useStableModulation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This throws, as do IsEntryValid and SetItemInfo below, so GetItemInfoList is the only
        /// one of these config-related members that returns data.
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
    }
}
