using System.ComponentModel;

namespace EVNEZO.CustomControls.QChart
{
    /// <summary>
    /// Base of the chart models and view models: raises PropertyChanged for the named property.
    /// </summary>
    public class NotifyChange : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
