/*
 * Holds two start values, a byte and a double, numbered 1 and 2 by Order. Both are auto
 * properties, so setting them raises no PropertyChanged event.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    class StartNSIn : INotifyPropertyChanged
    {
        #region Properties

        [Order(1)]
        public byte NsDynRange { get; set; }

        [Order(2)]
        public double NsTc { get; set; }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
