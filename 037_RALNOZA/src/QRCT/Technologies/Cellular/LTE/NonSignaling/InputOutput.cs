/*
 * Plain data holders for LTE non-signaling requests and results, each property tagged with an
 * Order number starting at 1 within its class. The four input classes carry a single band, mode or
 * bandwidth value. The two output classes and StartNBDataPathIn implement INotifyPropertyChanged,
 * and their setters raise PropertyChanged only when the stored value actually changes. The output
 * classes also offer Init, which resets their values through the setters so that subscribers see
 * the reset.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Band is a signed 16-bit value, unlike the byte-sized selectors in the classes that follow.
    /// </summary>
    internal class ModeIn
    {
        [Order(1)]
        public short Band { get; set; }
    }

    internal class RxModeIn
    {
        [Order(1)]
        public byte RxMode
        {
            get;
            set;
        }
    }

    internal class NBModeIn
    {
        [Order(1)]
        public byte NBMode
        {
            get;
            set;
        }
    }

    internal class RxBandWidthIn
    {
        [Order(1)]
        public byte BandWidth
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds two signed 16-bit readings, and listeners are notified separately for each one.
    /// </summary>
    internal class RxLevelOut : System.ComponentModel.INotifyPropertyChanged
    {
        short rxAgc = 0;
        short power = 0;

        [Order(1)]
        public short RxAgc
        {
            get
            {
                return rxAgc;
            }
            set
            {
                // Skipping equal values means assigning the same number twice raises no event, so
                // repeated updates with unchanged readings stay silent.
                if (rxAgc != value)
                {
                    rxAgc = value;
                    // The string passed here must match the property name exactly, or listeners
                    // bound by name will not refresh.
                    NotifyPropertyChanged("RxAgc");
                }
            }
        }

        [Order(2)]
        public short Power
        {
            get
            {
                return power;
            }
            set
            {
                if (power != value)
                {
                    power = value;
                    NotifyPropertyChanged("Power");
                }
            }
        }

        /// <summary>
        /// Resets through the properties rather than the fields, so an event fires only for values
        /// that were nonzero; for example RxAgc -5 and Power 0 yields just one "RxAgc"
        /// notification.
        /// </summary>
        public void Init()
        {
            RxAgc = 0;
            Power = 0;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the null-conditional call does nothing, so setting values before
            // anyone listens is harmless.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    internal class NBDLLevelOut : System.ComponentModel.INotifyPropertyChanged
    {
        short power = 0;
        /// <summary>
        /// Starts as null rather than the "---" placeholder, so Status reads null until Init or a
        /// setter assigns it.
        /// </summary>
        string status;

        [Order(1)]
        public short Power
        {
            get
            {
                return power;
            }
            set
            {
                if (power != value)
                {
                    power = value;
                    NotifyPropertyChanged("Power");
                }
            }
        }

        [Order(2)]
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                // The string inequality operator compares contents, so going from null to "---"
                // notifies, while reassigning an equal string does not.
                if (status != value)
                {
                    status = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }

        public void Init()
        {
            Power = 0;
            // Power 0 and Status "---" are the reset state; calling Init a second time raises no
            // events, because both values are already equal.
            Status = "---";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Seven byte or ushort parameters, ordered 1 to 7, that also notify on change so bound editors
    /// stay in sync.
    /// </summary>
    internal class StartNBDataPathIn : System.ComponentModel.INotifyPropertyChanged
    {
        ushort crnti;
        /// <summary>
        /// The explicit zero matches the default that every other field here also gets.
        /// </summary>
        byte nwsigvalue = 0;
        byte maxtxpowerlimit;
        byte dlLcid;
        byte ulLcid;
        byte inumRep;
        byte istartSfuss;


        [Order(1)]
        public ushort CRNTI
        {
            get { return crnti; }
            set
            {
                if (crnti != value)
                {
                    crnti = value;
                    NotifyPropertyChanged("CRNTI");
                }
            }
        }

        [Order(2)]
        public byte NWSigValue
        {
            get { return nwsigvalue; }
            set
            {
                if (nwsigvalue != value)
                {
                    nwsigvalue = value;
                    NotifyPropertyChanged("NWSigValue");
                }
            }
        }

        [Order(3)]

        public byte UeMaxTxPowerLimit
        {
            get { return maxtxpowerlimit; }
            set
            {
                if (maxtxpowerlimit != value)
                {
                    maxtxpowerlimit = value;
                    NotifyPropertyChanged("UeMaxTxPowerLimit");
                }
            }
        }

        [Order(4)]

        public byte DlLcid
        {
            get { return dlLcid; }
            set
            {
                if (dlLcid != value)
                {
                    dlLcid = value;
                    NotifyPropertyChanged("DlLcid");
                }
            }
        }

        [Order(5)]

        public byte UlLcid
        {
            get { return ulLcid; }
            set
            {
                if (ulLcid != value)
                {
                    ulLcid = value;
                    NotifyPropertyChanged("UlLcid");
                }
            }
        }

        [Order(6)]

        public byte iNumRep
        {
            get { return inumRep; }
            set
            {
                if (inumRep != value)
                {
                    inumRep = value;
                    // The event name keeps the property's lower-case "i" prefix; renaming the
                    // property also requires updating this string.
                    NotifyPropertyChanged("iNumRep");
                }
            }
        }

        [Order(7)]

        public byte iStartSfUss
        {
            get { return istartSfuss; }
            set
            {
                if (istartSfuss != value)
                {
                    istartSfuss = value;
                    NotifyPropertyChanged("iStartSfUss");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by every setter above; PropertyChanged is invoked with this instance as the
        /// sender.
        /// </summary>
        void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }


}
