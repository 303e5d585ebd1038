/*
 * Holds five settings tagged with Order numbers one to five, in the same shape as HandoverIn but
 * with no downlink channel. DlSlot, UlSlot and MaxTxPower raise PropertyChanged only when their
 * value changes. RmcType and UlTpcSize are plain auto-properties that notify nobody.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA.NonSignaling
{
    class SetupRmcIn : INotifyPropertyChanged
    {
        [Order(1)]
        public byte RmcType { get; set; }
        byte dlSlot;

        [Order(2)]
        public byte DlSlot
        {
            get { return dlSlot; }
            set
            {
                if (dlSlot != value)
                {
                    dlSlot = value; NotifyPropertyChanged("DlSlot");
                }
            }
        }
        byte ulSlot;

        [Order(3)]
        public byte UlSlot
        {
            get { return ulSlot; }
            set
            {
                if (ulSlot != value)
                {
                    ulSlot = value; NotifyPropertyChanged("UlSlot");
                }
            }
        }
        byte maxTxPower;

        [Order(4)]
        public byte MaxTxPower
        {
            get { return maxTxPower; }
            set
            {
                if (maxTxPower != value)
                {
                    maxTxPower = value; NotifyPropertyChanged("MaxTxPower");
                }
            }
        }

        [Order(5)]
        public byte UlTpcSize { get; set; }

        /// <summary>
        /// From the zeroed defaults this raises three events, for DlSlot, UlSlot and MaxTxPower;
        /// RmcType and UlTpcSize stay zero.
        /// </summary>
        public void Init()
        {
            DlSlot = 4;
            UlSlot = 2;
            MaxTxPower = 23;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // Skips raising the event when no handler has subscribed.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
