/*
 * Holds six numeric settings, tagged with Order numbers one to six, for listeners that watch
 * PropertyChanged. DlSlot, UlSlot, MaxTxPower and DlChannel are backed by fields, and their
 * setters call NotifyPropertyChanged only when the value really changes. RmcType and ULTpsStepSize
 * are plain auto-properties that raise no event. Init gives the four notifying properties their
 * starting values.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;
using System.ComponentModel;
namespace RALNOZA.QRCT.Technologies.Cellular.TD_SCDMA.NonSignaling
{
    class HandoverIn : INotifyPropertyChanged
    {
        [Order(1)]
        public byte RmcType { get; set; }
        byte dlSlot;

        [Order(2)]
        public byte DlSlot
        {
            get { return dlSlot; }
            set {
                // An equal value is ignored, so assigning the same slot twice raises the event
                // once.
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
            set {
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
            set {
                if (maxTxPower != value)
                {
                    maxTxPower = value; NotifyPropertyChanged("MaxTxPower");
                }
            }
        }

        [Order(5)]
        public byte ULTpsStepSize { get; set; }
        ushort dlChannel;

        [Order(6)]
        public ushort DlChannel
        {
            get { return dlChannel; }
            set {
                if (dlChannel != value)
                {
                    dlChannel = value; NotifyPropertyChanged("DlChannel");
                }
            }
        }

        /// <summary>
        /// On a new instance every backing field is zero, so each of these four assignments is a
        /// change and raises one PropertyChanged; a second call raises none.
        /// </summary>
        public void Init()
        {
            DlSlot = 4;
            UlSlot = 2;
            MaxTxPower = 23;
            DlChannel = 10054;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and the check turns the call into a no-op.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
