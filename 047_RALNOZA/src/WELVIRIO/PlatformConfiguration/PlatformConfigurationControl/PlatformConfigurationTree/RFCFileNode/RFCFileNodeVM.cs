using System.Windows;
using System.Windows.Input;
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
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcDiff;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCFileNode
{
    /// <summary>
    /// Tree node of an RFC file: a double-click opens the RFC engine's editor for the file in a
    /// tab, and Diff compares it with another RFC file (as RFCalInputFileNodeVM does).
    /// </summary>
    public class RFCFileNodeVM : FileNodeVM
    {
        private readonly RFCFile _rfcFile;
        private readonly RfcDiffControlProvider _rfcDiffControlProvider;
        private readonly IMessageBus _centralMessageBus;
        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
        private readonly RFConfigController _rfConfigController;
        private RelayCommand diff;

        public RFCFileNodeVM(RFCFile rfcFile, RfcDiffControlProvider rfcDiffControlProvider, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory,
            IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger, RFConfigController rfConfigController)
            : base(rfcFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _rfcFile = rfcFile;
            _rfcDiffControlProvider = rfcDiffControlProvider;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            NodeQImagePath = new RFC() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCEngine>();
        }

        public ICommand Diff
        {
            get
            {
                if (diff == null)
                    diff = new RelayCommand((object parameter) => OnDiff(), (object parameter) => CanDiff());
                return diff;
            }
        }

        public bool CanDiff()
        {
            return true;
        }

        protected override void OnNodeDoubleClicked()
        {
            if (!_rfcFile.IsFileReferenceBroken)
            {
                if (_rfConfigController.IsEngineAvailable<IRFCEngine>())
                {
                    IRFCEngine rfcEngine = _rfConfigController.GetEngineInstance<IRFCEngine>();
                    rfcEngine.CurrentSelectedFile = _rfcFile.FilePath;
                    RFCFileControlContainer rfcFileControl = new RFCFileControlContainer(_rfcFile)
                    {
                        RFCFileControl = rfcEngine.GetControlForFile(_rfcFile.FilePath)
                    };
                    _centralMessageBus.PublishMessage(new QRCT_LaunchRFConfigControl(rfcFileControl, _rfcFile));
                }
                else
                {
                    _platformConfigurationLogger.LogErrorMessage("RFC Engine not present. Cannot launch RFC File");
                }
            }
        }

        private void OnDiff()
        {
            _rfcDiffControlProvider.ShowControl(_rfcFile.FilePath);
        }
    }
}
