// The shell's view models use the platform configuration's MVVM classes (047, the fullest copies):
// its ViewModelBase, NotifyingObject and RelayCommand.
global using ViewModelBase = RALNOZA.QRCT.PlatformConfigurationControl.Mvvm.ViewModelBase;
global using NotifyingObject = RALNOZA.QRCT.PlatformConfigurationControl.Mvvm.NotifyingObject;
global using RelayCommand = RALNOZA.QRCT.PlatformConfigurationControl.Mvvm.RelayCommand;
