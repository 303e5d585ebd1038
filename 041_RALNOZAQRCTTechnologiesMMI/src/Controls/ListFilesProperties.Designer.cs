namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    internal class ListFilesProperties : INotifyPropertyChanged
    {
        #region Variables

        private ObservableCollection<string> strFileList;
        private string strListFilesErrorCode;

        #endregion

        #region Properties

        public ObservableCollection<string> FilesList
        {
            get
            {
                return strFileList;
            }
            set
            {
                if (strFileList != value)
                {
                    strFileList = value;
                    NotifyPropertyChanged("FilesList");
                }
            }
        }

        public string ListFilesErrorCode
        {
            get
            {
                return strListFilesErrorCode;
            }
            set
            {
                if (strListFilesErrorCode != value)
                {
                    strListFilesErrorCode = value;
                    NotifyPropertyChanged("ListFilesErrorCode");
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
