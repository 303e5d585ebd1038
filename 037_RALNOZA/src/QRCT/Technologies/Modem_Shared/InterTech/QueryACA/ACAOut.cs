/*
 * Holds the result of a query, with two error-code strings that raise PropertyChanged only when
 * their value actually changes, plus a count and a list of long values that raise no notification.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryACA
{
    using System.Collections.Generic;
    using System.ComponentModel;

    internal class ACAOut : INotifyPropertyChanged
    {
        private string errorCode;
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                // String != compares content, so assigning an equal string raises no event.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private string errorCodeSpecific;
        public string ErrorCodeSpecific
        {
            get
            {
                return errorCodeSpecific;
            }
            set
            {
                if (errorCodeSpecific != value)
                {
                    errorCodeSpecific = value;
                    NotifyPropertyChanged("ErrorCodeSpecific");
                }
            }
        }
        /// <summary>
        /// Nothing here keeps this in step with Properties.Count, and Properties stays null until
        /// assigned.
        /// </summary>
        public uint NumProperties { get; set; }
        public List<long> Properties { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call does nothing.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
