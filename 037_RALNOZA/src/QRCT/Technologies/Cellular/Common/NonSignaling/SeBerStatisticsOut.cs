/*
 * Holds bit error statistics: two bit totals, a ratio and a status word. Each sits behind a
 * property that raises PropertyChanged only when a different value is written. Ber is stored
 * exactly as given, and nothing here computes it from TotalBits and TotalBitsError. Init resets
 * all four statistics through the setters.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class SeBerStatisticsOut : INotifyPropertyChanged
    {
        uint _totalBits;
        uint _totalBitsError;
        /// <summary>
        /// This value is compared with != in its setter, so writing NaN raises an event every time,
        /// since NaN never equals itself. Writing the same finite value twice in a row raises only
        /// one event.
        /// </summary>
        double _ber;
        ushort _status;

        #region Readonly Properties
        [Order(1)]
        public uint TotalBits
        {
            get { return this._totalBits; }
            set
            {
                if (value != this._totalBits)
                {
                    this._totalBits = value;
                    this.NotifyPropertyChanged("TotalBits");
                }
            }
        }

        [Order(2)]
        public uint TotalBitsError
        {
            get { return this._totalBitsError; }
            set
            {
                if (value != this._totalBitsError)
                {
                    this._totalBitsError = value;
                    this.NotifyPropertyChanged("TotalBitsError");
                }
            }
        }

        [Order(3)]
        public double Ber
        {
            get { return this._ber; }
            set
            {
                if (value != this._ber)
                {
                    this._ber = value;
                    this.NotifyPropertyChanged("Ber");
                }
            }
        }

        [Order(4)]
        public ushort Status
        {
            get { return this._status; }
            set
            {
                if (value != this._status)
                {
                    this._status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }
        #endregion

        #region Property Change Event
        // Declare the event
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        } 
        #endregion

        /// <summary>
        /// These setter calls notify listeners for each statistic that was nonzero. For example, if
        /// TotalBits was 500, listeners see it change to 0, while statistics that are already zero
        /// raise nothing.
        /// </summary>
        public void Init()
        {
            this.TotalBits = 0;
            this.TotalBitsError = 0;
            this.Ber = 0d;
            this.Status = 0;
        }
    }
}
