// Stand-in for the FTM ANT radio tests of QC.QMSLPhone.Phone (the managed QMSL wrapper), as the ANT
// factory tests (061) call them. The emulated ANT radio keeps the test it runs (transmit or receive,
// channel, rate, packets, payload); a receive test counts the packets of the run as received when
// the level the bench puts at the phone (AntRxLevelDbm) reaches the radio's sensitivity, else as lost.
using System;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        public enum ANT_TestStatus
        {
            Idle = 0,
            Running = 1,
            Done = 2
        }

        /// <summary>The level reaching the phone's ANT receiver (dBm), set by the bench.</summary>
        public double AntRxLevelDbm = double.NegativeInfinity;
        /// <summary>The lowest level the ANT receiver decodes (dBm).</summary>
        public double AntSensitivityDbm = -90;

        /// <summary>The running ANT test: "TX", "RX" or null.</summary>
        public string AntTest { get; private set; }
        public byte AntFrequencyOffset { get; private set; }
        public ushort AntPackets { get; private set; }
        public byte[] AntPayload { get; private set; }

        private void StartAntTest(string test, byte frequencyOffset, ushort packets, byte[] payload)
        {
            CheckConnected();
            AntTest = test;
            AntFrequencyOffset = frequencyOffset;
            AntPackets = packets;
            AntPayload = payload;
        }

        public void FTM_ANT_Transmitter_Test(byte frequencyOffset, double packetRate, ushort packets, ushort deviceNumber, ushort deviceType, ushort transmissionType, byte[] payload)
        {
            StartAntTest("TX", frequencyOffset, packets, payload);
        }

        public void FTM_ANT_Receiver_Test(byte frequencyOffset, double packetRate, ushort packets, ushort deviceNumber, ushort deviceType, ushort transmissionType, byte[] payload)
        {
            StartAntTest("RX", frequencyOffset, packets, payload);
        }

        public void FTM_ANT_Reset_Test()
        {
            CheckConnected();
            AntTest = null;
        }

        public void FTM_ANT_Receiver_Test_Result_Status(ref ushort received, ref ushort lost, ref ushort badCrc, ref uint bitErrors, ref ushort syncLosses, ref ANT_TestStatus status)
        {
            CheckConnected();
            if (AntTest != "RX")
            {
                status = ANT_TestStatus.Idle;
                return;
            }
            bool heard = AntRxLevelDbm >= AntSensitivityDbm;
            received = heard ? AntPackets : (ushort)0;
            lost = heard ? (ushort)0 : AntPackets;
            badCrc = 0;
            bitErrors = 0;
            syncLosses = heard ? (ushort)0 : (ushort)1;
            status = ANT_TestStatus.Done;
        }
    }
}
