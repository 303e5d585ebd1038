/*
 * Holds the output of an IQ capture: two error strings, then property values and IQ bytes, each
 * list with its own count, numbered one to six by Order attributes. Only the two error strings
 * raise PropertyChanged, and only when the new value differs from the stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture
{
    internal class IQCaptureOut : INotifyPropertyChanged
    {
        private string errorCode;
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                // String inequality compares contents, so reassigning an equal string, or null
                // over null, raises no event.
                if (this.errorCode != value)
                {
                    this.errorCode = value;
                    this.NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private string errorCodeSpecific;
        [Order(2)]
        public string ErrorCodeSpecific
        {
            get
            {
                return this.errorCodeSpecific;
            }
            set
            {
                if (this.errorCodeSpecific != value)
                {
                    this.errorCodeSpecific = value;
                    this.NotifyPropertyChanged("ErrorCodeSpecific");
                }
            }
        }

        /// <summary>
        /// Nothing here ties either count to its list's length; each is set separately and raises
        /// no event.
        /// </summary>
        [Order(3)]
        public ulong NumProperties { get; set; }
        [Order(4)]
        public List<long> Properties { get; set; }
        [Order(5)]
        public ulong NumIqValues { get; set; }
        [Order(6)]
        public List<byte> IqValues { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
