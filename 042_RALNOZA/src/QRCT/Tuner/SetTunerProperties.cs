/*
 * Holds the values for one tuner set request as change-notifying properties: an antenna number, a
 * tune code size, eight tune code strings, and four scenario and mode bytes. Each setter stores a
 * new value only when it differs from the stored one, then passes the property's own name to
 * NotifyPropertyChanged, which raises PropertyChanged for any subscriber. Properties carry Order
 * values 1 to 14 in declaration order. No setter checks ranges or formats, and nothing here ties
 * TuneCodeSizeSet to how many tune code strings are filled.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Tuner
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a listener, such as a data binding, learns which
    /// property changed after each real change.
    /// </summary>
    class SetTunerProperties: INotifyPropertyChanged
    {
        /// <summary>
        /// Byte fields start at 0 and string fields at null until a setter assigns them.
        /// </summary>
        private byte antNum;
        private byte tuneCodeSize;
        /// <summary>
        /// The eight tune code fields are independent; any string, null or empty, is accepted as
        /// given.
        /// </summary>
        private string tuneCode0;
        private string tuneCode1;
        private string tuneCode2;
        private string tuneCode3;
        private string tuneCode4;
        private string tuneCode5;
        private string tuneCode6;
        private string tuneCode7;

        private byte impScenario;
        private byte aperScenario;
        private byte maatMode;
        private byte atScenario;

        /// <summary>
        /// Order numbers rise by one with each property, from 1 here to 14 on ATScenarioSet.
        /// </summary>
        [Order(1)]
        public byte AntNumberSet
        {
            get
            {
                return antNum;
            }
            set
            {
                // The guard suppresses redundant events: on a new instance, setting 0 raises
                // nothing because the field already holds 0; setting 3 raises once, and setting 3
                // again raises nothing.
                if (antNum != value)
                {
                    antNum = value;
                    // The name passed must match the property name exactly, since listeners use it
                    // to decide which value to re-read.
                    this.NotifyPropertyChanged("AntNumberSet");
                }
            }
        }

        [Order(2)]
        public byte TuneCodeSizeSet
        {
            get
            {
                return tuneCodeSize;
            }
            set
            {
                if (tuneCodeSize != value)
                {
                    tuneCodeSize = value;
                    this.NotifyPropertyChanged("TuneCodeSizeSet");
                }
            }
        }

        [Order(3)]
        public string TuneCode0Set
        {
            get
            {
                return tuneCode0;
            }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // raises nothing, and neither does null over null; assigning "" to a new instance
                // does notify, since it replaces null.
                if (tuneCode0 != value)
                {
                    tuneCode0 = value;
                    this.NotifyPropertyChanged("TuneCode0Set");
                }
            }
        }

        [Order(4)]
        public string TuneCode1Set
        {
            get
            {
                return tuneCode1;
            }
            set
            {
                if (tuneCode1 != value)
                {
                    tuneCode1 = value;
                    this.NotifyPropertyChanged("TuneCode1Set");
                }
            }
        }

        [Order(5)]
        public string TuneCode2Set
        {
            get
            {
                return tuneCode2;
            }
            set
            {
                if (tuneCode2 != value)
                {
                    tuneCode2 = value;
                    this.NotifyPropertyChanged("TuneCode2Set");
                }
            }
        }

        [Order(6)]
        public string TuneCode3Set
        {
            get
            {
                return tuneCode3;
            }
            set
            {
                if (tuneCode3 != value)
                {
                    tuneCode3 = value;
                    this.NotifyPropertyChanged("TuneCode3Set");
                }
            }
        }

        [Order(7)]
        public string TuneCode4Set
        {
            get
            {
                return tuneCode4;
            }
            set
            {
                if (tuneCode4 != value)
                {
                    tuneCode4 = value;
                    this.NotifyPropertyChanged("TuneCode4Set");
                }
            }
        }

        [Order(8)]
        public string TuneCode5Set
        {
            get
            {
                return tuneCode5;
            }
            set
            {
                if (tuneCode5 != value)
                {
                    tuneCode5 = value;
                    this.NotifyPropertyChanged("TuneCode5Set");
                }
            }
        }

        [Order(9)]
        public string TuneCode6Set
        {
            get
            {
                return tuneCode6;
            }
            set
            {
                if (tuneCode6 != value)
                {
                    tuneCode6 = value;
                    this.NotifyPropertyChanged("TuneCode6Set");
                }
            }
        }

        [Order(10)]
        public string TuneCode7Set
        {
            get
            {
                return tuneCode7;
            }
            set
            {
                if (tuneCode7 != value)
                {
                    tuneCode7 = value;
                    this.NotifyPropertyChanged("TuneCode7Set");
                }
            }
        }

        /// <summary>
        /// The four scenario and mode bytes from here on use the same compare, store and notify
        /// pattern as the byte properties above.
        /// </summary>
        [Order(11)]
        public byte ImpedanceScenarioSet
        {
            get
            {
                return impScenario;
            }
            set
            {
                if (impScenario != value)
                {
                    impScenario = value;
                    this.NotifyPropertyChanged("ImpedanceScenarioSet");
                }
            }
        }

        [Order(12)]
        public byte ApertureScenarioSet
        {
            get
            {
                return aperScenario;
            }
            set
            {
                if (aperScenario != value)
                {
                    aperScenario = value;
                    this.NotifyPropertyChanged("ApertureScenarioSet");
                }
            }
        }

        [Order(13)]
        public byte MAATModeSet
        {
            get
            {
                return maatMode;
            }
            set
            {
                if (maatMode != value)
                {
                    maatMode = value;
                    this.NotifyPropertyChanged("MAATModeSet");
                }
            }
        }

        [Order(14)]
        public byte ATScenarioSet
        {
            get
            {
                return atScenario;
            }
            set
            {
                if (atScenario != value)
                {
                    atScenario = value;
                    this.NotifyPropertyChanged("ATScenarioSet");
                }
            }
        }

        /// <summary>
        /// Stays null until a handler subscribes; every setter above raises it through
        /// NotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the method returns without creating event arguments, so setters
            // work the same whether or not anything listens.
            if (this.PropertyChanged != null)
            {
                // The sender is this instance, and the argument carries only the name; a handler
                // reads the new value back from the property.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
