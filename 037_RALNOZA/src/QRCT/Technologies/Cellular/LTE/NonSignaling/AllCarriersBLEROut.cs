/*
 * Holds one result set of fifteen unsigned counters plus a status text as bindable properties. The
 * counters come in groups of three (received blocks, erroneous blocks, throughput) for each suffix
 * C0 to C4. Every setter writes its backing field and raises PropertyChanged with the property's
 * own name only when the new value differs from the stored one. Init sets all counters to zero and
 * the status to "---", which is what a listener sees before any result is stored. The Order values
 * number the properties 1 to 16 in the same sequence as they are declared.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class AllCarriersBLEROut : INotifyPropertyChanged
    {
        /// <summary>
        /// UInt32 counters range from 0 to 4294967295, so no count can go negative here.
        /// </summary>
        private UInt32 totalBlockRecC0;
        [Order(1)]
        public UInt32 TotalBlockRecC0
        {
            get { return this.totalBlockRecC0; }
            set
            {
                // Setting a counter to the value it already holds, for example 0 on a new object,
                // raises no event.
                if (this.totalBlockRecC0 != value)
                {
                    this.totalBlockRecC0 = value;
                    // Listeners identify the changed property by this string, so it must match the
                    // property name exactly.
                    this.NotifyPropertyChanged("TotalBlockRecC0");
                }
            }
        }

        /// <summary>
        /// Paired with TotalBlockRecC0, but the class checks no relation between the two, so any
        /// pair the caller sets is stored as is.
        /// </summary>
        private UInt32 totalBlockErrC0;
        [Order(2)]
        public UInt32 TotalBlockErrC0
        {
            get { return this.totalBlockErrC0; }
            set
            {
                if (this.totalBlockErrC0 != value)
                {
                    this.totalBlockErrC0 = value;
                    this.NotifyPropertyChanged("TotalBlockErrC0");
                }
            }
        }

        /// <summary>
        /// Stored as a whole number; the class holds no unit and does no conversion.
        /// </summary>
        private UInt32 throughputC0;
        [Order(3)]
        public UInt32 ThroughputC0
        {
            get { return this.throughputC0; }
            set
            {
                if (this.throughputC0 != value)
                {
                    this.throughputC0 = value;
                    this.NotifyPropertyChanged("ThroughputC0");
                }
            }
        }

        /// <summary>
        /// The same three-field pattern repeats for C1, with Order continuing at 4; the C2, C3 and
        /// C4 groups start at 7, 10 and 13.
        /// </summary>
        private UInt32 totalBlockRecC1;
        [Order(4)]
        public UInt32 TotalBlockRecC1
        {
            get { return this.totalBlockRecC1; }
            set
            {
                if (this.totalBlockRecC1 != value)
                {
                    this.totalBlockRecC1 = value;
                    this.NotifyPropertyChanged("TotalBlockRecC1");
                }
            }
        }

        private UInt32 totalBlockErrC1;
        [Order(5)]
        public UInt32 TotalBlockErrC1
        {
            get { return this.totalBlockErrC1; }
            set
            {
                if (this.totalBlockErrC1 != value)
                {
                    this.totalBlockErrC1 = value;
                    this.NotifyPropertyChanged("TotalBlockErrC1");
                }
            }
        }

        private UInt32 throughputC1;
        [Order(6)]
        public UInt32 ThroughputC1
        {
            get { return this.throughputC1; }
            set
            {
                if (this.throughputC1 != value)
                {
                    this.throughputC1 = value;
                    this.NotifyPropertyChanged("ThroughputC1");
                }
            }
        }

        private UInt32 totalBlockRecC2;
        [Order(7)]
        public UInt32 TotalBlockRecC2
        {
            get { return this.totalBlockRecC2; }
            set
            {
                if (this.totalBlockRecC2 != value)
                {
                    this.totalBlockRecC2 = value;
                    this.NotifyPropertyChanged("TotalBlockRecC2");
                }
            }
        }

        private UInt32 totalBlockErrC2;
        [Order(8)]
        public UInt32 TotalBlockErrC2
        {
            get { return this.totalBlockErrC2; }
            set
            {
                if (this.totalBlockErrC2 != value)
                {
                    this.totalBlockErrC2 = value;
                    this.NotifyPropertyChanged("TotalBlockErrC2");
                }
            }
        }

        private UInt32 throughputC2;
        [Order(9)]
        public UInt32 ThroughputC2
        {
            get { return this.throughputC2; }
            set
            {
                if (this.throughputC2 != value)
                {
                    this.throughputC2 = value;
                    this.NotifyPropertyChanged("ThroughputC2");
                }
            }
        }

        private UInt32 totalBlockRecC3;
        [Order(10)]
        public UInt32 TotalBlockRecC3
        {
            get { return this.totalBlockRecC3; }
            set
            {
                if (this.totalBlockRecC3 != value)
                {
                    this.totalBlockRecC3 = value;
                    this.NotifyPropertyChanged("TotalBlockRecC3");
                }
            }
        }

        private UInt32 totalBlockErrC3;
        [Order(11)]
        public UInt32 TotalBlockErrC3
        {
            get { return this.totalBlockErrC3; }
            set
            {
                if (this.totalBlockErrC3 != value)
                {
                    this.totalBlockErrC3 = value;
                    this.NotifyPropertyChanged("TotalBlockErrC3");
                }
            }
        }

        private UInt32 throughputC3;
        [Order(12)]
        public UInt32 ThroughputC3
        {
            get { return this.throughputC3; }
            set
            {
                if (this.throughputC3 != value)
                {
                    this.throughputC3 = value;
                    this.NotifyPropertyChanged("ThroughputC3");
                }
            }
        }

        private UInt32 totalBlockRecC4;
        [Order(13)]
        public UInt32 TotalBlockRecC4
        {
            get { return this.totalBlockRecC4; }
            set
            {
                if (this.totalBlockRecC4 != value)
                {
                    this.totalBlockRecC4 = value;
                    this.NotifyPropertyChanged("TotalBlockRecC4");
                }
            }
        }

        private UInt32 totalBlockErrC4;
        [Order(14)]
        public UInt32 TotalBlockErrC4
        {
            get { return this.totalBlockErrC4; }
            set
            {
                if (this.totalBlockErrC4 != value)
                {
                    this.totalBlockErrC4 = value;
                    this.NotifyPropertyChanged("TotalBlockErrC4");
                }
            }
        }

        private UInt32 throughputC4;
        [Order(15)]
        public UInt32 ThroughputC4
        {
            get { return this.throughputC4; }
            set
            {
                if (this.throughputC4 != value)
                {
                    this.throughputC4 = value;
                    this.NotifyPropertyChanged("ThroughputC4");
                }
            }
        }

        /// <summary>
        /// Status is the only reference-typed property, so it starts as null rather than a zero
        /// value until Init or a caller sets it.
        /// </summary>
        private string status;
        [Order(16)]
        public string Status
        {
            get { return this.status; }
            set
            {
                // String != compares contents, so writing an equal text raises nothing.
                if (this.status != value)
                {
                    this.status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// On a fresh object all fifteen counters already hold 0, so only the Status change from
        /// null to "---" raises an event. After results were stored, for example TotalBlockRecC0 =
        /// 500, Init raises one event for each counter that was nonzero, plus one for Status if it
        /// differed.
        /// </summary>
        public void Init()
        {
            this.TotalBlockRecC0 = 0;
            this.TotalBlockErrC0 = 0;
            this.ThroughputC0 = 0;
            this.TotalBlockRecC1 = 0;
            this.TotalBlockErrC1 = 0;
            this.ThroughputC1 = 0;
            this.TotalBlockRecC2 = 0;
            this.TotalBlockErrC2 = 0;
            this.ThroughputC2 = 0;
            this.TotalBlockRecC3 = 0;
            this.TotalBlockErrC3 = 0;
            this.ThroughputC3 = 0;
            this.TotalBlockRecC4 = 0;
            this.TotalBlockErrC4 = 0;
            this.ThroughputC4 = 0;
            // Status is set last, so a listener reacting to the Status event sees every counter
            // already reset.
            this.Status = "---";
        }

        /// <summary>
        /// Listeners attach here, and each event names just one property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised, so the setters behave the same whether the
            // object is bound or not.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
