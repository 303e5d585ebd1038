/*
 * Holds the result of an RRA query in the same shape as the ARA output. ErrorCode and
 * ErrorCodeSpecific notify bound views on change, whereas NumProperties and the List<long> of
 * property values are auto-properties with no notification. Properties stays null until a caller
 * assigns a list, and nothing here keeps NumProperties equal to its Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA
{
    class RRAOut : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        
        public event PropertyChangedEventHandler PropertyChanged;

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
                // Equal values are ignored, so a no-op assignment raises no PropertyChanged.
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
