// Stand-in for the FTM Bluetooth calls of QC.QMSLPhone.Phone (the managed QMSL wrapper), as the BT test
// suite's phone DUT (062, BTDUT_FFA) calls them. The emulated BT controller keeps what the commands set
// (test mode, chip, interface, baud rate, address, memory and SSBI registers, NVM tags, persistent options,
// power-level corrections, RF chains, the running TX or RX test) and answers from it; what it receives
// comes from the signal the bench puts at its antenna (BtSignalMHz, BtSignalDbm): packets are counted from
// the time the RX test starts, and lost below the receiver's sensitivity.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        // The suite casts its own enums to these by value; only the members named here are used by name.
        public enum BlueTooth_TransmittPatternPayload { ALL_ZEROES, ALL_ONES, ALTERNATING_BIT, ALTERNATING_NIBBLE, PSEUDO_RANDOM }
        public enum BlueTooth_PacketType { BT_NULL = 0x00, BT_DH1 = 0x04, BT_DH5 = 0x0F, BT_2_DH5 = 0x2E, BT_3_DH5 = 0x2F }
        public enum BlueTooth_ProdTxRxEnhancedPatternPayload { ALL_ZEROES, ALL_ONES }
        public enum BlueTooth_TransmitType { BT_1_CARRIER = 0x04 }
        public enum BlueTooth_PacketTypeAR3002PER { DH1, DH3, DH5 }
        public enum BT_LE_TransmittPatternPayload { PN_9 }
        public enum BLE_TransmitType { LE_1M_PHY = 0, LE_2M_PHY = 8 }
        public enum BLE_TransmitType_QCA402x { CW = 4 }
        public enum BTTransmitType { BURST_PACKETS, CONTINUOUS_MODE }

        public struct BTRxStatsChannel
        {
            public uint packetReceived, packetAccessError, hecError, crcError, totalPacketBitErrors, firstHalfBitErrors, lastHalfBitErrors;
            public int rssiReading;
        }

        public struct BTListModeStat
        {
            public uint totalReceivePackets, totalAccessOKPackets, totalHECOKPackets, totalTypeOKPackets, totalCrcOKPackets, totalPayloadOKPackets, totalBitError;
        }

        public struct LEListModeStat
        {
            public uint totalReceivePackets, totalAccessOKPackets, totalHECOKPackets, totalTypeOKPackets, totalCrcOKPackets, totalPayloadOKPackets;
        }

        public struct BTRXPERStatsAR3002
        {
            public uint packetCRCErrors, packetReceived;
        }

        /// <summary>The carrier at the BT antenna (MHz, dBm); 0 MHz for none.</summary>
        public int BtSignalMHz = 0;
        public double BtSignalDbm = -130;
        /// <summary>The lowest level at which every packet is received (dBm).</summary>
        public double BtSensitivityDbm = -90;
        /// <summary>Packets a second the bench sends.</summary>
        public double BtPacketsPerSecond = 800;

        public bool BtEnabled { get; private set; }
        public int BtChipId { get; private set; }
        public byte BtInterface { get; private set; }
        public byte BtBaudRate { get; private set; }
        public int BtXtalTrim { get; private set; }
        public byte[] BtAddress { get; private set; }
        public string BtNvmFile { get; private set; }
        public string BtPatchFile { get; private set; }
        public byte BtTxChain { get; private set; }
        public byte BtRxChain { get; private set; }
        /// <summary>What the controller is doing: "" when idle, else the test that runs ("TX", "RX", "LE TX", …).</summary>
        public string BtTest { get; private set; } = "";
        /// <summary>The carrier (MHz) and power (dBm or level) of the running test.</summary>
        public int BtTestMHz { get; private set; }
        public int BtTxPower { get; private set; }
        public int BtPacketType { get; private set; }

        private readonly Dictionary<int, byte> btMemory = new Dictionary<int, byte>();
        private readonly Dictionary<int, int> btSsbi = new Dictionary<int, int>();
        private readonly Dictionary<byte, byte[]> btNvmTags = new Dictionary<byte, byte[]>();
        private readonly Dictionary<byte, byte[]> btPersist = new Dictionary<byte, byte[]>();
        private readonly Dictionary<int, float> btPowerCorrection = new Dictionary<int, float>();   // technology << 8 | power level
        private readonly Dictionary<byte, float> btMaxPower = new Dictionary<byte, float>();
        private readonly Stopwatch btRxTime = new Stopwatch();
        private ushort btRxPacketLimit;

        private void CheckBt()
        {
            CheckConnected();
            if (!BtEnabled) throw new PhoneException("FTM_BT: Bluetooth is not enabled");
        }

        private void StartBtTest(string test, int mhz, int power, int packetType)
        {
            CheckBt();
            if (mhz < 2402 || mhz > 2480) throw new PhoneException("FTM_BT: " + mhz + " MHz is outside 2402..2480");
            BtTest = test;
            BtTestMHz = mhz;
            BtTxPower = power;
            BtPacketType = packetType;
            btRxTime.Restart();
        }

        /// <summary>Packets heard and lost since the RX test started: a tenth more are lost for each dB below the sensitivity.</summary>
        private void BtRxCounts(out uint received, out uint lost)
        {
            received = lost = 0;
            if (!BtTest.Contains("RX") || BtSignalMHz != BtTestMHz) return;
            double margin = BtSignalDbm - BtSensitivityDbm;
            if (margin < -10) return;
            double count = btRxTime.Elapsed.TotalSeconds * BtPacketsPerSecond;
            if (btRxPacketLimit > 0) count = Math.Min(count, btRxPacketLimit);
            received = (uint)count;
            lost = margin >= 0 ? 0 : (uint)(received * -margin / 10);
        }

        private int BtRssi(int mhz)
        {
            return BtSignalMHz == mhz ? (int)Math.Round(BtSignalDbm) : -127;
        }

        public void FTM_BT_Enable_Bluetooth() { CheckConnected(); BtEnabled = true; BtTest = ""; }
        public void FTM_BT_SET_CHIP_ID(int chipId) { CheckConnected(); BtChipId = chipId; }
        public void FTM_BT_SELECT_INTERFACE(byte interfaceID) { CheckConnected(); BtInterface = interfaceID; }
        public bool FTM_BT_SET_BAUDRATE(byte baudRateID) { CheckBt(); BtBaudRate = baudRateID; return true; }
        public void FTM_BT_ConfigXtalFTrim(byte capValue) { CheckBt(); BtXtalTrim = capValue; }
        public void FTM_BT_PIN_CONNECTIVITY_Test(byte interfaceID) { CheckBt(); if (interfaceID > 4) throw new PhoneException("FTM_BT_PIN_CONNECTIVITY_Test: no interface " + interfaceID); }
        public bool FTM_BT_HCI_VS_SET_RF_CHAIN(byte txChainID, byte rxChainID) { CheckBt(); BtTxChain = txChainID; BtRxChain = rxChainID; return true; }
        public bool FTM_BT_VOICE_LOOPBACK(byte loopBackMode, ushort voiceSetting) { CheckBt(); BtTest = loopBackMode == 0 ? "" : "LOOPBACK"; return true; }

        public void FTM_BT_NVM_DOWNLOAD(string fileName) { CheckBt(); BtNvmFile = File.ReadAllText(fileName); }
        public void FTM_BT_PATCH_DOWNLOAD(string fileName) { CheckBt(); BtPatchFile = File.ReadAllText(fileName); }

        private void BtPoke(int address, int count, int data)
        {
            CheckBt();
            for (int i = 0; i < count; i++) btMemory[address + i] = (byte)(data >> (8 * i));
        }

        private int BtPeek(int address, int count)
        {
            CheckBt();
            int value = 0;
            for (int i = 0; i < count; i++) { byte b; btMemory.TryGetValue(address + i, out b); value |= b << (8 * i); }
            return value;
        }

        public void FTM_BT_POKE_32_TEST(int address, int count, int data) { BtPoke(address, Math.Min(count, 4), data); }
        public void FTM_BT_POKE_16_TEST(int address, int count, int data) { BtPoke(address, Math.Min(count, 2), data); }
        public void FTM_BT_POKE_8_TEST(int address, int count, int data) { BtPoke(address, Math.Min(count, 1), data); }
        public int FTM_BT_PEEK_32_TEST(int address, int count) { return BtPeek(address, 4); }
        public int FTM_BT_PEEK_16_TEST(int address, int count) { return BtPeek(address, 2); }
        public int FTM_BT_PEEK_8_TEST(int address, int count) { return BtPeek(address, 1); }
        public void FTM_BT_POKE_SSBI(int address, int data) { CheckBt(); btSsbi[address] = data & 0xFF; }
        public int FTM_BT_PEEK_SSBI(int address) { CheckBt(); int v; btSsbi.TryGetValue(address, out v); return v; }

        public bool FTM_BT_HCI_VS_NVM_Access_Set(byte tag, byte length, byte[] values) { CheckBt(); btNvmTags[tag] = values.Take(length).ToArray(); return true; }
        public bool FTM_BT_HCI_VS_NVM_Access_Get(byte tag, out byte length, byte[] values)
        {
            CheckBt();
            byte[] stored;
            length = 0;
            if (!btNvmTags.TryGetValue(tag, out stored)) return false;
            length = (byte)stored.Length;
            Array.Copy(stored, values, Math.Min(stored.Length, values.Length));
            return true;
        }

        public void FTM_BT_SET_PERSIST_ACCESS_OPT(byte cfgType, byte[] address) { CheckBt(); btPersist[cfgType] = (byte[])address.Clone(); }
        public byte[] FTM_BT_GET_PERSIST_ACCESS_OPT(byte cfgType) { CheckBt(); byte[] v; return btPersist.TryGetValue(cfgType, out v) ? (byte[])v.Clone() : new byte[0]; }

        public bool FTM_BT_HCI_VS_SET_TECH_PL_MAPPING_CORRECTION(byte flags, byte[] technology, byte[] powerLevel, float[] offset)
        {
            CheckBt();
            for (int i = 0; i < technology.Length; i++) btPowerCorrection[technology[i] << 8 | powerLevel[i]] = offset[i];
            return true;
        }

        public bool FTM_BT_HCI_VS_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(byte flags, byte[] rfChain, byte[] technology, byte[] powerLevel, float[] offset)
        {
            return FTM_BT_HCI_VS_SET_TECH_PL_MAPPING_CORRECTION(flags, technology, powerLevel, offset);
        }

        /// <summary>Gives the corrections as (technology, power level, offset in tenths of a dB) triples in OffsetArray.</summary>
        public bool FTM_BT_HCI_VS_GET_TECH_PL_MAPPING_CORRECTION(out byte numBanks, out byte numTech, out byte numPL, byte[] offsetArray)
        {
            CheckBt();
            numBanks = 1;
            numTech = (byte)btPowerCorrection.Keys.Select(k => k >> 8).Distinct().Count();
            numPL = (byte)btPowerCorrection.Keys.Select(k => k & 0xFF).Distinct().Count();
            int i = 0;
            foreach (KeyValuePair<int, float> c in btPowerCorrection.OrderBy(c => c.Key))
            {
                if (i + 3 > offsetArray.Length) break;
                offsetArray[i++] = (byte)(c.Key >> 8);
                offsetArray[i++] = (byte)c.Key;
                offsetArray[i++] = (byte)(sbyte)Math.Round(c.Value * 10);
            }
            return true;
        }

        public bool FTM_BT_HCI_VS_SET_TECH_BASED_MAX_RADIATED_POWER(byte numPairs, byte[] technology, float[] power)
        {
            CheckBt();
            for (int i = 0; i < numPairs; i++) btMaxPower[technology[i]] = power[i];
            return true;
        }

        // TX tests: the controller transmits on the carrier until the test stops.
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TX(byte channel, BlueTooth_TransmittPatternPayload pattern, BlueTooth_PacketType packetType, bool whitening, byte powerLevel, bool receiveRetransmit, byte[] address, bool hopping, ushort packetLength, byte ltAddress)
        {
            BtAddress = address;
            StartBtTest("TX", 2402 + channel, powerLevel, (int)packetType);
        }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte channel, byte powerLevel) { StartBtTest("TX CW", 2402 + channel, powerLevel, 0); }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte power, BlueTooth_TransmitType transmitType, byte patternLength, uint bitPattern) { StartBtTest("TX CW", 2402 + channel, power, (int)transmitType); }
        public void FTM_BT_LE_HCI_Transmitter_Test(int frequencyMHz, byte payloadLength, BT_LE_TransmittPatternPayload pattern) { StartBtTest("LE TX", frequencyMHz, 0, 0x40); }
        public void FTM_BT_LE_HCI_Enhanced_Transmitter_Test(int frequencyMHz, byte payloadLength, BT_LE_TransmittPatternPayload pattern, byte phy) { StartBtTest("LE TX", frequencyMHz, 0, 0x3F + phy); }
        public bool FTM_BT_LE_HCI_Transmitter_Test_V3(int frequencyMHz, byte payloadLength, byte payloadType, byte phy, byte cteLength, byte cteType, byte switchingPatternLength) { StartBtTest("LE TX", frequencyMHz, 0, 0x3F + phy); return true; }
        public void FTM_BT_LE_PROD_TEST_TXCONT(byte channel, byte power, BLE_TransmitType transmitType, byte patternLength, uint bitPattern) { StartBtTest("LE TX CW", 2402 + 2 * channel, power, (int)transmitType); }
        public void FTM_BT_LE_PROD_TEST_TXCONT_QCA402x(byte channel, byte power, BLE_TransmitType_QCA402x transmitType, byte patternLength, uint bitPattern) { StartBtTest("LE TX CW", 2402 + 2 * channel, power, (int)transmitType); }
        public bool FTM_BT_HCI_VS_Prod_Test_LE_Tx_Burst(byte hopChannels, ushort payloadLength, byte payloadType, byte packetType, byte power) { StartBtTest("LE TX", 2402, power, packetType); return true; }
        public bool FTM_BT_HCI_VS_PROD_TEST_TX_Enhanced(byte channel, BlueTooth_PacketType packetType, ushort packetLength, BlueTooth_ProdTxRxEnhancedPatternPayload pattern, uint payloadPattern, BTTransmitType transmitType, byte ltAddress, byte hopping, byte[] address, uint maxPackets, byte offSlots, byte powerLevel)
        {
            BtAddress = address;
            StartBtTest("TX", 2402 + channel, powerLevel, (int)packetType);
            return true;
        }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_TX(byte txMode, byte channel, byte[] address, byte ltAddress, byte powerLevel, ushort numberOfPackets, bool hopping)
        {
            BtAddress = address;
            StartBtTest("LIST TX", 2402 + channel, powerLevel, txMode);
        }
        public void FTM_BT_QHS_PROD_TEST(byte mode, byte channel, ushort payloadLength, byte pattern, byte phy, byte powerIndex, ushort maxPackets)
        {
            StartBtTest(mode == 3 ? "QHS RX" : "QHS TX", 2402 + channel, powerIndex, 0x50 + phy);
            btRxPacketLimit = maxPackets;
        }

        // RX tests: the controller counts what it hears from the bench.
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_ONLY(byte channel, BlueTooth_TransmittPatternPayload pattern, BlueTooth_PacketType packetType, bool whitening, byte powerLevel, bool receiveRetransmit, byte[] address, bool hopping, ushort packetLength, byte ltAddress)
        {
            BtAddress = address;
            StartBtTest("RX", 2402 + channel, 0, (int)packetType);
        }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG(ushort numberOfPackets) { CheckBt(); btRxPacketLimit = numberOfPackets; }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_RX_CONTINUOUS(byte techType, byte channel, byte swGain) { StartBtTest("RX CONT", 2402 + channel, 0, techType); }
        public void FTM_BT_LE_HCI_Receiver_Test(int frequencyMHz) { StartBtTest("LE RX", frequencyMHz, 0, 0x40); }
        public void FTM_BT_LE_HCI_Enhanced_Receiver_Test(int frequencyMHz, byte phy) { StartBtTest("LE RX", frequencyMHz, 0, 0x3F + phy); }
        public void FTM_BT_LE_HCI_Enhanced_Receiver_Test_ModulationIndex(int frequencyMHz, byte phy, byte modulationIndex) { StartBtTest("LE RX", frequencyMHz, 0, 0x3F + phy); }
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX(byte channel, byte[] address, byte ltAddress, ushort packetsForEachMode)
        {
            BtAddress = address;
            StartBtTest("LIST RX", 2402 + channel, 0, 0);
            btRxPacketLimit = packetsForEachMode;
        }
        public void FTM_BT_CSR8811_Rx_BER_ON(ushort frequencyMHz, ushort numberOfPackets) { StartBtTest("RX BER", frequencyMHz, 0, 0); btRxPacketLimit = numberOfPackets; }

        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STOP() { CheckBt(); BtTest = ""; btRxTime.Stop(); btRxPacketLimit = 0; }

        public void FTM_BT_LE_HCI_Test_End(ref ushort numberOfPackets)
        {
            uint received, lost;
            BtRxCounts(out received, out lost);
            numberOfPackets = BtTest.StartsWith("LE RX") ? (ushort)Math.Min(received - lost, ushort.MaxValue) : (ushort)0;
            FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STOP();
        }

        /// <summary>The statistics of the RX test in five entries (one per report; the first holds them all).</summary>
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STATS(ref BTRxStatsChannel s0, ref BTRxStatsChannel s1, ref BTRxStatsChannel s2, ref BTRxStatsChannel s3, ref BTRxStatsChannel s4)
        {
            CheckBt();
            uint received, lost;
            BtRxCounts(out received, out lost);
            s0 = new BTRxStatsChannel { packetReceived = received, crcError = lost, totalPacketBitErrors = lost * 8, firstHalfBitErrors = lost * 4, lastHalfBitErrors = lost * 4, rssiReading = BtRssi(BtTestMHz) };
            s1 = s2 = s3 = s4 = new BTRxStatsChannel { rssiReading = s0.rssiReading };
        }

        public void FTM_BT_PROD_TEST_HCI_GET_PER_AR3002(ref BTRXPERStatsAR3002 stats, BlueTooth_PacketTypeAR3002PER packetType)
        {
            CheckBt();
            uint received, lost;
            BtRxCounts(out received, out lost);
            stats.packetReceived = received;
            stats.packetCRCErrors = lost;
        }

        /// <summary>List mode: the packets of each of the four BR/EDR rates and of LE, a fifth each.</summary>
        public void FTM_BT_PROD_TEST_SUBCOMMAND_TEST_SEQ_RX_STATUS(ref BTListModeStat s1, ref BTListModeStat s2, ref BTListModeStat s3, ref BTListModeStat s4, ref LEListModeStat s5)
        {
            CheckBt();
            uint received, lost;
            BtRxCounts(out received, out lost);
            uint each = received / 5, ok = (received - lost) / 5;
            BTListModeStat br = new BTListModeStat { totalReceivePackets = each, totalAccessOKPackets = each, totalHECOKPackets = each, totalTypeOKPackets = each, totalCrcOKPackets = ok, totalPayloadOKPackets = ok, totalBitError = (each - ok) * 8 };
            s1 = s2 = s3 = s4 = br;
            s5 = new LEListModeStat { totalReceivePackets = each, totalAccessOKPackets = each, totalHECOKPackets = each, totalTypeOKPackets = each, totalCrcOKPackets = ok, totalPayloadOKPackets = ok };
        }

        public void FTM_BT_GET_RSSI(byte channel, byte numberOfAverages, ref short rssi) { CheckBt(); rssi = (short)BtRssi(2402 + channel); }

        // The CSR8811 controller's own test commands.
        private ushort csrPayloadLength = 27;
        public void FTM_BT_CSR8811_WarmReset() { CheckConnected(); BtEnabled = true; BtTest = ""; btRxTime.Reset(); }
        public void FTM_BT_CSR8811_Pause() { FTM_BT_PROD_TEST_SUBCOMMAND_TEST_STOP(); }
        public void FTM_BT_CSR8811_SetTxPower(byte powerLevel) { CheckBt(); BtTxPower = powerLevel; }
        public void FTM_BT_CSR8811_SetBLETxPower(short powerLevel) { CheckBt(); BtTxPower = powerLevel; }
        public void FTM_BT_CSR8811_SetPacketType(ushort packetType, ushort payloadLength) { CheckBt(); BtPacketType = packetType; csrPayloadLength = payloadLength; }
        public void FTM_BT_CSR8811_Tx_Data_ON(ushort frequencyMHz, byte payloadType, byte packetType) { StartBtTest("TX", frequencyMHz, BtTxPower, packetType); }
        public void FTM_BT_CSR8811_ConfigXtalFTrim(ushort trim) { CheckBt(); BtXtalTrim = trim; }
        public void FTM_BT_CSR8811_SET_BD_ADDR(byte uap, byte[] lap) { CheckBt(); BtAddress = lap.Concat(new[] { uap }).ToArray(); }
        public void FTM_BT_CSR8811_Get_Rx_Stats(ref ulong bitsInError, ref ulong totalBitsReceived)
        {
            CheckBt();
            uint received, lost;
            BtRxCounts(out received, out lost);
            totalBitsReceived = (ulong)received * csrPayloadLength * 8;
            bitsInError = (ulong)lost * 8;
        }
    }
}
