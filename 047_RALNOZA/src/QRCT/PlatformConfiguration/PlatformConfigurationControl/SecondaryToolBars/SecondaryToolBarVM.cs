/*
 * Common base for the secondary toolbar view models; it adds nothing to ViewModelBase.
 */
using System.Windows;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class SecondaryToolBarVM : ViewModelBase
    {
        public SecondaryToolBarVM()
        {
        }
    }
}
