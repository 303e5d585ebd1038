using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RootNode
{
    /// <summary>
    /// The platform file at the top of the tree. It takes the same add commands as a folder; it
    /// cannot be removed.
    /// </summary>
    public class RootNodeVM : FolderNodeVM
    {
        private readonly PlatformConfigurationService _platformConfigurationService;

        public RootNodeVM(PFCNode root, TreeNodeOperationsService treeNodeOperationsService, PlatformConfigurationService platformConfigurationService,
            NVFileService nvFileService, PlatformConfigurationAggregate platformConfigurationAggregate, NodeVMFactory nodeVMFactory)
            : base(root, null, treeNodeOperationsService, nvFileService, platformConfigurationAggregate, nodeVMFactory)
        {
            _platformConfigurationService = platformConfigurationService;
            NodeQImagePath = new OrganicTree { Height = 24, Width = 24, Margin = new System.Windows.Thickness(-2) };
        }

        public override bool IsExpanded
        {
            get { return base.IsExpanded; }
            set { base.IsExpanded = value; }
        }

        protected override bool CanRemove()
        {
            return false;
        }
    }
}
