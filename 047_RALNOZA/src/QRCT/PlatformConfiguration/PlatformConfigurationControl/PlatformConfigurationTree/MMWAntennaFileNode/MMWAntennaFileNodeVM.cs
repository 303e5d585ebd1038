/*
 * Tree view-model for an mmW antenna module file node. It wraps a domain MMWAntennaFile and shows
 * an antenna module icon. It is enabled only while the ImmW_Antenna_Module engine is registered. A
 * double-click on an intact file reference obtains an editing control from that engine for the
 * file's path, wraps it in a container and publishes a launch message on the central bus. The
 * collaborators are stored before Initialize runs, so the icon and enabled state exist as soon as
 * construction finishes.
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

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.MMWAntennaFileNode
{
    public class MMWAntennaFileNodeVM : FileNodeVM
    {
        #region Members

        /// <summary>
        /// Domain file behind this node: its path selects what the engine loads, and the object
        /// itself is sent in the launch message.
        /// </summary>
        private readonly MMWAntennaFile _mmwAntennaFile;

        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;

        /// <summary>
        /// Controller used at double-click time both to check for the ImmW_Antenna_Module engine
        /// and to obtain its instance.
        /// </summary>
        private readonly RFConfigController _rfConfigController;
        #endregion

        #region Constructor

        public MMWAntennaFileNodeVM(MMWAntennaFile mmwAntennaFile, BaseNodeVM parent,
                                   TreeNodeOperationsService treeNodeOperationsService,
                                   NodeVMFactory nodeVMFactory,
                                   IMessageBus centralMessageBus,
                                   IPlatformConfigurationLogger platformConfigurationLogger,
                                   RFConfigController rfConfigController)
            : base(mmwAntennaFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _mmwAntennaFile = mmwAntennaFile;

            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            
            Initialize();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Nothing happens for a broken file reference. With the engine present the file is opened
        /// through a published message. Without the engine only an error is logged.
        /// </summary>
        protected override void OnNodeDoubleClicked()
        {
            if (!_mmwAntennaFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<ImmW_Antenna_Module>())
                {
                    // The container is built from the file. Its control property is filled by the
                    // engine's GetControlForFile for the file's FilePath.
                    MMWAntennaFileControlContainer mmwntennaFileCntrContainer = new MMWAntennaFileControlContainer(_mmwAntennaFile)
                    {
                        MMWAntennaFileControl = _rfConfigController.GetEngineInstance<ImmW_Antenna_Module>().GetControlForFile(_mmwAntennaFile.FilePath)
                    };
                    QRCT_LaunchRFConfigControl mmwAntennaLaunchControlMessage = new QRCT_LaunchRFConfigControl(mmwntennaFileCntrContainer, _mmwAntennaFile);
                    _centralMessageBus.PublishMessage(mmwAntennaLaunchControlMessage);
                }
                else
                {
                    // This branch logs and returns, so the user sees no control for this file.
                    _platformConfigurationLogger.LogErrorMessage("MMWAntennaModule Engine not present. Cannot launch MMWAntenna File");
                }
            }
        }
        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Icon sized 24 by 24 with a negative margin of 2, matching the other file nodes in
            // the tree.
            NodeQImagePath = new AntennaModule { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Enabled state is taken from RFConfigFactory's controller when the node is built.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<ImmW_Antenna_Module>();
        }
        #endregion
    }
}
