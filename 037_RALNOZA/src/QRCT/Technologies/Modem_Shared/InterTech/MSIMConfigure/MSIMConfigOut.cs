/*
 * Holds two error strings for a multi-SIM configuration result (a general code and a specific
 * one), each tagged with an Order value of 1 and 2. Each setter raises PropertyChanged only when
 * the text actually changes, so any bound view refreshes just that field.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.MSIMConfigure
{
    class MSimConfigOut : INotifyPropertyChanged
    {
        string errorCode = null;
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                // String != compares by content, so assigning equal text, such as "5" again,
                // raises no event; null to null also counts as unchanged.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        string errorCodeSpecific = null;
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

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and invoking it would throw a
            // NullReferenceException.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }    
}
