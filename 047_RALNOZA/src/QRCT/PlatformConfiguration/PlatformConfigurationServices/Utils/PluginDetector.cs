/*
 * Loads optional plugin assemblies at run time and returns an instance of the first type that
 * implements the requested interface, or null when the plugin file is missing, holds no such type
 * or fails to load. The version control plugin is looked for in the application base directory.
 * The validation engine sits in an RFConfig subfolder and also needs the NV and RFC engines to be
 * available; its instance is built with a configured NV engine as constructor argument. Exceptions
 * are logged instead of thrown, so callers only test for null.
 */
using System;
using System.IO;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.Logs;
using static RALNOZA.QRCT.ModuleLib.RFConfig.RFConfigFactory;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils
{
    /// <summary>
    /// Class to detect and give methods to PC to communicate with the ValidationEngine or VersionControlClinet
    /// </summary>
    public static class PluginDetector
    {
        /// <summary>
        /// The name of the Version Control client Plugin
        /// </summary>
        static readonly string VERSION_CONTROL_CLIENT_NAME = "VersionControlClient.dll";

        /// <summary>
        /// The name of the ValidationEngine Plugin
        /// </summary>
        static readonly string VALIDATION_ENGINE_NAME = "ValidationEngine.dll";

        /// <summary>
        /// Get the VerisionControl client instance
        /// </summary>
        /// <returns>Instance of API VerisionControl client</returns>
        public static IVersionControlClient GetVersionControlClient()
        {
            try
            {
                // The file is looked up in the application's base directory, not in the current
                // working directory.
                string filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, VERSION_CONTROL_CLIENT_NAME);
                if (File.Exists(filePath))
                {
                    // Assembly.LoadFile loads from that exact path; GetTypes can throw
                    // ReflectionTypeLoadException when a type cannot be loaded, and the catch
                    // turns that into a logged null.
                    Assembly asm = Assembly.LoadFile(filePath);      
                    Type[] types = asm.GetTypes();
                    foreach (Type t in types)
                    {
                        Type[] interfaces = t.GetInterfaces();
                        foreach(var i in interfaces)
                        {
                            if (i.Equals(typeof(IVersionControlClient)))
                            {
                                // Activator.CreateInstance here needs a public parameterless
                                // constructor; the search follows GetTypes order, so with several
                                // implementing types the first one returned wins.
                                return (IVersionControlClient)Activator.CreateInstance(t);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String errorMsg = "Error while loading Version Control " + Environment.NewLine
                    + ex.Message
                    + Environment.NewLine
                    + "QRCT4 will skip loading Version Control";
                LoggerFactory.Logger.LogMessage(errorMsg, LogCategory.Error);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Get the ValidationEngine instance
        /// </summary>
        /// <returns>Instance of API INVValidator interface</returns>
        public static INVValidator GetValidationEngine()
        {
            try
            {
                string filePath = System.IO.Path.Combine(System.IO.Path.Combine
                    (AppDomain.CurrentDomain.BaseDirectory, "RFConfig"), VALIDATION_ENGINE_NAME);
                // All three conditions must hold; if either engine is unavailable the assembly is
                // never loaded and null is returned without logging.
                if (File.Exists(filePath) &&
                    RFConfigController.IsEngineAvailable<INVEngine>() && 
                    RFConfigController.IsEngineAvailable<IRFCEngine>())
                {
                    Assembly asm = Assembly.LoadFile(filePath);
                    Type[] types = asm.GetTypes();

                    foreach (Type t in types)
                    {
                        Type[] interfaces = t.GetInterfaces();
                        foreach (var i in interfaces)
                        {
                            if (i.Equals(typeof(INVValidator)))
                            {
                                // The NV engine gets its definition file paths from the app
                                // settings before it is passed to the validator, so the
                                // implementing type needs a constructor that takes that engine.
                                var nvEngine = RFConfigController.GetEngineInstance<INVEngine>();
                                nvEngine.NVDefinition_FullPaths = ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles;
                                return (INVValidator) Activator.CreateInstance(t, nvEngine);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String errorMsg = "Error while loading Validation Engine " + Environment.NewLine
                    + ex.Message
                    + Environment.NewLine
                    + "QRCT4 will skip loading Validation Engine";
                LoggerFactory.Logger.LogMessage(errorMsg, LogCategory.Error);
                return null;
            }
            return null;
        }
    }
}
