/*
 * Carries the outcome of an RF information query: error code text, a declared count and a list of
 * long values. Only the two error strings notify on change. NumProperties and Properties are
 * plain, and nothing here keeps NumProperties equal to Properties.Count.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM
{
    class TRMQueryRfInformationOut : INotifyPropertyChanged
    {
        private string errorCode;
        private string errorCodeSpecific;
        public event PropertyChangedEventHandler PropertyChanged;

        public TRMQueryRfInformationOut()
        {
            // Starts Properties as an empty list so callers can add values without a null check.
            Properties = new List<long>();
        }
        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }
        public string ErrorCodeSpecific
        {
            get { return errorCodeSpecific; }
            set
            {
                if (errorCodeSpecific != value)
                {
                    errorCodeSpecific = value;
                    NotifyPropertyChanged("ErrorCodeSpecific");
                }
            }
        }
        public uint NumProperties { get; set; }

        public List<long> Properties { get; set; }

        /// <summary>
        /// Raises the event only when someone is subscribed. The name passed must match the
        /// property name, or bindings to that property will not refresh.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
