using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>Acquire pilot (TD-SCDMA): the RF channel; Init sets the technology's default channel.</summary>
    class AcquirePilotIn : CommandObject
    {
        private ushort channel;
        [Order(1)]
        public ushort Channel { get { return channel; } set { Set(ref channel, value); } }

        public void Init(ushort defaultChannel)
        {
            Channel = defaultChannel;
        }
    }

    /// <summary>Acquire pilot (CDMA 2000, HDR): band class, channel and acquisition mode.</summary>
    class AcquirePilotChannelIn : CommandObject
    {
        private uint pilotBandClass, pilotAcquireMode;
        private ushort pilotChannel;
        [Order(1)]
        public uint PilotBandClass { get { return pilotBandClass; } set { Set(ref pilotBandClass, value); } }
        [Order(2)]
        public ushort PilotChannel { get { return pilotChannel; } set { Set(ref pilotChannel, value); } }
        [Order(3)]
        public uint PilotAcquireMode { get { return pilotAcquireMode; } set { Set(ref pilotAcquireMode, value); } }

        /// <summary>Band class 0, channel 283, full acquisition.</summary>
        public void Init()
        {
            PilotBandClass = 0;
            PilotChannel = 283;
            PilotAcquireMode = 0;
        }
    }

    /// <summary>GSM BCCH assignment: the ARFCN and band.</summary>
    class AssignBcchIn : CommandObject
    {
        private ushort assignChannel;
        private byte assignBand;
        [Order(1)]
        public ushort AssignChannel { get { return assignChannel; } set { Set(ref assignChannel, value); } }
        [Order(2)]
        public byte AssignBand { get { return assignBand; } set { Set(ref assignBand, value); } }

        public void Init(ushort defaultChannel)
        {
            AssignChannel = defaultChannel;
        }
    }

    /// <summary>Single ended BER configuration.</summary>
    class SingleEndedBerIn : CommandObject
    {
        private uint loopback;
        private byte invertPn;
        private ushort mcs, pnType, numReports;
        private ushort acqThreshold, acqLostThreshold;
        [Order(1)]
        public uint Loopback { get { return loopback; } set { Set(ref loopback, value); } }
        [Order(2)]
        public ushort Mcs { get { return mcs; } set { Set(ref mcs, value); } }
        [Order(3)]
        public ushort PnType { get { return pnType; } set { Set(ref pnType, value); } }
        [Order(4)]
        public byte InvertPn { get { return invertPn; } set { Set(ref invertPn, value); } }
        [Order(5)]
        public ushort AcqThreshold { get { return acqThreshold; } set { Set(ref acqThreshold, value); } }
        [Order(6)]
        public ushort AcqLostThreshold { get { return acqLostThreshold; } set { Set(ref acqLostThreshold, value); } }
        [Order(7)]
        public ushort NumReports { get { return numReports; } set { Set(ref numReports, value); } }

        /// <summary>Acquire at 10 bit errors, lose at 50, one report.</summary>
        public void Init()
        {
            AcqThreshold = 10;
            AcqLostThreshold = 50;
            NumReports = 1;
        }
    }

    /// <summary>Start of a BER session: its time-out in ms.</summary>
    class StartBerSessionIn : CommandObject
    {
        private uint timeOut;
        [Order(1)]
        public uint TimeOut { get { return timeOut; } set { Set(ref timeOut, value); } }

        public void Init()
        {
            TimeOut = 5000;
        }
    }

    /// <summary>Test call mode (CDMA, WCDMA).</summary>
    class TestCallModeIn
    {
        [Order(1)]
        public byte CallMode { get; set; }
    }

    /// <summary>Transmit power control: override and up/down pattern.</summary>
    class TpcIn
    {
        [Order(1)]
        public byte Override { get; set; }
        [Order(2)]
        public byte Pattern { get; set; }
    }

    /// <summary>Tx AGC power override: on/off and the power.</summary>
    class TxAgcPowerOverrideIn : CommandObject
    {
        private byte onOff;
        private ushort power;
        [Order(1)]
        public byte OnOff { get { return onOff; } set { Set(ref onOff, value); } }
        [Order(2)]
        public ushort Power { get { return power; } set { Set(ref power, value); } }
    }

    /// <summary>Uplink TFCS configuration.</summary>
    class UlTfcsConfigIn
    {
        [Order(1)]
        public byte UplinkTfcs { get; set; }
    }

    /// <summary>BER event log: the log text the phone returns.</summary>
    class BerEventLogEnableOut : CommandObject
    {
        private string log;
        [Order(1)]
        public string Log { get { return log; } set { Set(ref log, value); } }

        public void Init()
        {
            Log = string.Empty;
        }
    }

    /// <summary>The logging check box of the BER event log panel.</summary>
    class BerEventLogEnableModel : CommandObject
    {
        private int enableLogging;
        public int EnableLogging { get { return enableLogging; } set { Set(ref enableLogging, value); } }
    }

    class BerEventResetOut : StatusOut { }

    class BerEventWaitOut : StatusOut { }

    /// <summary>CDMA 2000 SER measurement: radio configuration and rate set.</summary>
    class ConfigSerMeasurementIn
    {
        [Order(1)]
        public uint RadioConfigure { get; set; }
        [Order(2)]
        public uint RateSet { get; set; }
    }

    /// <summary>Reverse link power (CDMA 2000, HDR): the power type and its value in dB/10.</summary>
    class ReversePowerIn : CommandObject
    {
        private byte powerType;
        private uint db10;
        [Order(1)]
        public byte PowerType { get { return powerType; } set { Set(ref powerType, value); } }
        [Order(2)]
        public uint DB10 { get { return db10; } set { Set(ref db10, value); } }
    }
}
