/*
 * Holds frequency-adjustment inputs, the resulting total adjustment, and downlink/uplink
 * frequencies in three bindable data classes. Each property setter stores a new value and raises
 * PropertyChanged with the property's name only when the value differs, so assigning the value a
 * property already holds notifies no listener. Properties carry Order numbers starting at 1,
 * following declaration order within each class.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class FreqAdjustmentIn : INotifyPropertyChanged
    {
        private int userAdjust;
        [Order(1)]
        public int UserAdjust
        {
            get { return userAdjust; }
            set
            {
                // Equality guard: setting UserAdjust to the value it already holds skips both the
                // store and the notification.
                if (userAdjust != value)
                {
                    userAdjust = value;
                    NotifyPropertyChanged("UserAdjust");
                }
            }
        }

        private int centerFreq;
        [Order(2)]
        public int CenterFreq
        {
            get { return centerFreq; }
            set
            {
                if (centerFreq != value)
                {
                    centerFreq = value;
                    NotifyPropertyChanged("CenterFreq");
                }
            }
        }

        /// <summary>
        /// EnableXO is a byte rather than a bool, so any value from 0 to 255 is accepted and each
        /// distinct change notifies.
        /// </summary>
        private byte enableXO;
        [Order(3)]
        public byte EnableXO
        {
            get { return enableXO; }
            set
            {
                if (enableXO != value)
                {
                    enableXO = value;
                    NotifyPropertyChanged("EnableXO");
                }
            }
        }
        //================================================
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed; the string passed must match the property
        /// name exactly for listeners that filter by name.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }


    class FreqAdjustmentOut : INotifyPropertyChanged
    {
        private int totalAdjust;
        [Order(1)]
        public int TotalAdjust
        {
            get { return totalAdjust; }
            set
            {
                if (totalAdjust != value)
                {
                    totalAdjust = value;
                    NotifyPropertyChanged("TotalAdjust");
                }
            }
        }

        /// <summary>
        /// Resets TotalAdjust to 0, which raises PropertyChanged only if the value was nonzero
        /// before.
        /// </summary>
        public void Init()
        {
            TotalAdjust = 0;
        }
        //================================================
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }


    class FreqOut : INotifyPropertyChanged
    {
        private double dlFreq;
        [Order(1)]
        public double DlFreq
        {
            get { return dlFreq; }
            set
            {
                // Doubles compare exactly here, and NaN never equals itself, so assigning NaN
                // while the field already holds NaN still stores it and notifies again.
                if (dlFreq != value)
                {
                    dlFreq = value;
                    NotifyPropertyChanged("DlFreq");
                }
            }
        }

        private double ulFreq;
        [Order(2)]
        public double UlFreq
        {
            get { return ulFreq; }
            set
            {
                if (ulFreq != value)
                {
                    ulFreq = value;
                    NotifyPropertyChanged("UlFreq");
                }
            }
        }
        //================================================
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
