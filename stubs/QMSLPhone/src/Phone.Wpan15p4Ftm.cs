// Stand-in for the FTM 15.4 (WPAN) test calls of QC.QMSLPhone.Phone, the managed QMSL wrapper, as the
// WPAN 15.4 test suite (072) calls them over DIAG. The emulated radio keeps what the commands set (test
// mode on, TX or RX test, channel, power, packet type, the NVM file downloaded, the interface) and counts
// the packets it receives from the signal the bench puts at its antenna (Wpan15p4SignalChannel,
// Wpan15p4SignalDbm), from the time the RX test starts.
using System;
using System.Diagnostics;
using System.IO;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        public enum WPAN_15p4_FlagOptions { WPAN_15p4_FLAG_NONE = 0, WPAN_15p4_FLAG_DISCARD_RSP = 1 }
        public enum WPAN_15p4_TxRxMode { CONT_CARRIER_ONLY, CONT_MOD_DATA, BURST_MOD_DATA }
        public enum WPAN_15p4_PacketType
        {
            WPAN_15p4_QPSK_PN9, WPAN_15p4_QPSK_PN16, WPAN_15p4_QPSK_ALL_1, WPAN_15p4_QPSK_ALL_0,
            WPAN_15p4_QPSK_ALT_01, WPAN_15p4_QPSK_ALT_10, WPAN_15p4_QPSK_USER, CW = 99
        }

        /// <summary>The channel (11..26) and level (dBm) of the 15.4 signal at the antenna; channel 0 for none.</summary>
        public int Wpan15p4SignalChannel = 0;
        public double Wpan15p4SignalDbm = -130;
        /// <summary>The lowest level at which every packet is received (dBm).</summary>
        public double Wpan15p4SensitivityDbm = -100;
        /// <summary>Packets a second the bench sends (one per 1000 us gap and 20-byte payload).</summary>
        public double Wpan15p4PacketsPerSecond = 500;

        public bool Wpan15p4TestMode { get; private set; }
        public bool Wpan15p4TxOn { get; private set; }
        public bool Wpan15p4RxOn { get; private set; }
        public byte Wpan15p4Channel { get; private set; }
        public byte Wpan15p4TxPower { get; private set; }
        public WPAN_15p4_PacketType Wpan15p4PacketType { get; private set; }
        public WPAN_15p4_TxRxMode Wpan15p4Mode { get; private set; }
        public string Wpan15p4NvmFile { get; private set; }
        public byte Wpan15p4Interface { get; private set; }

        private readonly Stopwatch wpan15p4RxTime = new Stopwatch();

        private void CheckWpan15p4TestMode()
        {
            CheckConnected();
            if (!Wpan15p4TestMode) throw new PhoneException("FTM_WPAN15p4: the radio is not in test mode");
        }

        public void FTM_WPAN15p4_VS_DUT_ENABLE()
        {
            CheckConnected();
            Wpan15p4TestMode = true;
        }

        public void FTM_WPAN15p4_VS_DUT_TEST_END()
        {
            CheckConnected();
            Wpan15p4TxOn = Wpan15p4RxOn = false;
            wpan15p4RxTime.Stop();
        }

        public void FTM_WPAN15p4_MLME_Reset()
        {
            CheckConnected();
            Wpan15p4TxOn = Wpan15p4RxOn = false;
            wpan15p4RxTime.Reset();
        }

        public void FTM_WPAN15p4_VS_DUT_TX_TEST(WPAN_15p4_FlagOptions flags, WPAN_15p4_TxRxMode mode, byte channel, byte power, ushort payloadLength, WPAN_15p4_PacketType packetType)
        {
            CheckWpan15p4TestMode();
            if (channel < 11 || channel > 26) throw new PhoneException("FTM_WPAN15p4_VS_DUT_TX_TEST: channel " + channel + " is not 11..26");
            Wpan15p4Mode = mode;
            Wpan15p4Channel = channel;
            Wpan15p4TxPower = power;
            Wpan15p4PacketType = packetType;
            Wpan15p4RxOn = false;
            Wpan15p4TxOn = true;
        }

        public void FTM_WPAN15p4_VS_DUT_RX_TEST(WPAN_15p4_FlagOptions flags, WPAN_15p4_TxRxMode mode, byte channel, ushort payloadLength, WPAN_15p4_PacketType packetType)
        {
            CheckWpan15p4TestMode();
            if (channel < 11 || channel > 26) throw new PhoneException("FTM_WPAN15p4_VS_DUT_RX_TEST: channel " + channel + " is not 11..26");
            Wpan15p4Mode = mode;
            Wpan15p4Channel = channel;
            Wpan15p4PacketType = packetType;
            Wpan15p4TxOn = false;
            Wpan15p4RxOn = true;
            wpan15p4RxTime.Restart();
        }

        /// <summary>
        /// Packets heard since the RX test started; below the sensitivity each dB loses a tenth of them,
        /// and a lost packet counts as received with errors in 8 bits.
        /// </summary>
        public void FTM_WPAN15p4_VS_DUT_RX_STATS(out ulong packetCount, out ulong packetErrorCount, out ulong bitErrorCount)
        {
            CheckWpan15p4TestMode();
            packetCount = packetErrorCount = bitErrorCount = 0;
            if (!Wpan15p4RxOn || Wpan15p4SignalChannel != Wpan15p4Channel) return;
            double margin = Wpan15p4SignalDbm - Wpan15p4SensitivityDbm;
            if (margin < -10) return;
            packetCount = (ulong)(wpan15p4RxTime.Elapsed.TotalSeconds * Wpan15p4PacketsPerSecond);
            packetErrorCount = margin >= 0 ? 0 : (ulong)(packetCount * -margin / 10);
            bitErrorCount = packetErrorCount * 8;
        }

        public void FTM_WPAN15p4_NVM_DOWNLOAD(string fileName)
        {
            CheckWpan15p4TestMode();
            if (!File.Exists(fileName)) throw new PhoneException("FTM_WPAN15p4_NVM_DOWNLOAD: no file " + fileName);
            Wpan15p4NvmFile = File.ReadAllText(fileName);
        }

        public void FTM_WPAN15p4_SELECT_INTERFACE(byte interfaceID)
        {
            CheckConnected();
            Wpan15p4Interface = interfaceID;
        }
    }
}
