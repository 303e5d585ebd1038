/*
 * Holds one error-code string and raises PropertyChanged only when it really changes; Init resets
 * it to a placeholder.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class CarrierIndexOut : INotifyPropertyChanged
    {
        private string errorcode;

        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return errorcode;
            }

            set
            {
                // Assigning the same code again raises no event.
                if (errorcode != value)
                {
                    errorcode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        public void Init()
        {
            // Setting the property rather than the field makes the reset notify listeners too.
            ErrorCode = "---";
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
