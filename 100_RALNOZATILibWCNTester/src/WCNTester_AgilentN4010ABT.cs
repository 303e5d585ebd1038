/*
 * Drives a Bluetooth test instrument over an IEEE 488 link by writing SCPI command strings and
 * parsing the comma-separated replies, both to analyse a transmitting device and to play stored
 * Bluetooth waveforms to it. Analyser use starts with SetBTVSA, which resets the box and sets up
 * the front end, trigger and loss correction. The measurement methods then repeat one pattern:
 * SetPacketType, a result reset, a measure command, a read query, then one field parsed from the
 * reply. Most setting writes are followed by CheckForError, which reads the instrument error queue
 * and turns any non-zero entry into a WCNCustomException. Generator use runs VSGModulationSet
 * (reset, upload the waveform if it is not in the catalog, select it), then VSGSet, then
 * VSGEnableRF. Many BLE, WLAN and routing members are empty, return fixed values or throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.Instrument;
using System.Threading;

using RALNOZA.TILib.PowerMeter;
using System.IO;
using RALNOZA.TILib.HWInterface;
using System.Collections.Generic;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_AgilentN4010ABT : IEEE488Instrument, //Inherit funtionality and base Implementations
        IWCNTesterInterface_BT,
        IWCNTesterInterface_BT_NS,
        IWCNTesterInterface_BLE,
        IWCNTesterInterface_BT_WLAN,
        IOptionalConfigInfo,//For XML data collection
        IWCNTester
    {
        /// <summary>
        /// Capture length in seconds (4 ms) sent with DIAG:HW:DAP:ACQ:TIME by SetBTVSA; it must
        /// hold the bursts analysed by the measurement methods.
        /// </summary>
        double acquisitionTime = 0.004;
        /// <summary>
        /// Negative delay in seconds, written as the trigger delay in SetBTVSA so that capture
        /// starts before the burst edge that fires the trigger.
        /// </summary>
        double triggerDelay = -00.000050;//50usec before start of TX burst
        double triggerIdle = 0.000020;//20usec
        double triggerHold = 0.001;//1 millisecond
        /// <summary>
        /// Milliseconds to sleep after *RST in SetBTVSA and VSGModulationSet; commands sent sooner
        /// could reach the box while it is still resetting.
        /// </summary>
        int testBoxResetDelay = 1000;
        /// <summary>
        /// IF analysis bandwidth in Hz, written by SetBTVSA.
        /// </summary>
        double btBandwidthIF = 1.3e6;//1.3 MHz
        /// <summary>
        /// ARB sample clock in Hz, written by VSGModulationSet; the loaded waveform files must have
        /// been built for this rate.
        /// </summary>
        double samplingRate = 80e6;//80 MHz

        #region Private members
        /// <summary>
        /// VISA attribute IDs and boolean values passed to IVisa32 Get/SetAttribute in
        /// VSGLoadWaveform: one controls END on writes, the other the I/O timeout.
        /// </summary>
        const int VI_ATTR_SEND_END_EN = 0x3FFF0016;
        const int VI_ATTR_TMO_VALUE = 0x3FFF001A;
        const uint VI_TRUE = 1;
        const uint VI_FALSE = 0;
        #endregion

        #region Private Methods
        /// <summary>
        /// Asks the instrument for the WFM1 memory catalog and reads replies until one holds the
        /// two-character sequence backslash-n. It returns true if any reply contains fileName,
        /// compared without case. All replies are read, even after a match, so no catalog text is
        /// left for the next read. A name that appears inside a longer file name also counts as a
        /// match.
        /// </summary>
        private bool IsWaveformLoaded(string fileName)
        {
            bool result = false;
            base.WriteString("MMEMory:CAT? \"WFM1\"");
            string detail;
            do
            {
                detail = base.ReadString();
                if (detail.ToUpper().Contains(fileName.ToUpper()))
                {
                    result = true;
                }
            }
            while (!detail.Contains("\\n"));
            return result;
        }
        /// <summary>
        /// Sends the packet-type command with a fixed length value for each supported type. The
        /// payload enum name goes straight into the command string. Returns true only for the two
        /// EDR types, so callers can pick the EDR power commands. Any other BTPacketType throws
        /// before anything is sent.
        /// </summary>
        private bool SetPacketType(BTPacketType packetType, PayloadType payloadType)
        {
            bool enhancedDataRate = false;

            // Example: BT_2_DH5 with PRBS9 sends "DIAG:HW:DAP:PACK:BT EDR_2DH5,5432,PRBS9" and
            // returns true.
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    base.WriteString("DIAG:HW:DAP:PACK:BT DH1,216," + payloadType.ToString() + "\n");
                    CheckForError();
                    break;
                case BTPacketType.BT_DH5:
                    base.WriteString("DIAG:HW:DAP:PACK:BT DH5,2712," + payloadType.ToString() + "\n");//DH5,2712 default, DH5,349 for 3.5dB | | 373 for 3db, 400 for 2.5db, 435 for 2db, 474 for 1.5db,519 for 1dB, 572 for 0.5dB
                    CheckForError();
                    break;
                case BTPacketType.BT_2_DH5:
                    enhancedDataRate = true;
                    base.WriteString("DIAG:HW:DAP:PACK:BT EDR_2DH5,5432," +
                        payloadType.ToString());
                    CheckForError();
                    break;
                case BTPacketType.BT_3_DH5:
                    enhancedDataRate = true;
                    base.WriteString("DIAG:HW:DAP:PACK:BT EDR_3DH5,8168," +
                        payloadType.ToString());
                    CheckForError();
                    break;
                default:
                    throw new WCNCustomException("Unsupported packet type");
            }
            return enhancedDataRate;
        }
        /// <summary>
        /// Checks for error from the tester and throws error
        /// </summary>
        private void CheckForError()
        {	// check for any errors on the instrument and write them to the log
            // SYSTem:ERRor? replies with "<code>,<message>"; a code of "+0" means the queue is
            // empty, and any other code throws with the message part.
            base.WriteString(":SYSTem:ERRor?");
            string s = base.ReadString();
            string[] items = s.Split(',');
            if (items[0] != "+0")
            {
                throw new WCNCustomException(string.Format("Error communicating with test equipment or command not accepted, error message: {0}", items[1]));
            }
        }
        #endregion

        /// <summary>
        /// Member names are written into instrument commands through ToString, so they must stay
        /// spelled exactly as the instrument expects; renaming one changes the command text.
        /// </summary>
        enum PayloadType
        {
            PRBS9,
            BS55,
            BS00,
            BS0F
        }
        /// <summary>
        /// Returns the value stored for optionName in OptionalConfigureInfoList, or null when the
        /// key is absent. Callers such as VSGModulationSet and GetWaveformBluetoothAddress treat
        /// null as a missing setting.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string optionValue = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
                optionValue = OptionalConfigureInfoList[optionName];
            return optionValue;
        }


        #region IWCNTesterInterface_BT
        ///For the given freq & powerlevel, this function will configure measurement hardward to capture
        ///the Reciever signal s.t. subsequesnt analysis can be car-ried out on the captured signal.
        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            // *CLS clears the status and error queue before *RST, so the first CheckForError below
            // reports only errors from this setup.
            base.WriteString("*CLS\n");
            base.WriteString("*RST\n");
            Thread.Sleep(testBoxResetDelay);

            // The frequency is converted from MHz to Hz, so 2402 MHz is written as 2402000000.
            base.WriteString("DIAG:HW:FEA:FREQ " + (rfFreqMHz * 1e6).ToString() + "\n");

            base.WriteString("DIAG:HW:DAP:BAND " + btBandwidthIF.ToString() + "\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MODE BT\n");
            base.WriteString("DIAG:HW:DAP:ACQ:TIME " + acquisitionTime.ToString() + "\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:TRIG:SOUR BURST\n");
            base.WriteString("DIAG:HW:DAP:TRIG:SLOP POSITIVE\n");
            base.WriteString("DIAG:HW:DAP:TRIG:LEV " + triggerLevelDb + "\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:TRIG:DEL " + triggerDelay.ToString() + "\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:TRIG:HOLD " + triggerHold + "\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:TRIG:IDLE " + triggerIdle.ToString() + "\n");
            CheckForError();
            // Loss correction is switched off while the fixed loss value is changed, then switched
            // back on. externalAttenuation is applied as a fixed correction to the readings that
            // follow.
            base.WriteString("SENS:CORR:LOSS:STAT OFF\n");
            base.WriteString("SENS:CORR:LOSS:FIXED " + externalAttenuation.ToString() + "\n");
            CheckForError();
            base.WriteString("SENS:CORR:LOSS:STAT ON\n");
            CheckForError();
            // Sets the front-end range from the expected power, so a DUT that is much louder or
            // quieter than this value may be measured out of range.
            base.WriteString("DIAG:HW:FEA:RANG " + expectedPowerLeveldB.ToString() + "\n");
            CheckForError();
        }

        /// <summary>
        /// Measures BT output power
        /// </summary>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            // PRBS9 payload; the returned flag picks the basic-rate output power command or the
            // EDR relative power command, which have different arguments and queries.
            bool edrPacketType = SetPacketType(packetType, PayloadType.PRBS9);
            // Clears earlier results so the read below returns only this measurement.
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();

            if (!edrPacketType)
            {
                base.WriteString("DIAG:HW:DAP:MEAS:BT:OPOW 20,80\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:READ:BT:OPOW?\n");
            }
            else
            {
                base.WriteString("DIAG:HW:DAP:MEAS:BT:EDR:RPOWer 20,80,20,80\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:READ:BT:EDR:RPOWer?\n");
            }

            // Strips literal backslash-n sequences from the reply, splits it on commas and parses
            // the third field as the power. For the reply "0,1,4.52,..." the result is 4.52. A
            // field that does not parse throws instead of returning the -999 start value.
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double power = -999;
            if (!Double.TryParse(items[2], out power))
            {
                throw new WCNCustomException("Failed to parse result string of output power from the test box");
            }

            return power;
        }
        /// <summary>
        /// Measures BT df1-Avg
        /// </summary>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            // Uses the BS0F payload; the delta F1 average is taken from the fourth field of the
            // MCH:DF1 reply.
            SetPacketType(packetType, PayloadType.BS0F);
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:MCH 0,115000");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:MCH:DF1?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[3], out Tr0))
            {
                throw new WCNCustomException("Failed to parse result string of delta F1 from the test box");
            }

            return Tr0;
        }
        /// <summary>
        /// Measures BT df2-Max
        ///Assumes ActiveChannel is set
        /// </summary>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            // Uses the BS55 payload and the same modulation-characteristics measurement as delta
            // F1, but reads the DF2 reply and parses its second field.
            SetPacketType(packetType, PayloadType.BS55);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:MCH 0,115000\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:MCH:DF2?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[1], out Tr0)) 
            {
                throw new WCNCustomException("Failed to parse result string of delta F2 Max from the test box");
            }

            return Tr0;
        }
        /// <summary>
        /// Measures BT GFSK carrier drift
        /// </summary>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            // Uses the BS55 payload; the drift value is the third field of the CFDRift reply.
            SetPacketType(packetType, PayloadType.BS55);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:CFDRift\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:CFDRift?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[2], out Tr0))
            {
                throw new WCNCustomException("Failed to parse result string of carrier drift from the test box");
            }

            return Tr0;
        }
        /// <summary>
        /// Measure BT frequency range initial carrier frequency tolerance
        /// </summary>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            // Uses the PRBS9 payload; the tolerance is the second field of the ICFT reply.
            SetPacketType(packetType, PayloadType.PRBS9);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:ICFT 0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:ICFT?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[1], out Tr0))
            {
                throw new WCNCustomException("Failed to parse result string of initial carrier tolerance from the test box");
            }

            return Tr0;
        }
        /// <summary>
        /// Measures the EDR Avg DEVM 
        ///Packet Names are as follows: EDR_2DH1 EDR_2DH3 EDR_2DH5 EDR_3DH1 EDR_3DH3 EDR_3DH5
        /// </summary>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            // Runs the EDR modulation accuracy measurement; the fifth field holds average DEVM. It
            // is divided by 100, so a reported 12.5 is returned as 0.125.
            SetPacketType(packetType, PayloadType.PRBS9);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:MEAS:BT:EDR:CFSMaccuracy 50\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:READ:BT:EDR:CFSMaccuracy?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[4], out Tr0))
            {
                throw new WCNCustomException("Failed to parse result string of AVG EDR DEVM from the test box");
            }

            return Tr0 / 100.0;
        }
        /// <summary>
        /// Same measurement as MeasureEDRAverageDEVM, but reads the sixth field (peak DEVM) and
        /// scales it the same way. MeasureEDRDEVM returns both values from one measurement.
        /// </summary>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            SetPacketType(packetType, PayloadType.PRBS9);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:MEAS:BT:EDR:CFSMaccuracy 50\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:READ:BT:EDR:CFSMaccuracy?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            double Tr0 = -999;
            if (!Double.TryParse(items[5], out Tr0))
            {
                throw new WCNCustomException("Failed to parse result string of Peak EDR DEVM from the test box");
            }

            return Tr0 / 100.0;
        }


        /// <summary>
        /// Runs the same power measurement as MeasureOutputPower. The initial carrier frequency
        /// tolerance is measured only for BT_DH1; for every other packet type FrequencyTolerance is
        /// set to -999 and no second measurement runs. The packet type is set only once, so the
        /// ICFT measurement uses the PRBS9 payload chosen for the power measurement.
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance)
        {
            bool edrPacketType = SetPacketType(packetType, PayloadType.PRBS9);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();

            if (!edrPacketType)
            {
                base.WriteString("DIAG:HW:DAP:MEAS:BT:OPOW 20,80\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:READ:BT:OPOW?\n");
            }
            else
            {
                base.WriteString("DIAG:HW:DAP:MEAS:BT:EDR:RPOWer 20,80,20,80\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:READ:BT:EDR:RPOWer?\n");
            }

            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            if (!Double.TryParse(items[2], out PowerdBm))
            {
                throw new WCNCustomException("Failed to parse result string of output power from the test box");
            }


            if (packetType == BTPacketType.BT_DH1)
            {
                // Results are reset again so the ICFT read is not mixed with the power result just
                // read.
                base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:MEAS:BT:ICFT 0\n");
                CheckForError();
                base.WriteString("DIAG:HW:DAP:READ:BT:ICFT?\n");
                s = base.ReadString();
                s = s.Replace("\\n", "");
                items = s.Split(',');

                if (!Double.TryParse(items[1], out FrequencyTolerance))
                {
                    throw new WCNCustomException("Failed to parse result string of initial carrier tolerance from the test box");
                }
            }
            else
            {
                FrequencyTolerance = -999;
            }
        }
        /// <summary>
        /// Runs two measurements on one BS55 packet setup: delta F2 (second field of the DF2 reply)
        /// and then carrier drift (third field of the CFDRift reply), each after its own result
        /// reset. CarrierDriftRate is not measured and is always -999.
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            CarrierDriftRate = -999;

            SetPacketType(packetType, PayloadType.BS55);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:MCH 0,115000\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:MCH:DF2?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            if (!Double.TryParse(items[1], out DeltaF2))
            {
                throw new WCNCustomException("Failed to parse result string of delta F2 Max from the test box");
            }

            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:MEAS:BT:CFDRift\n");
            CheckForError();
            base.WriteString("DIAG:HW:DAP:READ:BT:CFDRift?\n");
            s = base.ReadString();
            s = s.Replace("\\n", "");
            items = s.Split(',');
            if (!Double.TryParse(items[2], out CarrierDrift))
            {
                throw new WCNCustomException("Failed to parse result string of carrier drift from the test box");
            }
        }
        /// <summary>
        /// One EDR modulation-accuracy measurement supplies both outputs: field six is peak and
        /// field five is average, each divided by 100 as in the single-value methods.
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            SetPacketType(packetType, PayloadType.PRBS9);
            base.WriteString("DIAG:HW:DAP:MEAS:RES 0,0\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:MEAS:BT:EDR:CFSMaccuracy 50\n");
            CheckForError();
            base.WriteString("DIAGnostic:HW:DAP:READ:BT:EDR:CFSMaccuracy?\n");
            string s = base.ReadString();
            s = s.Replace("\\n", "");
            string[] items = s.Split(',');
            if (!Double.TryParse(items[5], out PeakDEVM))
            {
                throw new WCNCustomException("Failed to parse result string of Peak EDR DEVM from the test box");
            }
            PeakDEVM = PeakDEVM / 100.0;

            if (!Double.TryParse(items[4], out AverageDEVM))
            {
                throw new WCNCustomException("Failed to parse result string of AVG EDR DEVM from the test box");
            }
            AverageDEVM = AverageDEVM / 100.0;
        }
        
        /// <summary>
        /// Always throws; callers must not rely on this combined measurement with this tester.
        /// </summary>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            throw new WCNCustomException("The box deosn't support 20dB Bandwidth and ACP test");
        }

        #region VSG functions
        /// <summary>
        /// This function configures the instrument to generate a Bluetooth signal
        /// corresponding to the given Packet.
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            // *RST returns the instrument to its defaults, so frequency and level set before this
            // call are lost; VSGSet has to be called afterwards.
            base.WriteString("*CLS\n");
            base.WriteString("*RST\n");
            Thread.Sleep(testBoxResetDelay);

            // Each supported packet type maps to its own option key whose value is a local
            // waveform file path; other types throw before any instrument command is sent.
            string file = "";
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    file = GetConfigOptionString("EntireARBLocation_DH1");
                    break;
                case BTPacketType.BT_DH5:
                    file = GetConfigOptionString("EntireARBLocation_DH5");
                    break;
                case BTPacketType.BT_2_DH5:
                    file = GetConfigOptionString("EntireARBLocation_2DH5");
                    break;
                case BTPacketType.BT_3_DH5:
                    file = GetConfigOptionString("EntireARBLocation_3DH5");
                    break;
                default:
                    throw new WCNCustomException("Invalid or unsupported packet type");
            }

            // A null result from GetConfigOptionString, meaning the key is absent, and an empty
            // value both end here.
            if (string.IsNullOrEmpty(file))
                throw new WCNCustomException("Waveform file not found in instrument configuration XML file");

            // Only the file name part of the path is used on the instrument, where the waveform is
            // stored in WFM1 under that name.
            string fileName = Path.GetFileName(file);

            // RF output and ARB playback are turned off before the catalog check and possible
            // upload, and ARB is turned back on only after the new waveform is selected.
            base.WriteString(":OUTPut OFF");
            CheckForError();
            base.WriteString(":SOUR:RAD:ARB:STAT 0");
            CheckForError();

            // The upload is skipped when the catalog already lists the name, so a changed local
            // file with the same name is not sent again.
            bool isLoaded = IsWaveformLoaded(fileName);
            if (!isLoaded)
                VSGLoadWaveform(file);

            base.WriteString(":SOURce:RADio:ARB:CLOCK:SRATe " + samplingRate + "\n");
            CheckForError();
            base.WriteString(":SOURce:RADio:ARB:WAVEform \"WFM1:" + fileName + "\"\n");
            CheckForError();
            base.WriteString(":SOUR:RAD:ARB:STAT 1");
            CheckForError();
        }

        /// <summary>
        /// Uploads a local file into instrument memory WFM1 as an IEEE 488.2 definite-length block.
        /// The header, then the data in chunks, are written with END disabled; END is enabled again
        /// for a final one-byte write that closes the message. Afterwards the timeout is restored
        /// and the catalog is checked, and the method throws if the name is not listed.
        /// </summary>
        public void VSGLoadWaveform(string wfFileName)
        {
            if (!File.Exists(wfFileName))
                throw new WCNCustomException("Waveform file not found @ " + wfFileName);

            using (FileStream fileStream = new FileStream(wfFileName, FileMode.Open, FileAccess.Read))
            {
                // The header is "#" plus the digit count of the size plus the size. A 12345-byte
                // file gives "#512345" followed by the 12345 data bytes.
                int fileSize = (int)fileStream.Length;
                string fileSizeString = fileSize.ToString();
                int fileSizeStringLength = fileSizeString.Length;
                string fileName = Path.GetFileName(wfFileName);

                // The I/O timeout is raised to 120 s for the upload; the previous value is read
                // first so it can be restored at the end.
                uint waveformTimeout = 120000;//in msec
                uint currentTimeout = 0;
                string command = string.Format("MMEMory:DATA \"WFM1:{0}\", #{1}{2}",
                            fileName,
                            fileSizeStringLength,
                            fileSize);
                (streamInterface as IVisa32).GetAttribute(VI_ATTR_TMO_VALUE, ref currentTimeout);
                (streamInterface as IVisa32).SetAttribute(VI_ATTR_TMO_VALUE, waveformTimeout);

                // Upload needs the VISA interface to control END; without it the method throws
                // before any data is sent.
                if (streamInterface as IVisa32 != null)
                {
                    (streamInterface as IVisa32).SetAttribute(VI_ATTR_SEND_END_EN, VI_FALSE);
                }
                else
                {
                    throw new WCNCustomException("Waveform files can only be loaded via VISA inteface");
                }
                this.Write(new ASCIIEncoding().GetBytes(command));
                // Before the readback each check variable is set to the opposite of the wanted
                // value, so the comparison fails unless GetAttribute really returned the new
                // setting.
                uint VI_attribute = 0;
                uint VI_SEND_END_EN = 0;
                if (streamInterface as IVisa32 != null)
                {
                    VI_attribute = VI_FALSE;
                    VI_SEND_END_EN = VI_TRUE;
                    (streamInterface as IVisa32).SetAttribute(VI_ATTR_SEND_END_EN, VI_attribute);
                    (streamInterface as IVisa32).GetAttribute(VI_ATTR_SEND_END_EN, ref VI_SEND_END_EN);
                    if (VI_SEND_END_EN != VI_attribute)
                    {
                        throw new WCNCustomException("Failed to set attribute");
                    }
                }

                // The file is sent in 4096-byte chunks. A 10000-byte file goes out as 4096, 4096
                // and 1808 bytes; the next read returns 0 and ends the loop.
                const int READ_SIZE = 0x1000;
                byte[] buffer = new byte[0x1000];
                int numberOfBytesRead = READ_SIZE;
                while (numberOfBytesRead > 0)
                {

                    numberOfBytesRead = fileStream.Read(buffer, 0, READ_SIZE);
                    if (numberOfBytesRead == READ_SIZE)
                    {
                        this.Write(buffer);
                    }
                    else if (numberOfBytesRead != 0)
                    {
                        // A short last chunk is copied into an array of exactly that size, so
                        // stale bytes from the previous chunk are not sent.
                        byte[] remainingBuffer = new byte[numberOfBytesRead];
                        Array.Copy(buffer, 0, remainingBuffer, 0,
                            numberOfBytesRead);
                        this.Write(remainingBuffer);
                    }
                    else
                    {
                        break;
                    }
                }
                if (fileStream != null) fileStream.Close();

                // END is enabled again before the final write so the instrument sees the end of
                // the block message.
                if (streamInterface as IVisa32 != null)
                {
                    VI_attribute = VI_TRUE;
                    VI_SEND_END_EN = VI_FALSE;
                    (streamInterface as IVisa32).SetAttribute(VI_ATTR_SEND_END_EN, VI_attribute);
                    (streamInterface as IVisa32).GetAttribute(VI_ATTR_SEND_END_EN, ref VI_SEND_END_EN);
                    if (VI_SEND_END_EN != VI_attribute)
                    {
                        throw new WCNCustomException("Failed to set attribute");
                    }
                }
                // This final byte is written with END on, which ends the upload message.
                base.WriteByte(1);

                //restore timeout
                (streamInterface as IVisa32).SetAttribute(VI_ATTR_TMO_VALUE, currentTimeout);

                //check for loaded status
                bool isLoaded = IsWaveformLoaded(fileName);
                if (!isLoaded)
                    throw new WCNCustomException("Failed to load waveform: " + fileName);
            }//end using
        }

        /// <summary>
        /// This function configures the instrument in Vector Signal Generator mode such that the
        /// instrument can generate Custom Air Interface signals
        /// </summary>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            //vsgPortMask for this instrument setPort must be set to RFOut
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// Sets the generator frequency in Hz (MHz times 1e6) and the output level in dBm, checking
        /// the error queue after each command.
        /// </summary>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            base.WriteString(":SOURce:FREQuency:FIXed " + (frequencyMHz * 1e+6));
            CheckForError();
            base.WriteString(":SOURce:POWer:LEVel:IMMediate:AMPLitude "
                + signalLeveldBm);
            CheckForError();
        }

        /// <summary>
        /// This function allows enabling or disabling of RF. Enables the WLAN signal to be sent to DUT
        /// </summary>
        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            //vsgPortMask for this instrument setPort must be set to RFOut
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        /// <summary>
        /// Only continuous playback (0) is supported; any other frame count throws before the
        /// output is switched on. The final CheckForError covers both the on and off commands.
        /// </summary>
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            if (enable)
            {
                if (numOfFramesZeroForContinuous == 0)
                {
                    base.WriteString(":SOURce:RADio:ARB:TRIGger:TYPE CONT");
                    CheckForError();
                }
                else
                {
                    throw new WCNCustomException("Setting number of frames is not supported");
                }
                base.WriteString(":OUTPut ON");
            }
            else
            {
                base.WriteString(":OUTPut OFF");
            }
            CheckForError();
        }


        /// <summary>
        /// This function returns a boolean value indicating if the Custom waveform has been sent to the DUT.
        /// </summary>
        /// <returns></returns>
        public bool VSGSentDone()
        {
            // No completion check is made; the method always reports done.
            return true;
        }
        #endregion

        #endregion
        #region IWCNTesterInterface_BLE
        ///<summary>
        /// This function enables or disables PER integrity,which takes care of packet error rate result validitiy
        ///<param name="status">stable digital modulation setting for the box, if true stable modulation, if false bad modulation</param>
        ///<param name="isQTISCPI">is the test box FW EVNEZO SCPI protocol, if false then is not EVNEZO SCPI protocol and this function needs to be skipped</param>
        ///</summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            // This tester does not use that SCPI protocol, so isQTISCPI is always false and the
            // setting is not applied; callers are told to skip the step.
            isQTISCPI = false; 
        }

        ///<summary>
        /// This function sets the LE modulation to either clean or dirty
        ///<param name="dirty">is dirty modulation</param>
        ///<param name="isQTISCPI">is the test box FW EVNEZO SCPI protocol, if false then is not EVNEZO SCPI protocol and this function needs to be skipped</param>
        ///</summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {            
            // Always reports false, so callers skip the clean/dirty modulation step.
            isQTISCPI = false; 
        }

        /// <summary>
        /// Empty for this tester: the payload extension and PHY mode are not sent to the
        /// instrument.
        /// </summary>
        public void SetLEPayloadExtension(int lePayload = 37)
        {            
        }

        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
        }

        #endregion


        /// <summary>
        /// Reads the address option as six comma-separated hex bytes and stores them in reverse
        /// order. "01,02,03,04,05,06" gives {06,05,04,03,02,01}. A missing option or a count other
        /// than six throws, and a non-hex entry throws from byte.Parse.
        /// </summary>
        public byte[] GetWaveformBluetoothAddress()
        {
            string bluetoothAddress = GetConfigOptionString("WaveformBluetoothAddress");
            if (bluetoothAddress == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }

            string[] bdAddrBytes = bluetoothAddress.Split(',');
            if (bdAddrBytes.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            byte[] addr = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                addr[5-i] = byte.Parse(bdAddrBytes[i], System.Globalization.NumberStyles.HexNumber);
            }
            return addr;
        }

        ///<summary>
        /// This function connects and initializes the Tester for desired operation. 
        /// This function must be invoked just after instanitation and before invoking any other function
        ///</summary>
        public void ConnectToTester(bool wlan = false)
        {
            // Connecting here is only an *IDN? query; the reply is discarded, but a link failure
            // surfaces from the write or read.
            GetTesterVersion();
        }

        /// <summary>
        /// No teardown is done here; the instrument link is not closed by this method.
        /// </summary>
        public void DisconnectToTester()
        {
        }

        public string GetTesterVersion()
        {
            // Returns the identification string exactly as read, with any terminator still in it.
            base.WriteString("*IDN?\n");
            return base.ReadString();
        }

        /// <summary>
        /// Get Configure Info
        /// </summary>
        /// <returns></returns>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            // Builds one entry for each key/value pair in OptionalConfigureInfoList, with the key
            // as the name and the stored value as defaultValue.
            List<IOptionalConfigInfo_ItemInfo> itemInfoList = new List<IOptionalConfigInfo_ItemInfo>();
            IOptionalConfigInfo_ItemInfo itemInfo = new IOptionalConfigInfo_ItemInfo();

            foreach (KeyValuePair<string, string> items in OptionalConfigureInfoList)
            {
                itemInfo.name = items.Key;
                itemInfo.defaultValue = items.Value;
                itemInfoList.Add(itemInfo);
            }
            return itemInfoList;
        }

        /// <summary>
        /// The WLAN ARB members all throw; the handle is set to null only because an out parameter
        /// must be assigned before the throw.
        /// </summary>
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
        /// <summary>
        /// Choose routing option for switching between shared ports used by different instruments
        /// </summary>
        /// <param name="routingOption"></param>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
        }

        /// <summary>
        /// Routing, configuration-file and DUT-index setters do nothing for this tester, since it
        /// has no shared ports to switch.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
        }

        public void SetDutIndex(int dutindex)
        {
        }
        public void SetActivePortMaskRouting()
        {
        }

        /// <summary>
        /// Always false, which tells callers the instrument does not use that SCPI protocol;
        /// SetPERIntegrity and SetLEDirtyOrClean report the same.
        /// </summary>
        public bool ScpiProtocolEnabled()
        {
            return false;
        }
    }
}
