/*
 * Holds an S11 magnitude result as a status string and an integer, raising PropertyChanged when
 * either one changes so that a bound view can refresh. Init resets only Status to a placeholder,
 * and Mag keeps whatever value it had.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude
{
    class S11MagOut : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        private string status;
        [Order(1)]
        public string Status
        {
            get { return status; }
            set
            {
                // String != compares text, so assigning an equal string raises no event.
                if (status != value)
                {
                    status = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }

        private int mag;
        [Order(2)]
        public int Mag
        {
            get { return mag; }
            set
            {
                if (mag != value)
                {
                    mag = value;
                    NotifyPropertyChanged("Mag");
                }
            }
        }

        public void Init()
        {
            // Mag is not reset here, so it keeps its last value, or 0 on a new object.
            Status = "---";
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
