using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>Start data path: C-RNTI, network signalling value, UE max Tx power and the DL/UL logical channels.</summary>
    class StartDataPathIn : CommandObject
    {
        private ushort crnti, nwSigValue;
        private byte ueMaxTxPowerLimit, dlLcid, ulLcid;
        [Order(1)]
        public ushort CRNTI { get { return crnti; } set { Set(ref crnti, value); } }
        [Order(2)]
        public ushort NWSigValue { get { return nwSigValue; } set { Set(ref nwSigValue, value); } }
        [Order(3)]
        public byte UeMaxTxPowerLimit { get { return ueMaxTxPowerLimit; } set { Set(ref ueMaxTxPowerLimit, value); } }
        [Order(4)]
        public byte DlLcid { get { return dlLcid; } set { Set(ref dlLcid, value); } }
        [Order(5)]
        public byte UlLcid { get { return ulLcid; } set { Set(ref ulLcid, value); } }
    }

    /// <summary>Enhanced start data path: the start data path fields and the number of Rx chains.</summary>
    class StartDataPathENHIn : StartDataPathIn
    {
        private byte numberofRxchains = 1;
        [Order(6)]
        public byte NumberofRxchains { get { return numberofRxchains; } set { Set(ref numberofRxchains, value); } }
    }

    /// <summary>DL-only data path: C-RNTI and the DL logical channel.</summary>
    class DLDataPathIn : CommandObject
    {
        private ushort crnti;
        private byte dlLcid;
        [Order(1)]
        public ushort CRNTI { get { return crnti; } set { Set(ref crnti, value); } }
        [Order(2)]
        public byte DlLcid { get { return dlLcid; } set { Set(ref dlLcid, value); } }
    }

    /// <summary>Throughput measurement: how many blocks and the time-out in ms.</summary>
    class ThroughputIn : CommandObject
    {
        private uint count = 100, timeout = 10000;
        [Order(1)]
        public uint Count { get { return count; } set { Set(ref count, value); } }
        [Order(2)]
        public uint Timeout { get { return timeout; } set { Set(ref timeout, value); } }
    }

    /// <summary>Handover to a band and DL channel.</summary>
    class HandoverIn : CommandObject
    {
        private byte band;
        private uint dlChannel;
        [Order(1)]
        public byte Band { get { return band; } set { Set(ref band, value); } }
        [Order(2)]
        public uint DlChannel { get { return dlChannel; } set { Set(ref dlChannel, value); } }
    }

    /// <summary>Enhanced handover: the handover fields and the number of Rx chains.</summary>
    class HandoverENHIn : HandoverIn
    {
        private byte numRX = 1;
        [Order(3)]
        public byte NumRX { get { return numRX; } set { Set(ref numRX, value); } }
    }

    /// <summary>UL waveform: override, Tx chain, start RB, number of RBs, MCS.</summary>
    class ConfigureULWaveformIn : CommandObject
    {
        private byte overrideWaveform, txChain, startRB, numRB, mcs;
        [Order(1)]
        public byte Override { get { return overrideWaveform; } set { Set(ref overrideWaveform, value); } }
        [Order(2)]
        public byte TxChain { get { return txChain; } set { Set(ref txChain, value); } }
        [Order(3)]
        public byte StartRB { get { return startRB; } set { Set(ref startRB, value); } }
        [Order(4)]
        public byte NumRB { get { return numRB; } set { Set(ref numRB, value); } }
        [Order(5)]
        public byte MCS { get { return mcs; } set { Set(ref mcs, value); } }
    }

    /// <summary>UL level: Tx chain, power mode and level (dBm).</summary>
    class ConfigureULLevelIn : CommandObject
    {
        private byte txChain, mode, level;
        [Order(1)]
        public byte TxChain { get { return txChain; } set { Set(ref txChain, value); } }
        [Order(2)]
        public byte Mode { get { return mode; } set { Set(ref mode, value); } }
        [Order(3)]
        public byte Level { get { return level; } set { Set(ref level, value); } }
    }

    /// <summary>NB-IoT UL waveform: modulation, tone bandwidth, start tone, Tx power (dBm).</summary>
    class ConfigureNBULWaveformIn : CommandObject
    {
        private byte modulationType, toneBandwidth, toneStartIndex;
        private short txPowerdBm;
        [Order(1)]
        public byte ModulationType { get { return modulationType; } set { Set(ref modulationType, value); } }
        [Order(2)]
        public byte ToneBandwidth { get { return toneBandwidth; } set { Set(ref toneBandwidth, value); } }
        [Order(3)]
        public byte ToneStartIndex { get { return toneStartIndex; } set { Set(ref toneStartIndex, value); } }
        [Order(4)]
        public short TxPowerdBm { get { return txPowerdBm; } set { Set(ref txPowerdBm, value); } }
    }

    /// <summary>NB-IoT UL level (dBm).</summary>
    class ConfigureNBULLevelIn : CommandObject
    {
        private short level;
        [Order(1)]
        public short Level { get { return level; } set { Set(ref level, value); } }
    }

    /// <summary>LNA state for an expected Rx power (dBm x10).</summary>
    class LNAStateIn : CommandObject
    {
        private short expectedRxPower;
        [Order(1)]
        public short ExpectedRxPower { get { return expectedRxPower; } set { Set(ref expectedRxPower, value); } }

        public void Init()
        {
            ExpectedRxPower = -600;
        }
    }

    class ToggleNSModeOut : StatusOut { }
    class StartDataPathOut : StatusOut { }
    class StartDataPathENHOut : StatusOut { }
    class DLDataPathOut : StatusOut { }
    class LTECallStatusOut : StatusOut { }
    class HandoverOut : StatusOut { }
    class SubFrameConfigOut : StatusOut { }
    class ConfigureULWaveformOut : StatusOut { }
    class ConfigureULLevelOut : StatusOut { }
    class HDFddModeOut : StatusOut { }
    class RxChainOut : StatusOut { }
    class LTEUlcaNsMultiSccOut : StatusOut { }
    class LTEDlcaNsMultiSccOut : StatusOut { }

    /// <summary>DL level: the Rx AGC and the power (dBm x10).</summary>
    class DLLevelOut : StatusOut
    {
        private short rxAgc, power;
        [Order(2)]
        public short RxAgc { get { return rxAgc; } set { Set(ref rxAgc, value); } }
        [Order(3)]
        public short Power { get { return power; } set { Set(ref power, value); } }

        public new void Init()
        {
            base.Init();
            RxAgc = 0;
            Power = 0;
        }
    }

    /// <summary>Enhanced DL level: the Rx level (dBm x10) of the carrier and chain asked for.</summary>
    class DLLevelENHOut : StatusOut
    {
        private short rxLevel;
        [Order(2)]
        public short RxLevel { get { return rxLevel; } set { Set(ref rxLevel, value); } }

        public new void Init()
        {
            base.Init();
            RxLevel = 0;
        }
    }

    /// <summary>BLER: blocks received and in error, throughput (kbps) and the BLER (%) computed from them.</summary>
    class BLEROut : StatusOut
    {
        private uint blocksReceived, blockErrors, throughput;
        private double bler;
        [Order(2)]
        public uint BlocksReceived { get { return blocksReceived; } set { Set(ref blocksReceived, value); } }
        [Order(3)]
        public uint BlockErrors { get { return blockErrors; } set { Set(ref blockErrors, value); } }
        [Order(4)]
        public uint Throughput { get { return throughput; } set { Set(ref throughput, value); } }
        [Order(5)]
        public double BLER { get { return bler; } set { Set(ref bler, value); } }

        public new void Init()
        {
            base.Init();
            BlocksReceived = 0;
            BlockErrors = 0;
            Throughput = 0;
            BLER = 0;
        }
    }

    /// <summary>Measured throughput (kbps) over the blocks asked for.</summary>
    class ThroughputOut : StatusOut
    {
        private uint throughput;
        [Order(2)]
        public uint Throughput { get { return throughput; } set { Set(ref throughput, value); } }
    }
}
