/*
 * Holds one set of TX info query settings and results as 25 properties tagged Order 0 through 24.
 * The nine string properties and four bool properties raise PropertyChanged when their value
 * actually changes. The five QComboBoxViewModel properties and seven Reserved ints are plain
 * auto-properties that raise nothing from this class. Init puts a "---" placeholder into six of
 * the string properties through their setters, so subscribers hear about each one that changes.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo
{
    class TxInfoProperties : INotifyPropertyChanged
    {
        #region property variables

        /// <summary>
        /// These six fields are the ones Init fills with "---"; until Init runs they are null.
        /// </summary>
        private string rfmDevice;
        private string signalPath;
        private string antennaPath;
        private string pclIndex;
        private string pclSpecificPower;
        private string powerClass;

        /// <summary>
        /// Init never touches these three, so they stay null until assigned.
        /// </summary>
        private string channel;
        private string carrierIndex;
        private string numberofContiguousSlots;

        /// <summary>
        /// Bool fields start false, so a first assignment of false raises no event.
        /// </summary>
        private bool selectCarrier;
        private bool actionTargetMaxTxPower;
        private bool actionPCLToPowerMapping;
        private bool actionDesiredTxPowerLimitNV;

        #endregion

        #region updating properties
        /// <summary>
        /// This is the only property with an Order but no PropertyType; from Order 1 to 24 every
        /// PropertyType equals its Order.
        /// </summary>
        [Order(0)]
        public bool SelectCarrier
        {
            get
            {
                return selectCarrier;
            }
            set
            {
                // Every notifying setter uses this pattern: store and notify only when the value
                // differs, so repeated identical assignments are silent.
                if (selectCarrier != value)
                {
                    selectCarrier = value;
                    NotifyPropertyChanged("SelectCarrier");
                }
            }
        }
        /// <summary>
        /// The combo-box view models have no initializer and Init does not create them, so each is
        /// null until the caller assigns one.
        /// </summary>
        [Order(1)]
        [PropertyType(1)]
        public QComboBoxViewModel SubscriptionIndex { get; set; }
        [Order(2)]
        [PropertyType(2)]
        public QComboBoxViewModel Technology { get; set; }
        [Order(3)]
        [PropertyType(3)]
        public QComboBoxViewModel Band { get; set; }
        /// <summary>
        /// Channel is kept as a string; this class neither parses nor range-checks it.
        /// </summary>
        [Order(4)]
        [PropertyType(4)]
        public string Channel
        {
            get
            {
                return channel;
            }
            set
            {
                if (channel != value)
                {
                    channel = value;
                    NotifyPropertyChanged("Channel");
                }
            }
        }
        [Order(5)]
        [PropertyType(5)]
        public QComboBoxViewModel Bandwidth { get; set; }
        /// <summary>
        /// The Reserved ints default to 0 and raise no notification. They hold Order/PropertyType
        /// slots 6, 7, 9, 10, 11, 20 and 23, so removing one leaves a gap in the numbering.
        /// </summary>
        [Order(6)]
        [PropertyType(6)]
        public int Reserved1 { get; set; }
        [Order(7)]
        [PropertyType(7)]
        public int Reserved2 { get; set; }
        /// <summary>
        /// CarrierIndex is a free-form string with no parsing, and Init leaves it untouched.
        /// </summary>
        [Order(8)]
        [PropertyType(8)]
        public string CarrierIndex
        {
            get
            {
                return carrierIndex;
            }
            set
            {
                if (carrierIndex != value)
                {
                    carrierIndex = value;
                    NotifyPropertyChanged("CarrierIndex");
                }
            }
        }
        [Order(9)]
        [PropertyType(9)]
        public int Reserved3 { get; set; }
        [Order(10)]
        [PropertyType(10)]
        public int Reserved4 { get; set; }
        [Order(11)]
        [PropertyType(11)]
        public int Reserved5 { get; set; }
        /// <summary>
        /// RfmDevice, SignalPath and AntennaPath hold text; Init resets all three to "---".
        /// </summary>
        [Order(12)]
        [PropertyType(12)]
        public string RfmDevice
        {
            get
            {
                return rfmDevice;
            }
            set
            {
                if (rfmDevice != value)
                {
                    rfmDevice = value;
                    NotifyPropertyChanged("RfmDevice");
                }
            }
        }
        [Order(13)]
        [PropertyType(13)]
        public string SignalPath
        {
            get
            {
                return signalPath;
            }
            set
            {
                if (signalPath != value)
                {
                    signalPath = value;
                    NotifyPropertyChanged("SignalPath");
                }
            }
        }
        [Order(14)]
        [PropertyType(14)]
        public string AntennaPath
        {
            get
            {
                return antennaPath;
            }
            set
            {
                if (antennaPath != value)
                {
                    antennaPath = value;
                    NotifyPropertyChanged("AntennaPath");
                }
            }
        }
        /// <summary>
        /// The three Action flags are independent bools. Nothing here links them to each other or
        /// to SelectCarrier.
        /// </summary>
        [Order(15)]
        [PropertyType(15)]
        public bool ActionTargetMaxTxPower
        {
            get
            {
                return actionTargetMaxTxPower;
            }
            set
            {
                if (actionTargetMaxTxPower != value)
                {
                    actionTargetMaxTxPower = value;
                    NotifyPropertyChanged("ActionTargetMaxTxPower");
                }
            }
        }
        [Order(16)]
        [PropertyType(16)]
        public bool ActionPCLToPowerMapping
        {
            get
            {
                return actionPCLToPowerMapping;
            }
            set
            {
                if (actionPCLToPowerMapping != value)
                {
                    actionPCLToPowerMapping = value;
                    NotifyPropertyChanged("ActionPCLToPowerMapping");
                }
            }
        }
        /// <summary>
        /// PCLIndex and PCLSpecificPower are strings, so any numeric meaning belongs to whoever
        /// reads or writes them.
        /// </summary>
        [Order(17)]
        [PropertyType(17)]
        public string PCLIndex
        {
            get
            {
                return pclIndex;
            }
            set
            {
                if (pclIndex != value)
                {
                    pclIndex = value;
                    NotifyPropertyChanged("PCLIndex");
                }
            }
        }
        [Order(18)]
        [PropertyType(18)]
        public string PCLSpecificPower
        {
            get
            {
                return pclSpecificPower;
            }
            set
            {
                if (pclSpecificPower != value)
                {
                    pclSpecificPower = value;
                    NotifyPropertyChanged("PCLSpecificPower");
                }
            }
        }
        [Order(19)]
        [PropertyType(19)]
        public bool ActionDesiredTxPowerLimitNV
        {
            get
            {
                return actionDesiredTxPowerLimitNV;
            }
            set
            {
                if (actionDesiredTxPowerLimitNV != value)
                {
                    actionDesiredTxPowerLimitNV = value;
                    NotifyPropertyChanged("ActionDesiredTxPowerLimitNV");
                }
            }
        }
        [Order(20)]
        [PropertyType(20)]
        public int Reserved6 { get; set; }
        /// <summary>
        /// ModulationType is null until assigned, like the other combo-box view models.
        /// </summary>
        [Order(21)]
        [PropertyType(21)]
        public QComboBoxViewModel ModulationType { get; set; }
        /// <summary>
        /// NumberofContiguousSlots is a string that stays null until set; Init skips it.
        /// </summary>
        [Order(22)]
        [PropertyType(22)]
        public string NumberofContiguousSlots
        {
            get
            {
                return numberofContiguousSlots;
            }
            set
            {
                if (numberofContiguousSlots != value)
                {
                    numberofContiguousSlots = value;
                    NotifyPropertyChanged("NumberofContiguousSlots");
                }
            }
        }
        [Order(23)]
        [PropertyType(23)]
        public int Reserved7 { get; set; }
        /// <summary>
        /// PowerClass is the last property, Order 24, and one of the six Init resets.
        /// </summary>
        [Order(24)]
        [PropertyType(24)]
        public string PowerClass
        {
            get
            {
                return powerClass;
            }
            set
            {
                if (powerClass != value)
                {
                    powerClass = value;
                    NotifyPropertyChanged("PowerClass");
                }
            }
        }
        #endregion

        /// <summary>
        /// Each assignment goes through its setter, so on a fresh object six PropertyChanged events
        /// fire, null to "---". Calling Init again raises none because the values already match.
        /// Other strings, the bools, the combo boxes and the Reserved ints keep whatever they held.
        /// </summary>
        public void Init()
        {
            RfmDevice = "---";
            SignalPath = "---";
            AntennaPath = "---";
            PCLIndex = "---";
            PCLSpecificPower = "---";
            PowerClass = "---";
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only by NotifyPropertyChanged, and only from the thirteen notifying setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The name passed is a literal string in each setter, so renaming a property also means
        /// changing that literal.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
