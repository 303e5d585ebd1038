/*
 * Holds the two text values of a transmit-info response for data binding, raising PropertyChanged
 * only when a setter receives a different string. Init writes the backing fields directly, so
 * resetting to the placeholder raises no notification.
 */
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTXInfo
{
    internal class TxInfoResponseProperties : INotifyPropertyChanged
    {
        private string targetMaxTxPower;
        [PropertyTypeAttribute(15UL)]
        public string TargetMaxTxPower
        {
            get { return targetMaxTxPower; }
            // String != compares by value, so assigning identical text, or null over null, raises
            // no event.
            set { if (value != targetMaxTxPower) { targetMaxTxPower = value; NotifyPropertyChanged("TargetMaxTxPower"); } }
        }
        private string desiredTxPowerLimit;
        [PropertyTypeAttribute(19UL)]
        public string DesiredTxPowerLimit
        {
            get { return desiredTxPowerLimit; }
            set { if (value != desiredTxPowerLimit) { desiredTxPowerLimit = value; NotifyPropertyChanged("DesiredTxPowerLimit"); } }
        }
        /* property changed event */
        public event PropertyChangedEventHandler PropertyChanged;
        public void Init()
        {
            // Bypasses the property setters, so bound listeners are not told about this reset.
            targetMaxTxPower = "---";
            desiredTxPowerLimit = "---";
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
