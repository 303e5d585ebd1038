/*
 * Tree view-model for an NR5G timing file node. It links a domain NR5GTimingFile to the
 * configuration tree and is enabled only when the NR5G timing engine is available. On
 * double-click, if the file reference is intact, it requests a control for the file from the
 * IPlaftorm_NR5G_Timing engine and publishes it on the central message bus. If the engine is
 * absent, it logs an error instead. Initialize runs at the end of the constructor and uses the
 * generic RFC icon for this node.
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

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NR5GTimingFileNode
{
    public class NR5GTimingFileNodeVM : FileNodeVM
    {
        #region Members

        /// <summary>
        /// Domain file represented by the node: it supplies FilePath to the engine and the
        /// broken-reference flag that gates double-click.
        /// </summary>
        private readonly NR5GTimingFile _NR5GTimingFile;

        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor receives the file, the parent and the tree services first. The
        /// local fields and Initialize follow.
        /// </summary>
        public NR5GTimingFileNodeVM(NR5GTimingFile NR5GTimingFile, BaseNodeVM parent,
                                   TreeNodeOperationsService treeNodeOperationsService,
                                   NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus,
                                   IPlatformConfigurationLogger platformConfigurationLogger,
                                   RFConfigController rfConfigController)
            : base(NR5GTimingFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _NR5GTimingFile = NR5GTimingFile;

            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;

            Initialize();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The broken-reference check comes first, so a missing file never reaches the engine. The
        /// engine must then be available before GetEngineInstance is called.
        /// </summary>
        protected override void OnNodeDoubleClicked()
        {
            if (!_NR5GTimingFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<IPlaftorm_NR5G_Timing>())
                {
                    // The container is created around the file, and the engine's control for the
                    // file's path is placed in it.
                    NR5GTimingFileControlContainer ltetimingFileCntrContainer = new NR5GTimingFileControlContainer(_NR5GTimingFile)
                    {
                        NR5GTimingFileControl = _rfConfigController.GetEngineInstance<IPlaftorm_NR5G_Timing>().GetControlForFile(_NR5GTimingFile.FilePath)
                    };
                    // The message pairs the container with the domain file, and publishing hands
                    // the display over to whatever listens on the central bus.
                    QRCT_LaunchRFConfigControl NR5GTimingLaunchControlMessage = new QRCT_LaunchRFConfigControl(ltetimingFileCntrContainer, _NR5GTimingFile);
                    _centralMessageBus.PublishMessage(NR5GTimingLaunchControlMessage);
                }
                else
                {
                    // With no NR5G timing engine, the double-click only produces this log entry.
                    _platformConfigurationLogger.LogErrorMessage("NR5G Timing Engine not present. Cannot launch NR5G Timing File");
                }
            }
        }
        #endregion

        #region Private Methods

        private void Initialize()
        {
            NodeQImagePath = new RFC { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Enabled state depends on engine availability as seen through
            // RFConfigFactory.RFConfigController at construction.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_NR5G_Timing>();
        }
        #endregion
    }
}
