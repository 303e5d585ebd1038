/*
 * Holds one displayed result string, TotalAdjust, which raises PropertyChanged when its text
 * changes. Callers can also reset it to a placeholder.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    internal class RadioConfigResponseProperties : INotifyPropertyChanged
    {
        private string totalAdjust;
        [PropertyType(14)]
        public string TotalAdjust
        {
            get
            {
                return totalAdjust;
            }
            set
            {
                // Equal strings raise no event, so repeated identical updates are silent.
                if (value != totalAdjust)
                {
                    totalAdjust = value;
                    NotifyPropertyChanged("TotalAdjust");
                }
            }
        }

        /// <summary>
        /// Sets the "---" placeholder through the property, so a listener is told only when the
        /// text was something else. A second call in a row raises nothing.
        /// </summary>
        public void ClearMeasVal()
        {
            TotalAdjust = "---";
        }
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
