/*
 * Holds the values of CDMA non-signaling messages as plain data classes: the classes ending in In
 * hold settings, and FFCHStatOut holds frame and symbol counters with their error rates. Each
 * class implements INotifyPropertyChanged in the same way. A property backed by a private field
 * compares the incoming value with the stored one. Only when they differ does it store the value
 * and call the class's private NotifyPropertyChanged, which raises PropertyChanged with a fixed
 * name string. Auto-implemented properties in the same classes store values without raising any
 * event. Every public property carries an Order attribute numbered consecutively from 1 within its
 * class, and no class shares fields or subscribers with another.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.CDMA.NonSignaling
{
    /// <summary>
    /// Twelve ordered values. RadioConfig and QofMaskId are auto-properties, so changing them
    /// raises no PropertyChanged. The other ten go through backing fields and notify a subscriber
    /// only when the value actually changes.
    /// </summary>
    internal class FFCHConfigurationIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public byte Walsh
        {
            get => walsh;
            // Worked case on a new instance, where walsh starts at 0: assigning 0 stores nothing
            // and raises nothing, assigning 5 stores it and raises "Walsh" once, and assigning 5
            // again is a no-op.
            set
            {
                // The inequality guard stops repeat events. A handler that writes back the value
                // it just received does not re-enter itself.
                if (walsh != value)
                {
                    walsh = value;
                    NotifyPropertyChanged("Walsh");
                }
            }
        }

        /// <summary>
        /// Auto-property with no backing field or event, so bindings listening for PropertyChanged
        /// never see updates to it.
        /// </summary>
        [Order(3)]
        public byte QofMaskId { get; set; }

        [Order(4)]
        public byte BypassLc
        {
            get => bypassLc;
            set
            {
                if (bypassLc != value)
                {
                    bypassLc = value;
                    NotifyPropertyChanged("BypassLc");
                }
            }
        }

        [Order(5)]
        public byte FrameOffset
        {
            get => frameOffset;
            set
            {
                if (frameOffset != value)
                {
                    frameOffset = value;
                    NotifyPropertyChanged("FrameOffset");
                }
            }
        }

        [Order(6)]
        public byte SubchanGain
        {
            get => subchanGain;
            set
            {
                if (subchanGain != value)
                {
                    subchanGain = value;
                    NotifyPropertyChanged("SubchanGain");
                }
            }
        }

        [Order(7)]
        public byte FfpcEnable
        {
            get => ffpcEnable;
            set
            {
                if (ffpcEnable != value)
                {
                    ffpcEnable = value;
                    NotifyPropertyChanged("FfpcEnable");
                }
            }
        }

        /// <summary>
        /// A uint rather than a byte like its neighbours, so it accepts 0 to 4294967295; the setter
        /// passes any value through unchanged.
        /// </summary>
        [Order(8)]
        public uint FpcMode
        {
            get => fpcMode;
            set
            {
                if (fpcMode != value)
                {
                    fpcMode = value;
                    NotifyPropertyChanged("FpcMode");
                }
            }
        }     

        /// <summary>
        /// Each setpoint setter checks only its own value against its own field. No ordering among
        /// MinSetpt, InitSetpt and MaxSetpt is enforced here, and each accepts any byte from 0 to
        /// 255.
        /// </summary>
        [Order(9)]
        public byte InitSetpt
        {
            get => initSetpt;
            set
            {
                if (initSetpt != value)
                {
                    initSetpt = value;
                    NotifyPropertyChanged("InitSetpt");
                }
            }
        }

        [Order(10)]
        public byte TargetFER
        {
            get => targetFER;
            set
            {
                if (targetFER != value)
                {
                    targetFER = value;
                    NotifyPropertyChanged("TargetFER");
                }
            }
        }

        [Order(11)]
        public byte MinSetpt
        {
            get => minSetpt;
            set
            {
                if (minSetpt != value)
                {
                    minSetpt = value;
                    NotifyPropertyChanged("MinSetpt");
                }
            }
        }

        [Order(12)]
        public byte MaxSetpt
        {
            get => maxSetpt;
            set
            {
                if (maxSetpt != value)
                {
                    maxSetpt = value;
                    NotifyPropertyChanged("MaxSetpt");
                }
            }
        }

        /// <summary>
        /// Only properties with explicit accessors have a field. All start at 0, so the first
        /// assignment of 0 to any of them raises no event.
        /// </summary>
        private byte walsh;
        private byte bypassLc;
        private byte frameOffset;
        private byte subchanGain;
        private byte ffpcEnable;
        private uint fpcMode;
        private byte initSetpt;
        private byte targetFER;
        private byte minSetpt;
        private byte maxSetpt;

        /// <summary>
        /// Stays null until a handler subscribes. Handlers run synchronously inside the setter
        /// after the field is written, so a handler reading the property sees the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check turns a change with no subscribers into a silent store. The name passed
        /// in is forwarded unchanged as PropertyChangedEventArgs.PropertyName.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Twelve ordered values. RadioConfig and QofMaskId are auto-properties without notification;
    /// the remaining ten notify on change through the shared guard-then-notify pattern.
    /// </summary>
    internal class FDCCHConfigurationIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public byte Walsh
        {
            get => walsh;
            set
            {
                if (walsh != value)
                {
                    walsh = value;
                    NotifyPropertyChanged("Walsh");
                }
            }
        }

        [Order(3)]
        public byte QofMaskId { get; set; }

        [Order(4)]
        public byte BypassLC
        {
            get => bypassLc;
            set
            {
                if (bypassLc != value)
                {
                    bypassLc = value;
                    NotifyPropertyChanged("BypassLc");
                }
            }
        }

        /// <summary>
        /// SOPri and SOSec are ushorts, so each holds 0 to 65535. Assigning the same number to both
        /// raises one event per property.
        /// </summary>
        [Order(5)]
        public ushort SOPri
        {
            get => sOPri;
            set
            {
                if (sOPri != value)
                {
                    sOPri = value;
                    NotifyPropertyChanged("SOPri");
                }
            }
        }

        [Order(6)]
        public ushort SOSec
        {
            get => sOSec;
            set
            {
                if (sOSec != value)
                {
                    sOSec = value;
                    NotifyPropertyChanged("SOSec");
                }
            }
        }

        /// <summary>
        /// ILPCEnable and OLPCEnable are separate bytes with separate events. Setting one never
        /// changes or reports the other.
        /// </summary>
        [Order(7)]
        public byte ILPCEnable
        {
            get => iLPCEnable;
            set
            {
                if (iLPCEnable != value)
                {
                    iLPCEnable = value;
                    NotifyPropertyChanged("ILPCEnable");
                }
            }
        }

        [Order(8)]
        public byte OLPCEnable
        {
            get => oLPCEnable;
            set
            {
                if (oLPCEnable != value)
                {
                    oLPCEnable = value;
                    NotifyPropertyChanged("OLPCEnable");
                }
            }
        }

        [Order(9)]
        public byte SubChanGain
        {
            get => subChanGain;
            set
            {
                if (subChanGain != value)
                {
                    subChanGain = value;
                    NotifyPropertyChanged("SubchanGain");
                }
            }
        }

        [Order(10)]
        public byte TargetFER
        {
            get => targetFER;
            set
            {
                if (targetFER != value)
                {
                    targetFER = value;
                    NotifyPropertyChanged("TargetFER");
                }
            }
        }

        [Order(11)]
        public byte MinSetpt
        {
            get => minSetpt;
            set
            {
                if (minSetpt != value)
                {
                    minSetpt = value;
                    NotifyPropertyChanged("MinSetpt");
                }
            }
        }

        [Order(12)]
        public byte MaxSetpt
        {
            get => maxSetpt;
            set
            {
                if (maxSetpt != value)
                {
                    maxSetpt = value;
                    NotifyPropertyChanged("MaxSetpt");
                }
            }
        }

        /// <summary>
        /// All start at 0. Setting a property to 0 on a fresh instance stores nothing and raises
        /// nothing.
        /// </summary>
        private byte walsh;
        private byte bypassLc;
        private ushort sOPri;
        private ushort sOSec;
        private byte iLPCEnable;
        private byte oLPCEnable;
        private byte subChanGain;
        private byte targetFER;
        private byte minSetpt;
        private byte maxSetpt;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Eleven ordered values. RadioConfig, QofMaskId, SCHRate and CodingType are auto-properties,
    /// so only the other seven raise PropertyChanged.
    /// </summary>
    internal class FSCHConfigurationIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public byte Walsh
        {
            get => walsh;
            set
            {
                if (walsh != value)
                {
                    walsh = value;
                    NotifyPropertyChanged("Walsh");
                }
            }
        }

        [Order(3)]
        public byte QofMaskId { get; set; }

        /// <summary>
        /// Stored as given with no notification; nothing in this class ties SCHRate to CodingType
        /// or to the power-control values below.
        /// </summary>
        [Order(4)]
        public uint SCHRate { get; set; }

        [Order(5)]
        public uint CodingType { get; set; }

        [Order(6)]
        public byte FfpcEnable
        {
            get => ffpcEnable;
            set
            {
                if (ffpcEnable != value)
                {
                    ffpcEnable = value;
                    NotifyPropertyChanged("FfpcEnable");
                }
            }
        }

        [Order(7)]
        public uint FpcMode
        {
            get => fpcMode;
            set
            {
                if (fpcMode != value)
                {
                    fpcMode = value;
                    NotifyPropertyChanged("FpcMode");
                }
            }
        }

        [Order(8)]
        public byte InitSetpt
        {
            get => initSetpt;
            set
            {
                if (initSetpt != value)
                {
                    initSetpt = value;
                    NotifyPropertyChanged("InitSetpt");
                }
            }
        }

        [Order(9)]
        public byte TargetFER
        {
            get => targetFER;
            set
            {
                if (targetFER != value)
                {
                    targetFER = value;
                    NotifyPropertyChanged("TargetFER");
                }
            }
        }

        [Order(10)]
        public byte MinSetpt
        {
            get => minSetpt;
            set
            {
                if (minSetpt != value)
                {
                    minSetpt = value;
                    NotifyPropertyChanged("MinSetpt");
                }
            }
        }

        [Order(11)]
        public byte MaxSetpt
        {
            get => maxSetpt;
            set
            {
                if (maxSetpt != value)
                {
                    maxSetpt = value;
                    NotifyPropertyChanged("MaxSetpt");
                }
            }
        }

        private byte walsh;
        private byte ffpcEnable;
        private uint fpcMode;
        private byte initSetpt;
        private byte targetFER;
        private byte minSetpt;
        private byte maxSetpt;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Six ordered values, and all of them notify on change. The counters and the rates are
    /// independent fields. Assigning NumFrames = 1000 and FrameErrors = 5 raises two events and
    /// leaves FER at whatever was last assigned, because nothing here derives a rate from its
    /// counters.
    /// </summary>
    internal class FFCHStatOut : INotifyPropertyChanged
    {
        [Order(1)]
        public uint NumFrames
        {
            get => numFrames;
            set
            {
                if (numFrames != value)
                {
                    numFrames = value;
                    NotifyPropertyChanged("NumFrames");
                }
            }
        }

        [Order(2)]
        public uint FrameErrors
        {
            get => frameErrors;
            set
            {
                if (frameErrors != value)
                {
                    frameErrors = value;
                    NotifyPropertyChanged("FrameErrors");
                }
            }
        }

        /// <summary>
        /// A double, so equality in the setter follows IEEE rules: 0.0 and -0.0 compare equal, so
        /// switching between them neither stores nor notifies.
        /// </summary>
        [Order(3)]
        public double FER
        {
            get => fer;
            set
            {
                // NaN never equals itself. Assigning NaN when the field already holds NaN still
                // stores it and raises "FER" every time.
                if (fer != value)
                {
                    fer = value;
                    NotifyPropertyChanged("FER");
                }
            }
        }

        [Order(4)]
        public uint NumSyms
        {
            get => numSyms;
            set
            {
                if (numSyms != value)
                {
                    numSyms = value;
                    NotifyPropertyChanged("NumSyms");
                }
            }
        }

        [Order(5)]
        public uint SymErrors
        {
            get => symErrors;
            set
            {
                if (symErrors != value)
                {
                    symErrors = value;
                    NotifyPropertyChanged("SymErrors");
                }
            }
        }

        /// <summary>
        /// Same double comparison rules as FER apply, including the NaN and signed-zero cases.
        /// </summary>
        [Order(6)]
        public double SER
        {
            get => ser;
            set
            {
                if (ser != value)
                {
                    ser = value;
                    NotifyPropertyChanged("SER");
                }
            }
        }

        /// <summary>
        /// Counters start at 0 and rates start at 0.0, so a new instance reports zero frames, zero
        /// errors and a zero rate until assigned.
        /// </summary>
        private uint numFrames;
        private uint frameErrors;
        private double fer;
        private uint numSyms;
        private uint symErrors;
        private double ser;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Nine ordered values. RadioConfig, SCHRC, SCHTurbo and SCHRate are auto-properties without
    /// events, while FrameOffset, SCHOn, SCHLtuSize, NumPream and TxPattern notify on change.
    /// </summary>
    internal class RDCCHConfigurationIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public byte FrameOffset
        {
            get => frameOffset;
            set
            {
                if (frameOffset != value)
                {
                    frameOffset = value;
                    NotifyPropertyChanged("FrameOffset");
                }
            }
        }

        /// <summary>
        /// A plain byte; setting it to 0 leaves SCHRC, SCHTurbo, SCHLtuSize and SCHRate as they
        /// were, since nothing here links them.
        /// </summary>
        [Order(3)]
        public byte SCHOn
        {
            get => sCHOn;
            set
            {
                if (sCHOn != value)
                {
                    sCHOn = value;
                    NotifyPropertyChanged("SCHOn");
                }
            }
        }

        [Order(4)]
        public uint SCHRC { get; set; }

        [Order(5)]
        public byte SCHTurbo { get; set; }

        [Order(6)]
        public ushort SCHLtuSize
        {
            get => sCHLtuSize;
            set
            {
                if (sCHLtuSize != value)
                {
                    sCHLtuSize = value;
                    NotifyPropertyChanged("SCHLtuSize");
                }
            }
        }

        [Order(7)]
        public uint SCHRate { get; set; }

        /// <summary>
        /// A ushort count, 0 to 65535, with no lower bound beyond the type itself.
        /// </summary>
        [Order(8)]
        public ushort NumPream
        {
            get => numPream;
            set
            {
                if (numPream != value)
                {
                    numPream = value;
                    NotifyPropertyChanged("NumPream");
                }
            }
        }

        [Order(9)]
        public uint TxPattern
        {
            get => txPattern;
            set
            {
                if (txPattern != value)
                {
                    txPattern = value;
                    NotifyPropertyChanged("TxPattern");
                }
            }
        }

        /// <summary>
        /// Only the five notifying properties have fields here; the auto-properties keep their own
        /// compiler-generated storage.
        /// </summary>
        private byte frameOffset;
        private byte sCHOn;
        private ushort sCHLtuSize;
        private ushort numPream;
        private uint txPattern;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Six ordered values. RadioConfig and FCHRate are auto-properties; FrameOffset, EnableRPC,
    /// NumPream and TxPattern notify on change.
    /// </summary>
    internal class RFCHConfigurationIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public byte FrameOffset
        {
            get => frameOffset;
            set
            {
                if (frameOffset != value)
                {
                    frameOffset = value;
                    NotifyPropertyChanged("FrameOffset");
                }
            }
        }

        [Order(3)]
        public uint FCHRate { get; set; }

        [Order(4)]
        public byte EnableRPC
        {
            get => enableRPC;
            set
            {
                if (enableRPC != value)
                {
                    enableRPC = value;
                    NotifyPropertyChanged("EnableRPC");
                }
            }
        }

        [Order(5)]
        public ushort NumPream
        {
            get => numPream;
            set
            {
                if (numPream != value)
                {
                    numPream = value;
                    NotifyPropertyChanged("NumPream");
                }
            }
        }

        /// <summary>
        /// A uint passed through as assigned. The setter does no range or pattern check.
        /// </summary>
        [Order(6)]
        public uint TxPattern
        {
            get => txPattern;
            set
            {
                if (txPattern != value)
                {
                    txPattern = value;
                    NotifyPropertyChanged("TxPattern");
                }
            }
        }

        private byte frameOffset;
        private byte enableRPC;
        private ushort numPream;
        private uint txPattern;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Four ordered values. RadioConfig and CodingType are auto-properties without events, while
    /// SchRate and TxPattern notify on change.
    /// </summary>
    internal class RSchIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint RadioConfig { get; set; }

        [Order(2)]
        public uint SchRate
        {
            get => schRate;
            set
            {
                if (schRate != value)
                {
                    schRate = value;
                    NotifyPropertyChanged("SchRate");
                }
            }
        }

        [Order(3)]
        public uint CodingType { get; set; }

        [Order(4)]
        public uint TxPattern
        {
            get => txPattern;
            set
            {
                if (txPattern != value)
                {
                    txPattern = value;
                    NotifyPropertyChanged("TxPattern");
                }
            }
        }

        private uint schRate;
        private uint txPattern;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Five ordered values. FwdTrafficBandClass and FwdTrafficRadioConfig are auto-properties; the
    /// channel, Walsh and FFPC enable values notify on change.
    /// </summary>
    internal class ExecuteFwdTrafficStateIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint FwdTrafficBandClass { get; set; }

        /// <summary>
        /// A ushort, so channel numbers 0 to 65535 fit. Any value in that range is accepted.
        /// </summary>
        [Order(2)]
        public ushort FwdTrafficChannel
        {
            get => fwdTrafficChannel;
            set
            {
                if (fwdTrafficChannel != value)
                {
                    fwdTrafficChannel = value;
                    NotifyPropertyChanged("FwdTrafficChannel");
                }
            }
        }

        [Order(3)]
        public uint FwdTrafficRadioConfig { get; set; }

        [Order(4)]
        public byte FwdTrafficWalsh
        {
            get => fwdTrafficWalsh;
            set
            {
                if (fwdTrafficWalsh != value)
                {
                    fwdTrafficWalsh = value;
                    NotifyPropertyChanged("FwdTrafficWalsh");
                }
            }
        }

        [Order(5)]
        public byte FwdTrafficFFPCEnable
        {
            get => fwdTrafficFFPCEnable;
            set
            {
                if (fwdTrafficFFPCEnable != value)
                {
                    fwdTrafficFFPCEnable = value;
                    NotifyPropertyChanged("FwdTrafficFFPCEnable");
                }
            }
        }

        private ushort fwdTrafficChannel;
        private byte fwdTrafficWalsh;
        private byte fwdTrafficFFPCEnable;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Three ordered values. BandClass is an auto-property without an event, while Channel and
    /// RPCEnable notify on change.
    /// </summary>
    internal class HardHandoffExecuteIn : INotifyPropertyChanged
    {
        [Order(1)]
        public uint BandClass { get; set; }

        [Order(2)]
        public ushort Channel
        {
            get => channel;
            set
            {
                if (channel != value)
                {
                    channel = value;
                    NotifyPropertyChanged("Channel");
                }
            }
        }

        [Order(3)]
        public byte RPCEnable
        {
            get => rPCEnable;
            set
            {
                if (rPCEnable != value)
                {
                    rPCEnable = value;
                    NotifyPropertyChanged("RPCEnable");
                }
            }
        }

        private ushort channel;
        private byte rPCEnable;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Three ordered values, of which only NsEnableDRxAgcLog raises PropertyChanged. NsDynRange and
    /// NsTc are stored silently.
    /// </summary>
    internal class StartNSIn : INotifyPropertyChanged
    {
        [Order(1)]
        public byte NsDynRange { get; set; }

        /// <summary>
        /// A double auto-property. Any value, including NaN or a negative number, is stored without
        /// a check or an event.
        /// </summary>
        [Order(2)]
        public double NsTc { get; set; }

        [Order(3)]
        public byte NsEnableDRxAgcLog
        {
            get => nsEnableDRxAgcLog;
            set
            {
                if (nsEnableDRxAgcLog != value)
                {
                    nsEnableDRxAgcLog = value;
                    NotifyPropertyChanged("NsEnableDRxAgcLog");
                }
            }
        }

        private byte nsEnableDRxAgcLog;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Identical in behaviour to the helpers in the other classes: if nothing is subscribed the
        /// call does nothing, otherwise each handler runs synchronously.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
