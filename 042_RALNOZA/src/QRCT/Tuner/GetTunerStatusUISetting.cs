using System.ComponentModel;

namespace RALNOZA.QRCT.Tuner
{
    /// <summary>
    /// Bindable setting of the tuner status query: the antenna whose status is read.
    /// </summary>
    class GetTunerStatusUISetting : INotifyPropertyChanged
    {
        private byte antNum;

        public byte AntNumberGet
        {
            get
            {
                return antNum;
            }
            set
            {
                if (antNum != value)
                {
                    antNum = value;
                    this.NotifyPropertyChanged("AntNumberGet");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
