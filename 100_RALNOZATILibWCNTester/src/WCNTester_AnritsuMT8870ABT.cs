/*
 * Drives a radio tester over a text command channel to measure Bluetooth BR/EDR and Low Energy
 * transmitter signals, and to load waveforms into its signal generator. Every measurement first
 * rebuilds the analyzer setup: clear status, clear segments, append one BT or BLE segment, then
 * set payload, packet, address, port, frequency, expected power and trigger. It then switches on
 * one feature, confirms it by query, starts a capture, polls until the capture completes and
 * fetches a comma-separated summary. Fields of that reply are picked by fixed positions, checked
 * for count and "nan", then scaled or offset before being returned. Frequency, level, attenuation
 * and trigger values are only stored by SetBTVSA and are sent during the next setup, so SetBTVSA
 * must run first for non-default values to apply. Waveform file names come from optional config
 * entries, and operations the tester lacks throw.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.GenericInterface;
using System.Globalization;
using RALNOZA.TILib.PowerMeter;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Adds the Bluetooth and LE measurement and generator methods to the shared base class, whose
    /// WriteString, Receive, ReadString, CheckForError, SendCommandCheckError, SendReceiveQuery,
    /// port selection and config lookup are called unqualified throughout. Each public call writes
    /// several commands and reads their replies strictly in turn on one channel. A second caller
    /// writing between a query and its read on the same instance would shift which reply each read
    /// receives.
    /// </summary>
    public class WCNTester_AnritsuMT8870ABT : WCNTester_AnritsuMT8870ACommon, IWCNTesterInterface_BT_NS, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IOptionalConfigInfo, IWCNTester
    {
        /// <summary>
        /// Payload pattern for the analyzer; both setup methods turn each member into the
        /// same-named command word, e.g. AAHEX gives "CONF:SRW:BT:PAYL AAHEX". FZEROHEX is used by
        /// the delta F1 tests, AAHEX by delta F2 and drift tests, and PRBS9 by power, ICFT, DEVM
        /// and in-band emission.
        /// </summary>
        private enum PayloadMode
        {
            AAHEX  = 0,
            FZEROHEX,
            PRBS9
        }
        /// <summary>
        /// Zero-based field positions in the ECM summary reply: field 6 is read as average DEVM and
        /// field 7 as peak DEVM, both by FetchEnhancedRateResultsFromTestBox and by MeasureEDRDEVM.
        /// </summary>
        private enum EnhancedRateResultParameterIndex
        {
            EDRAverageDEVM = 6,
            EDRPeakDEVM = 7
        }
        /// <summary>
        /// Zero-based positions cast to int and used as array indexes. In the 16-field MOD reply, 4
        /// is read as delta F1 average, 3 as delta F2 max and 2 as delta F2 average. Position 2 is
        /// also the field read from the POW, ERTP, CDR and ICFT replies.
        /// </summary>
        private enum DeltaF1F2
        {
            DeltaF2Average = 2,
            DeltaF1Average = 4,
            DeltaF2Max = 3
        }
        /// <summary>
        /// Positions in the 27-field BLE CDR reply; values read from them are divided by 1000. The
        /// literals 10, 18 and 11 used in LE_MeasureCarrierFrequencyAndDrift are the same positions
        /// as driftF0_FnMax, driftF1_F0Max and driftF1_Fn here.
        /// </summary>
        private enum LECarrierFrequencyAndDrift
        {
            frequencyOffset = 9,
            driftFnMax = 17,
            driftF0_FnMax = 10,
            driftF1_F0Max = 18,
            driftF1_Fn = 11
        }

        /// <summary>
        /// Carrier frequency applied by every setup. SetFrequencyMHz accepts 2402 to 2480 inclusive
        /// and sends it in Hz, so the default sends 2402000000.
        /// </summary>
        private double rfFrequencyMHz = 2402; // MHz
        /// <summary>
        /// Expected level sent to the analyzer: unchanged for BT, minus externalAttenuationDB for
        /// LE. The value actually sent must lie strictly between -140 and 20.
        /// </summary>
        private double expectedPowerDB = 15; // dBm
        /// <summary>
        /// Trigger level; SetTrigger only accepts values strictly between -100 and 0, so the
        /// default -25 passes.
        /// </summary>
        private double triggerLevelDB = -25; // dB
        /// <summary>
        /// Trigger delay in seconds, 0 until SetBTVSA sets it; it must be strictly between -1.33
        /// and 1.33 when the setup runs.
        /// </summary>
        private double triggerpreTime; // s
        /// <summary>
        /// Time limit for capture-complete polling, in milliseconds as used by
        /// checkCaptureComplete, giving 4 seconds.
        /// </summary>
        private double waitTime = 4000;
        /// <summary>
        /// Added to every power, ACP and in-band result and subtracted from the LE expected power;
        /// 0 until SetBTVSA runs. Example: a reading of -2.3 with 10 stored returns 7.7.
        /// </summary>
        private double externalAttenuationDB;
        /// <summary>
        /// Number of channel values copied out of the ACP and in-band replies; it sizes the
        /// returned arrays and bounds the copy loops.
        /// </summary>
        private int ThreeChannelACPResultLength = 7;

        /// <summary>
        /// Reads a power field of a measurement reply; a field that is no number throws.
        /// </summary>
        private static double ParsePower(string powerField)
        {
            double power;
            if (!double.TryParse(powerField, out power))
            {
                throw new WCNCustomException("Can't parse the power value.");
            }
            return power;
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath) { }

        public void SetDutIndex(int dutindex) { }

        /// <summary>
        /// Need this function to route the RF port if there are multiple RF ports on the tester
        /// </summary>
        public void SetActivePortMaskRouting() { }

        /// <summary>
        /// Reads the "WaveformBluetoothAddress" config entry as six comma-separated hex bytes and
        /// returns them in reverse order. For example "01,02,03,04,05,06" yields
        /// {0x06,0x05,0x04,0x03,0x02,0x01}. A missing entry or a part count other than six throws
        /// WCNCustomException; a part that is not hex or exceeds FF makes Byte.Parse throw.
        /// </summary>
        public byte[] GetWaveformBluetoothAddress()
        {
            string bluetoothAddressList = GetConfigOptionString("WaveformBluetoothAddress");
            if (bluetoothAddressList == null)
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");

            // Split keeps empty parts, so "01,,03,04,05,06" still has six parts and fails later in
            // Byte.Parse rather than on the count check.
            string[] parts = bluetoothAddressList.Split(',');
            if (parts.Length != 6)
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            byte[] btAddress = new byte[6];
            for (int i = 0; i < 6; i++)
                btAddress[5 - i] = Byte.Parse(parts[i], System.Globalization.NumberStyles.HexNumber);

            return btAddress;
        }

        /// <summary>
        /// Sets up a BT capture with the FZEROHEX payload, enables the MOD feature, captures, and
        /// returns field 4 of the 16-field MOD summary unscaled. The frequency, level and trigger
        /// used are those last stored by SetBTVSA.
        /// </summary>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            // Setup must precede feature selection because it clears the segment list and
            // re-appends the BT segment the feature applies to.
            SetupBTPowerAndModulation(PayloadMode.FZEROHEX, packetType);

            // Setup the DeltaF1 feature
            string commandString = "CONF:SRW:SEL:BT:MOD ON";
            // CheckForError runs right after each write so an instrument error is attributed to
            // that command and stops the sequence there.
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:MOD?");
            string returnedString = Receive();
            // Any reply containing the character 1 counts as enabled. Otherwise the ON command is
            // sent once more, and a second miss throws.
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F1 measurement feature!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            // Blocks until the status query reports 1 or waitTime runs out, so the FETC query
            // below is only sent after a finished capture.
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:MOD? 1");

            string result;
            // ReadString takes the reply to the FETC query written just before; the write and this
            // read must stay paired.
            result = this.ReadString();
            // The search string is a literal backslash followed by n, two characters, not a
            // newline; the reply is cut there. If it is absent, IndexOf gives -1 and Substring
            // throws ArgumentOutOfRangeException.
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            // Any field count other than 16 is treated as an incomplete reply and throws.
            if (measValues.Length == 16)
            {
                // Only the selected field is checked for nan; nan in other fields of the reply
                // does not stop the result.
                if (measValues[(int)DeltaF1F2.DeltaF1Average].Contains("nan"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                double returnValue = -999.0;
                // TryParse's return value is ignored; on a non-numeric field it writes 0, which
                // replaces the -999.0 start value.
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF1Average], out returnValue);
                return returnValue;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// Same flow as MeasureDeltaF1Average, but with the AAHEX payload and field 3 of the MOD
        /// reply, returned unscaled.
        /// </summary>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            // The payload differs from the delta F1 method although both use the MOD feature, so
            // each call sets the payload again before capturing.
            SetupBTPowerAndModulation(PayloadMode.AAHEX, packetType);

            string commandString = "CONF:SRW:SEL:BT:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F2 measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            // The count check comes before indexing, so index 3 is always within the 16 fields
            // when read.
            if (measValues.Length == 16)
            {
                if (measValues[(int)DeltaF1F2.DeltaF2Max].Contains("nan"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                double returnValue = -999.0;
                // Returned as the reply states it; the LE counterpart divides the same field by
                // 1000, while this BT method does not.
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Max], out returnValue);
                return returnValue;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// Uses the PRBS9 payload and the ECM feature. After writing the FETC query, it hands the
        /// read to FetchEnhancedRateResultsFromTestBox, which returns field 6.
        /// </summary>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            // ECM is enabled with the same ON, query and single-retry pattern as the other
            // features.
            string commandString = "CONF:SRW:SEL:BT:ECM ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:ECM?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:ECM ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ECM?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on EVM measurement feature!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:ECM? 1");
            // The helper checks the whole reply for nan and uses Double.Parse, so unlike the MOD
            // methods a non-number throws instead of becoming 0.
            return FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex.EDRAverageDEVM);
        }

        /// <summary>
        /// Same as MeasureEDRAverageDEVM but reads field 7. Each call makes its own capture,
        /// whereas MeasureEDRDEVM reads both values from one capture.
        /// </summary>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            string commandString = "CONF:SRW:SEL:BT:ECM ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:ECM?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:ECM ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ECM?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on EVM measurement feature!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:ECM? 1");
            // The FETC query must be written before the helper is called, because the helper only
            // reads.
            return FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex.EDRPeakDEVM);
        }

        /// <summary>
        /// Uses the AAHEX payload and the CDR feature. The reply must have exactly 10 fields, and
        /// field 2 is returned unscaled.
        /// </summary>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            // AAHEX matches the payload used by the delta F2 methods, so a combined method can run
            // CDR after MOD on one setup.
            SetupBTPowerAndModulation(PayloadMode.AAHEX, packetType);
            // Set measurement on
            string commandString = "CONF:SRW:SEL:BT:CDR ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:CDR?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:CDR ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:CDR?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on GFSK Carrier Drift measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:CDR? 1");
            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            // Here the whole reply, not a single field, is checked for nan before splitting, so
            // nan in any field throws.
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            // Splitting happens after the nan check and before the count check; a reply cut short
            // by the marker search shows up as a wrong count.
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 10)
            {
                double value = -999.0;
                // Index 2 is taken through the DeltaF2Average member; only its numeric value
                // matters for this reply.
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Average], out value);
                return value;
            }
            else
            {
                throw new WCNCustomException("Result length is not 10, the result is incomplete.");
            }
        }

        /// <summary>
        /// Uses the PRBS9 payload and the ICFT feature. The reply must have exactly 6 fields, and
        /// field 2 is returned unscaled with no attenuation.
        /// </summary>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            // Set measurement on
            string commandString = "CONF:SRW:SEL:BT:ICFT ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:ICFT?");
            string returnedString = Receive();
            // The same single-retry rule applies: a second reply without a 1 throws before any
            // capture starts.
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:ICFT ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ICFT?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on GFSK Carrier Drift measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // The trailing argument 1 is passed the same way in all BT FETC queries in this class.
            WriteString("FETC:SRW:SUMM:BT:ICFT? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            string[] measValues = result.Split(new char[] { ',' });

            // Six fields are required here, fewer than the 10 of CDR and POW, because each feature
            // has its own reply layout.
            if (measValues.Length == 6)
            {
                double returnValue = -999.0;
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Average], out returnValue);
                return returnValue;
            }
            else
            {
                throw new WCNCustomException("Result length is not 6, the result is incomplete.");
            }
        }

        /// <summary>
        /// Chooses the feature by packet type: DH1, DH3 and DH5 use POW, and every other type that
        /// passes setup uses ERTP. Field 2 of the 10-field reply goes through ParsePower, which
        /// throws on a non-number, then externalAttenuationDB is added. Example: field -2.3 with 10
        /// stored returns 7.7.
        /// </summary>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            // DM1 and DM3 never reach this switch, because SetupBTPowerAndModulation throws for
            // them first.
            switch (packetType)
            {
                // The three basic-rate packet types share one case section through fall-through
                // labels.
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:

                    // Set measurement on
                    string commandString = "CONF:SRW:SEL:BT:POW ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:POW?");
                    string returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:POW ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:POW?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on BR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    WriteString("FETC:SRW:SUMM:BT:POW? 1");
                    string ret;
                    ret = this.ReadString();
                    int probe = ret.IndexOf("\\n");
                    ret = ret.Substring(0, probe);
                    string[] measurements = ret.Split(new char[] { ',' });
                    // No nan check is made in this path; any field ParsePower cannot read ends in
                    // its exception.
                    if (measurements.Length == 10)
                    {
                        string ResultStr = measurements[(int)DeltaF1F2.DeltaF2Average];
                        double ResultValue = -999.0;
                        ResultValue = ParsePower(ResultStr);
                        // The -999.0 start value is always replaced, since ParsePower either
                        // returns a number or throws.
                        return ResultValue + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
                // Every case section ends in a return or a throw, so no break is needed before the
                // default label.
                default:
                    // commandString and returnedString declared in the first case section stay in
                    // scope for the whole switch block, so the default section assigns them
                    // without declaring them again.
                    commandString = "CONF:SRW:SEL:BT:ERTP ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:ERTP?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:ERTP ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:ERTP?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on EDR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    // The ERTP reply is read with the same marker, count and field rules as the
                    // POW reply.
                    WriteString("FETC:SRW:SUMM:BT:ERTP? 1");
                    string fret;
                    fret = this.ReadString();
                    int fprobe = fret.IndexOf("\\n");
                    fret = fret.Substring(0, fprobe);
                    string[] fmeasurements = fret.Split(new char[] { ',' });
                    // Both power paths expect exactly 10 fields.
                    if (fmeasurements.Length == 10)
                    {
                        string ResultStr = fmeasurements[(int)DeltaF1F2.DeltaF2Average];
                        double ResultValue = -999.0;
                        ResultValue = ParsePower(ResultStr);
                        return ResultValue + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
            }            
        }

        /// <summary>
        /// Only stores the values; nothing is sent and nothing is range-checked here. The next
        /// Setup call sends them and throws on any value outside its range. BT and LE measurements
        /// share these fields.
        /// </summary>
        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            // Overwrites the defaults from the field initializers; there is no way back to them
            // short of passing them again.
            this.rfFrequencyMHz = rfFreqMHz;
            this.expectedPowerDB = expectedPowerLeveldB;
            this.externalAttenuationDB = externalAttenuation;
            this.triggerLevelDB = triggerLevelDb;
            this.triggerpreTime = triggerPreTime;
        }

        /// <summary>
        /// Prepares the generator to play the file named by config entry ConfigFileKey, sequenced
        /// with a dummy zero waveform. It clears stored waveforms, loads the dummy and then the
        /// target file, waits on the load status, and programs sequence segments and pattern slots.
        /// It sets continuous to false and stores the loaded name in waveFile for the slot 2
        /// selection.
        /// </summary>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            // Marks the generator state as the sequenced mode before any command is sent.
            continuous = false;

            //98.05.xxx Added to place VSG into "Normal" mode
            SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");

            // GetWavefileName throws when the key has no non-empty entry, after only the mode
            // command has gone out.
            string WaveFilename = GetWavefileName(ConfigFileKey);
            waveFile = WaveFilename;

            // Deleting all stored waveforms first means the dummy and target loads start from an
            // empty store.
            SendCommandCheckError("SOUR:GPRF:GEN:ARB:WAV:DEL:ALL");

            // *WAI is written without an error check or a reply read, so no Receive follows it.
            WriteString("*WAI");

            /*98.xx.xxx
             * Requirement document stated VSG only can store 200MB,  at the moment we have a waveform which is really big,
             * VSG won't allow us to load the waveform file.
             * To overcome this we need to load a dummy waveform at all time.
             * ZERO_200000000_100000p
             */
            SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"ZERO_200000000Hz_100000p\"");

            // The dummy is loaded before the target file, matching the requirement described in
            // the comment above.
            WriteString("*WAI");

            // The file name is placed between escaped double quotes; a name containing a double
            // quote would break the command.
            SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"" + WaveFilename + "\"");

            WriteString("*WAI");

            string myStr;

            myStr = "7";

            // myStr starts at "7" so the query runs at least once, then repeats for as long as the
            // reply is exactly "7".
            while (myStr == "7")
            {
                // The status query names the same file as the load command, so it reports on the
                // target file and not on the dummy.
                myStr = SendReceiveQuery("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + WaveFilename + "\"");
            }

            //98.xx.xxx
            //Error on wave file load possible, check returned value
            if (myStr != "0")
            {
                // Any final status other than "0" throws with that status in the message, and none
                // of the sequence commands below are sent.
                throw new WCNCustomException("waveform file not loaded successfully,error code: " + myStr);
            }

            //98.xx.xxx
            //We may not really need to query this value, keep it for now
            SendReceiveQuery("SOUR:GPRF:GEN:ARB:WAV:NAME? 1");

            // Sequence programming starts here with re-initialisation off, the generator off and a
            // CW baseband at -90 dBm.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:REIN OFF");

            // The generator is switched off before its sequence is changed.
            SendCommandCheckError("SOUR:GPRF:GEN:STAT OFF");

            SendCommandCheckError("SOUR:GPRF:GEN:BBM CW");

            SendCommandCheckError("SOUR:GPRF:GEN:RFS:LEV -90DBM");

            // Segment numbers 1 and 2 of sequence 1 are configured in pairs below; each command
            // takes sequence, segment and value.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:SST 1, 1, 2");

            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:GOTO 1, 1");

            // Segment 1 uses TRIGGER as its end condition and segment 2 uses SNUMBER.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,1,TRIGGER");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,2,SNUMBER");

            /* 98.xx.xxx
             * Original setting for segment1  TRIGGER WFGEND4,  since we want to place VSG into "NORMAL" mode,  
             * change it to WFGEND.  The change has no effect on test automation.  
             */
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,1,WFGEND");
            // Both segments take WFGEND as trigger source with zero delay.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,2,WFGEND");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,1,0.000");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,2,0.000");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,1,NSEGMENT");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,2,LOOP");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,1,ARB");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,2,ARB");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,1,OFF");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,2,OFF");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GEN:DM:POL 1,NORMAL");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:LEV 1, 2,-90DBM");

            
            /*98.xx09xx 
             * Setup wave parameter
             */
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,1,'ZERO_200000000Hz_100000p',1");
            // Pattern slot 1 holds the dummy file with REPEAT as end condition, IREP 300 and GETR
            // off.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,1,REPEAT");
            // IREP 300 is only set for slot 1; slots 2 and 3 get no IREP command.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:IREP 1,1,300");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,1,OFF");

            //98.09.12 Keep these commands for extra copy of the dummy waveform file
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,3,'ZERO_200000000Hz_100000p',1");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,3,REPEAT");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,3,OFF");

            // Slot 4 is deleted before the combined pattern and slot 2 are set.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:DEL 1, 4");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:COMB:PATT 1, 1");
            // waveFile was set above from the config lookup, so slot 2 always names the file just
            // loaded.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,2,'" + waveFile + "',1");
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,2,REPEAT");
            // Slot 2, the target waveform, is the only slot given GETR ON.
            SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,2,ON");
        }

        /// <summary>
        /// Chooses one of two generator setups by btContinuous. The continuous branch loads only
        /// the packet's own file in ARB mode and returns after checking the load. The other branch
        /// repeats VSGLoadWaveform's dummy-plus-target sequence programming. Both take the config
        /// key from packetType.ToString(), so BT_DH3 reads entry "BT_DH3".
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            // The continuous branch does not touch waveFile; only the other branch and
            // VSGLoadWaveform set it.
            if (btContinuous)
            {
                continuous = true;

                //98.xx.xxx Added to place VSG into "Normal" mode
                SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");
                // Only the continuous branch selects the generator port here.
                SetRFPortVSG();

                // The file name comes from the packet type's enum name, so each packet type needs
                // its own config entry.
                string bGFSKwaveFile = GetWavefileName(packetType.ToString());

                //Format VSG instrument waveform memory
                SendCommandCheckError("SOUR:GPRF:GEN:ARB:WAV:DEL:ALL");
                WriteString("*WAI");

                // ARB baseband is chosen before the file load in this branch; the sequenced branch
                // sets CW instead.
                SendCommandCheckError("SOUR:GPRF:GEN:BBM ARB");

                SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"" + bGFSKwaveFile + "\"");
                WriteString("*WAI");

                // The pattern is selected by file name with arguments 1,1 before the load status
                // is checked.
                SendCommandCheckError("SOUR:GPRF:GEN:ARB:WAV:PATT:SEL \"" + bGFSKwaveFile + "\",1,1");

                // Starting at null makes the loop below query at least once; it then repeats while
                // the status is exactly "7".
                string bGFSKload = null;

                //98.xx.xxx
                //Error on wave file load possible,  and highly possible,  check returned value
                while (bGFSKload == null || bGFSKload == "7")
                {
                    // A null reply from SendReceiveQuery also keeps the loop going.
                    bGFSKload = SendReceiveQuery("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + bGFSKwaveFile + "\"");
                }
                // Any status other than "0" throws, with the status in the message.
                if (bGFSKload != "0")
                {
                    throw new WCNCustomException("waveform file not loaded successfully,error code: " + bGFSKload);
                }

                //Makesure continuous wavefile load correctly
                SendReceiveQuery("SOUR:GPRF:GEN:ARB:WAV:NAME? 1");

                // The return ends the continuous path so that none of the sequence programming
                // below is applied.
                return;
            }
            else
            {

                // From here the steps and their order match VSGLoadWaveform, except that the key
                // comes from packetType; a change to one usually belongs in both.
                continuous = false;

                //98.xx.xxx Added to place VSG into "Normal" mode
                SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");

                // GetWavefileName throws on a missing entry before the store is cleared.
                string WaveFilename = GetWavefileName(packetType.ToString());
                waveFile = WaveFilename;
                SendCommandCheckError("SOUR:GPRF:GEN:ARB:WAV:DEL:ALL");

                WriteString("*WAI");

                /*98.xx.xxx
                 * Requirement document stated VSG only can store 200MB,  at the moment we have a waveform which is really big,
                 * VSG won't allow us to load the waveform file.
                 * To overcome this we need to load a dummy waveform at all time.
                 * ZERO_200000000_100000p
                 */
                SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"ZERO_200000000Hz_100000p\"");

                WriteString("*WAI");

                SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"" + WaveFilename + "\"");

                WriteString("*WAI");

                string myStr;

                myStr = "7";

                // The loop is entered once because myStr starts at "7", exactly as in
                // VSGLoadWaveform.
                while (myStr == "7")
                {
                    myStr = SendReceiveQuery("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + WaveFilename + "\"");
                }

                //98.xx.xxx
                //Error on wave file load possible, check returned value
                if (myStr != "0")
                {
                    throw new WCNCustomException("waveform file not loaded successfully,error code: " + myStr);
                }

                //98.xx.xxx
                //We may not really need to query this value, keep it for now
                SendReceiveQuery("SOUR:GPRF:GEN:ARB:WAV:NAME? 1");

                // The sequence commands from here on are the same as in VSGLoadWaveform, in the
                // same order.
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:REIN OFF");

                SendCommandCheckError("SOUR:GPRF:GEN:STAT OFF");

                SendCommandCheckError("SOUR:GPRF:GEN:BBM CW");

                SendCommandCheckError("SOUR:GPRF:GEN:RFS:LEV -90DBM");

                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:SST 1, 1, 2");

                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:GOTO 1, 1");

                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,1,TRIGGER");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,2,SNUMBER");

                /* 98.xx.xxx
                 * Original setting for segment1  TRIGGER WFGEND4,  since we want to place VSG into "NORMAL" mode,  
                 * change it to WFGEND.  The change has no effect on test automation.  
                 */
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,1,WFGEND");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,2,WFGEND");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,1,0.000");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,2,0.000");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,1,NSEGMENT");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,2,LOOP");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,1,ARB");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,2,ARB");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,1,OFF");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,2,OFF");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GEN:DM:POL 1,NORMAL");

                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:LEV 1, 2,-90DBM");


                /*98.xx09xx 
                 * Setup wave parameter
                 */
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,1,'ZERO_200000000Hz_100000p',1");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,1,REPEAT");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:IREP 1,1,300");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,1,OFF");

                //98.09.12 Keep these commands for extra copy of the dummy waveform file
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,3,'ZERO_200000000Hz_100000p',1");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,3,REPEAT");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,3,OFF");

                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:DEL 1, 4");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:COMB:PATT 1, 1");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,2,'" + waveFile + "',1");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,2,REPEAT");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,2,ON");
            }
        }

        /// <summary>
        /// One PRBS9 ECM capture fills both outputs: field 7 goes to PeakDEVM and field 6 to
        /// AverageDEVM. Both use Double.Parse, so a non-number throws. There is no field count
        /// check, and a reply with fewer than 8 fields throws IndexOutOfRangeException.
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            // A single setup and capture serves both values, unlike the two separate DEVM methods.
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            string commandString = "CONF:SRW:SEL:BT:ECM ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:ECM?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:ECM ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ECM?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on EVM measurement feature!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:ECM? 1");
            // The read below is an inline copy of FetchEnhancedRateResultsFromTestBox, so both
            // share its marker, nan and parse rules.
            EnhancedRateResultParameterIndex searchfor1 = EnhancedRateResultParameterIndex.EDRPeakDEVM;            string result;
            result = this.ReadString();
            result = result.Substring(0, result.IndexOf("\\n"));
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            string[] measurements = result.Split(new char[] { ',' });
            // PeakDEVM is assigned before AverageDEVM, and a parse failure here leaves both unset
            // because the method throws.
            PeakDEVM = Double.Parse(measurements[(int)searchfor1]);
            EnhancedRateResultParameterIndex searchfor2 = EnhancedRateResultParameterIndex.EDRAverageDEVM;
            AverageDEVM = Double.Parse(measurements[(int)searchfor2]);
        }

        /// <summary>
        /// Two captures in a row after one AAHEX setup: MOD gives DeltaF2 from field 3, then CDR
        /// gives CarrierDrift from field 2, both unscaled. No second setup call is made; CDR is
        /// enabled on top of the existing configuration.
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            // Assigned up front because every out parameter must be set before a normal return; no
            // later code changes it.
            CarrierDriftRate = -999.0;
            // The setup comes after that assignment, so even a setup failure happens with
            // CarrierDriftRate already set.
            SetupBTPowerAndModulation(PayloadMode.AAHEX, packetType);

            string commandString = "CONF:SRW:SEL:BT:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F2 measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BT:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });


            if (measValues.Length == 16)
            {
                if (measValues[(int)DeltaF1F2.DeltaF2Max].Contains("nan"))
                {
                    throw new WCNCustomException("Result is invalid.");
                }
                // Field 3, unscaled; if the field is not a number, TryParse leaves DeltaF2 at 0.
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Max], out DeltaF2);
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }


            // The CDR feature is enabled only after the MOD result is read, so a failed MOD step
            // throws before any CDR command.
            commandString = "CONF:SRW:SEL:BT:CDR ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:CDR?");
            returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:CDR ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:CDR?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on GFSK Carrier Drift measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // This second fetch reuses result, index and measValues from the MOD stage.
            WriteString("FETC:SRW:SUMM:BT:CDR? 1");
            result = this.ReadString();
            index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            measValues = result.Split(new char[] { ',' });
            // The CDR reply must have exactly 10 fields, as in MeasureGFSKCarrierDrift.
            if (measValues.Length == 10)
            {
                double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Average], out CarrierDrift);
            }
            else
            {
                throw new WCNCustomException("Result length is not 10, the result is incomplete.");
            }
        }

        /// <summary>
        /// Measures power as MeasureOutputPower does, then, only for DH1, runs an ICFT capture
        /// whose field 2 becomes FrequencyTolerance. Other packet types report -999.0. Both
        /// captures share one PRBS9 setup.
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance)
        {
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            // The feature is chosen by packet type exactly as in MeasureOutputPower, but here the
            // case sections break and fall through to the ICFT stage.
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:

                    // Set measurement on
                    string commandString = "CONF:SRW:SEL:BT:POW ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:POW?");
                    string returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:POW ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:POW?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on BR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    WriteString("FETC:SRW:SUMM:BT:POW? 1");
                    string result;
                    result = this.ReadString();
                    int index = result.IndexOf("\\n");
                    result = result.Substring(0, index);
                    string[] measpower = result.Split(new char[] { ',' });
                    if (measpower.Length == 10)
                    {
                        // Field 2 of the POW reply is read, with attenuation added after
                        // ParsePower.
                        string PowerStr = measpower[(int)DeltaF1F2.DeltaF2Average];
                        PowerdBm = -999.0;
                        PowerdBm = ParsePower(PowerStr);
                        PowerdBm = PowerdBm + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
                    // Break is needed here because execution continues to the frequency tolerance
                    // stage.
                    break;
                default:
                    commandString = "CONF:SRW:SEL:BT:ERTP ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:ERTP?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:ERTP ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:ERTP?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on EDR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    WriteString("FETC:SRW:SUMM:BT:ERTP? 1");
                    string result1;
                    result1 = this.ReadString();
                    int index1 = result1.IndexOf("\\n");
                    result1 = result1.Substring(0, index1);
                    string[] measpower1 = result1.Split(new char[] { ',' });
                    if (measpower1.Length == 10)
                    {
                        string PowerStr = measpower1[(int)DeltaF1F2.DeltaF2Average];
                        PowerdBm = -999.0;
                        PowerdBm = ParsePower(PowerStr);
                        PowerdBm = PowerdBm + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
                    break;
            }

            // ICFT runs only for DH1; DH3, DH5 and every EDR type get the -999.0 marker.
            if (packetType == BTPacketType.BT_DH1)
            {
                // Set measurement on
                string commandString = "CONF:SRW:SEL:BT:ICFT ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ICFT?");
                string returnedString = Receive();
                if (!returnedString.Contains("1"))
                {
                    commandString = "CONF:SRW:SEL:BT:ICFT ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:ICFT?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                        throw new WCNCustomException("Can't turn on GFSK Carrier Drift measurement feature!");
                }

                commandString = "INIT:SRW";
                WriteString(commandString);
                CheckForError(commandString);
                checkCaptureComplete();
                WriteString("FETC:SRW:SUMM:BT:ICFT? 1");

                string result;
                result = this.ReadString();
                int index = result.IndexOf("\\n");
                result = result.Substring(0, index);
                if (result.Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string[] measValues = result.Split(new char[] { ',' });

                if (measValues.Length == 6)
                {
                    // Unscaled and without attenuation; if the field is not a number, TryParse
                    // leaves the value at 0.
                    double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Average], out FrequencyTolerance);
                }
                else
                {
                    throw new WCNCustomException("Result length is not 6, the result is incomplete.");
                }
            }
            else
            {
                // Assigned so that every path sets the out parameter before returning.
                FrequencyTolerance = -999.0;
            }
        }

        /// <summary>
        /// Runs up to four captures on one PRBS9 setup: power (POW or ERTP by packet type), ICFT
        /// for DH1 only, 20 dB bandwidth for DH1, DH3 and DH5 only, and ACP for every type. Skipped
        /// stages report -999.0. results receives seven ACP values with attenuation added.
        /// </summary>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            // Out values get their fallbacks first; the locals below are shared by all four
            // stages.
            results = null;
            FH_FL = -999.0;
            string commandString = null;
            string returnedString = null;
            string result = null;
            int index = -999;
            // A single setup serves all stages, so each stage only switches a feature on and
            // starts a new capture.
            SetupBTPowerAndModulation(PayloadMode.PRBS9, packetType);

            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:

                    // Set measurement on
                    commandString = "CONF:SRW:SEL:BT:POW ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:POW?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:POW ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:POW?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on BR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    WriteString("FETC:SRW:SUMM:BT:POW? 1");
                    result = this.ReadString();
                    index = result.IndexOf("\\n");
                    result = result.Substring(0, index);
                    string[] measpower = result.Split(new char[] { ',' });
                    if (measpower.Length == 10)
                    {
                        string PowerStr = measpower[(int)DeltaF1F2.DeltaF2Average];
                        PowerdBm = -999.0;
                        PowerdBm = ParsePower(PowerStr);
                        PowerdBm = PowerdBm + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
                    break;
                default:
                    commandString = "CONF:SRW:SEL:BT:ERTP ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:ERTP?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:ERTP ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:ERTP?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on EDR power measurement features!");
                    }

                    // Perform the measurement
                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();
                    WriteString("FETC:SRW:SUMM:BT:ERTP? 1");
                    result = this.ReadString();
                    index = result.IndexOf("\\n");
                    result = result.Substring(0, index);
                    string[] measpower1 = result.Split(new char[] { ',' });
                    if (measpower1.Length == 10)
                    {
                        string PowerStr = measpower1[(int)DeltaF1F2.DeltaF2Average];
                        PowerdBm = -999.0;
                        PowerdBm = ParsePower(PowerStr);
                        PowerdBm = PowerdBm + externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Result length is not 10, the result is incomplete.");
                    }
                    break;
            }

            if (packetType == BTPacketType.BT_DH1)
            {
                // Set measurement on
                commandString = "CONF:SRW:SEL:BT:ICFT ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ICFT?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                {
                    commandString = "CONF:SRW:SEL:BT:ICFT ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:ICFT?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                        throw new WCNCustomException("Can't turn on GFSK Carrier Drift measurement feature!");
                }

                commandString = "INIT:SRW";
                WriteString(commandString);
                CheckForError(commandString);
                checkCaptureComplete();
                WriteString("FETC:SRW:SUMM:BT:ICFT? 1");

                result = this.ReadString();
                index = result.IndexOf("\\n");
                result = result.Substring(0, index);
                if (result.Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string[] measValues = result.Split(new char[] { ',' });

                if (measValues.Length == 6)
                {
                    double.TryParse(measValues[(int)DeltaF1F2.DeltaF2Average], out FrequencyTolerance);
                }
                else
                {
                    throw new WCNCustomException("Result length is not 6, the result is incomplete.");
                }
            }
            else
            {
                FrequencyTolerance = -999.0;
            }

            // A second switch on the packet type decides the bandwidth stage, separately from the
            // power switch above.
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:

                    commandString = "CONF:SRW:SEL:BT:BAND ON";
                    WriteString(commandString);
                    CheckForError(commandString);
                    WriteString("CONF:SRW:SEL:BT:BAND?");
                    returnedString = Receive();
                    if (!returnedString.Contains("1"))
                    {
                        commandString = "CONF:SRW:SEL:BT:BAND ON";
                        WriteString(commandString);
                        CheckForError(commandString);
                        WriteString("CONF:SRW:SEL:BT:BAND?");
                        returnedString = Receive();
                        if (!returnedString.Contains("1"))
                            throw new WCNCustomException("Can't turn on 20db measurement feature!");
                    }

                    commandString = "INIT:SRW";
                    WriteString(commandString);
                    CheckForError(commandString);
                    checkCaptureComplete();


                    // The bandwidth reply is read in pieces: each ReadString is appended until the
                    // literal backslash-n marker appears. Appending to a null string works because
                    // C# treats null as empty in concatenation. The loop has no read count limit.
                    WriteString("FETC:SRW:SUMM:BT:BAND? 1,0");
                    result = null;
                    // The marker search runs on the whole accumulated text, so a marker split
                    // across two reads is still found.
                    while (true)
                    {
                        result += this.ReadString();
                        index = result.IndexOf("\\n");
                        if (index != -1)
                            break;
                    }
                    // Only the text before the marker is kept; any later content in the last piece
                    // is dropped.
                    result = result.Substring(0, index);
                    string[] resultValues = result.Split(new char[] { ',' });
                    // Field 3 is taken without a field count check: a reply with fewer than 4
                    // fields throws IndexOutOfRangeException, and a non-number throws
                    // WCNCustomException.
                    if (!double.TryParse(resultValues[3], out FH_FL))
                    {
                        throw new WCNCustomException("Can't parse 20db return value");
                    }

                    // Divided by 1e6, e.g. 930000 becomes 0.93; no attenuation is applied to the
                    // bandwidth.
                    FH_FL = FH_FL / 1000000.0;

                    break;
                default:
                    FH_FL = -999.0;
                    break;
            }


            // ACP runs for every packet type, including the EDR types that skip the bandwidth and
            // ICFT stages.
            commandString = "CONF:SRW:SEL:BT:ACP ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BT:ACP?");
            returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BT:ACP ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BT:ACP?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on ACP measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();

            // The array is created before the fetch, sized by ThreeChannelACPResultLength.
            results = new double[ThreeChannelACPResultLength];
            // This query is the only one here written with a leading colon.
            WriteString(":FETC:SRW:SUMM:BT:ACP? 1");
            result = this.ReadString();
            index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measACP = result.Split(new char[] { ',' });
            // The reply must have 36 fields; fields 4 to 10 fill results[0] to results[6].
            if (measACP.Length == 36)
            {
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    // TryParse writes straight into the array, then attenuation is added per
                    // element, e.g. -40 with 1.5 stored gives -38.5. The first non-number throws.
                    if (double.TryParse(measACP[i + 4], out results[i]))
                    {
                        results[i] += externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Can't parse the ACP value.");
                    }
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 36, the result is incomplete.");
            }
        }

        /// <summary>
        /// Uses the AAHEX LE setup and the CDR feature, fetching with arguments 1,1. Five values
        /// come from the 27-field reply, each divided by 1000. The offset and Fn max keep their
        /// sign, and the other three are made positive with Math.Abs.
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz, out double driftF0_FnMaxKHz, out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType)
        {
            // The LE setup sends expected power reduced by the attenuation and appends a BLE
            // segment instead of a BT one.
            SetupLEPowerAndModulation(PayloadMode.AAHEX);

            // Set measurement on
            string commandString = "CONF:SRW:SEL:BLE:CDR ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:CDR?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:CDR ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:CDR?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on Carrier Frequency Drift measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // The BLE CDR fetch passes 1,1, unlike the single argument of the BT fetches.
            WriteString("FETC:SRW:SUMM:BLE:CDR? 1,1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            string[] measValues = result.Split(new char[] { ',' });

            // A count other than 27 throws with the actual count in the message.
            if (measValues.Length == 27)
            {
                string carrierFrequencyOffset = measValues[(int)LECarrierFrequencyAndDrift.frequencyOffset];
                frequencyOffsetKHz = -999.0;
                double.TryParse(carrierFrequencyOffset, out frequencyOffsetKHz);
                // Divided by 1000 and sign kept, e.g. -12500 becomes -12.5.
                frequencyOffsetKHz = frequencyOffsetKHz / 1000.0;

                string driftFn = measValues[(int)LECarrierFrequencyAndDrift.driftFnMax];
                driftFnMaxKHz = -999.0;
                double.TryParse(driftFn, out driftFnMaxKHz);
                driftFnMaxKHz = driftFnMaxKHz / 1000.0;

                // Field 10, the same position as LECarrierFrequencyAndDrift.driftF0_FnMax.
                string driftF0_Fn = measValues[10];
                driftF0_FnMaxKHz = -999.0;
                double.TryParse(driftF0_Fn, out driftF0_FnMaxKHz);
                // Math.Abs after dividing, so -8000 and 8000 both give 8.
                driftF0_FnMaxKHz = Math.Abs(driftF0_FnMaxKHz / 1000.0);

                string driftF1_F0 = measValues[18];
                driftF1_F0MaxKHz = -999.0;
                double.TryParse(driftF1_F0, out driftF1_F0MaxKHz);
                driftF1_F0MaxKHz = Math.Abs(driftF1_F0MaxKHz / 1000.0);

                string driftF1_Fn = measValues[11];
                driftF1_Fn5KHz = -999.0;
                double.TryParse(driftF1_Fn, out driftF1_Fn5KHz);
                driftF1_Fn5KHz = Math.Abs(driftF1_Fn5KHz / 1000.0);
            }
            else
            {
                string arayout = string.Format("Result length is not 27, the result is incomplete.the length is {0}", measValues.Length);
                throw new WCNCustomException(arayout);
            }
        }

        /// <summary>
        /// Same flow as the BT delta F1 method but on a BLE segment, and the result is divided by
        /// 1000, e.g. 250000 gives 250.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            // FZEROHEX takes the LE setup's single payload write; AAHEX and PRBS9 write the
            // payload twice.
            SetupLEPowerAndModulation(PayloadMode.FZEROHEX);

            // Setup the DeltaF1 feature
            string commandString = "CONF:SRW:SEL:BLE:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F1 measurement feature!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BLE:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 16)
            {
                if (measValues[(int)DeltaF1F2.DeltaF1Average].Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string deltaF1Str = measValues[(int)DeltaF1F2.DeltaF1Average];
                double deltaF1 = -999.0;
                double.TryParse(deltaF1Str, out deltaF1);

                // On a non-numeric field TryParse writes 0, so the result is 0, not -999.0 divided
                // by 1000.
                return deltaF1 / 1000.0;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// Same flow on a BLE segment with the AAHEX payload, reading field 3 of the MOD reply
        /// divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            SetupLEPowerAndModulation(PayloadMode.AAHEX);

            string commandString = "CONF:SRW:SEL:BLE:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F2 measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BLE:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 16)
            {
                if (measValues[(int)DeltaF1F2.DeltaF2Max].Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string deltaF2Str = measValues[(int)DeltaF1F2.DeltaF2Max];
                double deltaF2 = -999.0;
                double.TryParse(deltaF2Str, out deltaF2);

                // Division by 1000 turns, for example, 280000 into 280.
                return deltaF2 / 1000.0;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// Same flow as LE_MeasureDeltaF2Max but returns field 2 of the same MOD reply layout,
        /// divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            SetupLEPowerAndModulation(PayloadMode.AAHEX);

            string commandString = "CONF:SRW:SEL:BLE:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F2 measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BLE:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 16)
            {
                // The nan check covers only field 2, the one being returned.
                if (measValues[(int)DeltaF1F2.DeltaF2Average].Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string deltaF2Str = measValues[(int)DeltaF1F2.DeltaF2Average];
                double deltaF2 = -999.0;
                double.TryParse(deltaF2Str, out deltaF2);

                return deltaF2 / 1000.0;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }
        }

        /// <summary>
        /// One POW capture on a PRBS9 LE setup for every PHY; field 2 goes through ParsePower, then
        /// the attenuation is added. The setup sent expectedPowerDB minus the attenuation as the
        /// expected level, and the result adds it back.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            SetupLEPowerAndModulation(PayloadMode.PRBS9);

            // Set measurement on
            string commandString = "CONF:SRW:SEL:BLE:POW ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:POW?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:POW ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:POW?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on power measurement features!");
            }


            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // LE power has no separate EDR-style path; the POW feature is used in every case.
            WriteString("FETC:SRW:SUMM:BLE:POW? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 10)
            {
                string ResultStr = measValues[(int)DeltaF1F2.DeltaF2Average];
                double ResultValue = -999.0;
                ResultValue = ParsePower(ResultStr);
                // Example: field -8.5 with 3 stored returns -5.5.
                return ResultValue + externalAttenuationDB;
            }
            else
            {
                throw new WCNCustomException("Result length is not 10, the result is incomplete.");
            }
        }

        /// <summary>
        /// A MOD capture gives deltaF2 from field 3, then a CDR capture gives frequencyOffset from
        /// field 9, frequencyDrift from field 10 and maxDriftRate from field 11, each divided by
        /// 1000. Only maxDriftRate is made positive. initialFrequencyOffset is always -999.0.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            // Set first so the out parameter is assigned on every return path.
            initialFrequencyOffset = -999.0;

            // Setup the DeltaF2 feature
            SetupLEPowerAndModulation(PayloadMode.AAHEX);

            string commandString = "CONF:SRW:SEL:BLE:MOD ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:MOD?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:MOD ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:MOD?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on delta F2 measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            WriteString("FETC:SRW:SUMM:BLE:MOD? 1");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 16)
            {
                if (measValues[(int)DeltaF1F2.DeltaF2Max].Contains("nan"))
                {
                    throw new WCNCustomException("Result value is invalid.");
                }
                string deltaF2Str = measValues[(int)DeltaF1F2.DeltaF2Max];
                // TryParse overwrites this value, writing 0 when the field is not a number.
                deltaF2 = 0.0;
                double.TryParse(deltaF2Str, out deltaF2);
                deltaF2 = deltaF2 / 1000.0;
            }
            else
            {
                throw new WCNCustomException("Result length is not 16, the result is incomplete.");
            }

            // Setup the CarrierFrequencyDrift feature
            commandString = "CONF:SRW:SEL:BLE:CDR ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:CDR?");
            returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:CDR ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:CDR?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on Carrier Frequency Drift measurement feature!");
            }

            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // The CDR fetch reuses the 1,1 arguments and the 27-field layout of
            // LE_MeasureCarrierFrequencyAndDrift.
            WriteString("FETC:SRW:SUMM:BLE:CDR? 1,1");

            result = this.ReadString();
            index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Result value is invalid.");
            }
            measValues = result.Split(new char[] { ',' });

            if (measValues.Length == 27)
            {
                string tempStr = measValues[(int)LECarrierFrequencyAndDrift.frequencyOffset];
                double.TryParse(tempStr, out frequencyOffset);
                frequencyOffset = frequencyOffset / 1000.0;

                // frequencyDrift keeps its sign here, whereas LE_MeasureCarrierFrequencyAndDrift
                // applies Math.Abs to the same field.
                tempStr = measValues[(int)LECarrierFrequencyAndDrift.driftF0_FnMax];
                double.TryParse(tempStr, out frequencyDrift);
                frequencyDrift = frequencyDrift / 1000.0;

                tempStr = measValues[(int)LECarrierFrequencyAndDrift.driftF1_Fn];
                double.TryParse(tempStr, out maxDriftRate);
                // Math.Abs after dividing, so -6000 gives 6.
                maxDriftRate = Math.Abs(maxDriftRate / 1000.0);
            }
            else
            {
                string arayout = string.Format("Result length is not 27, the result is incomplete.the length is {0}", measValues.Length);
                throw new WCNCustomException(arayout);
            }
        }

        /// <summary>
        /// Always reports false through isQTISCPI and sends no command to the tester.
        /// </summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            isQTISCPI = false;

        }

        /// <summary>
        /// Always reports false through isQTISCPI; the dirty flag sends no command.
        /// </summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
        }

        /// <summary>
        /// Uses a PRBS9 LE setup and the IBEM feature, fetching with arguments 1,0. The reply needs
        /// 37 fields, and fields 5 to 11 are copied into seven results with attenuation added. The
        /// first value that will not parse throws.
        /// </summary>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            results = null;
            SetupLEPowerAndModulation(PayloadMode.PRBS9);

            // Set measurement on
            string commandString = "CONF:SRW:SEL:BLE:IBEM ON";
            WriteString(commandString);
            CheckForError(commandString);
            WriteString("CONF:SRW:SEL:BLE:IBEM?");
            string returnedString = Receive();
            if (!returnedString.Contains("1"))
            {
                commandString = "CONF:SRW:SEL:BLE:IBEM ON";
                WriteString(commandString);
                CheckForError(commandString);
                WriteString("CONF:SRW:SEL:BLE:IBEM?");
                returnedString = Receive();
                if (!returnedString.Contains("1"))
                    throw new WCNCustomException("Can't turn on BLE ACP measurement features!");
            }

            // Perform the measurement
            commandString = "INIT:SRW";
            WriteString(commandString);
            CheckForError(commandString);
            checkCaptureComplete();
            // The 1,0 arguments follow the bandwidth fetch form rather than the single argument of
            // the other LE fetches.
            WriteString("FETC:SRW:SUMM:BLE:IBEM? 1,0");

            string result;
            result = this.ReadString();
            int index = result.IndexOf("\\n");
            result = result.Substring(0, index);
            string[] measValues = result.Split(new char[] { ',' });
            // The array is allocated before the count check; a wrong count throws before any value
            // is copied.
            results = new double[ThreeChannelACPResultLength];
            // Thirty-seven fields are expected here, one more than the BT ACP reply, and the copy
            // starts at field 5 instead of 4.
            if (measValues.Length == 37)
            {
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    // Example: field -30 with 2 stored becomes -28 in results[i].
                    if (double.TryParse(measValues[i + 5], out results[i]))
                    {
                        results[i] += externalAttenuationDB;
                    }
                    else
                    {
                        throw new WCNCustomException("Can't parse the ACP value.");
                    }
                }
            }
            else
            {
                throw new WCNCustomException("Result length is not 37, the result is incomplete.");
            }
        }

        public void SetLEPayloadExtension(int lePayload = 37)
        {
        }

        /// <summary>
        /// Reads the reply to a FETC query the caller has already written, cuts it at the literal
        /// backslash-n, throws if nan appears anywhere, and parses the field at resultLocation with
        /// Double.Parse. There is no field count check, so a short reply throws
        /// IndexOutOfRangeException.
        /// </summary>
        private double FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex resultLocation)
        {
            string result;
            result = this.ReadString();
            // A reply without the marker makes IndexOf return -1 and Substring throw
            // ArgumentOutOfRangeException.
            result = result.Substring(0, result.IndexOf("\\n"));
            if (result.Contains("nan"))
            {
                throw new WCNCustomException("Failed to capture the result from the box");
            }
            string[] measurements = result.Split(new char[] { ',' });
            // Double.Parse follows the current culture and throws FormatException on a non-number.
            return Double.Parse(measurements[(int)resultLocation]);
        }

        /// <summary>
        /// Range is 2402 to 2480 MHz inclusive. A value outside it throws
        /// ArgumentOutOfRangeException before any command is written.
        /// </summary>
        private void SetFrequencyMHz(double rfFreqMHz)
        {
            if (rfFreqMHz >= 2402 && rfFreqMHz <= 2480)
            {
                // Converted to Hz, so 2441 MHz sends "CONF:SRW:FREQ 2441000000".
                string commandString = "CONF:SRW:FREQ " + (rfFreqMHz * 1e6).ToString();
                WriteString(commandString);
                CheckForError(commandString);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException(string.Format("Bluetooth Frequency {0} is not valid, range must be between 2402~2480 MHz", rfFreqMHz));
            }
        }

        /// <summary>
        /// The order matters: *CLS clears earlier error state before the checked commands, the
        /// segment list is cleared and one BT segment appended before its fields are set, and the
        /// port is chosen before frequency, level and trigger. Each write is followed by
        /// CheckForError, so the first rejected command throws and the later ones are not sent.
        /// </summary>
        private void SetupBTPowerAndModulation(PayloadMode plMode, BTPacketType packetType)
        {
            // setup the SRW to GFSK, GFSK is used for power, carrier freq drift, init freq and TX EDR measurements
            string commandString = "*CLS";
            // Clearing status first keeps an error left by an earlier call from being reported
            // against the commands below.
            WriteString(commandString);
            CheckForError(commandString);

            // Clearing the segments means each measurement starts from one freshly appended
            // segment rather than adding to the previous setup.
            commandString = "CONF:SRW:SEGM:CLE";
            WriteString(commandString);
            CheckForError(commandString);
            commandString = "CONF:SRW:SEGM:APP BT";
            WriteString(commandString);
            CheckForError(commandString);

            string payloadModeString = null;
            // Every PayloadMode member has a branch, so the final throw is reached only by a value
            // cast from an undefined number.
            if (plMode == PayloadMode.FZEROHEX)
            {
                payloadModeString = "FZEROHEX";
            }
            else if (plMode == PayloadMode.AAHEX)
            {
                payloadModeString = "AAHEX";
            }
            else if (plMode == PayloadMode.PRBS9)
            {
                payloadModeString = "PRBS9";
            }
            else
            {
                throw new WCNCustomException("Wrong Payload Mode");
            }

            commandString = "CONF:SRW:BT:PAYL " + payloadModeString;
            WriteString(commandString);
            CheckForError(commandString);

            string packetTypeString = null;
            // DM1 and DM3 throw ArgumentOutOfRangeException. A value not listed leaves
            // packetTypeString null, so the PACK command is written with nothing after the space,
            // and GetPacketPayLoad then throws for that type unless CheckForError has already done
            // so.
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    packetTypeString = "DH1";
                    break;
                case BTPacketType.BT_DH3:
                    packetTypeString = "DH3";
                    break;
                case BTPacketType.BT_DH5:
                    packetTypeString = "DH5";
                    break;
                case BTPacketType.BT_2_DH1:
                    packetTypeString = "2DH1";
                    break;
                case BTPacketType.BT_2_DH3:
                    packetTypeString = "2DH3";
                    break;
                case BTPacketType.BT_2_DH5:
                    packetTypeString = "2DH5";
                    break;
                case BTPacketType.BT_3_DH1:
                    packetTypeString = "3DH1";
                    break;
                case BTPacketType.BT_3_DH3:
                    packetTypeString = "3DH3";
                    break;
                case BTPacketType.BT_3_DH5:
                    packetTypeString = "3DH5";
                    break;
                // Both DM labels share one throw, so neither reaches the PACK command.
                case BTPacketType.DM1:
                case BTPacketType.DM3:
                    throw new System.ArgumentOutOfRangeException(string.Format("Invalid Packet Type {0}", packetType));
            }

            // Appending a null string gives just the command prefix with its trailing space.
            commandString = "CONF:SRW:BT:PACK " + packetTypeString;
            WriteString(commandString);
            CheckForError(commandString);

            // The length comes from GetPacketPayLoad, e.g. BT_DH1 sends "CONF:SRW:BT:PLEN 27".
            int packetLength = GetPacketPayLoad(packetType);
            commandString = "CONF:SRW:BT:PLEN " + packetLength;
            WriteString(commandString);
            CheckForError(commandString);

            // A fixed address string is sent on every setup; GetWaveformBluetoothAddress is not
            // consulted here.
            commandString = "CONF:SRW:BT:ADDR \"bd359cbd359c\"";
            WriteString(commandString);
            CheckForError(commandString);

            commandString = "CONF:SRW:BT:MODE STANDARD";
            WriteString(commandString);
            CheckForError(commandString);

            // The stored frequency, level, trigger and pretime are range-checked only in these
            // calls, so a bad value from SetBTVSA surfaces here.
            SetRFPortVSA();
            SetFrequencyMHz(rfFrequencyMHz);
            SetExpectedTxPower(expectedPowerDB);
            SetTrigger(triggerLevelDB);
            SetTriggerPretime(triggerpreTime);

            // Capture time 0.01 and packet count 3 end both the BT and the LE setup.
            commandString = "CONF:SRW:TIME 0.01";
            WriteString(commandString);
            CheckForError(commandString);

            commandString = "CONF:SRW:PACK 3";
            WriteString(commandString);
            CheckForError(commandString);
        }

        /// <summary>
        /// Same sequence as the BT setup, but it appends a BLE segment, sets no packet type or
        /// length, uses the BLE payload and mode commands, and sends expectedPowerDB minus
        /// externalAttenuationDB as the expected power.
        /// </summary>
        private void SetupLEPowerAndModulation(PayloadMode plMode)
        {
            // setup the SRW to GFSK, GFSK is used for power, carrier freq drift, init freq and TX EDR measurements
            string commandString = "*CLS";
            WriteString(commandString);
            CheckForError(commandString);

            // As in the BT setup, the segment list is cleared so the BLE segment is the only one
            // present.
            commandString = "CONF:SRW:SEGM:CLE";
            WriteString(commandString);
            CheckForError(commandString);
            commandString = "CONF:SRW:SEGM:APP BLE";
            WriteString(commandString);
            CheckForError(commandString);

            string payloadModeString = null;
            if (plMode == PayloadMode.FZEROHEX)
            {
                payloadModeString = "FZEROHEX";
            }
            else if (plMode == PayloadMode.AAHEX)
            {
                payloadModeString = "AAHEX";
                // For AAHEX and PRBS9 the payload command is also written here without an error
                // check, so it goes out twice; FZEROHEX only goes out once, below.
                WriteString("CONF:SRW:BLE:PAYL AAHEX");
            }
            else if (plMode == PayloadMode.PRBS9)
            {
                payloadModeString = "PRBS9";
                WriteString("CONF:SRW:BLE:PAYL PRBS9");
            }
            else
            {
                throw new WCNCustomException("Wrong Payload Mode");
            }

            // This checked write follows the unchecked one, so an error from either shows up in
            // this CheckForError.
            commandString = "CONF:SRW:BLE:PAYL " + payloadModeString;
            WriteString(commandString);
            CheckForError(commandString);

            // The address command keeps the BT prefix even on the BLE segment.
            commandString = "CONF:SRW:BT:ADDR \"bd359cbd359c\"";
            WriteString(commandString);
            CheckForError(commandString);

            commandString = "CONF:SRW:BLE:MODE STANDARD";
            WriteString(commandString);
            CheckForError(commandString);

            SetRFPortVSA();
            SetFrequencyMHz(rfFrequencyMHz);
            // Example: expectedPowerDB 15 and externalAttenuationDB 10 send 5. The difference, not
            // the stored value, must fall inside SetExpectedTxPower's range.
            double displayAtten = expectedPowerDB - externalAttenuationDB;            
            SetExpectedTxPower(displayAtten);
            SetTrigger(triggerLevelDB);
            SetTriggerPretime(triggerpreTime);

            commandString = "CONF:SRW:TIME 0.01";
            WriteString(commandString);
            CheckForError(commandString);

            commandString = "CONF:SRW:PACK 3";
            WriteString(commandString);
            CheckForError(commandString);
        }

        /// <summary>
        /// Both bounds are exclusive, so exactly 20 or -140 throws. The number is appended with
        /// default double formatting, e.g. 5 gives "CONF:SRW:POW 5".
        /// </summary>
        private void SetExpectedTxPower(double power)
        {
            // The check runs before any write, so an out-of-range level sends nothing.
            if (power > -140 && power < 20)
            {
                string commandString = "CONF:SRW:POW " + power;
                WriteString(commandString);
                CheckForError(commandString);
            }
            else
            {
                throw new WCNCustomException("Set expected power failed, the total range must be between -140.00~20.00 dBm");
            }
        }

        /// <summary>
        /// Writes the LEVEL trigger source first, then the level, then STIM 0. An out-of-range
        /// level throws after LEVEL has already been sent and before STIM. Example: -25 sends
        /// "CONF:SRW:TLEV -25".
        /// </summary>
        private void SetTrigger(double triggerLevelDb)
        {
            // The source command is checked on its own before the level range test.
            string commandString = "CONF:SRW:TRIG LEVEL";
            WriteString(commandString);
            CheckForError(commandString);
            if (triggerLevelDb > -100 && triggerLevelDb < 0)
            {
                commandString = "CONF:SRW:TLEV " + triggerLevelDb;
                WriteString(commandString);
                CheckForError(commandString);
            }
            else
            {
                throw new WCNCustomException("Set triggerLevelDb failed, the range must be between -100.00~0.00 dB");
            }

            // STIM 0 is only reached when the level was accepted.
            commandString = "CONF:SRW:STIM 0";
            WriteString(commandString);
            CheckForError(commandString);
        }

        /// <summary>
        /// Bounds are exclusive and the value gets an s suffix, e.g. 0.0002 sends "CONF:SRW:TDEL
        /// 0.0002s"; the default 0 sends "CONF:SRW:TDEL 0s".
        /// </summary>
        private void SetTriggerPretime(double triggerPreTime)
        {
            if (triggerPreTime > -1.33 && triggerPreTime < 1.33)
            {
                string commandString = "CONF:SRW:TDEL " + triggerPreTime + "s";
                WriteString(commandString);
                CheckForError(commandString);
            }
            else
            {
                throw new WCNCustomException("Set triggerPreTime failed, the range must be between -1.33~1.33 s");
            }
        }

        /// <summary>
        /// Looks up a waveform file name under the given config key; a missing or empty entry
        /// throws with a message that shows the entry to add.
        /// </summary>
        private string GetWavefileName(string rateName)
        {
            string waveFileName = GetConfigOptionString(rateName);
            // IsNullOrEmpty treats an empty value like a missing one, so a blank entry also
            // throws.
            if (string.IsNullOrEmpty(waveFileName))
            {
                throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
            }
            return waveFileName;
        }

        /// <summary>
        /// Maps each packet type to the payload length sent as PLEN, e.g. BT_3_DH5 gives 1021. Any
        /// type not listed, DM1 and DM3 included, throws ArgumentOutOfRangeException.
        /// </summary>
        private int GetPacketPayLoad(BTPacketType packetType)
        {
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    return 27;
                case BTPacketType.BT_DH3:
                    return 183;
                case BTPacketType.BT_DH5:
                    return 339;
                case BTPacketType.BT_2_DH1:
                    return 54;
                case BTPacketType.BT_2_DH3:
                    return 367;
                case BTPacketType.BT_2_DH5:
                    return 679;
                case BTPacketType.BT_3_DH1:
                    return 83;
                case BTPacketType.BT_3_DH3:
                    return 552;
                case BTPacketType.BT_3_DH5:
                    return 1021;
                default:
                    throw new System.ArgumentOutOfRangeException(string.Format("Invalid Packet Type {0}", packetType));
            }
        }

        /// <summary>
        /// Polls STAT:SRW:MEAS? until the reply is exactly "1" or waitTime milliseconds pass. After
        /// the loop, "1" returns, "0" means time ran out, and any other reply throws as invalid.
        /// The elapsed time comes from UTC clock readings, so local time zone changes do not affect
        /// it.
        /// </summary>
        private void checkCaptureComplete()
        {
            string result = null;
            var firstTest = DateTime.UtcNow;
            // The first check compares a near-zero elapsed time, so at least one query is always
            // sent.
            while ((DateTime.UtcNow - firstTest < TimeSpan.FromMilliseconds(waitTime)) && result != "1")
            {
                WriteString("STAT:SRW:MEAS?");
                result = Receive();
            }

            // Only the last reply counts; an earlier "1" always ends the loop, so reaching "0"
            // here means the time ran out.
            if (result == "1")
            {
                return;
            }
            else if (result == "0")
            {
                throw new WCNCustomException("SRW Capture not completed in specified time");
            }
            else
            {
                throw new WCNCustomException("Not a valid value returned by capture complete query");
            }
        }

        /// <summary>
        /// Builds one list entry per key and value pair of OptionalConfigureInfoList, with the name
        /// from the key and defaultValue from the value. An empty collection gives an empty list.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> itemInfoList = new List<IOptionalConfigInfo_ItemInfo>();
            // A single itemInfo variable is created before the loop and filled and added on each
            // pass.
            IOptionalConfigInfo_ItemInfo itemInfo = new IOptionalConfigInfo_ItemInfo();
            foreach (KeyValuePair<string, string> item in OptionalConfigureInfoList)
            {
                itemInfo.name = item.Key;
                itemInfo.defaultValue = item.Value;
                itemInfoList.Add(itemInfo);
            }
            return itemInfoList;
        }

        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
        }

    /// <summary>
    /// Not supported by this tester: every call throws WCNCustomException, so callers need another
    /// path for this measurement.
    /// </summary>
    public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
    {
      throw new WCNCustomException("MeasureDeltaF2Average not supported in MT8870A");
    }

    /// <summary>
    /// Throws WCNCustomException on every call; no out values are produced.
    /// </summary>
    public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
    {
      throw new WCNCustomException("MeasureEDR_ALL not supported in MT8870A");
    }

    public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
    {
      throw new WCNCustomException("SaveVSASignalFileCapture not supported in MT8870A");
    }

    public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
    {
      throw new WCNCustomException("MeasureFrequencyRange not supported in MT8870A");
    }

    public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
    {
      throw new WCNCustomException("MeasureEDRDifferentialPhaseEncoding not supported in MT8870A");
    }

    public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
    {
      throw new WCNCustomException("MeasureACPAllChannels not supported in MT8870A");
    }

    public void SetLEStableModulation(bool useStableModulation)
    {
      throw new WCNCustomException("SetLEStableModulation not supported in MT8870A");
    }

    public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
    {
      throw new WCNCustomException("LE_MeasureInbandEmissionAllChannels not supported in MT8870A");
    }

    public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
    {
      throw new WCNCustomException("SetCTEtypeslotDuration not supported in MT8870A");
    }

    /// <summary>
    /// This method and the two after it throw NotSupportedException rather than WCNCustomException,
    /// so callers that catch only the custom type will not catch them.
    /// </summary>
    public bool IsEntryValid(string key, string value)
    {
      throw new NotSupportedException();
    }

    public Type GetUnderlyingType()
    {
      throw new NotSupportedException();
    }

    public void SetItemInfo(string key, string value)
    {
      throw new NotSupportedException();
    }
    }
}
