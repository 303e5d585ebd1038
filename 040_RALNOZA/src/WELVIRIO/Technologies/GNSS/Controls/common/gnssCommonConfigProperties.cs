using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.common
{
    /// <summary>
    /// Reply of the RF verification mode switch: the status shown beside the buttons.
    /// </summary>
    internal class SARFVerifModeSwitchOut : INotifyPropertyChanged
    {
        private string rfStatus;

        [Common.Order(1)]
        public string RFStatus
        {
            get { return rfStatus; }
            set { rfStatus = value; NotifyPropertyChanged("RFStatus"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }

    internal class GnssPrimaryRxRfModeProperties
    {
        public QComboBoxViewModel PrimaryRxRfMode { get; set; }
    }

    internal class RFLinearityProperties
    {
        public QComboBoxViewModel RFLinearity { get; set; }
    }

    internal class HWConfigProperties
    {
        public QComboBoxViewModel HwRfMode { get; set; }
        public QComboBoxViewModel HwRFLinearity { get; set; }
        public string RxDOnTime { get; set; }
        public string RxDOffTime { get; set; }
    }
}
