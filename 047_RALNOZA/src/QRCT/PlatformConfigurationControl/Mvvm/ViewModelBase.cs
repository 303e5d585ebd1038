namespace RALNOZA.QRCT.PlatformConfigurationControl.Mvvm
{
  /// <summary>
  /// Shared base for the platform configuration view models; change notification comes from NotifyingObject.
  /// </summary>
  public abstract class ViewModelBase : NotifyingObject
  {
  }
}
