namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class SingleTestWithWaitProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strTestErrorCode;
        private string strTestName;
        private string strTimeOutInS;
        private string strSingleTestWithWaitTestStatus;

        #endregion

        #region Properties

        public string SingleTestWithWaitErrorCode
        {
            get
            {
                return strTestErrorCode;
            }
            set
            {
                if (strTestErrorCode != value)
                {
                    strTestErrorCode = value;
                    NotifyPropertyChanged("SingleTestWithWaitErrorCode");
                }
            }
        }

        public string SingleTestWithWaitName
        {
            get
            {
                return strTestName;
            }
            set
            {
                if (strTestName != value)
                {
                    strTestName = value;
                    NotifyPropertyChanged("SingleTestWithWaitName");
                }
            }
        }

        public string TimeOutInS
        {
            get
            {
                return strTimeOutInS;
            }
            set
            {
                if (strTimeOutInS != value)
                {
                    strTimeOutInS = value;
                    NotifyPropertyChanged("TimeOutInS");
                }
            }
        }

        public string SingleTestWithWaitTestStatus
        {
            get
            {
                return strSingleTestWithWaitTestStatus;
            }
            set
            {
                if (strSingleTestWithWaitTestStatus != value)
                {
                    strSingleTestWithWaitTestStatus = value;
                    NotifyPropertyChanged("SingleTestWithWaitTestStatus");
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
