/*
 * Holds four unsigned readings in two pairs, one pair for the Rx0 suffix and one for Rx1. Each
 * property raises PropertyChanged only when a different value is written. Order values 1 to 4
 * follow declaration order. Init clears the readings without going through the properties.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class RscpOut: INotifyPropertyChanged
    {
        /// <summary>
        /// All four fields start at zero. The setters are the only path that notifies listeners,
        /// and Init writes these fields directly.
        /// </summary>
        uint ecIoRx0, rscpRx0, ecIoRx1, rscpRx1;

        [Order(1)]
        public uint EcIoRx0
        {
            get { return this.ecIoRx0; }
            set
            {
                if (value != this.ecIoRx0)
                {
                    this.ecIoRx0 = value;
                    this.NotifyPropertyChanged("EcIoRx0");
                }
            }
        }

        [Order(2)]
        public uint RscpRx0
        {
            get { return this.rscpRx0; }
            set
            {
                if (value != this.rscpRx0)
                {
                    this.rscpRx0 = value;
                    this.NotifyPropertyChanged("RscpRx0");
                }
            }
        }

        [Order(3)]
        public uint EcIoRx1
        {
            get { return this.ecIoRx1; }
            set
            {
                if (value != this.ecIoRx1)
                {
                    this.ecIoRx1 = value;
                    this.NotifyPropertyChanged("EcIoRx1");
                }
            }
        }
        [Order(4)]
        public uint RscpRx1
        {
            get { return this.rscpRx1; }
            set
            {
                if (value != this.rscpRx1)
                {
                    this.rscpRx1 = value;
                    this.NotifyPropertyChanged("RscpRx1");
                }
            }
        }

        // Declare the event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes this object and the exact
        /// property name to each handler.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Writes the backing fields rather than the properties, so no PropertyChanged is raised.
        /// For example, if EcIoRx0 held 12, it becomes 0 silently, and listeners keep showing 12
        /// until they read the value again or a later setter call changes it.
        /// </summary>
        public void Init()
        {
            this.ecIoRx0 = 0;
            this.rscpRx0 = 0;
            this.ecIoRx1 = 0;
            this.rscpRx1 = 0;
        }
    }
}
