using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices
{
    /// <summary>
    /// Service wrapper class to communicate with the Validation Engine
    /// </summary>
    public class ValidationEngineService
    {
        /// <summary>
        /// Instance of the Validation Engine loaded via Reflection
        /// </summary>
        private readonly INVValidator _validationEngine;

        /// <summary>
        /// The logger of PC instance
        /// </summary>
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;

        /// <summary>
        /// The message bus of the QRCT application. Used to communicate with other modules
        /// </summary>
        private readonly IMessageBus _centralMessageBus;

        /// <summary>
        /// Default constructor. 
        /// </summary>
        /// <param name="validationEngine"> Instance of the Validation Engine</param>
        /// <param name="platformConfigurationLogger">The logger of PC instance</param>
        /// <param name="centralMessagebus">The message bus of the QRCT application</param>
        public ValidationEngineService(INVValidator validationEngine, IPlatformConfigurationLogger platformConfigurationLogger, IMessageBus centralMessagebus)
        {
            // Null is accepted and stands for an engine that is not available.
            _validationEngine = validationEngine;
             _platformConfigurationLogger = platformConfigurationLogger;
            _centralMessageBus = centralMessagebus;
        }

        /// <summary>
        /// Method to determine if the Validation Engine was available and loaded properly.
        /// </summary>
        /// <returns> 
        /// true , if Validation Engine is available and loaded properly 
        /// false , if Validation Engine is not available or loaded properly</returns>
        public bool IsvalidationEngineAvailable()
        {
            // A null engine means the plugin was absent or failed to load; every other member
            // dereferences it, so callers check this first.
            return _validationEngine != null;
        }

        /// <summary>
        /// Call validation engine to validate NV and RFC data. This method communicates with validation engine and 
        /// gets the RFC seed data requests and generates a HTML with the validation report.
        /// </summary>
        /// <param name="nvFile">The NV file name with complete path</param>
        /// <param name="rfcFile">The RFC file name with complete path</param>
        /// <param name="nvDefinitionFiles">List of NV definition xml files with complete path</param>
        public string ValidateRFConfigFile(string nvFile, string rfcFile, List<string> nvDefinitionFiles)
        {
            string HTMLPath;
            // The engine reports the report path only through the out parameter; with no null
            // check here, calling this when IsvalidationEngineAvailable is false throws.
            this._validationEngine.ValidateToHtml(nvFile, rfcFile, nvDefinitionFiles, out HTMLPath);
            return HTMLPath;
        }
    }
}
