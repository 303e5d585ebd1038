/*
 * Holds uplink settings as bindable byte values, numbered 1 to 7 by their Order attributes. UlTsc,
 * UlUsf, UlGamma and the two slot flags keep private fields. Their setters raise PropertyChanged
 * through NotifyPropertyChanged, passing the property name, only when the value really changes.
 * SlotOneNum and SlotTwoNum are auto properties that raise nothing. Fields stay at 0 until Init or
 * a setter writes them.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    class ConfigureUlTbfIn : INotifyPropertyChanged
    {
        #region Variables

        private byte uLTsc;
        private byte ulUsf;
        private byte ulGamma;
        private Byte slotOneActive;        
        private Byte slotTwoActive;
        #endregion


        #region Properties

        [Order(1)]
        public byte UlTsc
        {
            get { return uLTsc; }
            set
            {
                // Writing the current value is a no-op, so re-applying an unchanged setting sends
                // no notification to bound listeners.
                if (uLTsc != value)
                {
                    uLTsc = value;
                    NotifyPropertyChanged("UlTsc");
                }
            }
        }
        [Order(2)]
        public byte UlUsf
        {
            get { return ulUsf; }
            set
            {
                if (ulUsf != value)
                {
                    ulUsf = value;
                    NotifyPropertyChanged("UlUsf");
                }
            }
        }
        [Order(3)]
        public byte UlGamma
        {
            get { return ulGamma; }
            set
            {
                if (ulGamma != value)
                {
                    ulGamma = value;
                    NotifyPropertyChanged("UlGamma");
                }
            }
        }
        [Order(4)]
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

        /// <summary>
        /// This auto property raises no PropertyChanged, unlike the slot flag next to it.
        /// </summary>
        [Order(5)]
        public Byte SlotOneNum { get; set; }

        [Order(6)]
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

        [Order(7)]
        public Byte SlotTwoNum { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Must be called explicitly after construction. On a fresh instance UlGamma goes from 0 to
        /// 13 and both slot flags go from 0 to 1, giving three events. UlTsc, UlUsf and both slot
        /// numbers stay at 0. Calling it again on unchanged values raises nothing.
        /// </summary>
        public void Init()
        {
            UlGamma = 13;
            SlotOneActive = 1;
            SlotTwoActive = 1;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // A null event means nobody subscribed, and the call is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
