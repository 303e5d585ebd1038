/*
 * Keeps three save-path strings, one for IQ capture CSV output, one for receive IQ capture CSV
 * output and one for transmit debug data, and raises PropertyChanged when any of them changes so
 * bound views stay current. Each setter stores and notifies only when the new string differs. Each
 * passes the public property name as text, so renaming a property means updating its string too.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    public class FileSaveLocations : INotifyPropertyChanged
    {
        private string iqCaptureCsvSaveLocaiton;
        private string rxIqCaptureCsvSaveLocation;        
        private string txDebugDataSaveLocation;

        public string IqCaptureCsvSaveLocation
        {
            get { return iqCaptureCsvSaveLocaiton; }
            set
            {
                // String inequality compares contents, so assigning an equal path, or null over
                // null, raises no event.
                if (value != iqCaptureCsvSaveLocaiton)
                {
                    iqCaptureCsvSaveLocaiton = value;
                    NotifyPropertyChanged("IqCaptureCsvSaveLocation");
                }
            }
        }

        public string RxIqCaptureCsvSaveLocation
        {
            get { return rxIqCaptureCsvSaveLocation; }
            set
            {
                if (value != rxIqCaptureCsvSaveLocation)
                {
                    rxIqCaptureCsvSaveLocation = value;
                    NotifyPropertyChanged("RxIqCaptureCsvSaveLocation");
                }
            }
        }

        public string TxDebugDataSaveLocation
        {
            get { return txDebugDataSaveLocation; }
            set
            {
                if (value != txDebugDataSaveLocation)
                {
                    txDebugDataSaveLocation = value;
                    NotifyPropertyChanged("TxDebugDataSaveLocation");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the change is simply not reported.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
