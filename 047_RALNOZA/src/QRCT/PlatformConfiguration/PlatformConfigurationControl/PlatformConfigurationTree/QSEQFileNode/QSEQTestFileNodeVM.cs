/*
 * Tree node view-model for a QSEQ test file that opens the file in the QSEQ test-record engine's
 * editor on double-click. It follows the same sequence as the other RF file nodes. The constructor
 * stores its dependencies, then Initialize sets the icon and the enabled state. A double-click on
 * a broken reference is ignored. Otherwise a QSEQTestFileControlView is built and published on the
 * central message bus when the test-record engine exists, and an error is logged when it does not.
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
    public class QSEQTestFileNodeVM : FileNodeVM
    {
        #region Private Members
        /// <summary>
        /// Although named like the QSEQ file field, this holds a QSEQTestFile.
        /// </summary>
        private readonly QSEQTestFile _qSEQFile;
        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;
        #endregion

        #region Constructor
        public QSEQTestFileNodeVM(QSEQTestFile qSEQFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOpeartionsService,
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
            // When the file reference is broken, nothing happens: no view, no message and no log
            // entry.
            if (!_qSEQFile.IsFileReferenceBroken)
            {
                // This node checks for IQSEQ_TestRecord_Engine, not the plain QSEQ config engine,
                // so the two file kinds can be enabled independently.
                if (_rfConfigController.IsEngineAvailable<IQSEQ_TestRecord_Engine>())
                {
                    global::PlatformConfiguration.QSEQ.QSEQTestFileControlView view = new global::PlatformConfiguration.QSEQ.QSEQTestFileControlView(_qSEQFile);
                    // The control comes from the test-record engine for this file's path and is
                    // assigned to the view's QSEQFileControl property.
                    view.QSEQFileControl = _rfConfigController.GetEngineInstance<IQSEQ_TestRecord_Engine>().GetControlForFile(_qSEQFile.FilePath);
                    RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl launchRFConfigControl
                        = new ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl(view, _qSEQFile);
                    _centralMessageBus.PublishMessage(launchRFConfigControl);
                }
                else
                    _platformConfigurationLogger.LogErrorMessage("QSEQ Test Record Engine not present. Cannot launch QSEQ Test File");
            }
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            NodeQImagePath = new QSeqQSPR() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // The node's enabled state is decided once, at construction, by asking
            // RFConfigFactory's controller whether the test-record engine is available. Later
            // availability changes leave it as it was.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IQSEQ_TestRecord_Engine>();
        }
        #endregion
    }
}
