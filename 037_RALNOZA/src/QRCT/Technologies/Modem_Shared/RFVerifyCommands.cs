using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>Input of the band helper's Helper_CalculateFrequency: the RF mode and the channel.</summary>
    class FreqIn
    {
        [Order(1)]
        public int RfMode { get; set; }
        [Order(2)]
        public long Channel { get; set; }
    }

    /// <summary>The channel set with QLIB_FTM_SET_CHAN.</summary>
    class ChannelIn : CommandObject
    {
        private uint channel;
        [Order(1)]
        public uint Channel { get { return channel; } set { Set(ref channel, value); } }
    }

    /// <summary>QLIB_FTM_SET_TX_POWER_DBM: enable and the power (dBm).</summary>
    class TxPowerIn : CommandObject
    {
        private byte enable;
        private short txPower;
        [Order(1)]
        public byte Enable { get { return enable; } set { Set(ref enable, value); } }
        [Order(2)]
        public short TxPower { get { return txPower; } set { Set(ref txPower, value); } }
    }

    /// <summary>LTE Tx waveform: waveform, PUSCH and PUCCH resource blocks, PUSCH start RB.</summary>
    class TxWaveformIn : CommandObject
    {
        private byte waveform, puschRBs, pucchRBs, puschStartRBIndex;
        [Order(1)]
        public byte Waveform { get { return waveform; } set { Set(ref waveform, value); } }
        [Order(2)]
        public byte PuschRBs { get { return puschRBs; } set { Set(ref puschRBs, value); } }
        [Order(3)]
        public byte PucchRBs { get { return pucchRBs; } set { Set(ref pucchRBs, value); } }
        [Order(4)]
        public byte PuschStartRBIndex { get { return puschStartRBIndex; } set { Set(ref puschStartRBIndex, value); } }
    }

    /// <summary>TD-SCDMA burst Tx: uplink slot, modulation and the power of time slots 1 to 5.</summary>
    class ConfigureBurstTxIn : CommandObject
    {
        private byte uplinkSlot, modType;
        private short powerTS1, powerTS2, powerTS3, powerTS4, powerTS5;
        [Order(1)]
        public byte UplinkSlot { get { return uplinkSlot; } set { Set(ref uplinkSlot, value); } }
        [Order(2)]
        public byte ModType { get { return modType; } set { Set(ref modType, value); } }
        [Order(3)]
        public short PowerTS1 { get { return powerTS1; } set { Set(ref powerTS1, value); } }
        [Order(4)]
        public short PowerTS2 { get { return powerTS2; } set { Set(ref powerTS2, value); } }
        [Order(5)]
        public short PowerTS3 { get { return powerTS3; } set { Set(ref powerTS3, value); } }
        [Order(6)]
        public short PowerTS4 { get { return powerTS4; } set { Set(ref powerTS4, value); } }
        [Order(7)]
        public short PowerTS5 { get { return powerTS5; } set { Set(ref powerTS5, value); } }
    }

    /// <summary>GSM burst transmission: slot, training sequence, data source, number of bursts, infinite.</summary>
    class TransmitIn : CommandObject
    {
        private byte slotNumber, tscIndex;
        private short dataSource;
        private uint numberOfBursts;
        private byte infiniteBurst;
        [Order(1)]
        public byte SlotNumber { get { return slotNumber; } set { Set(ref slotNumber, value); } }
        [Order(2)]
        public short DataSource { get { return dataSource; } set { Set(ref dataSource, value); } }
        [Order(3)]
        public byte TSCIndex { get { return tscIndex; } set { Set(ref tscIndex, value); } }
        [Order(4)]
        public uint NumberOfBursts { get { return numberOfBursts; } set { Set(ref numberOfBursts, value); } }
        [Order(5)]
        public byte InfiniteBurst { get { return infiniteBurst; } set { Set(ref infiniteBurst, value); } }
    }

    /// <summary>GSM gain range (declared by the GSM panel, not sent by it).</summary>
    class GainRangeIn
    {
    }

    /// <summary>GSM Tx power level (created by the GSM panel, not sent by it).</summary>
    class TxPowerLevelIn
    {
    }

    /// <summary>GSM thermistor read (declared by the GSM panel, not read by it).</summary>
    class ThermOut
    {
    }
}
