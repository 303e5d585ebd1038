namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class EraseAllFilesProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strAEraseAllFilesErrorCode;

        #endregion

        #region Properties

        public string EraseAllFilesErrorCode
        {
            get
            {
                return strAEraseAllFilesErrorCode;
            }
            set
            {
                if (strAEraseAllFilesErrorCode != value)
                {
                    strAEraseAllFilesErrorCode = value;
                    NotifyPropertyChanged("EraseAllFilesErrorCode");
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
