/*
 * Holds the result of a radio configure call. Two error strings raise PropertyChanged when their
 * text changes. A count and a list of long values are plain auto-properties that change without
 * any event.
 */
using System.ComponentModel;

using System.Collections.Generic;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    internal class RadioConfigOut : INotifyPropertyChanged
    {
        private string errorCode;
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                // Strings compare by content here, so reassigning equal text, or null over null,
                // raises no event.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }
        private string errorCodeSpecific;
        [Order(2)]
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
        /// Nothing in this class links NumProperties to Properties.Count. Both are set separately,
        /// and Properties stays null until it is assigned.
        /// </summary>
        [Order(3)]
        public uint NumProperties { get; set; }
        [Order(4)]
        public List<long> Properties { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes this instance and the
        /// property name to each handler.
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
