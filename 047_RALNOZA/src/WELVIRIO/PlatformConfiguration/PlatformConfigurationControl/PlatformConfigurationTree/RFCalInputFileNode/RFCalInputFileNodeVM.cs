/*
 * Represents an RF calibration input file in the tree and adds a diff command to the common
 * file-node behaviour. IsEnabled is set from whether the RF calibration input engine is available
 * at construction. A double-click on a file with an intact reference checks that engine through
 * the injected controller. If the engine is there, the node builds a view around the engine's
 * control for the file and publishes a launch message on the central message bus; otherwise it
 * logs an error. The diff command passes the file's path to the diff control provider.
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
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcCalInputDiff;
using PlatformConfiguration.RFCalInput;
using System.Windows;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCalInputFileNode
{
    public class RFCalInputFileNodeVM : FileNodeVM
    {
        #region Private Members

        private readonly RFCalInputFile _rfCalinputFile;

        /// <summary>
        /// Shows the diff view for a file path when the Diff command runs.
        /// </summary>
        private readonly RfcCalInputDiffControlProvider _rfcCalInputFileDiffControlProvider;

        private readonly IMessageBus _centralMessageBus;

        private readonly IPlatformConfigurationLogger _platformConfigurationLogger;

        private readonly RFConfigController _rfConfigController;

        private RelayCommand diff;

        #endregion

        #region Constructor

        /// <summary>
        /// The diff provider comes before the factory in this parameter list, unlike the other
        /// constructor arguments, which follow the base order.
        /// </summary>
        public RFCalInputFileNodeVM(RFCalInputFile rfCalInputFile, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, RfcCalInputDiffControlProvider rfcCalInputFileDiffControlProvider, NodeVMFactory nodeVMFactory,
            IMessageBus centralMessageBus, IPlatformConfigurationLogger platformConfigurationLogger, RFConfigController rfConfigController)
            : base(rfCalInputFile, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _rfCalinputFile = rfCalInputFile;
            _rfcCalInputFileDiffControlProvider = rfcCalInputFileDiffControlProvider;
            _centralMessageBus = centralMessageBus;
            _platformConfigurationLogger = platformConfigurationLogger;
            _rfConfigController = rfConfigController;
            // Runs after both base constructors, replacing the base icon and the IsEnabled value
            // of true.
            Initialize();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the command to open diff view for the rfCalInput file.
        /// </summary>
        public ICommand Diff
        {
            get
            {
                // Created once on first read. CanDiff is its can-execute check, and it always
                // allows the command.
                if (diff == null)
                    diff = new RelayCommand((object parameter) => OnDiff(), (object parameter) => CanDiff());
                return diff;
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnNodeDoubleClicked()
        {
            // If the file reference is broken, the double-click has no effect and nothing is
            // logged.
            if (!_rfCalinputFile.IsFileReferenceBroken)
            {
                // The engine is checked at each click through the injected controller, separately
                // from the one-time check in Initialize.
                if (_rfConfigController.IsEngineAvailable<IRFCalInputEngine>())
                {
                    RFCalInputFileControlView _rfCalInputFileControl = new RFCalInputFileControlView(_rfCalinputFile)
                    {
                        RFCalInputFileControl = _rfConfigController.GetEngineInstance<IRFCalInputEngine>().GetControlForFile(_rfCalinputFile.FilePath)
                    };
                    QRCT_LaunchRFConfigControl _launchRFCalInputControlMessage = new QRCT_LaunchRFConfigControl(_rfCalInputFileControl, _rfCalinputFile);
                    // The launch message carries the view and the file to the message bus for
                    // display elsewhere.
                    _centralMessageBus.PublishMessage(_launchRFCalInputControlMessage);
                }
                else
                {
                    _platformConfigurationLogger.LogErrorMessage("RFCalInput Engine not present. Cannot launch RFCalInput File");
                }
            }
        }

        #endregion

        /// <summary>
        /// Public and always true, so the Diff command is enabled whatever the file's state,
        /// including a broken reference.
        /// </summary>
        public bool CanDiff()
        {
            return true;
        }

        #region Private Methods

        private void OnDiff()
        {
            // Passes only the file path; the provider decides what the path is compared against.
            _rfcCalInputFileDiffControlProvider.ShowControl(_rfCalinputFile.FilePath);
        }

        private void Initialize()
        {
            // Same 24 by 24 file icon with a negative margin of 2 as the PA parameter node.
            NodeQImagePath = new FileOutputText() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            // Read once from the static RFConfigFactory controller, so a later change in engine
            // availability does not update IsEnabled.
            IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IRFCalInputEngine>();
        }

        #endregion
    }
}
