/*
 * Holds downlink settings as bindable values, numbered 1 to 8 by their Order attributes with no
 * gaps. DLTsc, DlTfi, DlChannel and the two slot flags keep private fields. Their setters compare
 * the new value with the field and, only when it differs, call the shared NotifyPropertyChanged
 * helper with the property's own name. DlBand, SlotOneNum and SlotTwoNum are auto properties and
 * never reach that helper. The class has no explicit constructor, so every field is 0 until a
 * caller runs Init or sets a property.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;


namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    class ConfigureDlTbfIn : INotifyPropertyChanged
    {
        #region Variables 

        /// <summary>
        /// Each backing field starts at 0; DlChannel's UInt16 field spans 0 to 65535, while the
        /// byte fields stop at 255.
        /// </summary>
        private byte dLTsc;
        private byte dlTfi;
        private UInt16 dlChannel;
        private Byte slotOneActive;        
        private Byte slotTwoActive;
        #endregion


        #region Properties

        [Order(1)]
        public byte DLTsc
        {
            get { return dLTsc; }
            set
            {
                // An equal value returns without an event, so assigning 5 twice in a row raises
                // PropertyChanged only once.
                if (dLTsc != value)
                {
                    dLTsc = value;
                    NotifyPropertyChanged("DLTsc");
                }
            }
        }
        [Order(2)]
        public byte DlTfi
        {
            get { return dlTfi; }
            set
            {
                if (dlTfi != value)
                {
                    dlTfi = value;
                    NotifyPropertyChanged("DlTfi");
                }
            }
        }
        [Order(3)]
        public UInt16 DlChannel
        {
            get { return dlChannel; }
            set
            {
                if (dlChannel != value)
                {
                    dlChannel = value;
                    NotifyPropertyChanged("DlChannel");
                }
            }
        }
        /// <summary>
        /// As an auto property it stores the value but tells no PropertyChanged subscriber about a
        /// change.
        /// </summary>
        [Order(4)]
        public Byte DlBand { get; set; }

        [Order(5)]
        public Byte SlotOneActive
        {
            get { return slotOneActive; }
            set
            {
                if (slotOneActive != value)
                {
                    slotOneActive = value;
                    NotifyPropertyChanged("SlotOneActive");
                }
            }
        }

        [Order(6)]
        public Byte SlotOneNum { get; set; }

        [Order(7)]
        public Byte SlotTwoActive
        {
            get { return slotTwoActive; }
            set
            {
                if (slotTwoActive != value)
                {
                    slotTwoActive = value;
                    NotifyPropertyChanged("SlotTwoActive");
                }
            }
        }

        [Order(8)]
        public Byte SlotTwoNum { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Despite the region name, this is an ordinary method that must be called after
        /// construction. On a fresh instance it moves DlChannel from 0 to 62 and each slot flag
        /// from 0 to 1, raising three events in that order. A second call raises none. DLTsc,
        /// DlTfi, DlBand and both slot numbers keep whatever they hold.
        /// </summary>
        public void Init()
        {
            DlChannel = 62;
            SlotOneActive = 1;
            SlotTwoActive = 1;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, and this check skips the call instead
            // of throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
