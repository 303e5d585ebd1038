/*
 * Holds the editable values for one entry: an availability flag, a Pcc flag, two combo box view
 * models for Band and BandWidth, and Rx and Tx channel text. Only RxChannel and TxChannel raise
 * PropertyChanged. The other properties are plain auto-properties, so a bound view sees their new
 * values only when it reads them again.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System.ComponentModel;
using System.Windows;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo
{
    class CAComboProperties : INotifyPropertyChanged
    {

        public bool IsULAvialable { get; set; }

        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel Band { get; set; }

        private string rxChannel;
        public string RxChannel
        {
            get { return rxChannel; }
            set
            {
                // String equality compares by value, so assigning the same text raises no event,
                // but changing null to empty does raise one.
                if(rxChannel != value)
                {
                    rxChannel = value;
                    NotifyPropertyChanged("RxChannel");
                }
            }
        }

        private string txChannel;
        public string TxChannel
        {
            get { return txChannel; }
            set
            {
                if(txChannel != value)
                {
                    txChannel = value;
                    NotifyPropertyChanged("TxChannel");
                }
            }
        }

        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BandWidth { get; set; }

        public bool Pcc { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
