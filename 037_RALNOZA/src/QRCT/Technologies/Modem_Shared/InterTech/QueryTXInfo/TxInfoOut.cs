/*
 * Holds the result of a TX info query. The two error-code strings raise PropertyChanged when they
 * change, so anything subscribed sees new codes. The property count and the list of long values
 * are plain auto-properties that raise nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo
{
    class TxInfoOut : INotifyPropertyChanged
    {
        private string errorCode;
        private string errorCodeSpecific;

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                // The inequality check means assigning the current value again raises no event;
                // string == compares contents, not references.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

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
        /// Replacing NumProperties or Properties, or changing the list's contents, raises no
        /// PropertyChanged.
        /// </summary>
        public UInt32 NumProperties { get; set; }
        public List<long> Properties { get; set; }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Raises the event only when at least one handler is attached, passing this object as
        /// sender.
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
