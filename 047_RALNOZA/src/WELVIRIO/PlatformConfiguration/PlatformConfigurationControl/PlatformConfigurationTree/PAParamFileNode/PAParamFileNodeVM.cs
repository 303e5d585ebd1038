/*
 * Represents a PA parameter file in the tree with its own icon. The node is enabled only when the
 * PA parameter engine is available at construction. Double-clicking a file whose reference is
 * intact asks the RF configuration controller for that engine. If the engine is there, the node
 * wraps the engine's control for the file in a view and publishes a launch message on the central
 * message bus. Otherwise it logs an error.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.RFCalInput;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PAParamFileNode
{
    public class PAParamFileNodeVM : FileNodeVM
    {
        #region Private Members

        private readonly PAParamFile _pAParamFile;

        private readonly IMessageBus _centralMessageBus;

        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;

        private readonly RFConfigController _rfConfigController;

        #endregion

        #region Constructor

        public PAParamFileNodeVM(PAParamFile pAParamFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory,
            IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger, RFConfigController rfConfigController)
            : base(pAParamFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _pAParamFile = pAParamFile;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            // Runs after the base constructors, so it overwrites the IsEnabled value that
            // BaseNodeVM set to true.
            Initialize();
        }

        #endregion

        #region Protected Methods

        protected override void OnNodeDoubleClicked()
        {
            // With a broken reference the double-click does nothing and logs nothing.
            if (!_pAParamFile.IsFileReferenceBroken)
            {
                // Availability is checked again on each double-click, through the injected
                // controller, and not only at construction.
                if (_rfConfigController.IsEngineAvailable<IPAParamEngine>())
                {
                    PAParamControlView _pAParamControlView = new PAParamControlView(_pAParamFile)
                    {
                        PAParamControl = _rfConfigController.GetEngineInstance<IPAParamEngine>().GetControlForFile(_pAParamFile.FilePath)
                    };
                    QRCT_LaunchRFConfigControl _launchPAParamControlMessage = new QRCT_LaunchRFConfigControl(_pAParamControlView, _pAParamFile);
                    // The view is not shown from here; the launch message carries the view and the
                    // file to whichever part of the program handles it on the bus.
                    _centralMessageBus.PublishMessage(_launchPAParamControlMessage);
                }
                else
                {
                    _platformConfigurationLogger.LogErrorMessage("PAParam Engine not present. Cannot launch PAParam File");
                }
            }
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // A 24 by 24 icon with a negative margin of 2 on every side.
            NodeQImagePath = new FileOutputText() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Reads availability through the static RFConfigFactory controller, and the value is
            // fixed for this item's lifetime.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IPAParamEngine>();
        }

        #endregion
    }
}
