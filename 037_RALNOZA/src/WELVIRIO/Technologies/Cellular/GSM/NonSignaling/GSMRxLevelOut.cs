/*
 * Holds four receive-level readings, an RSSI value and a dBm value for each of the PRx and DRx
 * paths, and reports changes through PropertyChanged. Every setter writes its field and raises the
 * event only when the new value differs from the stored one. Init sets all four readings back to
 * zero.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    using System;
    using System.ComponentModel;
    using Common;

    /// <summary>
    /// Class to store Rx level data OUT.
    /// </summary>
    internal class GSMRxLevelOut : INotifyPropertyChanged
    {
        private UInt64 prxRssi;
        [Order(1)]
        public UInt64 PRxRssi
        {
            get
            {
                return prxRssi;
            }
            set
            {
                // Equals compares the two numbers by value, so assigning a reading that is already
                // stored raises no event; for example, setting 42 when 42 is held does nothing.
                if (!value.Equals(prxRssi))
                {
                    prxRssi = value;
                    NotifyPropertyChanged("PRxRssi");
                }
            }
        }

        private Int16 prxdBm;
        [Order(2)]
        public Int16 PRxdBm
        {
            get
            {
                return prxdBm;
            }
            set
            {
                if (!value.Equals(prxdBm))
                {
                    prxdBm = value;
                    NotifyPropertyChanged("PRxdBm");
                }
            }
        }

        private UInt64 drxRssi;
        [Order(3)]
        public UInt64 DRxRssi
        {
            get
            {
                return drxRssi;
            }
            set
            {
                if (!value.Equals(drxRssi))
                {
                    drxRssi = value;
                    NotifyPropertyChanged("DRxRssi");
                }
            }
        }

        private Int16 drxdBm;
        [Order(4)]
        public Int16 DRxdBm
        {
            get
            {
                return drxdBm;
            }
            set
            {
                if (!value.Equals(drxdBm))
                {
                    drxdBm = value;
                    NotifyPropertyChanged("DRxdBm");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name; the null check skips the call when
        /// nothing has subscribed, since invoking a null delegate would throw.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Resets through the properties rather than the fields, so listeners are told about each
        /// reading that was non-zero; on a fresh instance every field already defaults to zero and
        /// no event fires.
        /// </summary>
        public void Init()
        {
            PRxRssi = 0;
            PRxdBm = 0;
            DRxRssi = 0;
            DRxdBm = 0;
        }
    }
}
