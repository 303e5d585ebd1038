/*
 * Tree node view-model for a QSEQ file that opens the file in the QSEQ config engine's editor on
 * double-click. The constructor stores the file, message bus, logger and RF config controller,
 * then calls Initialize to set the icon and enabled state. A double-click on a file with a broken
 * reference does nothing. When the engine is available, a QSEQFileControlView is created for the
 * file, given the engine's control for that path, and published as a launch message. Without the
 * engine, an error is logged instead.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.QSEQFileNode
{
    public class QSEQFileNodeVM : FileNodeVM
    {
        #region Private Members
        /// <summary>
        /// Kept typed as QSEQFile so the double-click handler can reach its file path and its
        /// broken-reference flag.
        /// </summary>
        private readonly QSEQFile _qSEQFile;
        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;
        #endregion

        #region Constructor
        public QSEQFileNodeVM(QSEQFile qSEQFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOpeartionsService,
            NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger,
            RFConfigController rfConfigController)
            : base(qSEQFile, parent, treeNodeOpeartionsService, nodeVMFactory)
        {
            _qSEQFile = qSEQFile;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            Initialize();
        }
        #endregion

        #region Base Node Overrides
        protected override void OnNodeDoubleClicked()
        {
            // A broken file reference ends the handler silently, with no log entry and no message
            // published.
            if (!_qSEQFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<IQSEQConfigEngine>())
                {
                    global::PlatformConfiguration.QSEQ.QSEQFileControlView view = new global::PlatformConfiguration.QSEQ.QSEQFileControlView(_qSEQFile);
                    // The engine's control is looked up by the file's path each time, and then
                    // attached to a view created for the same file.
                    view.QSEQFileControl = _rfConfigController.GetEngineInstance<IQSEQConfigEngine>().GetControlForFile(_qSEQFile.FilePath);
                    RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl launchRFConfigControl
                        = new ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl(view, _qSEQFile);
                    _centralMessageBus.PublishMessage(launchRFConfigControl);
                } 
                else
                    _platformConfigurationLogger.LogErrorMessage("QSEQ Engine not present. Cannot launch QSEQ File");
            }
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            NodeQImagePath = new QSeqQRCT() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Engine availability is checked once, when the node is built, through
            // RFConfigFactory's controller rather than the injected one, so later changes are not
            // reflected.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQConfigEngine>();
        }
        #endregion
    }
}
