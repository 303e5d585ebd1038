/*
 * Holds a technology byte, three combo-box view models and an error text. Only the error text
 * raises PropertyChanged, and only when the new string differs from the one stored.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation
{
    internal class RfPathInformationProperties : INotifyPropertyChanged
    {
        public byte Technology { get; set; }
        public QComboBoxViewModel Band { get; set; }
        public QComboBoxViewModel SubBand { get; set; }
        public QComboBoxViewModel PacketVersion { get; set; }

        private string errorCode { get; set; }

        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                // Assigning the same text again stays silent. Reassigning Technology or the three
                // view models notifies no listener at all.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Skips raising when nothing is subscribed, so a null delegate is never invoked.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
