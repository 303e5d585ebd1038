namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class ReadFileProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strReadFileErrorCode;
        private string strReadFileRemote;
        private string strReadFileLocal;

        #endregion

        #region Properties

        public string ReadFileErrorCode
        {
            get
            {
                return strReadFileErrorCode;
            }
            set
            {
                if (strReadFileErrorCode != value)
                {
                    strReadFileErrorCode = value;
                    NotifyPropertyChanged("ReadFileErrorCode");
                }
            }
        }

        public string ReadFileRemote
        {
            get
            {
                return strReadFileRemote;
            }
            set
            {
                if (strReadFileRemote != value)
                {
                    strReadFileRemote = value;
                    NotifyPropertyChanged("ReadFileRemote");
                }
            }
        }

        public string ReadFileLocal
        {
            get
            {
                return strReadFileLocal;
            }
            set
            {
                if (strReadFileLocal != value)
                {
                    strReadFileLocal = value;
                    NotifyPropertyChanged("ReadFileLocal");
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
