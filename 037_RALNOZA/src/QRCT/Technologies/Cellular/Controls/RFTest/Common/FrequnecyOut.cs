/*
 * Holds a downlink and an uplink frequency as change-notifying doubles, tagged with Order values 1
 * and 2.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class FrequnecyOut : INotifyPropertyChanged
    {
        private double dlFreq;

        [Order(1)]
        public double DlFreq
        {
            get { return dlFreq; }
            set
            {
                // Exact double equality decides: a value differing in the last bit still notifies,
                // and NaN never equals itself, so assigning NaN notifies every time.
                if (dlFreq == value) return;
                dlFreq = value;
                NotifyPropertyChanged("DlFreq");
            }
        }

        private double ulFreq;

        [Order(2)]
        public double UlFreq
        {
            get { return ulFreq; }
            set
            {
                // Same check as DlFreq, so the same NaN rule applies.
                if (ulFreq == value) return;
                ulFreq = value;
                NotifyPropertyChanged("UlFreq");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
