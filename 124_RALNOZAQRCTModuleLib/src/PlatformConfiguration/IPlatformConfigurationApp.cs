using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.API;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration
{
    /// <summary>
    /// All the required APIs to QRCT needs to be exposed via this interface.
    /// </summary>
    public interface IPlatformConfigurationApp
    {
        /// <summary>
        /// Gets the platform configuration logger API.
        /// </summary>
        IPlatformConfigurationLogger GetPlatformConfigurationLogger { get; }

        /// <summary>
        /// Root UI of the platform configuration app.
        /// </summary>
        UserControl PlatformConfigurationControl { get; }

        /// <summary>
        /// API for querying the platform configuration app, such as which files are open.
        /// </summary>
        IPlatfromConfigurationAPI GetPlatformConfigurationAPI { get; }        
    }    
}
