/*
 * Drives a SCPI test instrument through its ZIGBee command subsystem for IEEE 802.15.4 transmit
 * and receive tests. It routes DUT ports to analyzer and generator chains, tunes both, applies
 * single-point path-loss tables, and reads back power, EVM, frequency-error and spectrum-mask
 * results. SetRFPortRouting must run first: it builds terminal entries from optional config keys
 * or an external routing file, programs per-DUT routing, presets the instrument and stores the
 * port masks in command_vsa_port_mask and command_vsg_port_mask, which later PMASk commands embed.
 * For transmit tests, SetVSA tunes the analyzer and MeasureTxPowerEVMFreqError captures and
 * queries results. For receive tests, VSGSet, VSGModulationSet and VSGEnableRF tune, load and
 * start the generator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.TILib.WCNTester
{
    public class WCNTester_CommonSCPIWPAN15p4 : WCNTester_CommonSCPICommon, IWCNTesterInterface_WPAN_15p4, IWCNTester, IOptionalConfigInfo
    {
        #region ZIGBee

        /// <summary>
        /// Analyzer reference level that SetVSA sends when the caller passes exactly
        /// expectedPowerLevelInQSPRTest. GetTerminalsXml overwrites it from a config key matching
        /// VSAREF(ERENCE)?LEV(EL)?HEAD.
        /// </summary>
        private double expectedPowerLevel = +20;
        /// <summary>
        /// Sentinel compared against SetVSA's expectedPowerLeveldB. A caller value of exactly 21
        /// selects expectedPowerLevel instead; any other value is sent as given.
        /// </summary>
        private double expectedPowerLevelInQSPRTest = +21;
        /// <summary>
        /// Trigger level that SetVSA sends when the caller passes exactly triggerLevelInQSPRTest. A
        /// config key matching VSATRIG(GER)?LEV(EL)?MAX replaces it.
        /// </summary>
        private double triggerLevel = -25;
        /// <summary>
        /// Sentinel for SetVSA's triggerLevelDb: -25 selects triggerLevel, so a config override
        /// takes effect only when callers pass -25.
        /// </summary>
        private double triggerLevelInQSPRTest = -25;
        /// <summary>
        /// Sent unchanged as the analyzer trigger timeout by SetVSA; nothing in this class changes
        /// it.
        /// </summary>
        private double triggerTimeout = 3000;
        /// <summary>
        /// DUT index passed to VsaInitiateDutIndexList when a measurement starts, so the initiate
        /// and fetch commands address DUT 1.
        /// </summary>
        private int command_dut_index = 1;
        /// <summary>
        /// Generator port mask embedded in the SOURce PMASk commands. It starts at 1 and
        /// RouteTerminalsXml replaces it with the mask computed from routing.
        /// </summary>
        private UInt32 command_vsg_port_mask = 1;
        /// <summary>
        /// Analyzer counterpart of command_vsg_port_mask, embedded in the SENSe PMASk commands.
        /// </summary>
        private UInt32 command_vsa_port_mask = 1;
        /// <summary>
        /// Dwell value that SetZIGBEECaptureTime sends at the start of each measurement setup.
        /// </summary>
        private double capture_time = 20;
        /// <summary>
        /// Multiplier that turns MHz arguments into the Hz values sent after the preset sets
        /// frequency units to HZ; 2405 MHz becomes 2405000000.
        /// </summary>
        int MHz_to_Hz = 1000000;
        /// <summary>
        /// Last packet type chosen by VSGModulationSet. VSGEnableRF reads it to skip the ARB state
        /// commands for CW.
        /// </summary>
        private WPAN_15p4_PacketType wpanPacketType = WPAN_15p4_PacketType.WPAN_15p4_QPSK_PN16;
        /// <summary>
        /// Copy of the routing option set in SetRFPortRouting; the routing code itself reads
        /// _scpiRfPortRouting.
        /// </summary>
        RFPortRouting scpiRfPortRouting;
        /// <summary>
        /// Waveform names sent to the instrument. A packet type's integer value is looked up here,
        /// so a WPAN_15p4_PacketType and its waveform share a number; there is no member for 4.
        /// </summary>
        public enum ZigBEE_Waveform_Parameter
        {
            ZIGBEE_OQPSK_PRBS9_20 = 0,
            ZIGBEE_OQPSK_PRBS16_20 = 1,
            ZIGBEE_OQPSK_11111111_20 = 2,
            ZIGBEE_OQPSK_00000000_20 = 3,
            ZIGBEE_OQPSK_10101010_20 = 5,
        }
        /// <summary>
        /// Quote character wrapped around waveform names in SCPI strings and around command text in
        /// error messages.
        /// </summary>
        private static string _scpiSingleQuote = "'";
        
        /// <summary>
        /// Sends the ZIGBee analysis reset for DUT _scpiDutIndex on the current analyzer port mask.
        /// Clearing the error queue first keeps an older queued error from being blamed on this
        /// command.
        /// </summary>
        private void ResetZIGBEEAnalysisInstrument()
        {
            ClearErrorQueue(":ZIGBee");
            StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:RESet:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + ",1");
            SendCommand(scpiCommand);
            CheckForError(scpiCommand.ToString());

        }
        /// <summary>
        /// Tells the analyzer which waveform to expect, by name. Enum.GetName on the packet type's
        /// integer value picks the name; for example, a value of 1 gives 'ZIGBEE_OQPSK_PRBS16_20'
        /// in single quotes.
        /// </summary>
        private void VSASetSignalAnalysisParameters(WPAN_15p4_PacketType packetType)
        {
            ClearErrorQueue(":ZIGBee");
            StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:PARameters:PMASk" + _scpiDutIndex + " " + command_vsa_port_mask + "," + _scpiSingleQuote + System.Enum.GetName(typeof(ZigBEE_Waveform_Parameter), (int)packetType) + _scpiSingleQuote);
            SendCommand(scpiCommand);
            CheckForError(scpiCommand.ToString());
        }

        /// <summary>
        /// Sets the analyzer dwell time using the value's default ToString. It does not clear the
        /// error queue itself; SetupPowerAndModulationAndSpecturm clears it just before calling
        /// this.
        /// </summary>
        private void SetZIGBEECaptureTime(double captureTime)
        {


            StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBEE:SENSe:DWELl:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + captureTime.ToString());
            SendCommand(scpiCommand);
            CheckForError(scpiCommand.ToString());
        }
        /// <summary>
        /// Presets the instrument, then sets the measurement units. The preset can take long, so
        /// the stream IO timeout is raised to timeMaxSec seconds and completion is polled every 250
        /// ms for up to timeMaxSec*1000 ms; with the default 120 that is 120000 ms. The default
        /// timeout is restored on success, on timeout and on any exception, so later queries run
        /// with the normal timeout.
        /// </summary>
        private void ZIGBEESystemPreset(long timeMaxSec = 120)
        {
            ClearErrorQueue(":ZIGBee");
            // System preset
            // need to wait for longer time using :opc? command
            try
            {
                // TimeSpan(0,0,0,s) takes seconds; the cast limits timeMaxSec to the int range.
                streamInterface.IOTimeout = new TimeSpan(0, 0, 0, (int)timeMaxSec);
                // _scpiForm picks long mnemonics (SYSTem:PRESet) or short ones (SYST:PRES) for the
                // same command.
                StringBuilder scpiCommand = new StringBuilder(_scpiForm ? ":QCOM:SYSTem:PRESet" : ":QCOM:SYST:PRES");
                if (!BlockReturnUntilOperationCompleted(scpiCommand, timeMaxSec * 1000, 250, ":ZIGBee"))
                {
                    streamInterface.IOTimeout = _ioTimeoutDefault;
                    // This throw is caught by the catch below, so the reported message gets
                    // wrapped a second time.
                    throw new WCNCustomException("Failed ZIGBEESystemPreset(): timeout");
                }
            }
            catch(Exception e)
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                throw new WCNCustomException("Failed ZIGBEESystemPreset(): " + e);
            }
            streamInterface.IOTimeout = _ioTimeoutDefault;
            // Runs after the timeout is restored, so the error query uses the normal timeout.
            CheckForError(":QCOM:SYSTem:PRESet");
            try
            {

                // Units are set after the preset so they apply on top of whatever the preset left.
                // Frequencies then go out in Hz, absolute power in dBm, relative power in dBc and
                // time in ms, all four in one concatenated write.
                if (false == _scpiForm)
                {
                    StringBuilder scpiCommand1 = new StringBuilder(":QCOM:UNIT:FREQ HZ");
                    scpiCommand1.Append(_scpiConcatenationToken);
                    scpiCommand1.Append(":QCOM:UNIT:POW:ABS DBM");
                    scpiCommand1.Append(_scpiConcatenationToken);
                    scpiCommand1.Append(":QCOM:UNIT:POW:REL DBC");
                    scpiCommand1.Append(_scpiConcatenationToken);
                    scpiCommand1.Append(":QCOM:UNIT:TIME MS");
                    SendCommand(scpiCommand1);
                }
                else
                {
                    StringBuilder scpiCommand2 = new StringBuilder(":QCOM:UNIT:FREQuency HZ");
                    scpiCommand2.Append(_scpiConcatenationToken);
                    scpiCommand2.Append(":QCOM:UNIT:POWer:ABSolute DBM");
                    scpiCommand2.Append(_scpiConcatenationToken);
                    scpiCommand2.Append(":QCOM:UNIT:POWer:RELative DBC");
                    scpiCommand2.Append(_scpiConcatenationToken);
                    scpiCommand2.Append(":QCOM:UNIT:TIME MS");

                    SendCommand(scpiCommand2);
                }
            }
            catch (Exception e) { throw new WCNCustomException("Failed ZIGBEESystemPreset() :UNITs; " + e); }
        }

        /// <summary>
        /// Sends the averaging count for the ZIGBee analysis on the current analyzer port mask, as
        /// given.
        /// </summary>
        private void SetZIGBEEAverages(int numberOfAverages)
        {
            StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBEE:SENSe:AVERage:COUNt:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + numberOfAverages.ToString());
            SendCommand(scpiCommand);
            CheckForError(scpiCommand.ToString());
        }

        /// <summary>
        /// Prepares and runs one analyzer acquisition. The reset goes first so the settings that
        /// follow stay in effect: dwell time, the three enabled measurements (power, modulation,
        /// spectrum mask) and the average count. The last step initiates and fetches for DUT
        /// command_dut_index, so the CALCulate queries issued afterwards read results from this
        /// capture.
        /// </summary>
        private void SetupPowerAndModulationAndSpecturm(int numberOfAverages)
        {
            ClearErrorQueue(":ZIGBee");

            ResetZIGBEEAnalysisInstrument();
            SetZIGBEECaptureTime(capture_time);
            // 1 is the on value for each CONFigure switch below.
            int enableIndex = 1;

            StringBuilder powerCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:CONFigure:POWer:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + enableIndex);
            SendCommand(powerCommand);
            CheckForError(powerCommand.ToString());
            
            StringBuilder modulationCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:CONFigure:MODulation:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + enableIndex);
            SendCommand(modulationCommand);
            CheckForError(modulationCommand.ToString());

            StringBuilder SpectrumMaskCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:CONFigure:SMASk:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + enableIndex);
            SendCommand(SpectrumMaskCommand);
            CheckForError(SpectrumMaskCommand.ToString());
            
            // Averages are set before initiation because VsaInitiateDutIndexList starts the
            // capture.
            SetZIGBEEAverages(numberOfAverages);
            VsaInitiateDutIndexList(command_dut_index);
        }

        #endregion

        private void VsaInitiateDutIndexList(params int[] dutIndex)
        {
            int dutIndexCount = (dutIndex == null) ? 0 : dutIndex.Length;
            // A null or empty list fails before any text is built.
            if (dutIndexCount == 0) { throw new WCNCustomException("Failed InitiateVsaDutIndexList(): NO DUT Index"); }

            bool markerSet = false;
            string delimiter = ",";

            StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:INITiate (@");
            for (int i = 0; i < dutIndexCount; i++)
            {
                if (dutIndex[i] > 0)
                {
                    if (markerSet) { scpiCommand.Append(delimiter); } else { markerSet = true; } scpiCommand.Append(dutIndex[i]);
                }
            }
            // The parenthesis is closed even when no index survived. That empty case is caught
            // only after the FETCh list is built, so nothing is sent.
            scpiCommand.Append(")");
            scpiCommand.Append(_scpiConcatenationToken);
            markerSet = false;
            scpiCommand.Append(":QCOM:ZIGBee:SENSe:FETCh (@");
            for (int i = 0; i < dutIndexCount; i++)
            {
                if (dutIndex[i] > 0)
                {
                    if (markerSet) { scpiCommand.Append(delimiter); } else { markerSet = true; } scpiCommand.Append(dutIndex[i]);
                }
            }
            if (markerSet) { scpiCommand.Append(")"); }
            else { throw new WCNCustomException("Failed InitiateVsaDutIndexList(): NO DUT Index"); }

            // Blocking here means the later CALCulate queries see completed results rather than a
            // capture in progress.
            if (!BlockReturnUntilOperationCompleted(scpiCommand, 5000, 250, ":ZIGBee"))
            { throw new WCNCustomException("Failed InitiateVsaDutIndexList(): timeout"); }
        }

        /// <summary>
        /// Reads the ZIGBee error queue once, with a 5000 ms timeout, and treats the text before
        /// the first comma as the error code. A reply such as 0,"No error" passes. Any other code,
        /// for example -113, raises WCNCustomException carrying the instrument reply and the
        /// command being checked. Only one queue entry is read per call.
        /// </summary>
        private void CheckForError(string scpiCommand)
        {

            string result = SendReceiveQuery(":QCOM:ZIGBee:ERRor?", 5000);

            // Taking the substring up to the first comma keeps only the code, and Trim drops
            // padding, so ' 0' also passes.
            if (result.Substring(0, result.IndexOf(',')).Trim() != "0")
            {
                throw new WCNCustomException(String.Format("Failed CheckForError(): Instrument Error: {0}, '" + scpiCommand
            + _scpiSingleQuote, result));
            }



        }

        /// <summary>
        /// Creates a named path-loss table in one write: STORe creates it, and ADD fills it with
        /// frequency/loss pairs in array order. For name ' ExternalAttenuation ', frequency
        /// 2405000000 and loss 1.5, the ADD part reads 'ExternalAttenuation',2405000000,1.5 after
        /// trimming. The name must be non-blank after trimming, and both arrays must be non-null
        /// and of equal length; empty arrays still pass and give a table with no points.
        /// </summary>
        private void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb)
        {
            // Trimming happens before the emptiness test, so a name made only of spaces is
            // rejected.
            if (!String.IsNullOrEmpty(correctionTableName)) { correctionTableName = correctionTableName.Trim(); }
            if (String.IsNullOrEmpty(correctionTableName)) { throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): Correction Table name is null or empty"); }
            if ((frequencyHz == null) || (pathLossDb == null) || (frequencyHz.Length != pathLossDb.Length))
            {
                throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): Frequency array size does not equal the Path Loss array size");
            }
            try
            {
                int loopMax = frequencyHz.Length;
                StringBuilder scpi = new StringBuilder();
                scpi.Append(":QCOM:ZIGBee:MMEM:STORe:CORRection");
                scpi.Append(" '");
                scpi.Append(correctionTableName);
                scpi.Append("'");
                scpi.Append(_scpiConcatenationToken);
                scpi.Append(":QCOM:ZIGBee:MMEM:ADD:CORRection");
                scpi.Append(" '");
                scpi.Append(correctionTableName);
                scpi.Append("'");
                for (int i = 0; i < loopMax; i++)
                {
                    scpi.Append(","); scpi.Append(frequencyHz[i]);
                    scpi.Append(","); scpi.Append(pathLossDb[i]);
                }


                // Sent without CheckForError here. Any error it queues on the ZIGBee queue can be
                // reported by the check after the table assignment that follows in SetVSA and
                // VSGSet.
                SendCommand(scpi);
            }
            catch (Exception e)
            {
                throw new WCNCustomException("Failed CreatePathLossCorrectionTable(): " + e);
            }

        }

        /// <summary>
        /// Assigns correction tables to analyzer (SENSe) inputs, with one 'name',dut,port triple
        /// per entry, all in one command. The three arrays must be non-null and the same length.
        /// Entries with a blank name or port 0 are left out. If every entry is skipped, the command
        /// goes out with no arguments.
        /// </summary>
        private void SetDutTxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex)
        {
            try
            {
                if ((correctionTableName == null) || (dutIndex == null) || (correctionTableName.Length != dutIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): Correction Table array size does not equal the DUT Index array size");
                }
                if ((rfPortIndex == null) || (correctionTableName.Length != rfPortIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): Correction Table array size does not equal the RF Port Index array size");
                }
                string tableName;
                int dataSize = correctionTableName.Length;
                StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SENSe:CORRection:LOSS ");
                bool markerSet = false;
                for (int i = 0; i < dataSize; i++)
                {
                    // A null element throws here, and the catch rewraps it.
                    tableName = correctionTableName[i].Trim();
                    if (!String.IsNullOrEmpty(tableName) && rfPortIndex[i] != 0)
                    {
                        // Each triple after the first is prefixed with a comma.
                        if (markerSet) { scpiCommand.Append(",\'"); } else { scpiCommand.Append("\'"); markerSet = true; }
                        scpiCommand.Append(tableName);
                        scpiCommand.Append("\',");
                        // Absolute value raised to at least 1: ('T', -2, 3) becomes 'T',2,3 and
                        // ('T', 0, 1) becomes 'T',1,1.
                        scpiCommand.Append(Math.Max(Math.Abs(dutIndex[i]), 1));
                        scpiCommand.Append(",");
                        scpiCommand.Append(Math.Max(Math.Abs(rfPortIndex[i]), 1));
                    }
                }

                SendCommand(scpiCommand);
                CheckForError(scpiCommand.ToString());
            }
            catch (Exception e)
            {
                throw new WCNCustomException("Failed SetDutTxPathLossCorrectionTable(): " + e);
            }
        }

        /// <summary>
        /// Receive-side twin of SetDutTxPathLossCorrectionTable. Validation, skipping and clamping
        /// are identical, but the triples go to the generator (SOURce) correction list.
        /// </summary>
        private void SetDutRxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex)
        {
            try
            {
                if ((correctionTableName == null) || (dutIndex == null) || (correctionTableName.Length != dutIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): Correction Table array size does not equal the DUT Index array size");
                }
                if ((rfPortIndex == null) || (correctionTableName.Length != rfPortIndex.Length))
                {
                    throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): Correction Table array size does not equal the RF Port Index array size");
                }
                string tableName;
                int dataSize = correctionTableName.Length;
                StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SOURce:CORRection:LOSS ");
                bool markerSet = false;
                for (int i = 0; i < dataSize; i++)
                {
                    tableName = correctionTableName[i].Trim();
                    if (!String.IsNullOrEmpty(tableName) && rfPortIndex[i] != 0)
                    {
                        if (markerSet) { scpiCommand.Append(",\'"); } else { scpiCommand.Append("\'"); markerSet = true; }
                        scpiCommand.Append(tableName);
                        scpiCommand.Append("\',");
                        scpiCommand.Append(Math.Max(Math.Abs(dutIndex[i]), 1));
                        scpiCommand.Append(",");
                        scpiCommand.Append(Math.Max(Math.Abs(rfPortIndex[i]), 1));
                    }
                }
                SendCommand(scpiCommand);
                CheckForError(scpiCommand.ToString());
            }
            catch (Exception e)
            {
                throw new WCNCustomException("Failed SetDutRxPathLossCorrectionTable(): " + e);
            }
        }

        /// <summary>
        /// Turns optional config entries into routing entries for the ZIGBee technology. Each key
        /// is stripped of whitespace, dashes, underscores, commas, semicolons and colons and
        /// upper-cased before matching. Two key patterns set the analyzer reference and trigger
        /// levels, keys naming a DUT port terminal become InfoItem entries, and all other keys are
        /// ignored. The list is sorted with InfoItem's own ordering before SetPortMaskRoutingIndex
        /// groups neighbouring entries.
        /// </summary>
        private void GetTerminalsXml(ref List<InfoItem> dutTerminalInfo)
        {
            // An empty list fails at once, since no terminal could be found.
            if (this.OptionalConfigureInfoList.Count == 0) { throw new WCNCustomException("Failed GetTerminalsXml(): the OptionalConfigInfoList is empty"); }
            double vsaLevelTemp;
            int mode;
            int dutIndex;
            int portIndex;
            int terminalIndex;
            string TerminalLabel;
            string[] rfLabels = new string[0];
            Regex replaceWhiteSpaceRegex = new Regex(@"\s+");
            Regex replaceTokenSpaceRegex = new Regex(@"[\s\-_,;:]+");
            Regex vsaRefLevelRegex = new Regex("VSAREF(ERENCE)?LEV(EL)?HEAD");
            Regex vsaTrigLevelRegex = new Regex("VSATRIG(GER)?LEV(EL)?MAX");

            // Terminal keys are DUT or UUT, optional digits, optional R/T/X letters, PORT,
            // optional digits, optional letters from VSAGRFTXB, then ERM or CONN. DUT1TXPORT2TERM
            // matches because the letter class takes the T of TERM.
            Regex wlanRegex2 = new Regex(@"(DUT|UUT)[\d]*[RTX]*PORT[\d]*[VSAGRFTXB]*(ERM|CONN)");

            Regex dutIndexRegex = new Regex("(DUT|UUT)(?<index>[\\d]+)");
            Regex portIndexRegex = new Regex("PORT(?<index>[\\d]+)");

            // Both counts are set to 1. For this config-file path, that later caps every routing
            // mask built from these entries at one chain.
            InfoItem.MimoTxCount = 1;
            InfoItem.MimoRxCount = 1;
            string txtechnology_key = "ZIGBee";
            string portName = txtechnology_key;
            string technology;

            List<string> technologies = new List<string>();
            technologies.Add(txtechnology_key);

            var technologies_Temp = technologies;

            technology = technologies_Temp[0];

            string bands = "";
            string managerDescription = "";



            foreach (KeyValuePair<string, string> keyValue in OptionalConfigureInfoList)
            {
                // Normalizing lets 'VSA Trigger Level Max' and 'vsa_trig_lev_max' become
                // VSATRIGGERLEVELMAX and VSATRIGLEVMAX, both of which vsaTrigLevelRegex matches.
                string key = replaceTokenSpaceRegex.Replace(keyValue.Key, "").ToUpper();
                // The level patterns are tested first, so a key matching both a level pattern and
                // the terminal pattern is read as a level.
                if (!String.IsNullOrEmpty(vsaRefLevelRegex.Match(key).ToString()))
                {
                    // A value that is null or does not parse leaves the current level unchanged.
                    if (keyValue.Value != null && double.TryParse(keyValue.Value.Trim(), _numberStyleFloat, _formatProvider, out vsaLevelTemp))
                    { expectedPowerLevel = vsaLevelTemp; }
                }
                else if (!String.IsNullOrEmpty(vsaTrigLevelRegex.Match(key).ToString()))
                {
                    if (keyValue.Value != null && double.TryParse(keyValue.Value.Trim(), _numberStyleFloat, _formatProvider, out vsaLevelTemp))
                    { triggerLevel = vsaLevelTemp; }
                }
                else if (!String.IsNullOrEmpty(wlanRegex2.Match(key).ToString()))
                {
                    // Any G (as in VSG) or RX in the key makes the entry a generator entry (-1);
                    // otherwise it is an analyzer entry (1). DUT1TXPORT2TERM gives 1, and
                    // DUT1RXPORT1TERM gives -1.
                    mode = (key.Contains("G") || key.Contains("RX")) ? -1 : 1;
                    // Missing DUT digits give DUT 0, and missing PORT digits give port 1.
                    if (!Int32.TryParse(dutIndexRegex.Match(key).Groups["index"].Value, _numberStyleInt, _formatProvider, out dutIndex))
                    { dutIndex = 0; }
                    if (!Int32.TryParse(portIndexRegex.Match(key).Groups["index"].Value, _numberStyleInt, _formatProvider, out portIndex))
                    { portIndex = 1; }
                    // A numeric value is the terminal index directly; any other value is taken as
                    // an RF label.
                    if (!Int32.TryParse(keyValue.Value.Trim(), _numberStyleInt, _formatProvider, out terminalIndex))
                    {
                        // The label list is fetched once per call, on the first non-numeric value,
                        // and normalized the same way as the value.
                        if (rfLabels.Length == 0)
                        {
                            GetTerminalsRfLabels(out rfLabels);
                            for (int i = 0, max = rfLabels.Length; i < max; i++) { rfLabels[i] = replaceWhiteSpaceRegex.Replace(rfLabels[i], "").ToUpper(); }
                        }
                        // Position plus one, so the first label gives 1 and an unknown label gives
                        // 0.
                        terminalIndex = 1 + Array.IndexOf(rfLabels, replaceWhiteSpaceRegex.Replace(keyValue.Value, "").ToUpper());
                        TerminalLabel = keyValue.Value.Trim();
                    }
                    else { TerminalLabel = ""; }
                    // Example: DUT1TXPORT2TERM = 3 gives Mode 1, DutIndex 1, PortIndex 2,
                    // TerminalIndex 3 and SortWeight (100000 + 2000 + 3) * 1 = 102003; the RX form
                    // would give -102003. PortIndex is clamped to 1..32, but SortWeight uses the
                    // unclamped port.
                    dutTerminalInfo.Add(new InfoItem
                    {
                        Mode = mode,
                        DutIndex = dutIndex,
                        PortIndex = Math.Min(Math.Max(portIndex, 1), 32),
                        TerminalIndex = terminalIndex,
                        TerminalLabel = TerminalLabel,
                        SortWeight = (((dutIndex * 100000) + (portIndex * 1000) + terminalIndex) * mode),
                        PortNames = portName,
                        Technology = technology,
                        Bands = bands,
                        ManagerDescription = managerDescription,
                        CalDbTxPathId = "0",
                        CalDbRxPathId = "0",
                    });

                }
            }

            dutTerminalInfo.Sort();
        }

        /// <summary>
        /// Computes routing and port masks, optionally presets, then stores the masks for later
        /// PMASk commands and sends them. The masks are pushed after the preset, so the last
        /// port-mask settings the instrument receives are the computed ones.
        /// </summary>
        private void RouteTerminalsXml(out UInt32 dutPortMaskForVsa, out UInt32 dutPortMaskForVsg, bool systemPreset = false, long timeoutMsec = 6000)
        {
            ClearErrorQueue(":ZIGBee");
            SetPortMaskRoutingIndex(out dutPortMaskForVsa, out dutPortMaskForVsg, timeoutMsec);
            if (systemPreset) { ZIGBEESystemPreset(120);  }
            command_vsa_port_mask = dutPortMaskForVsa;
            command_vsg_port_mask = dutPortMaskForVsg;
            SetVsaPortMask(dutPortMaskForVsa, ":ZIGBee");
            SetVsgPortMask(dutPortMaskForVsg, ":ZIGBee");
        }

        /// <summary>
        /// Builds terminal entries from the selected source and programs per-DUT routing for each
        /// technology. The config-file option handles only ZIGBee; the external option walks BT,
        /// WLAN and ZIGBee in turn. A run of neighbouring entries with the same technology, mode
        /// and DUT forms one group. Each group sets its DUT index, fills a 32-slot table with
        /// terminal indices by port, and sends analyzer or generator routing. The returned masks
        /// are the largest seen per direction, and the call fails when both stay 0.
        /// </summary>
        private void SetPortMaskRoutingIndex(out UInt32 dutPortMaskForVsa, out UInt32 dutPortMaskForVsg, long timeoutMsec = 10000)
        {
            dutPortMaskForVsa = 0;
            dutPortMaskForVsg = 0;
            try
            {
                List<InfoItem> dutTerminalInfo = new List<InfoItem>();
                string[] technologiesToUpper;
                // _scpiRfPortRouting, set by SetRFPortRouting, chooses where the terminal entries
                // come from. Any other option fails with the option name in the message.
                switch (_scpiRfPortRouting)
                {
                    case RFPortRouting.USE_CFG_FILE_OPTCONFIG:
                        technologiesToUpper = new string[] {"ZIGBee"};
                        GetTerminalsXml(ref dutTerminalInfo);
                        break;
                    case RFPortRouting.USE_EXTERNAL_ROUTING:
                        technologiesToUpper = new string[] {"BT","WLAN","ZIGBee"};
                        GetMultiplexManagerXml(ref dutTerminalInfo, _scpiExternalRoutingConfigFile, technologiesToUpper);
                        break;
                    default: throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): RFPortRouting not supported '" + (_scpiRfPortRouting).ToString() + "'");
                }
                // Unsigned, so the shift below stays in UInt32.
                UInt32 portMaskValue = 1;
                int[] rfIndexs = new int[32];
                int infoCount = dutTerminalInfo.Count;
                int rfIndexsLength = rfIndexs.Length;
                // rfIndexs stays all zeros and is copied into rfIndexsTemp before each group, so
                // slots for ports not listed in that group are sent as 0.
                int[] rfIndexsTemp = new int[rfIndexsLength];
                StringBuilder command = new StringBuilder();
                for (int t = 0; t < technologiesToUpper.Length; t ++)
                {
                    
                    string technology = technologiesToUpper[t];
                    UInt32 portMask = 0;
                    int portCount = 0;
                    command.Clear();
                    for (int i = 0; i < infoCount; )
                    {
                        string matchTechnology = dutTerminalInfo[i].Technology;
                        // Entries of other technologies are stepped over one at a time.
                        if (matchTechnology != technology) { i ++; continue; }
                        int matchMode = dutTerminalInfo[i].Mode;
                        int matchDutIndex = dutTerminalInfo[i].DutIndex;
                        Array.Copy(rfIndexs, rfIndexsTemp, rfIndexsLength);
                        int maxN = 0;
                        // Collects the run. Port p writes slot p-1 (a port below 1 is treated as
                        // 1), and maxN records the highest port. For ports 1 and 2 with terminals
                        // 3 and 4, slots 0 and 1 hold 3 and 4 and maxN is 2.
                        do
                        {
                            portCount = Math.Max(dutTerminalInfo[i].PortIndex, 1);
                            maxN = Math.Max(portCount, maxN);
                            rfIndexsTemp[portCount - 1] = dutTerminalInfo[i].TerminalIndex;
                        }
                        while (++i < infoCount && matchTechnology == dutTerminalInfo[i].Technology && matchMode == dutTerminalInfo[i].Mode && matchDutIndex == dutTerminalInfo[i].DutIndex);

                        // i now points just past the run, so i - 1 is its last entry.
                        SetDutIndex(dutTerminalInfo[i - 1].DutIndex);

                        if (Math.Sign(dutTerminalInfo[i - 1].Mode) < 0)
                        {
                            // The mask has the low maxN bits set after capping by the MIMO count.
                            // maxN 2 gives 3 (binary 11), a count of 1 reduces it to 1, and 32 or
                            // more gives 0xFFFFFFFF. A mask of 0 sends no routing.
                            maxN = Math.Min(maxN, InfoItem.MimoRxCount);
                            portMask = (UInt32)((maxN < 32) ? ((portMaskValue << maxN) - 1) : 0xFFFFFFFF);
                            if ( portMask!= 0) { SetVsgRoutingIndex(portMask, rfIndexsTemp, timeoutMsec, ":" + technology); }
                            // Math.Max keeps the largest mask across DUTs and technologies, not
                            // their bitwise union.
                            dutPortMaskForVsg = Math.Max(dutPortMaskForVsg, portMask);
                        }
                        else
                        {
                            maxN = Math.Min(maxN, InfoItem.MimoTxCount);
                            portMask = (UInt32)((maxN < 32) ? ((portMaskValue << maxN) - 1) : 0xFFFFFFFF);

                            
                            if ( portMask != 0) { SetVsaRoutingIndex(portMask, rfIndexsTemp, timeoutMsec, ":" + technology); } 
                            dutPortMaskForVsa = Math.Max(dutPortMaskForVsa, portMask);
                        }
                    }
                    // The DUT index returns to 0 after each technology, and also on any exception,
                    // so later commands are not left aimed at the last routed DUT.
                    SetDutIndex(0);
                }
            }
            catch (Exception e) { SetDutIndex(0); throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): " + e); }
            // This check is outside the try, so its message is not rewrapped.
            if (dutPortMaskForVsa == 0 && dutPortMaskForVsg == 0) { throw new WCNCustomException("Failed SetPortMaskRoutingIndex(): No chains"); }
        }

        #region Implement IWCNTester
        #region Helper interface methods to support alternative ports from DUT client


        /// <summary>
        /// Tunes and levels the analyzer, then attaches a single-point loss table. Reference level:
        /// a caller value of exactly 21 sends expectedPowerLevel (20 unless config set it); any
        /// other value is sent as given, so 15 sends 15. The trigger level works the same way with
        /// -25 and triggerLevel. The trigger offset is triggerPreTime times -1000, so 0.002 sends
        /// -2.
        /// </summary>
        public void SetVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            ClearErrorQueue(":ZIGBee");
            StringBuilder scpiCommand1 = new StringBuilder(":QCOM:ZIGBee:SENSe:FREQuency:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + (rfFreqMHz * MHz_to_Hz).ToString());
            SendCommand(scpiCommand1);
            CheckForError(scpiCommand1.ToString());
            StringBuilder scpiCommand2 = new StringBuilder(":QCOM:ZIGBee:SENSe:POWer:REFerence:LEVel:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + expectedPowerLevel.ToString());
            if (expectedPowerLeveldB != expectedPowerLevelInQSPRTest) { StringBuilder scpiCommand22 = new StringBuilder(":QCOM:ZIGBee:SENSe:POWer:REFerence:LEVel:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + expectedPowerLeveldB.ToString()); scpiCommand2 = scpiCommand22; };
            SendCommand(scpiCommand2);
            CheckForError(scpiCommand2.ToString());

            StringBuilder scpiCommand3 = new StringBuilder(":QCOM:ZIGBee:SENSe:TRIGger:LEVel:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + triggerLevel.ToString());
            if (triggerLevelDb != triggerLevelInQSPRTest) { StringBuilder scpiCommand33 = new StringBuilder(":QCOM:ZIGBee:SENSe:TRIGger:LEVel:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + triggerLevelDb.ToString()); scpiCommand3 = scpiCommand33; };
            SendCommand(scpiCommand3);
            CheckForError(scpiCommand3.ToString());
            StringBuilder scpiCommand4 = new StringBuilder(":QCOM:ZIGBee:SENSe:TRIGger:TIMEout:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + triggerTimeout.ToString());
            SendCommand(scpiCommand4);
            CheckForError(scpiCommand4.ToString());
            StringBuilder scpiCommand5 = new StringBuilder(":QCOM:ZIGBee:SENSe:TRIGger:OFFSet:PMASk" + _scpiDutIndex
                + " " + command_vsa_port_mask + "," + (-1 * triggerPreTime * 1000).ToString());
            SendCommand(scpiCommand5);
            CheckForError(scpiCommand5.ToString());
            string tableName = "ExternalAttenuation";
            double[] frequency = { rfFreqMHz * MHz_to_Hz };
            double[] attenuation = { externalAttenuation };
            // externalAttenuation becomes one point at the tuned frequency in the
            // 'ExternalAttenuation' table, assigned to analyzer DUT 1 port 1. Each call reuses the
            // same table name.
            CreatePathLossCorrectionTable(tableName, frequency, attenuation);
            string[] correctionTableName = { tableName };
            int[] dutIndex = { 1 };
            int[] rfPortIndex = { 1 };
            SetDutTxPathLossCorrectionTable(correctionTableName, dutIndex, rfPortIndex);

        }


        /// <summary>
        /// Runs one capture and returns its results. The analyzer is always set up for the
        /// WPAN_15p4_QPSK_PN9 waveform. Power, modulation and spectrum mask are then enabled,
        /// averaged and fetched, and the CALCulate queries are read in a fixed order. Every output
        /// starts at -999 and results are written one by one, so if a query throws, outputs already
        /// read stay set and the rest stay at -999.
        /// </summary>
        public void MeasureTxPowerEVMFreqError(double channel, WPAN_15p4_PacketType packetType, int numberOfAverages, out double avgPower, out double EVM_All, out double EVM_PSDU, out double EVM_SHR_PHR, out double EVMOffset_All, out double EVMOffset_PSDU, out double EVMOffset_SHR_PHR, out double freqError, out double symbolClockError, out double LOLeakage, out double SpecMargin_Lower, out double SpecMargin_Upper)
        {
            avgPower = -999;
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
            VSASetSignalAnalysisParameters(WPAN_15p4_PacketType.WPAN_15p4_QPSK_PN9);

            SetupPowerAndModulationAndSpecturm(numberOfAverages);

            //Measure Avg Tx Power
            string response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:POWer" + _scpiDutIndex + "?", 5000);
                // Each reply has the form status,count,value[,value]. Status 0 means a valid
                // result, count goes to MaskTotalCount, and the value is parsed with
                // NumberStyles.Any; any other status throws.
                string[] responseArray = response.Split(',');
                int responseType = int.Parse(responseArray[0]);
                uint total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    avgPower = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure EVM (All) in dB
                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVMOffset:ALL?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVMOffset_All = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure EVM (PSDU) in dB

                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVMOffset:PSDU?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVMOffset_PSDU = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure EVM (SHRPHR) in dB

                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVMOffset:SHRPhr?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVMOffset_SHR_PHR = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }



                //Measure EVM (All) in Pct
                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVM:ALL?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVM_All = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure EVM (PSDU) in Pct

                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVM:PSDU?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVM_PSDU = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure EVM (SHRPHR) in Pct

                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EVM:SHRPhr?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    EVM_SHR_PHR = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }


                //Measure freqError OFFset Error

                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":EFRequency?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    // Divided by 1000 before return, so a reply of 12500 gives 12.5.
                    freqError = double.Parse(test1, NumberStyles.Any);
                    freqError = freqError / 1000;
                }
                else { throw new WCNCustomException("Result value is invalid."); }

                //Measure Symbol Clock Error
                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":ECLock:PPM?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    symbolClockError = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }



                //Measure Lo Leakage  
                response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:MODulation" + _scpiDutIndex + ":LEAKage?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    LOLeakage = double.Parse(test1, NumberStyles.Any);
                }
                else { throw new WCNCustomException("Result value is invalid."); }


            //Measure Spectrum Mask  
            response = SendReceiveQuery(":QCOM:ZIGBee:CALCulate:SMAsk" + _scpiDutIndex + ":MARGin?", 5000);
                responseArray = response.Split(',');
                responseType = int.Parse(responseArray[0]);
                total = uint.Parse(responseArray[1]);
                MaskTotalCount(total);
                if (responseType == 0)
                {
                    string test1 = responseArray[2];
                    // The margin reply is the only one with two values: field 2 is the lower
                    // margin and field 3 the upper.
                    SpecMargin_Lower = double.Parse(test1, NumberStyles.Any);

                    test1 = responseArray[3];
                    SpecMargin_Upper = double.Parse(test1, NumberStyles.Any);
                    return;
                }
                else { throw new WCNCustomException("Result value is invalid."); }

            
        }

        
        /// <summary>
        /// Prepares the generator. A zero-loss 'ExternalAttenuation' point at the target frequency
        /// is assigned to source DUT 1 port 1. Frequency and output level are then sent on the
        /// current generator port mask. With the loss at 0, signalLeveldBm goes out with no added
        /// correction.
        /// </summary>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            {
                string tableName = "ExternalAttenuation";
                double[] frequency = { frequencyMHz * MHz_to_Hz };
                double[] attenuation = { 0 };
                CreatePathLossCorrectionTable(tableName, frequency, attenuation);
                string[] correctionTableName = { tableName };
                int[] dutIndex = { 1 };
                int[] rfPortIndex = { 1 };
                SetDutRxPathLossCorrectionTable(correctionTableName, dutIndex, rfPortIndex);
                StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SOURce:FREQuency:PMASk" + _scpiDutIndex
                + " " + command_vsg_port_mask + "," + (frequencyMHz * MHz_to_Hz).ToString());
                SendCommand(scpiCommand);
                CheckForError(scpiCommand.ToString());
                StringBuilder scpiCommand2 = new StringBuilder(":QCOM:ZIGBee:SOURce:POWer:LEVel:PMASk" + _scpiDutIndex
                    + " " + command_vsg_port_mask + "," + signalLeveldBm.ToString());
                SendCommand(scpiCommand2);
                CheckForError(scpiCommand2.ToString());
            }
        }

        /// <summary>
        /// Starts or stops the generator in one concatenated write. Enabling turns on ARB playback
        /// (skipped for CW, which has no waveform file), then the source, and initiates, appending
        /// _scpiDutIndexList when set. A sweep count is sent only when numOfFramesZeroForContinuous
        /// is not 0: 5 sends a count of 5, and 0 sends none. Disabling turns the source off before
        /// the ARB. VSGModulationSet runs first so that wpanPacketType matches the loaded waveform.
        /// </summary>
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            StringBuilder scpiCommand = new StringBuilder();
            if (rfEnable)
            {
                if (numOfFramesZeroForContinuous == 0)
                {
                    if (wpanPacketType != WPAN_15p4_PacketType.CW)
                    {
                        scpiCommand.Append(":QCOM:ZIGBee:SOURce:ARB:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",1");
                        scpiCommand.Append(_scpiConcatenationToken);
                    }
                    scpiCommand.Append(":QCOM:ZIGBee:SOURce:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",1");
                    scpiCommand.Append(_scpiConcatenationToken);
                    scpiCommand.Append(":QCOM:ZIGBee:SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList)) { scpiCommand.Append(_scpiDutIndexList); } 
                }
                else
                {
                    if (wpanPacketType != WPAN_15p4_PacketType.CW)
                    {
                        scpiCommand.Append(":QCOM:ZIGBee:SOURce:ARB:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",1");
                        scpiCommand.Append(_scpiConcatenationToken);
                    }
                    scpiCommand.Append(":QCOM:ZIGBee:SOURce:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",1");
                    scpiCommand.Append(_scpiConcatenationToken);
                    scpiCommand.Append(":QCOM:ZIGBee:SOURce:SWEep:COUNt:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + "," + numOfFramesZeroForContinuous);
                    scpiCommand.Append(_scpiConcatenationToken);
                    scpiCommand.Append(":QCOM:ZIGBee:SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList)) { scpiCommand.Append(_scpiDutIndexList); } 
                }
            }
            else
            {
                scpiCommand.Append(":QCOM:ZIGBee:SOURce:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",0"); 
                scpiCommand.Append(_scpiConcatenationToken);
                scpiCommand.Append(":QCOM:ZIGBee:SOURce:ARB:STATe:PMASk" + _scpiDutIndex + " " + command_vsg_port_mask + ",0");
            }
            SendCommand(scpiCommand);
            CheckForError(scpiCommand.ToString());

        }



        /// <summary>
        /// Records the packet type before anything else, since VSGEnableRF decides on it later. CW
        /// switches the generator to a plain carrier with a command that carries no DUT index or
        /// port mask. Other types load the ARB waveform named by the ZigBEE_Waveform_Parameter
        /// member with the same integer value.
        /// </summary>
        public void VSGModulationSet(WPAN_15p4_PacketType packetType)
        {
            wpanPacketType = packetType;
            ClearErrorQueue(":ZIGBee");
            string arbFileName = System.Enum.GetName(typeof(ZigBEE_Waveform_Parameter), (int)packetType);
            if (this.wpanPacketType == WPAN_15p4_PacketType.CW) //configure VSG to be CW generator, no need to download arb file
            {
                StringBuilder scpiCommand1 = new StringBuilder(":QCOM:SOURce:WAVeform 'CW'");
                SendCommand(scpiCommand1);
                CheckForError(scpiCommand1.ToString());
            }
            else
            {
                StringBuilder scpiCommand = new StringBuilder(":QCOM:ZIGBee:SOURce:ARB:LOAD:PMASk" + _scpiDutIndex
                    + " " + command_vsg_port_mask + "," + _scpiSingleQuote + arbFileName + _scpiSingleQuote);
                SendCommand(scpiCommand);
                CheckForError(scpiCommand.ToString());
            }
        }

        /// <summary>
        /// SetPortMaskRoutingIndex reads this path when routing is USE_EXTERNAL_ROUTING, so set it
        /// before SetRFPortRouting selects that option. Surrounding whitespace is trimmed.
        /// </summary>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        { _scpiExternalRoutingConfigFile = configurationFilePath.Trim(); }

        /// <summary>
        /// Entry point for routing. It stores the option in both fields, then immediately routes,
        /// presets and sets port masks with a 6000 ms routing timeout. Until it runs, both port
        /// masks stay at their initial value of 1.
        /// </summary>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            scpiRfPortRouting = routingOption;
            UInt32 dutPortMaskForVsa;
            UInt32 dutPortMaskForVsg; 
            _scpiRfPortRouting = routingOption;
            RouteTerminalsXml(out dutPortMaskForVsa, out dutPortMaskForVsg, true, 6000); //Preset select instruments and set preset mode to override possible factory preset(full instrument) WiFi GUI preset and routes DUT tester ports to instrument ports
        }
        #endregion
        #region  Interface IWCNTesterInterface_Common
        /// <summary>
        /// Lists each optional config pair as an item, with the key as name and the value as
        /// default value, in the enumeration order of OptionalConfigureInfoList.
        /// </summary>
        public List<IOptionalConfigInfo_ItemInfo> GetItemInfoList()
        {
            List<IOptionalConfigInfo_ItemInfo> itemInfoList = new List<IOptionalConfigInfo_ItemInfo>();
            IOptionalConfigInfo_ItemInfo itemInfo;

            itemInfo = new IOptionalConfigInfo_ItemInfo();
            foreach (KeyValuePair<string, string> keyValue in OptionalConfigureInfoList)
            {
                itemInfo.name = keyValue.Key;
                itemInfo.defaultValue = keyValue.Value;
                itemInfoList.Add(itemInfo);
            }

            return itemInfoList;
        }

        /// <summary>
        /// This class offers no item validation or editing; these three members throw
        /// NotSupportedException.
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
        #endregion
        #endregion
    }
}
