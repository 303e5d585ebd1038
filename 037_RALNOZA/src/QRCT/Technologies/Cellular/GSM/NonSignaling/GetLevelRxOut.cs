/*
 * Holds two byte readings, RxLevel and RxBraneno, numbered 1 and 2 by Order. Each setter updates
 * its own field and raises PropertyChanged with its own name only when the value differs.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    class GetLevelRxOut : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Variables 

        private byte rxLevel;
        /// <summary>
        /// Values range from 0 to 255 and start at 0.
        /// </summary>
        private byte rxBraneno;

        #endregion

        #region Properties

        [Order(1)]
        public byte RxLevel
        {
            get { return rxLevel; }
            set
            {
                if (value != rxLevel)
                {
                    rxLevel = value;
                    NotifyPropertyChanged("RxLevel");
                }
            }
        }
        [Order(2)]
        public byte RxBraneno
        {
            get { return rxBraneno; }
            set
            {
                if (value != rxBraneno)
                {
                    rxBraneno = value;
                    NotifyPropertyChanged("RxBraneno");
                }
            }
        }

        #endregion
        #region Constructor (Default)

        /// <summary>
        /// Resets both readings to 0 in order. An event fires only for a field that was nonzero, so
        /// a fresh instance raises none. RxLevel at 30 with RxBraneno at 0 raises just one.
        /// </summary>
        public void Init()
        {
            RxLevel = 0;
            RxBraneno = 0;
        }
        #endregion
    }
}
