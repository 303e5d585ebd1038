namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    using RALNOZA.QRCT.ModuleLib.Controls;

    internal class ExitTestProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strExitTestName;
        private string strExitTestErrorCode;

        #endregion

        #region Properties

        public QComboBoxViewModel ExitTestFlag
        {
            get;
            set;
        }

        public string ExitTestName
        {
            get
            {
                return strExitTestName;
            }
            set
            {
                if (strExitTestName != value)
                {
                    strExitTestName = value;
                    NotifyPropertyChanged("ExitTestName");
                }
            }
        }

        public string ExitTestErrorCode
        {
            get
            {
                return strExitTestErrorCode;
            }
            set
            {
                if (strExitTestErrorCode != value)
                {
                    strExitTestErrorCode = value;
                    NotifyPropertyChanged("ExitTestErrorCode");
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
