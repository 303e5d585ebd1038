namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    using System.ComponentModel;

    internal class SelectSequenceFileProperties : INotifyPropertyChanged
    {
        #region Variables

        private string strSelectSequenceFileErrorCode;
        private string strSelectSequenceFileName;
        private string strSelectSequenceTestCount;

        #endregion

        #region Properties

        public string SelectSequenceFileErrorCode
        {
            get
            {
                return strSelectSequenceFileErrorCode;
            }
            set
            {
                if (strSelectSequenceFileErrorCode != value)
                {
                    strSelectSequenceFileErrorCode = value;
                    NotifyPropertyChanged("SelectSequenceFileErrorCode");
                }
            }
        }

        public string SelectSequenceFileName
        {
            get
            {
                return strSelectSequenceFileName;
            }
            set
            {
                if (strSelectSequenceFileName != value)
                {
                    strSelectSequenceFileName = value;
                    NotifyPropertyChanged("SelectSequenceFileName");
                }
            }
        }

        public string SelectSequenceTestCount
        {
            get
            {
                return strSelectSequenceTestCount;
            }
            set
            {
                if (strSelectSequenceTestCount != value)
                {
                    strSelectSequenceTestCount = value;
                    NotifyPropertyChanged("SelectSequenceTestCount");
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
