/*
 * Pairs a name with a string value and notifies subscribers through PropertyChanged each time Name
 * or Value is assigned, with no check for an unchanged value.
 */
namespace ProductConfigurationController
{
    public class ProductNameAndFilePath : System.ComponentModel.INotifyPropertyChanged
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
        /// Raises the event for whichever property name it is given; with no subscribers the null
        /// check makes assignments silent.
        /// </summary>
        private void OnNameChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }//fn OnNameChanged
    }
}
