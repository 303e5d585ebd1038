/*
 * Turns each domain node of the platform configuration tree into the view model that the tree
 * displays. GetViewModel tests the node's runtime type against a fixed sequence of types and
 * builds the first match, falling back to a plain BaseNodeVM. Every view model it creates is
 * handed this factory instance and the shared tree operations service captured at construction.
 * Diff and merge providers are built on each call from whatever platform the aggregate holds as
 * current at that moment. File nodes also receive the process-wide message bus, logger and RF
 * config controller.
 */
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.APTCharFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Dummy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemsCollectionNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PAParamFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PlatformGPIOFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCalInputFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.QSEQFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.LTETimingFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NR5GTimingFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.MMWAntennaFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ResourcesAllocationFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RootNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Variant;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcCalInputDiff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcDiff;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree
{
    /// <summary>
    /// Builds view models for tree nodes from three collaborators supplied once at construction. It
    /// holds no per-node state, so one instance can serve a whole tree.
    /// </summary>
    public class NodeVMFactory
    {
        /// <summary>
        /// Shared by every view model this factory creates, so tree operations go through one
        /// service instance.
        /// </summary>
        private readonly TreeNodeOperationsService _treeNodeOperationsService;
        private readonly PlatformConfigurationService _platformConfigurationService;
        /// <summary>
        /// Read on each call for CurrentPlatform rather than cached, so providers follow platform
        /// changes between calls.
        /// </summary>
        private readonly PlatformConfigurationAggregate _platformConfigurationAggregate;

        /// <summary>
        /// Stores the references as given, with no null checks. A null argument only surfaces
        /// later, when GetViewModel or a created view model uses it.
        /// </summary>
        public NodeVMFactory(PlatformConfigurationService platformConfigurationService,
            PlatformConfigurationAggregate platformConfigurationAggregate,
            TreeNodeOperationsService treeNodeOperationsService)
        {
            _platformConfigurationService = platformConfigurationService;
            _platformConfigurationAggregate = platformConfigurationAggregate;
            _treeNodeOperationsService = treeNodeOperationsService;
        }

        /// <summary>
        /// Chooses the view model class by testing the node's type in a fixed order and returning
        /// on the first match. The parent argument is passed to every view model except the root,
        /// and the factory passes itself along with every result.
        /// </summary>
        public BaseNodeVM GetViewModel(Node node, BaseNodeVM parent)
        {
            // Each `is` test also matches subclasses, so the order of these checks decides the
            // result. If one node type derives from another, the earlier check wins, and a new
            // type must go above any base type it extends.
            if (node is Folder)
            {
                // A fresh NVFileService is created for each folder rather than shared, so service
                // instances are not reused across nodes.
                return new FolderNodeVM(node as Folder, parent , _treeNodeOperationsService, new NVFileService(), _platformConfigurationAggregate, this);
            }
            if (node is NVFile)
            {
                // Both providers bind to the platform that is current when this node's view model
                // is built. A later platform switch does not change providers already handed out.
                var nvDiffControlProvider = new NvDiffControlProvider(_platformConfigurationAggregate.CurrentPlatform);
                var nvMergeControlProvider = new NvMergeControlProvider(_platformConfigurationAggregate.CurrentPlatform);
                return new NVFileNodeVM(node as NVFile, nvDiffControlProvider, nvMergeControlProvider, parent, _treeNodeOperationsService, this, new NVFileService());
            }
            // This and the timing, antenna, allocation, GPIO, QSEQ, calibration input, PA
            // parameter and APT characterisation branches all pull the same three static
            // singletons. Those singletons must be initialised before the tree is built.
            if (node is RFCFile)
            {
                var rfcDiffControlProvider = new RfcDiffControlProvider(_platformConfigurationAggregate.CurrentPlatform);
                // Of these file branches, only the RFC file receives a diff provider alongside the
                // shared arguments.
                return new RFCFileNodeVM(node as RFCFile, rfcDiffControlProvider, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is LTETimingFile)
            {
                return new LTETimingFileNodeVM(node as LTETimingFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is MMWAntennaFile)
            {
                return new MMWAntennaFileNodeVM(node as MMWAntennaFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is NR5GTimingFile)
            {
                return new NR5GTimingFileNodeVM(node as NR5GTimingFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is ResourcesAllocationFile)
            {
                return new ResourcesAllocationFileNodeVM(node as ResourcesAllocationFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is PlatformGPIOFile)
            {
                return new PlatformGPIOFileNodeVM(node as PlatformGPIOFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is QSEQFile)
            {
                return new QSEQFileNodeVM(node as QSEQFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            // QSEQTestFile has its own branch separate from QSEQFile. Each type gets its own view
            // model even though the constructor arguments are identical.
            if (node is QSEQTestFile)
            {
                return new QSEQTestFileNodeVM(node as QSEQTestFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            // Calibration input files also get a diff provider bound to the current platform. Here
            // it is passed after the operations service rather than right after the node, so the
            // argument order differs from the RFC branch.
            if (node is RFCalInputFile)
            {
                var rfCalInputDiffControlProvider = new RfcCalInputDiffControlProvider(_platformConfigurationAggregate.CurrentPlatform);
                return new RFCalInputFileNodeVM(node as RFCalInputFile, parent, _treeNodeOperationsService,
                    rfCalInputDiffControlProvider, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is PAParamFile)
            {
                return new PAParamFileNodeVM(node as PAParamFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is APTCharFile)
            {
                return new APTCharFileNodeVM(node as APTCharFile, parent, _treeNodeOperationsService, this,
                    MessageBusFactory.MessageBus, PlatformConfigurationApp.LoggerInstance,
                    RFConfigFactory.RFConfigController);
            }
            if (node is NVFileItem)
            {
                // NV items receive the message bus and a new control factory but not the logger or
                // RF config controller that file nodes get.
                return new NVFileItemNodeVM(node as NVFileItem, parent, _treeNodeOperationsService, this, MessageBusFactory.MessageBus, new NVFileItemControlFactory());
            }
            if (node is NVFileItemsCollection)
            {
                // Collection nodes need only the node, the parent, the operations service and the
                // factory. They get no services or providers.
                return new NVFileItemsCollectionNodeVM(node as NVFileItemsCollection, parent, _treeNodeOperationsService, this);
            }
            if (node is VariantNvCollection)
            {
                return new VariantNvCollectionNodeVM(node as VariantNvCollection, parent, _treeNodeOperationsService, this);
            }
            if (node is DummyNode)
            {
                return new DummyNodeVM(node as DummyNode, parent, _treeNodeOperationsService, this);
            }
            // The root view model takes no parent, so the parent argument is dropped here. It is
            // the only branch that receives the platform configuration service.
            if (node is PFCNode)
            {
                // The root gets its own NVFileService instance and the aggregate, matching what
                // folders receive.
                return new RootNodeVM(node as PFCNode, _treeNodeOperationsService, _platformConfigurationService, new NVFileService(), _platformConfigurationAggregate, this);
            }

            // Any node not matched above, including a null node because `is` is false for null,
            // gets a generic view model. An unrecognised type therefore still appears in the tree
            // instead of raising an error.
            return new BaseNodeVM(node, parent, _treeNodeOperationsService, this);
        }
    }
}
