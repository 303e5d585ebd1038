/*
 * Holds one spectral scan reading as strings: bandwidth, noise floor, data length, scan data and
 * frequency. Only the scan data and frequency notify listeners through PropertyChanged, and only
 * when the assigned value differs from the stored one.
 */
using System.Windows.Forms;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Spectral_Scan
{
    class SpectralScanProperties : INotifyPropertyChanged
    {
        private string ssdata;
        private string ssfreq;

        [Order( 1 )]
        public string Bandwidth { get; set; }

        [Order( 2 )]
        public string NoiseFloor { get; set; }

        [Order( 3 )]
        public string SSDataLength { get; set; }

        [Order( 4 )]
        public string SSDATA 
        {
            get
            {
                return ssdata;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string leaves the
                // field alone and raises no event.
                if (this.ssdata != value)
                {
                    this.ssdata = value;
                    NotifyPropertyChanged("ssdata");
                }
            }
        }

        [Order( 5 )]
        public string SSFREQ 
        {
            get
            {
                return ssfreq;
            }
            set
            {
                if (this.ssfreq != value)
                {
                    this.ssfreq = value;
                    NotifyPropertyChanged("ssfreq");
                }
            }
        }

        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so resetting to
        /// "---" raises no PropertyChanged event.
        /// </summary>
        public void ClearMeasVal()
        {
            ssdata = "---";
            ssfreq = "---";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
