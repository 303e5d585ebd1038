/*
 * Holds one error-code string with change notification, tagged Order 1, and a reset that puts a
 * placeholder in it.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class LoadRFNVOut : INotifyPropertyChanged
    {
        private string errorcode;
        [Order(1)]
        public string ErrorCode
        {
            get { return errorcode; }
            set
            {
                // Only an actual change of the string notifies.
                if (errorcode != value)
                {
                    errorcode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }       

        public void Init()
        {
            // Goes through the property, so subscribers are notified of the reset unless the code
            // already held "---".
            ErrorCode = "---";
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
