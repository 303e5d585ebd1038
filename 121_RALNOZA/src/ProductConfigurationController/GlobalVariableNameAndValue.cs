/*
 * Holds a string name and value pair that raises PropertyChanged on every set of either property,
 * even when the new value equals the old one, so data-bound views can refresh.
 */
namespace ProductConfigurationController
{
    public class GlobalVariableNameAndValue : System.ComponentModel.INotifyPropertyChanged
    {
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnNameChanged("Name");
            }//set
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnNameChanged("Value");
            }//set
        }
        

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by both setters despite its name; the argument must match the property name
        /// exactly or bound listeners will not react.
        /// </summary>
        private void OnNameChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }//fn OnNameChanged
    }
}
