/*
 * Represents a platform GPIO file in the tree, shown with a GPIO icon. The node is enabled only if
 * the platform GPIO engine is available when it is created. A double-click on a file with an
 * intact reference checks the engine again through the injected RF configuration controller. If
 * the engine is there, the node builds a view around the engine's control for that file and
 * publishes a launch message on the central message bus. Otherwise it logs an error.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PlatformGPIOFileNode
{
    public class PlatformGPIOFileNodeVM : FileNodeVM
    {
        #region Private Members

        private readonly PlatformGPIOFile _platformGPIOFile;

        private readonly IMessageBus _centralMessageBus;

        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;

        private readonly RFConfigController _rfConfigController;

        #endregion

        #region Constructor

        public PlatformGPIOFileNodeVM(PlatformGPIOFile platformGPIOFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory,
            IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger, RFConfigController rfConfigController)
            : base(platformGPIOFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _platformGPIOFile = platformGPIOFile;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            // Runs after BaseNodeVM and FileNodeVM have finished, so the icon and IsEnabled set
            // here replace the base defaults.
            Initialize();
        }

        #endregion

        #region Protected Methods

        protected override void OnNodeDoubleClicked()
        {
            // A broken file reference makes the double-click a no-op, with no log entry.
            if (!_platformGPIOFile.IsFileReferenceBroken)
            {
                // Checked at click time, so an engine that became available after construction can
                // still be launched even if IsEnabled was set to false.
                if (_rfConfigController.IsEngineAvailable<IPlatformGPIOEngine>())
                {
                    PlatformGPIOControlView _rfCopyFromControl = new PlatformGPIOControlView(_platformGPIOFile)
                    {
                        PlatformGPIOControl = _rfConfigController.GetEngineInstance<IPlatformGPIOEngine>().GetControlForFile(_platformGPIOFile.FilePath)
                    };
                    QRCT_LaunchRFConfigControl _launchPlatformGPIOControlMessage = new QRCT_LaunchRFConfigControl(_rfCopyFromControl, _platformGPIOFile);
                    // Publishing hands the view and the file to the message bus; this class does
                    // nothing further with the view.
                    _centralMessageBus.PublishMessage(_launchPlatformGPIOControlMessage);
                }
                else
                {
                    _platformConfigurationLogger.LogErrorMessage("PlatformGPIO Engine not present. Cannot launch PlatformGPIO File");
                }
            }
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // The GPIO icon is 24 by 24 with a negative margin of 2 around it.
            NodeQImagePath = new GPIO() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Uses the static RFConfigFactory controller and not the injected one, and is
            // evaluated only once here.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IPlatformGPIOEngine>();
        }

        #endregion
    }
}
