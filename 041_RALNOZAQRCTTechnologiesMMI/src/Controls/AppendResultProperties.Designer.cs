namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class AppendResultProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strAppendResultErrorCode;
        private string strAppendResultTestName;
        private string strAppendResultKey;
        private string strAppendResultValue;

        #endregion

        #region Properties

        public string AppendResultErrorCode
        {
            get
            {
                return strAppendResultErrorCode;
            }
            set
            {
                if (strAppendResultErrorCode != value)
                {
                    strAppendResultErrorCode = value;
                    NotifyPropertyChanged("AppendResultErrorCode");
                }
            }
        }

        public string AppendResultTestName
        {
            get
            {
                return strAppendResultTestName;
            }
            set
            {
                if (strAppendResultTestName != value)
                {
                    strAppendResultTestName = value;
                    NotifyPropertyChanged("AppendResultTestName");
                }
            }
        }

        public string AppendResultKey
        {
            get
            {
                return strAppendResultKey;
            }
            set
            {
                if (strAppendResultKey != value)
                {
                    strAppendResultKey = value;
                    NotifyPropertyChanged("AppendResultKey");
                }
            }
        }

        public string AppendResultValue
        {
            get
            {
                return strAppendResultValue;
            }
            set
            {
                if (strAppendResultValue != value)
                {
                    strAppendResultValue = value;
                    NotifyPropertyChanged("AppendResultValue");
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
