using System;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices
{
    /// <summary>
    /// Service wrapper class to communicate with the Version Control Client Plugin
    /// </summary>
    public class VersionControlClientService
    {
        /// <summary>
        /// Instance of the Version Control client Plugin loaded via Reflection
        /// </summary>
        private readonly IVersionControlClient _versionControlClient;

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
        /// <param name="versionControlClient"> Instance of the Version Control Client Plugin </param>
        /// <param name="platformConfigurationLogger"> The logger of PC instance </param>
        /// <param name="centralMessagebus"> The message bus of the QRCT application </param>
        public VersionControlClientService(IVersionControlClient versionControlClient, IPlatformConfigurationLogger platformConfigurationLogger, IMessageBus centralMessagebus)
        {
            _versionControlClient = versionControlClient;
            _platformConfigurationLogger = platformConfigurationLogger;
            _centralMessageBus = centralMessagebus;
        }

        /// <summary>
        /// Method to open the VersionControle client in QRCT.
        /// </summary>
        public void OpenVersionControl()
        {
            if (_versionControlClient != null)
            {
                IRFConfigControl rpcControlBase = _versionControlClient.GetUserControl();
                if (rpcControlBase != null)
                {
                    QRCT_LaunchRFConfigControl message = new QRCT_LaunchRFConfigControl(rpcControlBase,
                        rpcControlBase.Identifier);
                    _centralMessageBus.PublishMessage(message);
                }
                else
                {
                    _platformConfigurationLogger.LogErrorMessage("Version Client control is not present");
                }
            }
        }

        /// <summary>
        /// Method to determine if the Version Control client was available and loaded properly.
        /// </summary>
        /// <returns> 
        /// true , if Version control client is available and loaded properly 
        /// false , if Version control client is not available or loaded properly</returns>
        public bool IsVersionControlAvailable()
        {
            return _versionControlClient != null;
        }
    }
}
