namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class WriteFileProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strWriteFileErrorCode;
        private string strWriteFileRemote;
        private string strWriteFileLocal;

        #endregion

        #region Properties

        public string WriteFileErrorCode
        {
            get
            {
                return strWriteFileErrorCode;
            }
            set
            {
                if (strWriteFileErrorCode != value)
                {
                    strWriteFileErrorCode = value;
                    NotifyPropertyChanged("WriteFileErrorCode");
                }
            }
        }

        public string WriteFileRemote
        {
            get
            {
                return strWriteFileRemote;
            }
            set
            {
                if (strWriteFileRemote != value)
                {
                    strWriteFileRemote = value;
                    NotifyPropertyChanged("WriteFileRemote");
                }
            }
        }

        public string WriteFileLocal
        {
            get
            {
                return strWriteFileLocal;
            }
            set
            {
                if (strWriteFileLocal != value)
                {
                    strWriteFileLocal = value;
                    NotifyPropertyChanged("WriteFileLocal");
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
