/*
 * Output record holding two error-code strings, a property count and a list of 64-bit property
 * values, ordered 1 to 4 by Order attributes. Only the two error strings raise PropertyChanged,
 * and only when the assigned value differs from the stored one. NumProperties and Properties are
 * plain auto-properties, so setting them notifies no listener.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure
{
    class RadioConfigOut : INotifyPropertyChanged
    {

        [Order(1)]
        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                // String != compares contents, so assigning an equal string raises no event.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
            
        }

        [Order(2)]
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


        [Order(3)]
        public UInt32 NumProperties { get; set; }

        [Order(4)]
        public List<Int64> Properties{ get; set; }




        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #region PrivateMethods

        void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, and this check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #endregion

        private string errorCode;
        private string errorCodeSpecific;
    }
}
