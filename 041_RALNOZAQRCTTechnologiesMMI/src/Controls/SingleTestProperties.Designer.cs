namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class SingleTestProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strTestErrorCode;
        private string strTestName;

        #endregion

        #region Properties

        public string SingleTestErrorCode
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
                    NotifyPropertyChanged("SingleTestErrorCode");
                }
            }
        }

        public string SingleTestName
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
                    NotifyPropertyChanged("SingleTestName");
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
