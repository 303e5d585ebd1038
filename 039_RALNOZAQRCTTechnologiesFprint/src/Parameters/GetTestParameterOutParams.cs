/*
 * Wraps one parameter value held as text, which starts empty and raises PropertyChanged whenever
 * it is assigned.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Fprint.Common;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    class GetTestParameterOutParams : INotifyPropertyChanged
    {
        public GetTestParameterOutParams()
        {
            // Assigned through the property, yet no event is raised here because nothing can have
            // subscribed during construction.
            Value = string.Empty;
        }

        [Order(1)]
        public string Value
        {
            get { return _value; }

            set
            {
                _value = value;
                NotifyPropertyChanged("ParameterValue");
            }
        }

        private void NotifyPropertyChanged(string property_name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }

        private string _value;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
