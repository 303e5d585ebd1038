/*
 * Exposes a sensor identifier string that starts empty and signals PropertyChanged each time a new
 * value is stored.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Fprint.Common;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    class ReadSensorIDOutParams : INotifyPropertyChanged
    {
        [Order(1)]
        public string SensorID
        {
            get { return sensorID; }
            set
            {
                sensorID = value;
                NotifyPropertyChanged("SensorID");
            }
        }

        public ReadSensorIDOutParams()
        {
            // Set on the field directly, bypassing the setter, so construction never calls
            // NotifyPropertyChanged and the ID is empty rather than null.
            this.sensorID = "";
        }

        private void NotifyPropertyChanged(string property_name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }

        private string sensorID;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
