namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class GetModeProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strGetModeErrorCode;
        private string strGetModeCurtMode;
        private string strGetModeCurtSubMode;
        private string strGetModeNextMode;
        private string strGetModeNextSubMode;

        #endregion

        #region Properties

        public string GetModeErrorCode
        {
            get
            {
                return strGetModeErrorCode;
            }
            set
            {
                if (strGetModeErrorCode != value)
                {
                    strGetModeErrorCode = value;
                    NotifyPropertyChanged("GetModeErrorCode");
                }
            }
        }

        public string GetModeCurtMode
        {
            get
            {
                return strGetModeCurtMode;
            }
            set
            {
                if (strGetModeCurtMode != value)
                {
                    strGetModeCurtMode = value;
                    NotifyPropertyChanged("GetModeCurtMode");
                }
            }
        }

        public string GetModeCurtSubMode
        {
            get
            {
                return strGetModeCurtSubMode;
            }
            set
            {
                if (strGetModeCurtSubMode != value)
                {
                    strGetModeCurtSubMode = value;
                    NotifyPropertyChanged("GetModeCurtSubMode");
                }
            }
        }

        public string GetModeNextMode
        {
            get
            {
                return strGetModeNextMode;
            }
            set
            {
                if (strGetModeNextMode != value)
                {
                    strGetModeNextMode = value;
                    NotifyPropertyChanged("GetModeNextMode");
                }
            }
        }

        public string GetModeNextSubMode
        {
            get
            {
                return strGetModeNextSubMode;
            }
            set
            {
                if (strGetModeNextSubMode != value)
                {
                    strGetModeNextSubMode = value;
                    NotifyPropertyChanged("GetModeNextSubMode");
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
