/*
 * Tree node view-model for an APTChar file that opens the file in the APTChar engine's editor when
 * the node is double-clicked. The constructor stores the file, message bus, logger and RF config
 * controller, then calls Initialize to set the icon and the enabled state. On double-click, a file
 * whose reference is broken is ignored. Otherwise, if the engine is present, a view is built
 * around the file and given the engine's control for that file path, and the view is published on
 * the central message bus. If the engine is missing, an error is logged instead.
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
using RALNOZA.QRCT.PlatformConfiguration.RFCalInput;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.APTCharFileNode
{
    public class APTCharFileNodeVM : FileNodeVM
    {
        #region Private Members
        /// <summary>
        /// Domain file behind this node, kept typed as APTCharFile so its file path and
        /// broken-reference flag can be read.
        /// </summary>
        private readonly APTCharFile _aPTCharFile;
        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;
        #endregion

        #region Constructor
        public APTCharFileNodeVM(APTCharFile aPTCharFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, 
            NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger,
            RFConfigController rfConfigController)
            : base(aPTCharFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _aPTCharFile = aPTCharFile;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            Initialize();
        }
        #endregion

        #region Base Node Overrides
        protected override void OnNodeDoubleClicked()
        {
            // A broken file reference returns quietly, with no log entry and no message.
            if (!_aPTCharFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<IAPTCharEngine>())
                {
                    APTCharControlView view = new APTCharControlView(_aPTCharFile);
                    // The engine hands back a control for this exact file path, so each
                    // double-click asks for a fresh control and attaches it to a new view.
                    view.AptCharControl = _rfConfigController.GetEngineInstance<IAPTCharEngine>().GetControlForFile(_aPTCharFile.FilePath);
                    RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl launchRFConfigControl
                        = new ModuleLib.PlatformConfiguration.Messages.QRCT_LaunchRFConfigControl(view, _aPTCharFile);
                    _centralMessageBus.PublishMessage(launchRFConfigControl);
                }
                else
                    _platformConfigurationLogger.LogErrorMessage("APTChar Engine not present. Cannot launch APTChar File");
            }
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            NodeQImagePath = new FileOutputText() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // The enabled state is read once, at construction, from the controller exposed by
            // RFConfigFactory rather than the injected one, so a later change in engine
            // availability does not update it.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IAPTCharEngine>();
        }
        #endregion
    }
}
