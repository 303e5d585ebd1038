// Stand-in for the WiGig (802.11ad) FTM calls of QC.QMSLPhone.Phone: a WiGig device (Sparrow
// baseband and RF) reached through a user-defined transport. It keeps its registers, mnemonics,
// OTP blocks, channel, RF sector and gain, temperatures, TX/RX state and packet counters, and
// answers the flow, UT and WMI commands ("WDelegate-N|command|parameters") from them. With RX on,
// it counts the packets the bench's generator sends (WigigBench), lost below WigigSensitivityDbm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        /// <summary>
        /// The RX statistics counters of the WiGig PHY.
        /// </summary>
        public class WigigRxReport
        {
            public uint sfdSyncCounterSc;
            public uint sdfTimeoutCounterDp;
            public uint inaSyncCounterDp;
            public uint CrcOkCounterSc;
            public uint CrcErrorCounterSc;
            public uint BerLastZeroCounterSc;
            public uint BerLastNonZeroCounterSc;

            internal WigigRxReport Copy() { return (WigigRxReport)MemberwiseClone(); }
        }

        private readonly Dictionary<uint, uint> wigigRegisters = new Dictionary<uint, uint>();
        private readonly Dictionary<string, uint> wigigMnemonics = new Dictionary<string, uint>();
        private readonly Dictionary<string, byte[]> wigigOtp = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, string> wigigSettings = new Dictionary<string, string>();
        private readonly Queue<string> wigigEvents = new Queue<string>();
        private WigigRxReport wigigRx = new WigigRxReport();
        private WigigRxReport wigigRxTotal = new WigigRxReport();
        private int wigigChannel = 2;
        private short wigigSector, wigigSectorGain;
        private uint wigigSectorMask, wigigCwMask;
        private double wigigCwFreq;
        private bool wigigRfPoweredDown, wigigTxEnabled, wigigRxEnabled, wigigLoopback;
        private string wigigChipCsv = "", wigigDriverMode = "", wigigFwGlobals = "";

        /// <summary>The device's temperatures in degrees C (a bench sets them).</summary>
        public double WigigBbTemperature { get; set; } = 45.5;
        public double WigigRfTemperature { get; set; } = 48.25;
        /// <summary>False when the RF chip does not answer the baseband.</summary>
        public bool WigigRfConnected { get; set; } = true;
        public uint[] WigigFirmwareVersion { get; set; } = { 4, 1, 2016 };
        public uint WigigBootloaderVersion { get; set; } = 7850;
        public string WigigBbName { get; set; } = "SPR-D0";
        public string WigigRfName { get; set; } = "SPR-R";
        public string WigigBoardFile { get; set; } = "Sparrow_M2 rev 0x1A";
        public string WigigFlowsVersion { get; set; } = "1.4.12";
        public uint WigigPacketsSent { get; private set; }
        /// <summary>
        /// The bench, asked as the RX counters are read: the packets its generator has sent to the antenna
        /// since it was last asked, and their level there (dBm); null for none.
        /// </summary>
        public Func<Tuple<uint, double>> WigigBench;
        /// <summary>The lowest level at which every packet is received (dBm; picked).</summary>
        public double WigigSensitivityDbm = -68;

        public uint LoadUserDefinedTransportLibraryAndConnectDUT(string resourceId, string transportDll)
        {
            if (string.IsNullOrEmpty(transportDll))
                throw new QC.QMSL.QMSLException("No user-defined transport library given");
            // "COMn" is a serial port; an address:port resource reaches the device over the network.
            int port;
            connectedPort = (resourceId ?? "").StartsWith("COM") && int.TryParse(resourceId.Substring(3).Split(':')[0], out port) ? port : 0;
            return (uint)connectedPort + 1;
        }

        public string FTM_WIGIG_GetDeviceInterfaceName()
        {
            CheckConnected();
            return "WDelegate-0";
        }

        public void FTM_WIGIG_SetDriverMode(string mode) { CheckConnected(); wigigDriverMode = mode; }

        public void FTM_WIGIG_LoadRegCsvFiles(string chipType) { CheckConnected(); wigigChipCsv = chipType; }

        public void FTM_WIGIG_loadFwGlobalsFile(string file) { CheckConnected(); wigigFwGlobals = file; }

        public uint FTM_WIGIG_Read(uint address)
        {
            CheckConnected();
            uint value;
            wigigRegisters.TryGetValue(address, out value);
            return value;
        }

        public void FTM_WIGIG_Write(uint address, uint value) { CheckConnected(); wigigRegisters[address] = value; }

        public uint FTM_WIGIG_MnemonicRead(string interfaceName, string mnemonic)
        {
            CheckConnected();
            uint value;
            wigigMnemonics.TryGetValue(mnemonic, out value);
            return value;
        }

        public void FTM_WIGIG_MnemonicWrite(string interfaceName, string mnemonic, uint value)
        {
            CheckConnected();
            wigigMnemonics[mnemonic] = value;
        }

        public void FTM_WIGIG_SetChannel(int channel) { CheckConnected(); wigigChannel = channel; }

        public uint FTM_WIGIG_GetChannel() { CheckConnected(); return (uint)wigigChannel; }

        public void FTM_WIGIG_GetTempurature(out double bbTemperature, out double rfTemperature)
        {
            CheckConnected();
            bbTemperature = WigigBbTemperature;
            rfTemperature = WigigRfConnected ? WigigRfTemperature : 0;
        }

        public bool FTM_WIGIG_GetRfStatus(ref string rfName, ref string bbName)
        {
            CheckConnected();
            bbName = WigigBbName;
            rfName = WigigRfConnected ? WigigRfName : "";
            return WigigRfConnected;
        }

        public void FTM_WIGIG_GetFirmwareVersion(ref uint major, ref uint minor, ref uint svn)
        {
            CheckConnected();
            major = WigigFirmwareVersion[0];
            minor = WigigFirmwareVersion[1];
            svn = WigigFirmwareVersion[2];
        }

        public void FTM_WIGIG_GetRfSectorGain(ref short sector, ref short sectorGain, ref uint configMask)
        {
            CheckConnected();
            sector = wigigSector;
            sectorGain = wigigSectorGain;
            configMask = wigigSectorMask;
        }

        public void FTM_WIGIG_GetTxCwToneInfo(ref uint configMask, ref double frequency)
        {
            CheckConnected();
            configMask = wigigCwMask;
            frequency = wigigCwFreq;
        }

        /// <summary>
        /// Sends packets; with the IF loopback on and RX enabled they come back into the RX
        /// counters (MCS above WigigMaxMcs fail their CRC).
        /// </summary>
        public void FTM_WIGIG_TransmitPackets(int count, double silenceUs, int mcs, int length)
        {
            CheckConnected();
            if (count < 0 || length <= 0)
                throw new QC.QMSL.QMSLException("Invalid packet count or length");
            WigigPacketsSent += (uint)count;
            if (wigigLoopback)
                WigigReceive((uint)count, mcs > WigigMaxMcs ? 0 : (uint)count);
        }

        /// <summary>Counts packets heard, of which good ones pass their CRC, while RX is on.</summary>
        private void WigigReceive(uint heard, uint good)
        {
            if (!wigigRxEnabled || wigigRfPoweredDown)
                return;
            foreach (WigigRxReport report in new[] { wigigRx, wigigRxTotal })
            {
                report.inaSyncCounterDp += heard;
                report.sfdSyncCounterSc += heard;
                report.CrcOkCounterSc += good; report.BerLastZeroCounterSc += good;
                report.CrcErrorCounterSc += heard - good; report.BerLastNonZeroCounterSc += heard - good;
            }
        }

        /// <summary>The bench's packets: a tenth more are lost for each dB below the sensitivity, none heard 10 dB below.</summary>
        private void WigigHearBench()
        {
            Tuple<uint, double> sent = WigigBench == null ? null : WigigBench();
            double margin = sent == null ? -99 : sent.Item2 - WigigSensitivityDbm;
            if (margin >= -10)
                WigigReceive(sent.Item1, margin >= 0 ? sent.Item1 : (uint)Math.Round(sent.Item1 * (1 + margin / 10)));
        }

        private static string WigigCounters(WigigRxReport r)
        {
            return string.Join(",", r.inaSyncCounterDp, r.sfdSyncCounterSc, r.sdfTimeoutCounterDp, r.CrcOkCounterSc,
                r.CrcErrorCounterSc, r.BerLastZeroCounterSc, r.BerLastNonZeroCounterSc);
        }

        public WigigRxReport FTM_WIGIG_GetRxStatistics()
        {
            CheckConnected();
            WigigHearBench();
            return wigigRx.Copy();
        }

        public void FTM_WIGIG_ClearRxStatistics() { CheckConnected(); wigigRx = new WigigRxReport(); }

        public string FTM_WIGIG_GetEvent(string interfaceName)
        {
            CheckConnected();
            return wigigEvents.Count > 0 ? wigigEvents.Dequeue() : interfaceName + "|NoEvent";
        }

        public string FTM_WIGIG_FlowCommand(string command)
        {
            string[] parts = SplitWigigCommand(command);
            return parts[0] + "|" + parts[1] + "|" + RunWigigFlow(parts[1], WigigArgs(parts[2]));
        }

        /// <summary>"WDelegate-N|type|command|parameters": the device's own (UT) commands.</summary>
        public string FTM_WIGIG_UtCommand(string command)
        {
            string[] parts = SplitWigigCommand(command);
            string[] rest = parts[2].Split(new[] { '|' }, 2);
            return parts[0] + "|" + parts[1] + "|" + rest[0] + "|" + RunWigigUt(rest[0], WigigArgs(rest.Length > 1 ? rest[1] : ""));
        }

        /// <summary>WMI commands answer through the event queue.</summary>
        public string FTM_WIGIG_WmiCommand(string command)
        {
            string[] parts = SplitWigigCommand(command);
            string reply = RunWigigUt(parts[1], WigigArgs(parts[2]));
            wigigEvents.Enqueue(parts[0] + "|" + parts[1] + "|" + reply);
            return parts[0] + "|" + parts[1] + "|queued";
        }

        private string[] SplitWigigCommand(string command)
        {
            CheckConnected();
            string[] parts = (command ?? "").Split(new[] { '|' }, 3);
            if (parts.Length < 2 || !parts[0].StartsWith("WDelegate-"))
                throw new QC.QMSL.QMSLException("Malformed WiGig command: " + command);
            return new[] { parts[0], parts[1], parts.Length > 2 ? parts[2] : "" };
        }

        private static string[] WigigArgs(string text)
        {
            return text.Length == 0 ? new string[0] : text.Split(',').Select(a => a.Trim()).ToArray();
        }

        private static int WigigNumber(string text)
        {
            text = text.Trim();
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? Convert.ToInt32(text.Substring(2), 16) : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private string RunWigigUt(string name, string[] args)
        {
            string reply;
            if (RunWigigBasebandUt(name, args, out reply))
                return reply;
            switch (name)
            {
                case "MAC_ADDR_REQ": return WigigMacAddress();
                case "hwf_bb_xpm_program_block": return ProgramOtp("BB", args, 0);
                case "hwf_bb_xpm_read_block": return ReadOtp("BB", args, 0);
                case "hwf_rf_xpm_program_block": return ProgramOtp("RF" + args[0], args, 1);
                case "hwf_rf_xpm_read_block": return ReadOtp("RF" + args[0], args, 1);
                case "hwd_phy_rgf_tx_en": wigigTxEnabled = args.FirstOrDefault() == "1"; break;
                case "hwd_phy_rgf_rx_en": wigigRxEnabled = args.FirstOrDefault() == "1"; break;
                case "hwd_abif_caf_lpbk_mode": wigigLoopback = args.FirstOrDefault() == "1"; break;
                case "hwd_rfc_powerdown":
                    wigigRfPoweredDown = args.FirstOrDefault() == "1";
                    if (wigigRfPoweredDown) wigigSectorMask = 0;   // as RF_SetSectorGain's "pwdn": no sector on
                    break;
                case "hwd_rfc_tx_sectgain_on":
                case "hwd_rfc_rx_sectgain_on":
                    wigigSector = short.Parse(args[0]);
                    wigigSectorGain = short.Parse(args[1]);
                    wigigSectorMask = name.Contains("_tx_") ? 2u : 1u;
                    wigigRfPoweredDown = false;
                    break;
            }
            wigigSettings["ut:" + name] = string.Join(",", args);
            return "0x1";
        }

        private string RunWigigFlow(string name, string[] args)
        {
            string reply;
            if (RunWigigBasebandFlow(name, args, out reply))
                return reply;
            switch (name)
            {
                case "Preset":
                case "preset":
                    wigigChannel = WigigNumber(args[0]);
                    ResetWigigState();
                    return "0x1";
                case "BB_SetChannel":
                    wigigChannel = WigigNumber(args[0]);
                    return "0x1";
                case "BB_StatusReset":
                case "InterfaceReset":
                    ResetWigigState();
                    return "0x1";
                case "get_version":
                    return WigigFlowsVersion;
                case "BB_Status":
                case "Get_StatusBarRefresh":
                    return string.Join(",", "0x1", string.Join(".", WigigFirmwareVersion), WigigBootloaderVersion,
                        WigigRfConnected ? "RF_OK" : "RF_NOT_CONNECTED", WigigBbName, WigigRfConnected ? WigigRfName : "NA",
                        "Production", WigigBoardFile, "0", "2", "1");
                case "Get_DUT_Interfaces":
                    return "0x1,WDelegate-0";
                case "Measure_Temperature":
                    return string.Join(",", "0x1", WigigBbTemperature.ToString(CultureInfo.InvariantCulture),
                        (WigigRfConnected ? WigigRfTemperature : 0).ToString(CultureInfo.InvariantCulture),
                        ((int)Math.Round(WigigBbTemperature * 4 + 512)).ToString());
                case "Get_Initial_Temperatures":
                    int rf = (int)Math.Round(WigigRfTemperature);
                    return "0x1," + rf + "," + string.Join(",", Enumerable.Repeat(WigigRfConnected ? rf : -999, 8));
                case "BB_RFConnectivity":
                    return WigigRfConnected
                        ? "0x1,RF_OK," + WigigRfTemperature.ToString(CultureInfo.InvariantCulture)
                        : "0x1,RF_NOT_CONNECTED,0";
                case "BB_ReadOTP": return ReadOtp("BB", args, 0);
                case "BB_WriteOTP": return ProgramOtp("BB", args, 0);
                case "RF_ReadOTP": return ReadOtp("RF" + args[0], args, 1);
                case "RF_WriteOTP": return ProgramOtp("RF" + args[0], args, 1);
                case "RF_SetSectorGain":
                    wigigRfPoweredDown = args[1] == "pwdn";
                    wigigSectorMask = args[1].ToUpper() == "TX" ? 2u : args[1].ToUpper() == "RX" ? 1u : 0u;
                    wigigSector = short.Parse(args[2]);
                    wigigSectorGain = short.Parse(args[3]);
                    WigigRfSet(args[1]);
                    return "0x1";
                case "BB_SetWorkMode":
                    // Tx, Rx, LPBK (IF loopback: Tx into Rx), STBY or IDLE.
                    string mode = args[0].ToUpper();
                    wigigTxEnabled = mode == "TX" || mode == "LPBK";
                    wigigRxEnabled = mode == "RX" || mode == "LPBK";
                    wigigLoopback = mode == "LPBK";
                    return "0x1";
                case "BB_SendPacket":
                    FTM_WIGIG_TransmitPackets(WigigNumber(args[0]), double.Parse(args[1], CultureInfo.InvariantCulture), WigigNumber(args[3]), WigigNumber(args[2]));
                    return "0x1";
                case "BB_GetRxStatistics":
                    // The counters since the last clear, then the cumulative ones.
                    WigigHearBench();
                    return "0x1," + WigigCounters(wigigRx) + "," + WigigCounters(wigigRxTotal);
                case "BB_ClearRxStatistics":
                    wigigRx = new WigigRxReport();
                    return "0x1";
                case "BB_SendTone":
                    wigigCwMask = args[0] == "0" ? 0u : 1u;
                    wigigCwFreq = double.Parse(args[1], CultureInfo.InvariantCulture) * 1e6;
                    return "0x1";
            }
            // Any other flow sets (or, named Get…, reads) the device settings of that name.
            if (name.Contains("Get"))
            {
                string key = name.Replace("Get", "Set");
                return wigigSettings.ContainsKey(key) ? "0x1," + wigigSettings[key] : "No Such Flow";
            }
            wigigSettings[name] = string.Join(",", args);
            return "0x1";
        }

        private void ResetWigigState()
        {
            wigigTxEnabled = wigigRxEnabled = wigigLoopback = false;
            wigigCwMask = 0;
            wigigSectorMask = 0;
        }

        private byte[] OtpBlock(string block)
        {
            byte[] otp;
            if (!wigigOtp.TryGetValue(block, out otp))
                wigigOtp[block] = otp = new byte[2048];
            return otp;
        }

        /// <summary>
        /// address, length, then the data: one decimal number (little endian), one hex string of all the bytes in order, or one value a byte.
        /// OTP bits can only be set, never cleared.
        /// </summary>
        private string ProgramOtp(string block, string[] args, int first)
        {
            int address = WigigNumber(args[first]), length = WigigNumber(args[first + 1]);
            string[] data = args.Skip(first + 2).ToArray();
            byte[] bytes = new byte[length];
            if (data.Length == 1 && !data[0].StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                long number = long.Parse(data[0], CultureInfo.InvariantCulture);
                for (int i = 0; i < length; i++, number >>= 8) bytes[i] = (byte)(number & 0xFF);
            }
            else
            {
                if (data.Length == 1 && data[0].Length == 2 + 2 * length)   // one hex string (a MAC): its bytes in order
                    data = Enumerable.Range(0, length).Select(i => "0x" + data[0].Substring(2 + 2 * i, 2)).ToArray();
                if (data.Length != length)
                    return "Fail: " + data.Length + " bytes given for a block of " + length;
                for (int i = 0; i < length; i++) bytes[i] = (byte)WigigNumber(data[i]);
            }
            byte[] otp = OtpBlock(block);
            for (int i = 0; i < length; i++) otp[address + i] |= bytes[i];
            return "0x1";
        }

        private string ReadOtp(string block, string[] args, int first)
        {
            int address = WigigNumber(args[first]), length = WigigNumber(args[first + 1]);
            byte[] otp = OtpBlock(block);
            return "0x1," + string.Join("-", Enumerable.Range(address, length).Select(i => "0x" + Convert.ToString(otp[i], 16)));
        }

        private const int WigigMacOtpAddress = 0x304;

        /// <summary>WMI MAC_ADDR_REQ: the MAC the baseband OTP holds at 0x304, as "a-b-c-d-e-f", each byte in hex.</summary>
        private string WigigMacAddress()
        {
            byte[] otp = OtpBlock("BB");
            return string.Join("-", Enumerable.Range(WigigMacOtpAddress, 6).Select(i => otp[i].ToString("x2")));
        }
    }
}
