/*
 * Tree view-model for a resources allocation file node. It wraps a domain ResourcesAllocationFile
 * and uses the generic RFC icon. It is enabled only when an IResources_Allocation engine is
 * available. Double-clicking an intact file reference asks that engine for a control bound to the
 * file's path and publishes it inside a launch message on the central bus. If the engine is
 * absent, only an error is logged. The fields are assigned before Initialize, which sets the icon
 * and enabled state once at construction.
 */
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.ImageLibrary.Icons;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ResourcesAllocationFileNode
{
    public class ResourcesAllocationFileNodeVM : FileNodeVM
    {
        #region Members

        /// <summary>
        /// Domain file for this node; its FilePath and broken-reference flag drive the double-click
        /// handling.
        /// </summary>
        private readonly ResourcesAllocationFile _ResourcesAllocationFile;

        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;

        #endregion

        #region Constructor

        /// <summary>
        /// The file is passed to the FileNodeVM base together with the parent and the tree
        /// services. The message bus, logger and controller are kept only for double-click
        /// handling.
        /// </summary>
        public ResourcesAllocationFileNodeVM(ResourcesAllocationFile ResourcesAllocationFile, BaseNodeVM parent,
                                   TreeNodeOperationsService treeNodeOperationsService,
                                   NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus,
                                   IPlatformConfigurationLogger platformConfigurationLogger,
                                   RFConfigController rfConfigController)
            : base(ResourcesAllocationFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _ResourcesAllocationFile = ResourcesAllocationFile;

            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;

            Initialize();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Double-clicking a broken file reference does nothing, with no log and no message.
        /// Otherwise the outcome depends on whether the engine is registered with the controller.
        /// </summary>
        protected override void OnNodeDoubleClicked()
        {
            if (!_ResourcesAllocationFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<IResources_Allocation>())
                {
                    // The container is built from the file, and its control comes from the
                    // engine's GetControlForFile for the file's path.
                    ResourcesAllocationFileControlContainer ResourcesAllocationFileCntrContainer = new ResourcesAllocationFileControlContainer(_ResourcesAllocationFile)
                    {
                        ResourcesAllocationFileControl = _rfConfigController.GetEngineInstance<IResources_Allocation>().GetControlForFile(_ResourcesAllocationFile.FilePath)
                    };
                    // The launch message pairs the container with the domain file, so a listener
                    // on the central bus receives both the control and the file it edits.
                    QRCT_LaunchRFConfigControl NR5GTimingLaunchControlMessage = new QRCT_LaunchRFConfigControl(ResourcesAllocationFileCntrContainer, _ResourcesAllocationFile);
                    _centralMessageBus.PublishMessage(NR5GTimingLaunchControlMessage);
                }
                else
                {
                    // Without the engine this log entry is the only effect of the double-click.
                    _platformConfigurationLogger.LogErrorMessage("Resources Allocation Engine not present. Cannot launch Resources Allocation File");
                }
            }
        }
        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Icon sized 24 by 24 with a negative margin of 2, as for the other file nodes.
            NodeQImagePath = new RFC { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Read from RFConfigFactory's shared controller rather than the injected one, once
            // during construction.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IResources_Allocation>();
        }
        #endregion
    }
}
