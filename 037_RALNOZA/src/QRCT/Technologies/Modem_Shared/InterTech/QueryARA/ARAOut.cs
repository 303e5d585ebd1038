/*
 * Holds the result of an ARA query: two error strings that raise PropertyChanged when they change,
 * and a count with a list of 64-bit property values that do not. Bindings to ErrorCode or
 * ErrorCodeSpecific refresh on assignment, while NumProperties and Properties have to be read
 * again after the object is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryARA
{
    class ARAOut : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising when no handler is attached, so an unsubscribed object
        /// never throws NullReferenceException here.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Out parameters

        private String errorCode;

        public String ErrorCode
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

        private String errorCodeSpecific;

        public String ErrorCodeSpecific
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

        #endregion


        public UInt32 NumProperties { get; set; }
        public List<long> Properties { get; set; }
    }
}
