/*
 * Holds four result values, a 64-bit result code, two bytes and a 16-bit tuner identifier, and
 * raises PropertyChanged when a setter stores a different value. Init gives TunerID its starting
 * value separately from the setters, so it can be called before or after subscribing without
 * raising any event.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TunerTuneCodeOverride
{
    class TunerTuneCodeOverrideOut : INotifyPropertyChanged
    {
        /// <summary>
        /// The explicit 0 is the same as the default for ulong.
        /// </summary>
        private ulong iResultCode = 0;
        [Order(1)]
        public ulong ResultCode
        {
            get
            {
                return iResultCode;
            }
            set
            {
                // Equal values are ignored, so setting ResultCode to 0 on a fresh object raises
                // nothing.
                if (iResultCode != value)
                {
                    iResultCode = value;
                    NotifyPropertyChanged("ResultCode");
                }
            }
        }

        private byte ics1;
        [Order(2)]
        public byte CS1
        {
            get
            {
                return ics1;
            }
            set
            {
                if (ics1 != value)
                {
                    ics1 = value;
                    NotifyPropertyChanged("CS1");
                }
            }
        }

        private byte ics2;
        [Order(3)]
        public byte CS2
        {
            get
            {
                return ics2;
            }
            set
            {
                if (ics2 != value)
                {
                    ics2 = value;
                    NotifyPropertyChanged("CS2");
                }
            }
        }

        /// <summary>
        /// TunerID is the only 16-bit field here, so its range is 0 to 65535.
        /// </summary>
        private ushort iTunerID;
        [Order(4)]
        public ushort TunerID
        {
            get
            {
                return iTunerID;
            }
            set
            {
                if (iTunerID != value)
                {
                    iTunerID = value;
                    NotifyPropertyChanged("TunerID");
                }
            }
        }


        /// <summary>
        /// Writes the field directly rather than through the property, so no PropertyChanged is
        /// raised even if the value moves from 0 to 0xFFFF.
        /// </summary>
        public void Init()
        {
            // 0xFFFF sets all 16 bits, the largest ushort value, 65535.
            iTunerID = 0xFFFF;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Without subscribers the event is null and the call does nothing.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
