/*
 * Drives a Bluetooth radio tester through text commands sent with the base class's WriteString,
 * ReadString and CheckForError. It measures transmitter power, frequency, modulation, DEVM,
 * bandwidth and adjacent-channel results for BR, EDR and LE signals, and loads generator waveforms
 * named in the instrument configuration. SetBTVSA stores frequency, expected power, attenuation
 * and trigger level in fields, and each setup routine later writes them to the box, so they take
 * effect only when a setup runs. A measurement has three steps: a setup routine configures and
 * starts the measurement, a FETCh query is written, and a helper reads one comma-separated reply,
 * checks its status field and picks a value at a fixed position. List-mode testing pairs
 * SetupBTListMode, which configures and starts nine segments, with MeasureBTTXListMode, which
 * reads them in that layout and then switches list mode off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Implements the BT, BLE, list-mode and optional-config tester interfaces over the connection
    /// inherited from the base class; interface members this class does not carry out either throw
    /// NotSupportedException or return without sending anything to the box.
    /// </summary>
    public class WCNTester_CMW500BT : WCNTester_CMW500Common, IOptionalConfigInfo, WCNTester.IWCNTesterInterface_BT_NS, WCNTester.IWCNTesterInterface_BLE, WCNTester.IWCNTesterInterface_BT_WLAN,WCNTester.IWCNTester,WCNTester.IWCNTesterInterface_BT_ListMode
    {
        /// <summary>
        /// Carrier frequency written by the setup routines; it stays 2402 until SetBTVSA replaces
        /// it, and it is range-checked only inside SetFrequencyMHz, so SetupBTListMode, which
        /// formats it into segment commands directly, sends it unchecked.
        /// </summary>
        private double rfFrequencyMHz = 2402.0; // 2402 MHz default Frequency
        /// <summary>
        /// Expected input power sent as ENPower by each setup routine and also embedded in every
        /// list-mode segment setup; SetBTVSA replaces it.
        /// </summary>
        private double expectedPowerDB = 15;
        /// <summary>
        /// Trigger threshold written through SetTriggerLevelDB during each setup; SetBTVSA replaces
        /// it.
        /// </summary>
        private double triggerLevelDB = -25;
        /// <summary>
        /// Formatted straight into the TOUT command by every setup routine, so the box receives
        /// 2000 exactly as given, with no unit conversion in this class.
        /// </summary>
        private double triggerTimeoutMs = 2000;
        private int testBoxResetDelay = 1500;

        /// <summary>
        /// External attenuation sent as EATTenuation by every setup routine; it has no initializer,
        /// so it is 0 until SetBTVSA sets it.
        /// </summary>
        private double externalAttenuationDB;

        /// <summary>
        /// Count of ACP values copied from an adjacent-channel trace reply; the parsers take reply
        /// fields 8 through 14 for these seven entries, so such a reply must hold at least 15
        /// fields.
        /// </summary>
        private int ThreeChannelACPResultLength = 7;

        #region BT_Modulation VSG Tests
        /// <summary>
        /// Reads the configured waveform address as six comma-separated hex bytes and returns them
        /// in reverse order. A missing key throws, an empty or malformed string splits into some
        /// count other than six and throws, and a token that is not hex or exceeds FF makes
        /// byte.Parse throw.
        /// </summary>
        public byte[] GetWaveformBluetoothAddress()
        {
            string configOptionString = base.GetConfigOptionString("WaveformBluetoothAddress");
            // A null from GetConfigOptionString is reported as a missing address, separately from
            // the format check below.
            if (configOptionString == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }

            string bluetoothAddress = configOptionString;

            // Exactly six tokens are required; a value such as "01,02" splits into two and throws.
            string[] totalAddressBytes = bluetoothAddress.Split(',');
            if(totalAddressBytes.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            byte[] outByte = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                // Token i is stored at index 5-i, so "01,02,03,04,05,06" yields {0x06, 0x05, 0x04,
                // 0x03, 0x02, 0x01}.
                outByte[5-i] = byte.Parse(totalAddressBytes[i], System.Globalization.NumberStyles.HexNumber);
            }
            return outByte;
        }

        /// <summary>
        /// Picks an ARB file path from configuration by packet type, loads it into the generator
        /// and confirms the box found it. Only DH1, DH5, 2-DH5 and 3-DH5 have keys; every other
        /// packet type throws before any command is sent.
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            string readARBFile = "";
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    readARBFile = base.GetConfigOptionString("EntireARBLocation_DH1");
                    break;
                case BTPacketType.BT_DH5:
                    readARBFile = base.GetConfigOptionString("EntireARBLocation_DH5");
                    break;

                case BTPacketType.BT_2_DH5:
                    readARBFile = base.GetConfigOptionString("EntireARBLocation_2DH5");
                    break;

                case BTPacketType.BT_3_DH5:
                    readARBFile = base.GetConfigOptionString("EntireARBLocation_3DH5");
                    break;

                default:
                    throw new WCNCustomException("Invalid or unsupported packet type");
            }

            // Catches both a missing key (null) and an empty configured value before any generator
            // command is written.
            if (string.IsNullOrEmpty(readARBFile))
            {
                throw new WCNCustomException("Waveform file not found in instrument configuration XML file");
            }
            
            // The generator is prepared in a fixed order before the file is named: list mode off,
            // baseband in ARB mode, retrigger off, autostart on. CheckForError after each write
            // makes a rejected setting surface at that step.
            base.WriteString("SOUR:GPRF:GEN:LIST OFF");
            base.CheckForError();
            // Source:GPRF:GENerator:BBMode <mode>

            base.WriteString("SOUR:GPRF:GEN:BBM ARB");
            base.CheckForError();

            // Trigger:GPRF:GENerator:ARB:RETRigger <enable>

            base.WriteString("TRIG:GPRF:GEN:ARB:RETR OFF");
            base.CheckForError();

            // Trigger:GPRF:GENerator:ARB:AUTostart <enable>
            base.WriteString("TRIG:GPRF:GEN:ARB:AUTOSTART ON");
            base.CheckForError();

            // The path is wrapped in double quotes here; VSGLoadWaveform builds the same command
            // but adds the quotes before formatting.
            string writeSourceFileCommand =
                string.Format("SOUR:GPRF:GEN:ARB:FILE \"{0}\"", readARBFile);

            base.WriteString(writeSourceFileCommand);
            base.CheckForError();

            // The file date is queried to confirm the load; no CheckForError runs between this
            // write and the read, so the next reply read is the date answer.
            base.WriteString("SOURce:GPRF:GEN:ARB:FILE:DATE?");

            string readValue = base.ReadString();
            // The reply is upper-cased first, so NAV in any letter case counts as a missing
            // waveform and throws with the path that was sent.
            if (readValue.ToUpper().Contains("NAV"))
            {
                throw new WCNCustomException(string.Format("Failed to find waveform {0}", readARBFile));
            }
        }

        /// <summary>
        /// Stores four settings in fields without contacting the box; the next setup routine writes
        /// them, so an out-of-range frequency stored here throws only at that point.
        /// </summary>
        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB,
            double externalAttenuation,
            double triggerLevelDb, double triggerPreTime)
        {
            rfFrequencyMHz = rfFreqMHz;
            expectedPowerDB = expectedPowerLeveldB;
            externalAttenuationDB = externalAttenuation;
            triggerLevelDB = triggerLevelDb;
        }

        /// <summary>
        /// Reconfigures and restarts the measurement for the packet type, then reads average power
        /// from the PVT results; the EDR and basic-rate replies are both read at the same field
        /// position.
        /// </summary>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            // The returned flag selects the EDR or the basic-rate PVT query below.
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            if (isEDR)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:EDR:AVER?");
            }
            else
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:BRAT:AVER?");
            }

            // AveragePower is field 2 of the comma reply; a reply of "0,0,7.5,..." gives 7.5.
            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.AveragePower;
            double AveragePower = FetchBasicRateResultsFromTestBox(resultLocation);

            return AveragePower;
          
        }
        /// <summary>
        /// Power always comes from a PVT query; frequency tolerance is fetched only for BT_DH1, so
        /// for any other packet type it is returned as -999.
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType,out double PowerdBm, out double FrequencyTolerance)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            // Both outputs start at -999 so that a value not fetched below still has a defined
            // result.
            FrequencyTolerance = -999;
            PowerdBm = -999;
            if (isEDR)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:EDR:AVER?");
            }
            else
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:BRAT:AVER?");
            }

            BasicRateResultParameterIndex index = BasicRateResultParameterIndex.AveragePower;
            PowerdBm = FetchBasicRateResultsFromTestBox(index);
            
            // Frequency accuracy comes from the basic-rate modulation reply; a second query is
            // needed because the PVT reply was already consumed by the fetch above.
            if (packetType == BTPacketType.BT_DH1)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");
                index = BasicRateResultParameterIndex.FrequencyAccuracy;
                FrequencyTolerance = FetchBasicRateResultsFromTestBox(index);
            }
          
        }
        /// <summary>
        /// Reads delta F1 average from field 6 of the basic-rate modulation reply and returns it
        /// unscaled, whereas the LE variants divide by 1000.
        /// </summary>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.DeltaF1;
            double deltaF1 = FetchBasicRateResultsFromTestBox(resultLocation);

            return deltaF1;
        }
        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same flow as MeasureDeltaF1Average, but takes field 11 (DeltaF2Max), also unscaled.
        /// </summary>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.DeltaF2Max;
            double DeltaF2Max = FetchBasicRateResultsFromTestBox(resultLocation);

            return DeltaF2Max;
        }
        /// <summary>
        /// Takes field 4 of the basic-rate modulation reply as carrier drift and returns it as
        /// read, with its sign kept and no scaling.
        /// </summary>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.FrequencyDrift;
            double CarrierDrift = FetchBasicRateResultsFromTestBox(resultLocation);

            return CarrierDrift;
        }

        /// <summary>
        /// Fetches carrier drift and delta F2 max through two separate reads of the basic-rate
        /// modulation reply; CarrierDriftRate is not fetched and is returned as -999.
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2Max, out double CarrierDrift, out double CarrierDriftRate)
        {
            CarrierDriftRate = -999;
            DeltaF2Max = -999;
            CarrierDrift = -999;
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);

             // Each fetch helper consumes exactly one reply, so the same query is written once for
             // each value read.
             base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.FrequencyDrift;
            CarrierDrift = FetchBasicRateResultsFromTestBox(resultLocation);

            base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            resultLocation = BasicRateResultParameterIndex.DeltaF2Max;
            DeltaF2Max = FetchBasicRateResultsFromTestBox(resultLocation);

        }
        /// <summary>
        /// Returns field 3 of the basic-rate modulation reply as the initial carrier frequency
        /// tolerance, unscaled.
        /// </summary>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.FrequencyAccuracy;
            double freqAccuracy = FetchBasicRateResultsFromTestBox(resultLocation);

            return freqAccuracy;
        }
        /// <summary>
        /// Reads the EDR modulation reply and returns field 5 as average DEVM; the enhanced-rate
        /// helper splits the reply without trimming anything first.
        /// </summary>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:EDR:AVER?");

            EnhancedRateResultParameterIndex resultLocation = EnhancedRateResultParameterIndex.EDRAverageDEVM;
            double EDRAverageDEVM = FetchEnhancedRateResultsFromTestBox(resultLocation);

            return EDRAverageDEVM;
        }

        /// <summary>
        /// Same as MeasureEDRAverageDEVM, but returns field 6, the peak DEVM.
        /// </summary>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:EDR:AVER?");

            EnhancedRateResultParameterIndex resultLocation = EnhancedRateResultParameterIndex.EDRPeakDEVM;
            double EDRPeakDEVM = FetchEnhancedRateResultsFromTestBox(resultLocation);

            return EDRPeakDEVM;
        }

        /// <summary>
        /// Writes the EDR modulation query twice because each enhanced-rate fetch consumes one
        /// reply: the first read gives peak DEVM (field 6) and the second gives average DEVM (field
        /// 5).
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            PeakDEVM = -999;
            AverageDEVM = -999;
            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:EDR:AVER?");

            EnhancedRateResultParameterIndex resultLocation = EnhancedRateResultParameterIndex.EDRPeakDEVM;
            PeakDEVM = FetchEnhancedRateResultsFromTestBox(resultLocation);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:EDR:AVER?");

            resultLocation = EnhancedRateResultParameterIndex.EDRAverageDEVM;
            AverageDEVM = FetchEnhancedRateResultsFromTestBox(resultLocation);
        }
        /// <summary>
        /// Resolves the file name for a configuration key through GetWavefileName, then runs the
        /// same generator sequence as VSGModulationSet: list mode off, ARB baseband, retrigger off,
        /// autostart on, file load and date check.
        /// </summary>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            string wavformFileKey = GetWavefileName(ConfigFileKey);

            // Quotes are added before formatting, so both the FILE command and the error message
            // carry the name in quotes.
            string readARBFile = string.Format("\"{0}\"",wavformFileKey);

            base.WriteString("SOUR:GPRF:GEN:LIST OFF");
            base.CheckForError();
            // Source:GPRF:GENerator:BBMode <mode>

            base.WriteString("SOUR:GPRF:GEN:BBM ARB");
            base.CheckForError();

            // Trigger:GPRF:GENerator:ARB:RETRigger <enable>
            base.WriteString("TRIG:GPRF:GEN:ARB:RETR OFF");
            base.CheckForError();

            // Trigger:GPRF:GENerator:ARB:AUTostart <enable>
            base.WriteString("TRIG:GPRF:GEN:ARB:AUTOSTART ON");
            base.CheckForError();

            // Source:GPRF:GENerator:ARB:FILE <file_name>
            string writeSourceFileCommand =
                string.Format("SOUR:GPRF:GEN:ARB:FILE {0}", readARBFile);

            base.WriteString(writeSourceFileCommand);
            base.CheckForError();

            base.WriteString("SOURce:GPRF:GEN:ARB:FILE:DATE?");

            string readValue = base.ReadString();
            // As in VSGModulationSet, a date reply containing NAV in any letter case means the box
            // could not load the file.
            if (readValue.ToUpper().Contains("NAV"))
            {
                throw new WCNCustomException(string.Format("Failed to find waveform {0}", readARBFile));
            }
          
        }
        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Runs one BR/EDR setup with ACP and occupied-bandwidth results enabled, then reads power,
        /// the DH1-only frequency tolerance, the basic-rate-only 20 dB bandwidth and seven ACP
        /// values, each from its own query and reply. Outputs not fetched for the packet type stay
        /// -999, and results is created only after the ACP query has been sent.
        /// </summary>
        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, 
                                                                                            out double FH_FL, out double[] results)
        {
            // Channel21 makes the setup send the CH21 measurement mode for the spectrum results
            // read at the end.
            bool isEDR = IsEDRAndSetUpPowerAndModulationWithOBWACP(packetType,ACPChannelOption.Channel21);
            FrequencyTolerance = -999;
            PowerdBm = -999;
            FH_FL = -999;
            results = null;

            if (isEDR)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:EDR:AVER?");
            }
            else
            {
                base.WriteString("FETC:BLU:MEAS:MEV:PVT:BRAT:AVER?");
            }

            BasicRateResultParameterIndex index = BasicRateResultParameterIndex.AveragePower;
            PowerdBm = FetchBasicRateResultsFromTestBox(index);

            if (packetType == BTPacketType.BT_DH1)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:MOD:BRAT:AVER?");
                index = BasicRateResultParameterIndex.FrequencyAccuracy;
                FrequencyTolerance = FetchBasicRateResultsFromTestBox(index);
            }

            BasicRateOBWResultParameterIndex obwindex = BasicRateOBWResultParameterIndex.FH_FL;
            // The 20 dB bandwidth query is sent only for basic-rate packets; for EDR types FH_FL
            // stays -999.
            if (!isEDR)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:SOBW:BRAT:MAX?");
                obwindex = BasicRateOBWResultParameterIndex.FH_FL;
                // Field 6 of the bandwidth reply is divided by 1,000,000, so a reply of 950000
                // gives 0.95.
                FH_FL = FetchBasicRateOBWResultsFromTestBox(obwindex) / 1000000;
            }

            // EDR types read the SGAC trace and basic-rate types read the SACP trace, matching the
            // result kind the setup switched on for that rate.
            if (isEDR)
            {
                base.WriteString("FETC:BLU:MEAS:MEV:TRAC:SGAC?");
            }
            else
            {
                base.WriteString("FETC:BLU:MEAS:MEV:TRAC:SACP?");
            }
              



            results = new double[ThreeChannelACPResultLength];

            string resultsRead = base.ReadString();
            // Cuts the reply at the first literal backslash-n pair, which is two characters and
            // not a newline; if the pair is absent, IndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException.
            int indexOfChannelParameters = resultsRead.IndexOf("\\n");
            resultsRead = resultsRead.Substring(0, indexOfChannelParameters);

            string tempString = resultsRead;

            string[] resultsOut = tempString.Split(',');
            // Field 0 is the status: any value other than "0" is passed to GetMeasurementError and
            // then raised as a WCNCustomException.
            if (resultsOut[0] != "0")
            {
                GetMeasurementError(resultsOut[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            // Copies reply fields 8 to 14 into results[0] to results[6]; a field that does not
            // parse throws, and a reply with fewer than 15 fields throws IndexOutOfRangeException.
            for (int i = 0; i < ThreeChannelACPResultLength; i++)
            {
                if (!double.TryParse(resultsOut[i + 8], out results[i]))
                {
                    throw new WCNCustomException("Can't parse the ACP value.");
                }
            }
        }
        
        #endregion BT_Modulation VSG Tests

        #region BLE 5.0 Tests

        /// <summary>
        /// Runs the LE setup and returns field 2 of the LE PVT reply as average power, unscaled.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            SetUpPowerAndModulationParameters();

            base.WriteString("FETC:BLU:MEAS:MEV:PVT:LEN:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.AveragePower;
            double avgPower = FetchBasicRateResultsFromTestBox(resultLocation);

            return avgPower;
        }

        /// <summary>
        /// Returns field 6 of the LE modulation reply divided by 1000, so a field value of 250000
        /// gives 250.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            SetUpPowerAndModulationParameters();

            base.WriteString("FETC:BLU:MEAS:MEV:MOD:LEN:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.DeltaF1;
            double DeltaF1 = FetchBasicRateResultsFromTestBox(resultLocation);

            return DeltaF1 / 1000.0;
        }

        /// <summary>
        /// Field 11 of the LE modulation reply, divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            SetUpPowerAndModulationParameters();

            base.WriteString("FETC:BLU:MEAS:MEV:MOD:LEN:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.DeltaF2Max;
            double deltaF2 = FetchBasicRateResultsFromTestBox(resultLocation);

            return deltaF2 / 1000.0;
        }

        /// <summary>
        /// Field 9 of the LE modulation reply, divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            SetUpPowerAndModulationParameters();

            base.WriteString("FETC:BLU:MEAS:MEV:MOD:LEN:AVER?");

            BasicRateResultParameterIndex resultLocation = BasicRateResultParameterIndex.DeltaF2Ave;
            double deltaF2 = FetchBasicRateResultsFromTestBox(resultLocation);

            return deltaF2 / 1000.0;
        }

        /// <summary>
        /// Reads one LE modulation reply directly instead of through a fetch helper, so several
        /// fields come from a single query. Delta F2, offset, drift and drift rate are each divided
        /// by 1000, and drift and drift rate are also made positive; initialFrequencyOffset is not
        /// read and is returned as -999.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            deltaF2 = -999;
            frequencyDrift = -999;
            frequencyOffset = -999;
            maxDriftRate = -999;
            initialFrequencyOffset = -999;


            SetUpPowerAndModulationParameters();

             base.WriteString("FETCh:BLU:MEAS:MEV:MOD:LEN:AVER?");

            string resultsRead = base.ReadString();
            // Uses the same literal backslash-n cut as the fetch helpers, so a reply without that
            // pair makes Substring throw.
            int indexOfChannelParameters = resultsRead.IndexOf("\\n");
            resultsRead = resultsRead.Substring(0, indexOfChannelParameters);

            string tempString = resultsRead;

            string[] resultsOut = tempString.Split(',');
            if (resultsOut[0] != "0")
            {
                GetMeasurementError(resultsOut[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            // Positions come from the basic-rate index enum: 11 for delta F2 max, 14 for offset, 4
            // for drift and 5 for drift rate. double.Parse uses the current culture and throws on
            // a field that is not a number.
            deltaF2 = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.DeltaF2Max]);
            deltaF2 = deltaF2 / 1000.0;

             frequencyOffset = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.FrequencyOffset]);
            frequencyOffset = frequencyOffset / 1000.0;

            frequencyDrift = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.FrequencyDrift]);
            frequencyDrift = frequencyDrift / 1000.0;
            // Drift is divided and then made absolute, so a field of -12000 becomes 12.
            frequencyDrift = Math.Abs(frequencyDrift);

            maxDriftRate = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.DriftRate]);
            maxDriftRate = maxDriftRate / 1000.0;
            maxDriftRate = Math.Abs(maxDriftRate);
        }

        /// <summary>
        /// Reads one LE modulation reply and returns five values from fields 14, 3, 4, 15 and 5,
        /// each divided by 1000; every value except driftFnMax is made absolute. The out parameters
        /// get no early value and are set one by one as each field parses.
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffset, out double driftFnMax, out double driftF0_FnMax, out double driftF1_F0Max, out double driftF1_Fn5, 
                                                        LePhyTypeOptions phyType)
        {


            SetUpPowerAndModulationParameters();

            base.WriteString("FETCh:BLU:MEAS:MEV:MOD:LEN:AVER?");

            string resultsRead = base.ReadString();
            int indexOfChannelParameters = resultsRead.IndexOf("\\n");
            resultsRead = resultsRead.Substring(0, indexOfChannelParameters);

            string tempString = resultsRead;

            string[] resultsOut = tempString.Split(',');
            if (resultsOut[0] != "0")
            {
                GetMeasurementError(resultsOut[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            frequencyOffset = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.FrequencyOffset]);
            frequencyOffset = frequencyOffset / 1000.0;

            driftFnMax = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.FrequencyAccuracy]);
            driftFnMax = driftFnMax / 1000.0;

            driftF0_FnMax = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.FrequencyDrift]);
            driftF0_FnMax = driftF0_FnMax / 1000.0;
            driftF0_FnMax = Math.Abs(driftF0_FnMax);

            driftF1_F0Max = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.InitFrequencyDrift]);
            driftF1_F0Max = driftF1_F0Max / 1000.0;
            driftF1_F0Max = Math.Abs(driftF1_F0Max);

            driftF1_Fn5 = double.Parse(resultsOut[(int)BasicRateResultParameterIndex.DriftRate]);
            driftF1_Fn5 = driftF1_Fn5 / 1000.0;
            driftF1_Fn5 = Math.Abs(driftF1_Fn5);


        }

        /// <summary>
        /// Sends nothing to the box and always reports isQTISCPI as false.
        /// </summary>
        public void SetPERIntegrity(bool status,out bool isQTISCPI)
        {
            isQTISCPI = false;
        }
        /// <summary>
        /// Like SetPERIntegrity, this sends no command and reports isQTISCPI as false.
        /// </summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
        }
        public void SetLEStableModulation(bool useStableModulation)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Runs the LE setup with spectrum ACP enabled in CH10 mode, then reads the SACP trace and
        /// copies reply fields 8 to 14 into seven results.
        /// </summary>
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            results = null;
            SetUpPowerAndModulationWithACP();
            base.WriteString("FETC:BLU:MEAS:MEV:TRAC:SACP?");

            string resultsRead = base.ReadString();
            int indexOfChannelParameters = resultsRead.IndexOf("\\n");
            resultsRead = resultsRead.Substring(0, indexOfChannelParameters);

            string tempString = resultsRead;

            string[] resultsOut = tempString.Split(',');
            if (resultsOut[0] != "0")
            {
                GetMeasurementError(resultsOut[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            results = new double[ThreeChannelACPResultLength];

            for (int i = 0; i < ThreeChannelACPResultLength; i++)
            {
                // Unlike the BR/EDR ACP reader, a field that fails to parse does not throw:
                // TryParse sets that entry to 0 and the loop continues.
                double.TryParse(resultsOut[i + 8], out results[i]);
            }

            
        }
        /// <summary>
        /// Sends nothing to the box.
        /// </summary>
        public void SetLEPayloadExtension(int lePayload = 37)
        {
        }
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// LE counterpart of IsEDRAndSetUpPowerAndModulationParameters: it writes the same settings
        /// in the same order, but with the burst type fixed to LE instead of chosen from a packet
        /// type.
        /// </summary>
        private void SetUpPowerAndModulationParameters()
        {
            

            SetRFPortVSA("BLUetooth");
            SetPathLossDB(externalAttenuationDB);
            SetExpectedPowerDB(expectedPowerDB);
            base.WriteString("CONFigure:BLUetooth:MEAS:RFSettings:UMARgin 3");
            base.CheckForError();
            // The stored frequency is checked here, so an out-of-range value throws after the
            // port, attenuation, power and margin have already been written, and INIT is never
            // reached.
            SetFrequencyMHz(this.rfFrequencyMHz);
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:DMODe AUTO");
            base.CheckForError();

            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:BTYPe LE");
            base.CheckForError();

            SetBluetoothAddress();
            SetBDAddressAutoSynchronize();
            SetTriggerLevelDB(this.triggerLevelDB);
            base.WriteString(string.Format("CONFigure:BLU:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            base.CheckForError();
            // Every setting is written before INIT, so the measurement starts with them in place;
            // the FETCh query each caller writes next reads from that measurement.
            base.WriteString("CONF:BLU:MEAS:MEV:REP CONT");
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:SCON NONE");
            base.CheckForError();

            base.WriteString("INIT:BLUETOOTH:MEAS:MEV");
            base.CheckForError();

        }
        /// <summary>
        /// Same sequence as SetUpPowerAndModulationParameters, plus two commands that switch on
        /// spectrum ACP results in LE CH10 mode; like every other setting, these are written before
        /// INIT.
        /// </summary>
        private void SetUpPowerAndModulationWithACP()
        {


            SetRFPortVSA("BLUetooth");
            SetPathLossDB(externalAttenuationDB);
            SetExpectedPowerDB(expectedPowerDB);
            base.WriteString("CONFigure:BLUetooth:MEAS:RFSettings:UMARgin 3");
            base.CheckForError();
            SetFrequencyMHz(this.rfFrequencyMHz);
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:DMODe AUTO");
            base.CheckForError();

            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:BTYPe LE");
            base.CheckForError();

            SetBluetoothAddress();
            SetBDAddressAutoSynchronize();
            SetTriggerLevelDB(this.triggerLevelDB);
            base.WriteString(string.Format("CONFigure:BLU:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:REP CONT");
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:SCON NONE");
            base.CheckForError();


            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:SACP ON");
            base.CheckForError();

            base.WriteString("CONF:BLU:MEAS:MEV:SACP:LEN:MEAS:MODE CH10");
            base.CheckForError();

            base.WriteString("INIT:BLUETOOTH:MEAS:MEV");
            base.CheckForError();

        }
        #endregion BLE 5.0 Tests
        #region Optional Config Info

        /// <summary>
        /// Builds a new list on each call, with one entry for each key/value pair in the base
        /// class's OptionalConfigureInfoList and the value used as the default; an empty source
        /// gives an empty list.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> itemInfo = new List<IOptionalConfigInfo_ItemInfo>();
            IOptionalConfigInfo_ItemInfo info;

            foreach (KeyValuePair<string, string> item in base.OptionalConfigureInfoList)
            {
                info = new IOptionalConfigInfo_ItemInfo();
                info.name = item.Key;
                info.defaultValue = item.Value;
                itemInfo.Add(info);
            }
            return itemInfo;

        }

        /// <summary>
        /// Editing optional configuration is not supported: this member and the two after it throw
        /// NotSupportedException.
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

        #endregion Optional Config Info

        #region BT ListMode
        /// <summary>
        /// Reads the nine list-mode segments prepared by SetupBTListMode and maps fixed reply
        /// fields to result members, scaling frequencies by 1/1000 and bandwidth by 1/1,000,000. It
        /// depends on that segment layout, and because it switches list mode off at the end,
        /// SetupBTListMode has to run again before the next call.
        /// </summary>
        public BTListMode_TXResults MeasureBTTXListMode(BTTxListModeType txMode)
        {
            BTListMode_TXResults resultOut = new BTListMode_TXResults();

            // The try/finally sends LIST OFF whether the fetches succeed or throw; a failure stops
            // at the first bad segment, and no result is returned.
            try
            {
                string fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent1:PVTime:AVERage?";

                string[] results = FetchAndParseResults(fetchCommand);

                // FetchAndParseResults keeps the two status fields, so index 3 is the fourth field
                // of the segment 1 PVT reply.
                if (!double.TryParse(results[3], out resultOut.AveragePower_DH1))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH1 Average power");
                }

                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent1:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[4], out resultOut.FreqOffset_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH1 Frequency Accuracy");
                }

                // Divided by 1000, so 12500 becomes 12.5; the frequency-type values below are
                // scaled the same way.
                resultOut.FreqOffset_GFSK = resultOut.FreqOffset_GFSK / 1000.0;

                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent1:SOBW:MAXimum?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[7], out resultOut.Bandwidth_20dB))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 1 - DH1 20dB bandwidth");
                }

                // Bandwidth is divided by 1,000,000, so 1020000 becomes 1.02.
                resultOut.Bandwidth_20dB = resultOut.Bandwidth_20dB / 1000000.0;


                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent2:PVTime:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[3], out resultOut.AveragePower_DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 2 - DH5 Average power");
                }


                // Segment 2 is read only for power; segments 3 and 4 are the captures that
                // SetupBTListMode configured with P44 and P11 in their setup commands.
                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent3:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[7], out resultOut.DeltaF1_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 3 - DH5 Delta F1");
                }

                resultOut.DeltaF1_GFSK = resultOut.DeltaF1_GFSK / 1000.0;

                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent4:MOD:AVERage?";

                // One segment 4 reply supplies four values, from fields 12, 10, 5 and 6, each
                // divided by 1000.
                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[12], out resultOut.DeltaF2Max_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 Delta F2 Max");
                }
                resultOut.DeltaF2Max_GFSK = resultOut.DeltaF2Max_GFSK / 1000.0;

                if (!double.TryParse(results[10], out resultOut.DeltaF2AVG_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 Delta F2 AVG");
                }
                resultOut.DeltaF2AVG_GFSK = resultOut.DeltaF2AVG_GFSK / 1000.0;

                if (!double.TryParse(results[5], out resultOut.FreqDrift_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 GFSK Freq Drift");
                }
                resultOut.FreqDrift_GFSK = resultOut.FreqDrift_GFSK / 1000.0;

                if (!double.TryParse(results[6], out resultOut.MaxDriftRate_GFSK))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 4 - DH5 GFSK Drift rate");
                }
                resultOut.MaxDriftRate_GFSK = resultOut.MaxDriftRate_GFSK / 1000.0;

                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent5:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                // For the EDR segments 5 and 6, power is taken from the modulation reply at field
                // 3, and DEVM average and peak come from fields 15 and 16, unscaled.
                if (!double.TryParse(results[3], out resultOut.AveragePower_2DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 5 - 2-DH5 Power");
                }
                if (!double.TryParse(results[15], out resultOut.DEVM_AVG_2DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 5 - 2-DH5 RMS DEVM");
                }
                if (!double.TryParse(results[16], out resultOut.DEVM_Peak_2DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 5 - 2-DH5 PEAK DEVM");
                }

                 fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent6:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[3], out resultOut.AveragePower_3DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 6 - 2-DH5 Power");
                }

                if (!double.TryParse(results[15], out resultOut.DEVM_AVG_3DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 6 - 2-DH5 RMS DEVM");
                }
                if (!double.TryParse(results[16], out resultOut.DEVM_Peak_3DH5))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 6 - 2-DH5 PEAK DEVM");
                }


                // Segments 7 to 9 are the LE captures; segment 9 supplies delta F2, drift rate,
                // offset (field 17) and drift, each divided by 1000.
                fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent7:PVTime:AVERage?";

                results = FetchAndParseResults(fetchCommand); 

               if (!double.TryParse(results[3], out resultOut.AveragePower_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 7 - LE Power");
                }

               fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent8:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[7], out resultOut.DeltaF1_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 8 - LE Delta F1 AVG");
                }

                resultOut.DeltaF1_LE1M = resultOut.DeltaF1_LE1M / 1000.0;

                 fetchCommand = "FETCh:BLUetooth:MEAS:MEValuation:LIST:SEGMent9:MOD:AVERage?";

                results = FetchAndParseResults(fetchCommand);

                if (!double.TryParse(results[12], out resultOut.DeltaF2_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE Delta F2");
                }
                resultOut.DeltaF2_LE1M = resultOut.DeltaF2_LE1M / 1000.0;

                if (!double.TryParse(results[6], out resultOut.MaxDriftRate_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE Max Drift Rate");
                }
                resultOut.MaxDriftRate_LE1M = resultOut.MaxDriftRate_LE1M / 1000.0;

                if (!double.TryParse(results[17], out resultOut.FreqOffset_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE Freq Offset");
                }
                resultOut.FreqOffset_LE1M = resultOut.FreqOffset_LE1M / 1000.0;

                if (!double.TryParse(results[5], out resultOut.FreqDrift_LE1M))
                {
                    throw new WCNCustomException("Failed to parse result for Segment 9 - LE Freq Drift");
                }
                resultOut.FreqDrift_LE1M = resultOut.FreqDrift_LE1M / 1000.0;
            }
            finally
            {
                // Turn off the list mode for future tests, also when a fetch or parse above throws
                WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST OFF");
            }

            // Reached only when every fetch and parse succeeded; list mode is already off by then.
            return resultOut;
        }

        /// <summary>
        /// Fetches a set of results using the input FETCh* command, filters off the command completion (0,0) and the EOT character
        /// </summary>
        private string[] FetchAndParseResults(string fetchCommand)
        {
            // Writes the query and reads exactly one reply; every literal backslash-n pair is
            // removed rather than cut at, and the result is split on commas.
            WriteString(fetchCommand);
            String[] results = null;

            string readValue = "";
            readValue = base.ReadString();

            // Remove any trailing EOT characters
            readValue = readValue.Replace(@"\n", "");
            results = readValue.Split(',');
            // Field 0 and field 1 must both be "0": "0,0,..." passes, "0,3,..." throws the segment
            // error and "1,..." throws the overall error. GetMeasurementError is not called on
            // either path, and the returned array still holds both status fields.
            if (results[0] == "0")
            {
                // Test the validity of the segment reliability status
                if (results[1] != "0")
                {
                    throw new WCNCustomException("Failed results segment reliability");
                }
            }
            else
            {
                throw new WCNCustomException("Failed results reliability");
            }

            return results;

        }

        /// <summary>
        /// Prepares list-mode transmit measurement. It clears status and writes port, attenuation,
        /// power, margin, trigger and timeout. It then turns list mode on with nine segments and
        /// sets up each segment with numberOfAverages as its statistic count. Last, it enables
        /// address auto-sync and starts the measurement. It returns true or throws.
        /// </summary>
        public bool SetupBTListMode(int numberOfAverages, BTTxListModeType txMode)
        {
            // first clear the instrument status
            base.WriteString("*CLS; *OPC?");

            // *OPC? answers once *CLS has finished; a reply without 1 throws a plain Exception
            // rather than a WCNCustomException.
            if (!base.ReadString().Contains("1"))
            {
                throw new Exception("Failed to complete the CLS operation");
            }

            // Setup the common settings
            SetRFPortVSA("BLUetooth");
            // No frequency command is sent in list mode; the carrier frequency is passed inside
            // each segment setup instead.
            SetPathLossDB(externalAttenuationDB);
            SetExpectedPowerDB(expectedPowerDB);
            base.WriteString("CONFigure:BLUetooth:MEAS:RFSettings:UMARgin 3");
            base.CheckForError();



            // Setup the trigger
            SetTriggerLevelDB(this.triggerLevelDB);
            base.WriteString(string.Format("CONFigure:BLU:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            base.CheckForError();

            // Set the BD Address of the transmit device
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:BDADdress #H000000000000");
            // Auto-synchronization for this address is switched on only after all segments are
            // configured.
            base.CheckForError();

            // Turn the list mode on
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST ON");
            // Set the number of all segments
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:COUNt {0}", 9));

            // Setup segments
            int num = (int)numberOfAverages;
            // Frequency in Hz for the segment setups, with no range check: 2402 MHz becomes
            // 2402000000. This value and expectedPowerDB are formatted with the current culture.
            double nomFrequency = (double)(rfFrequencyMHz * 1.0e6);

            // DH1 Average Power
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent1:SETup BR,DH1,OTHer,27,1,{0},ON,{1},{2},NARRow",
                    num, expectedPowerDB, nomFrequency));
            // Every segment gets the same five result flags set to ON and the same statistic count
            // in all five SCO slots; the segment numbers here must line up with the fields that
            // MeasureBTTXListMode reads.
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent1:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM1:SCO {0},{0},{0},{0},{0}", num));

            // DH5 Parameters
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent2:SETup BR,DH5,OTHer,339,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent2:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM2:SCO {0},{0},{0},{0},{0}", num));

            // Segment 3 - GFSK Delta F1
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent3:SETup BR,DH5,P44,339,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent3:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM3:SCO {0},{0},{0},{0},{0}", num));

            // Segment 4 - GFSK Delta F2
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent4:SETup BR,DH5,P11,339,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent4:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM4:SCO {0},{0},{0},{0},{0}", num));

            // Segment 5 - 2-DH5
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent5:SETup EDR,e25p,OTHer,679,1,{0},ON,{1},{2},WIDE",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent5:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM5:SCO {0},{0},{0},{0},{0}", num));

            // Segment 6 - 3-DH5
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent6:SETup EDR,e35p,OTHer,1021,1,{0},ON,{1},{2},WIDE",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent6:RES ON,ON,ON,ON,ON");
             base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM6:SCO {0},{0},{0},{0},{0}", num));

            // Segment 7 - LE 1M average power
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent7:SETup LE,RFPHytest,OTHer,37,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent7:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM7:SCO {0},{0},{0},{0},{0}", num));

            // Segment 8 - LE 1M GFSK Delta F1
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent8:SETup LE,RFPHytest,P44,37,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent8:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM8:SCO {0},{0},{0},{0},{0}", num));

            // Segment 9 - LE 1M GFSK Delta F2
            base.WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent9:SETup LE,RFPHytest,P11,37,1,{0},ON,{1},{2},NARRow",
                   num, expectedPowerDB, nomFrequency));
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:LIST:SEGMent9:RES ON,ON,ON,ON,ON");
            base.WriteString(string.Format("CONF:BLUetooth:MEAS:MEV:LIST:SEGM9:SCO {0},{0},{0},{0},{0}", num));

            // The error query's reply is read so that it does not stay pending ahead of the *OPC?
            // read below; its content is not inspected.
            base.WriteString("SYST:ERR?");
            base.ReadString();

            SetBDAddressAutoSynchronize();
            // INIT and *OPC? go out in one write; reading the reply waits until the box answers,
            // and the reply text is not checked.
            base.WriteString("INIT:BLUetooth:MEAS:MEV;*OPC?");
            base.ReadString();

            return true;
        }

        /// <summary>
        /// Uses the same reversed six-byte hex parse as GetWaveformBluetoothAddress, but with the
        /// list-mode key; the LT address is a decimal byte from an optional key.
        /// </summary>
        public void GetListModeWaveformBD_LTAddress(out ListModeRxBD_LTAddress BD_LTAddress)
        {
            BD_LTAddress = new ListModeRxBD_LTAddress();

            string configOptionString = base.GetConfigOptionString("ListMode-BDADDRESS");
            if (configOptionString == null)
            {
                throw new WCNCustomException("Failed to find Bluetooth list mode Rx address from the config file");
            }

            string bluetoothAddress = configOptionString;

            string[] totalAddressBytes = bluetoothAddress.Split(',');
            if (totalAddressBytes.Length != 6)
            {
                throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            byte[] outByte = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                outByte[5-i] = byte.Parse(totalAddressBytes[i], System.Globalization.NumberStyles.HexNumber);
            }
            BD_LTAddress.BDAddress = outByte;

            // Look for an optional LT address in the config file
            configOptionString = base.GetConfigOptionString("ListMode-LTADDRESS");
            // A missing LT key is not an error; the LT address becomes 0.
            if (configOptionString == null)
            {
                // Just set it to the default
                BD_LTAddress.LTAddress = 0;
            }
            else
            {
                // byte.TryParse reads decimal text only, so "7" gives 7, while "0x07" or "256"
                // fails and throws.
                if (!byte.TryParse(configOptionString, out BD_LTAddress.LTAddress))
                {
                    throw new WCNCustomException("LT Address not in correct format");
                }
            }
        }
        #endregion BT ListMode

        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs the BR/EDR setup once and reads a single EDR modulation reply, taking seven values
        /// from it; relative power needs a second, PVT query. The omega values are divided by 1000,
        /// while DEVM and power are returned as read.
        /// </summary>
        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
        {

             EDRAverageDEVM = -999;
            EDRPeakDEVM = -999;
            AvgPower = -999;
            RelativeTxPower = -999;
            DEVM99Percent = -999;
            Omega_i = -999;
            Omega_o = -999;
            Omega_i_o = -999;

            bool isEDR = IsEDRAndSetUpPowerAndModulationParameters(packetType);
            base.WriteString("FETC:BLU:MEAS:MEV:MOD:EDR:AVER?");

            string readValue = base.ReadString();

            // Must remove the final EOT character : Most likely \n
            readValue = readValue.Substring(0, readValue.Length - 2);

            // The reply was trimmed by dropping its last two characters by length rather than by
            // searching for them; a reply shorter than two characters makes Substring throw.
            string[] results = readValue.Split(',');

            // Fetch the average power from the results
            EnhancedRateResultParameterIndex resultLocation = EnhancedRateResultParameterIndex.AVGPower;
            // ParseAndGetEnhancedRateResults checks field 0 again on each call over the same
            // array; power is field 8, peak DEVM field 6, average DEVM field 5, the omegas fields
            // 2 to 4 and DEVM 99 percent field 7.
            AvgPower = ParseAndGetEnhancedRateResults(results, resultLocation);

            resultLocation = EnhancedRateResultParameterIndex.EDRPeakDEVM;
            EDRPeakDEVM = ParseAndGetEnhancedRateResults(results, resultLocation);

            resultLocation = EnhancedRateResultParameterIndex.EDRAverageDEVM;
            EDRAverageDEVM = ParseAndGetEnhancedRateResults(results, resultLocation);

            resultLocation = EnhancedRateResultParameterIndex.Omega_i;
            Omega_i = ParseAndGetEnhancedRateResults(results, resultLocation);
            // Divided by 1000, so 1500 becomes 1.5.
            Omega_i = Omega_i / 1000.0;

            resultLocation = EnhancedRateResultParameterIndex.Omega_0;
            Omega_o = ParseAndGetEnhancedRateResults(results, resultLocation);
            Omega_o = Omega_o / 1000.0;

            resultLocation = EnhancedRateResultParameterIndex.Omega_i_o;
            Omega_i_o = ParseAndGetEnhancedRateResults(results, resultLocation);
            Omega_i_o = Omega_i_o / 1000.0;

            resultLocation = EnhancedRateResultParameterIndex.DEVM99Percent;
            DEVM99Percent = ParseAndGetEnhancedRateResults(results, resultLocation);

            base.WriteString("FETC:BLU:MEAS:MEV:PVT:EDR:AVER?");

            // RelativeTxPower is field 5 of the EDR PVT reply, the same position that DriftRate
            // names in other replies.
            BasicRateResultParameterIndex index = BasicRateResultParameterIndex.RelativeTxPower;
            RelativeTxPower = FetchBasicRateResultsFromTestBox(index);
        }

        /// <summary>
        /// No command is sent for the PHY mode.
        /// </summary>
        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
        }

        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

      
        #region Test Box Settings
        /// <summary>
        /// Sets the trigger level
        /// </summary>
        /// <param name="triggerLevelDb">Sets the trigger level in dBm</param>
        private void SetTriggerLevelDB(double triggerLevelDb)
        {
            // The double is appended as current-culture text, so -25 sends THREShold -25;
            // CheckForError then surfaces a rejected value.
            string command = "TRIGger:BLUetooth:MEAS:MEValuation:THREShold " + triggerLevelDb;
            base.WriteString(command);
            base.CheckForError();
        }

        /// <summary>
        /// Sets the signal Loss value between the TestBox and the DUT/VSG
        /// </summary>
        /// <param name="externalAttenuation">SignalLoss in db</param>
        private void SetPathLossDB(double externalAttenuation)
        {
            // The attenuation is appended as text, so 3.5 sends EATTenuation 3.5.
            string command = "CONFigure:BLUetooth:MEAS:RFSettings:EATTenuation " + externalAttenuation;
            base.WriteString(command);
            base.CheckForError();
        }

        /// <summary>
        /// Sets the expected power to be measured in dB.
        /// </summary>
        /// <param name="expectedPowerdB">Expected Power in dB</param>
        private void SetExpectedPowerDB(double expectedPowerdB)
        {
            // Each call writes the value and then runs CheckForError, so a value the box rejects
            // surfaces here.
            string command = "CONFigure:BLUetooth:MEAS:RFSettings:ENPower " + expectedPowerdB;
            base.WriteString(command);
            base.CheckForError();
        }

        /// <summary>
        /// Sets the Carrier Frequency in MHz for the WCN Tester (Bluetooth 80MHz range)
        /// </summary>
        /// <param name="rfFreqMHz"> RF Frequency on which measurements are made in MHz. Valid Input range 2402-2480 MHz</param>
        private void SetFrequencyMHz(double rfFreqMHz)
        {
            // Both bounds are exclusive at 2401 and 2481, so 2401.5 and 2480.9 pass while 2401 and
            // 2481 throw, before anything is sent.
            if (rfFreqMHz <= 2401.0|| rfFreqMHz >= 2481.0)
            {
                throw new ArgumentOutOfRangeException(string.Format("Bluetooth Frequency {0} is not valid, valid range (2402MHz- 2480 MHz)", rfFreqMHz));
            }
            // MHz is converted to Hz: 2402 becomes 2402000000.
            string command = "CONFigure:BLUetooth:MEAS:RFSettings:FREQuency " + rfFreqMHz * 1e6;
            
            base.WriteString(command);
            base.CheckForError();
        }

        /// <summary>
        /// Sets the Bluetooth Address to the transmitting device ubder test
        /// </summary>
        private void SetBluetoothAddress()
        {
            // Three fixed address parts are written back to back, with a single CheckForError
            // after the last one.
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:LAP #HBD359C");
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:UAP #H9C");
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:NAP #HBD35");
            base.CheckForError();

        }

        /// <summary>
        /// Turns on address auto-synchronization; setup routines call this right after writing the
        /// fixed address, and SetupBTListMode calls it just before starting.
        /// </summary>
        private void SetBDAddressAutoSynchronize()
        {
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:ASYNchronize ON");
            base.CheckForError();
        }
        private void SetBluetoothAddress(string BluetoothAddress)
        {
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:LAP #HBD359C");
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:UAP #H9C");
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:NAP #HBD35");
            base.CheckForError();

        }

        #endregion Test Box Settings

        #region Helper Functions
        /// <summary>
        /// Maps a packet type to a label and flags the EDR types (2- and 3-DH1, DH3 and DH5); DH1,
        /// DH3 and DH5 leave isEDR false. Any other value falls through the switch and throws.
        /// </summary>
        private static string GetPacketLabel(BTPacketType packetType, out bool isEDR)
        {
            isEDR = false;
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    return "DH1";
                case BTPacketType.BT_DH3:
                    return "DH3";
                case BTPacketType.BT_DH5:
                    return "DH5";
                case BTPacketType.BT_2_DH1:
                    isEDR = true;
                    return "E21P";
                case BTPacketType.BT_2_DH3:
                    isEDR = true;
                    return "E23P";
                case BTPacketType.BT_2_DH5:
                    isEDR = true;
                    return "E25P";
                case BTPacketType.BT_3_DH1:
                    isEDR = true;
                    return "E31P";
                case BTPacketType.BT_3_DH3:
                    isEDR = true;
                    return "E33P";
                case BTPacketType.BT_3_DH5:
                    isEDR = true;
                    return "E35P";
            }
            throw new ArgumentOutOfRangeException(string.Format("Invalid Packet Type {0}", packetType));
        }


        /// <summary>
        /// Shared setup for the single-value BR/EDR measurements. It writes the stored fields to
        /// the box, sets the burst type from the packet type, sets the address and trigger, and
        /// starts the measurement last. It returns the EDR flag so the caller can choose between
        /// EDR and basic-rate queries.
        /// </summary>
        private bool IsEDRAndSetUpPowerAndModulationParameters(BTPacketType packetType)
        {
            SetRFPortVSA("BLUetooth");
            SetPathLossDB(externalAttenuationDB);
            SetExpectedPowerDB(expectedPowerDB);
            base.WriteString("CONFigure:BLUetooth:MEAS:RFSettings:UMARgin 3");
            base.CheckForError();
            SetFrequencyMHz(this.rfFrequencyMHz);
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:DMODe AUTO");
            base.CheckForError();
            // An unmapped packet type throws here, after port, power, margin and frequency have
            // been written but before INIT.
            bool isEDR = this.SetRateAndPacketTypeAndGetRate(packetType);
            SetBluetoothAddress();
            SetBDAddressAutoSynchronize();
            SetTriggerLevelDB(this.triggerLevelDB);
            base.WriteString(string.Format("CONFigure:BLU:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:REP CONT");
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:SCON NONE");
            base.CheckForError();

            base.WriteString("INIT:BLUETOOTH:MEAS:MEV");
            base.CheckForError();

            return isEDR;
        }



        /// <summary>
        /// Same setup as IsEDRAndSetUpPowerAndModulationParameters, plus ACP and occupied-bandwidth
        /// results: EDR turns on SGACP and basic rate turns on SACP, and the option sets each to
        /// CH21 or CH79.
        /// </summary>
        private bool IsEDRAndSetUpPowerAndModulationWithOBWACP(BTPacketType packetType, ACPChannelOption acpChannelOption)
        {
            SetRFPortVSA("BLUetooth");
            SetPathLossDB(externalAttenuationDB);
            SetExpectedPowerDB(expectedPowerDB);
            base.WriteString("CONFigure:BLUetooth:MEAS:RFSettings:UMARgin 3");
            base.CheckForError();
            SetFrequencyMHz(this.rfFrequencyMHz);
            base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:DMODe AUTO");
            base.CheckForError();
            bool isEDR = this.SetRateAndPacketTypeAndGetRate(packetType);
            SetBluetoothAddress();
            SetBDAddressAutoSynchronize();
            SetTriggerLevelDB(this.triggerLevelDB);
            base.WriteString(string.Format("CONFigure:BLU:MEAS:MEV:TOUT {0}", triggerTimeoutMs));
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:REP CONT");
            base.CheckForError();
            base.WriteString("CONF:BLU:MEAS:MEV:SCON NONE");
            base.CheckForError();

            if (isEDR)
            {
                base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:SGACP ON");
                base.CheckForError();

                // Neither branch runs for other option values, so no channel mode is written and
                // the box keeps whatever ACP mode it already had.
                if (acpChannelOption == ACPChannelOption.Channel21)
                {
                    base.WriteString("CONF:BLU:MEAS:MEV:SGAC:EDR:MEAS:MODE CH21");
                    base.CheckForError();
                }
                else if (acpChannelOption == ACPChannelOption.AllChannels)
                {
                    base.WriteString("CONF:BLU:MEAS:MEV:SGAC:EDR:MEAS:MODE CH79");
                    base.CheckForError();
                }
            }
            else
            {
                base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:SACP ON");
                base.CheckForError();

                if (acpChannelOption == ACPChannelOption.Channel21)
                {
                    base.WriteString("CONF:BLU:MEAS:MEV:SACP:BRAT:MEAS:MODE CH21");
                    base.CheckForError();
                }
                else if (acpChannelOption == ACPChannelOption.AllChannels)
                {
                    base.WriteString("CONF:BLU:MEAS:MEV:SACP:BRAT:MEAS:MODE CH79");
                    base.CheckForError();
                }
            }
            // Occupied-bandwidth results are switched on for both rates before INIT.
            base.WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:SOBW ON");
            base.CheckForError();

            base.WriteString("INIT:BLUETOOTH:MEAS:MEV");
            base.CheckForError();

            return isEDR;
        }


        /// <summary>
        /// Reads one reply, cuts it at the first literal backslash-n, splits on commas, checks the
        /// status field and parses the requested position. With "0,0,7.5,..." and AveragePower (2)
        /// it returns 7.5; a nonzero status calls GetMeasurementError and then throws, and a
        /// non-numeric field makes double.Parse throw FormatException.
        /// </summary>
        private double FetchBasicRateResultsFromTestBox(BasicRateResultParameterIndex resultLocation)
        {
            string readValue = base.ReadString();
            // The verbatim string is a backslash followed by n, not a newline; when it is missing,
            // IndexOf returns -1 and Substring throws.
            int indexOfChannelParameters = readValue.IndexOf(@"\n");
            readValue = readValue.Substring(0, indexOfChannelParameters);

            string tempString = readValue;

            string[] results = tempString.Split(',');
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultDouble = double.Parse(results[(int)resultLocation]);

            return resultDouble;
        }

        /// <summary>
        /// Same read, cut and status check as FetchBasicRateResultsFromTestBox, but a field that
        /// fails to parse raises a WCNCustomException instead of a FormatException.
        /// </summary>
        private double FetchBasicRateOBWResultsFromTestBox(BasicRateOBWResultParameterIndex resultLocation)
        {
            string readValue = base.ReadString();
            int indexOfChannelParameters = readValue.IndexOf(@"\n");
            readValue = readValue.Substring(0, indexOfChannelParameters);

            string tempString = readValue;

            string[] results = tempString.Split(',');
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultDouble = -999;

            // TryParse sets resultDouble to 0 on failure, but that value is never returned because
            // the else branch throws.
            if (double.TryParse(results[(int)resultLocation], out resultDouble))
            {
                return resultDouble;
            }
            else
            {
                throw new WCNCustomException("Can't parse the 20db bandwith value.");

            }

        }


        /// <summary>
        /// Reads and splits the reply without trimming anything, unlike the basic-rate helpers,
        /// then checks the status and parses one field.
        /// </summary>
        private double FetchEnhancedRateResultsFromTestBox(EnhancedRateResultParameterIndex resultLocation)
        {
            string readValue = base.ReadString();
            string tempString = readValue;

            string[] results = tempString.Split(',');
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultDouble = double.Parse(results[(int)resultLocation]);

            return resultDouble;
        }

        /// <summary>
        /// Runs the status check and parse on an already split reply, so a single read can serve
        /// several fields, as in MeasureEDR_ALL.
        /// </summary>
        private double ParseAndGetEnhancedRateResults(string[] results, EnhancedRateResultParameterIndex resultLocation)
        {
            if (results[0] != "0")
            {
                GetMeasurementError(results[0]);
                throw new WCNCustomException("Failed to capture the result from the box");
            }

            double resultDouble = double.Parse(results[(int)resultLocation]);

            return resultDouble;
        }


        /// <summary>
        /// Uses GetPacketLabel only for its EDR flag, discarding the label, and sets the input
        /// burst type to EDR or BR to match; an unmapped type throws before any write.
        /// </summary>
        private bool SetRateAndPacketTypeAndGetRate(BTPacketType packetType)
        {
            bool isEDR = false;
            GetPacketLabel(packetType, out isEDR);
            if (isEDR)
            {
                base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:BTYPe EDR");
            }
            else
            {
                base.WriteString("CONFigure:BLUetooth:MEAS:ISIGnal:BTYPe BR");
            }
            base.CheckForError();
            return isEDR;
        }

        /// <summary>
        /// Zero-based positions in comma-separated measurement replies, used for both BR and LE
        /// replies; field 0 is the status, so every position is 2 or above. RelativeTxPower and
        /// DriftRate both equal 5 and so select the same field, whose meaning depends on the query
        /// that was sent.
        /// </summary>
        private enum BasicRateResultParameterIndex
        {
            AveragePower = 2,
            RelativeTxPower = 5,
            DeltaF1 = 6,
            DeltaF2Ave =9,
            DeltaF2Max = 11,
            FrequencyAccuracy = 3,
            FrequencyDrift = 4,
            FrequencyOffset = 14,
            InitFrequencyDrift = 15,
            DriftRate = 5
        }
        /// <summary>
        /// Position of the FH-FL value in the bandwidth reply read by
        /// FetchBasicRateOBWResultsFromTestBox.
        /// </summary>
        private enum BasicRateOBWResultParameterIndex
        {
            FH_FL = 6,
            
        }
        /// <summary>
        /// Positions in EDR modulation replies, read by FetchEnhancedRateResultsFromTestBox and
        /// ParseAndGetEnhancedRateResults.
        /// </summary>
        private enum EnhancedRateResultParameterIndex
        {
            Omega_i = 2,
            Omega_i_o = 3,
            Omega_0 = 4,
            EDRAverageDEVM = 5,
            EDRPeakDEVM = 6,
            DEVM99Percent = 7,
            AVGPower = 8
        }

        /// <summary>
        /// Sends nothing to the box; the DUT index is not stored.
        /// </summary>
        public void SetDutIndex(int dutindex)
        {
        }


        /// <summary>
        /// Sends nothing to the box.
        /// </summary>
        public void SetActivePortMaskRouting()
        {
        }

        /// <summary>
        /// Sends nothing to the box; the path is not stored or read.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
        }
        #endregion
    }
}
