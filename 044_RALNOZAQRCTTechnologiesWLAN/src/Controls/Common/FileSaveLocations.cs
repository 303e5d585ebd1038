/*
 * Holds three file save paths for binding, and raises PropertyChanged only when a setter receives
 * a value that differs from the stored one. Each setter writes its field before notifying, so
 * listeners that read the property see the new value.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    /// <summary>
    ///This is for persisting the last save (files) to, and loading to datagrid.
    /// </summary>
    public class FileSaveLocations : INotifyPropertyChanged
    {
        private string iqCaptureCsvSaveLocaiton;
        private string rxIqCaptureCsvSaveLocation;
        // Tx Debug Data
        private string txDebugDataSaveLocation;

        public string IqCaptureCsvSaveLocation
        {
            get { return iqCaptureCsvSaveLocaiton;  }
            set
            {
                // String != compares by value, so setting an equal path raises no event, while
                // null and empty string count as different values.
                if (value != iqCaptureCsvSaveLocaiton)
                {
                    iqCaptureCsvSaveLocaiton = value;
                    // The literal passed must match the property name exactly, or bound listeners
                    // will not refresh.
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
        // For Tx debug data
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
            // With no subscribers the event is null, so notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
