namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    using RALNOZA.QRCT.ModuleLib.Controls;

    internal class SetModeProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strSetModeErrorCode;

        #endregion

        #region Properties

        public QComboBoxViewModel BootMode
        {
            get;
            set;
        }

        public QComboBoxViewModel SubBootMode
        {
            get;
            set;
        }

        public string SetModeErrorCode
        {
            get
            {
                return strSetModeErrorCode;
            }
            set
            {
                if (strSetModeErrorCode != value)
                {
                    strSetModeErrorCode = value;
                    NotifyPropertyChanged("SetModeErrorCode");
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
