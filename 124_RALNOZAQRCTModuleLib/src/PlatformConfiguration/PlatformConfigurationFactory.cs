/*
 * Loads the PlatformConfiguration assembly by name on first use and creates the first type in it
 * that implements IPlatformConfigurationApp. It registers that instance's localization resources
 * and returns its control, logger and API through this factory's instance methods.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.API;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using System.Linq;

namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration
{
    public sealed class PlatformConfigurationFactory
    {
        /// <summary>
        /// The field is static, so all factory instances share one app. Lazy builds it once, on the
        /// first call to any getter, even when several threads race to make that call.
        /// </summary>
        private static readonly Lazy<IPlatformConfigurationApp> platformConfigurationApp =
        new Lazy<IPlatformConfigurationApp>(() => BuildPlatformConfigurationApp());

        private static readonly string PLATFORM_CONFIGURATION_DLL = "PlatformConfiguration";

        /// <summary>
        /// Every getter goes through Value. If the build threw, Lazy keeps that exception and
        /// throws it again on each call.
        /// </summary>
        public UserControl GetPlatformConfigurationControl()
        {

            return platformConfigurationApp.Value.PlatformConfigurationControl;
        }

        public IPlatformConfigurationLogger GetPlatformConfigurationLogger()
        {
            return platformConfigurationApp.Value.GetPlatformConfigurationLogger;
        }

        public IPlatfromConfigurationAPI GetPlatformConfigurationAPI()
        {
            return platformConfigurationApp.Value.GetPlatformConfigurationAPI;
        }


        private static IPlatformConfigurationApp BuildPlatformConfigurationApp()
        {
            try
            {
                // Load the dynamic library 
                Assembly PlatformConfigurationAssembly = Assembly.Load(PLATFORM_CONFIGURATION_DLL);

                //Find the public class implementing IPlatformConfigurationApp
                var type = PlatformConfigurationAssembly.GetTypes().FirstOrDefault(_type => _type.GetInterfaces().Contains(typeof(IPlatformConfigurationApp)));

                var platformConfigurationInstance = (IPlatformConfigurationApp)Activator.CreateInstance(type);
                     
                // Localization resources are added before the instance is handed out.
                LocalizationHelper.AddLocalizationResourceDictionary(platformConfigurationInstance);
                return platformConfigurationInstance;
            }
            catch (FileLoadException ex)
            {
                // Only FileLoadException is wrapped with this message; other load errors propagate
                // unchanged.
                throw new Exception("Could not load Platform Configuration", ex);
            }
        }
    }
}
