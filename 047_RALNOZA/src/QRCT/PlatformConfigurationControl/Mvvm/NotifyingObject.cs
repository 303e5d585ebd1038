/*
 * Base class that raises PropertyChanged so bindings can react when a named property changes.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.PlatformConfigurationControl.Mvvm
{
  public class NotifyingObject : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string name)
    {
      // The local copy stops a concurrent unsubscribe from nulling the delegate between the check
      // and the call.
      PropertyChangedEventHandler eventHandler = this.PropertyChanged;
      if (eventHandler == null)
        return;
      PropertyChangedEventArgs changedEventArgs = new PropertyChangedEventArgs(name);
      eventHandler(this, changedEventArgs);
    }
  }
}
