/*
 * Holds one byte reading, RxLevelAvg, numbered 1 by Order. It raises PropertyChanged only when the
 * stored value changes.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    class GetEgprsLevelRxOut : INotifyPropertyChanged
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

        private byte rxLevelAvg;

        #endregion

        #region Properties

        [Order(1)]
        public byte RxLevelAvg
        {
            get { return rxLevelAvg; }
            set
            {
                // A repeated equal reading, such as 40 followed by 40, raises no second event.
                if (value != rxLevelAvg)
                {
                    rxLevelAvg = value;
                    NotifyPropertyChanged("RxLevelAvg");
                }
            }
        }
        #endregion
        #region Constructor (Default)

        /// <summary>
        /// Resets the reading to 0. On a fresh instance the field is already 0, so no event fires.
        /// After a reading of 40, it raises one.
        /// </summary>
        public void Init()
        {
            RxLevelAvg = 0;
        }
        #endregion
    }
}
