using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Dummy
{
    /// <summary>
    /// Placeholder child that lets a file node show as expandable before its children are loaded.
    /// </summary>
    public class DummyNodeVM : BaseNodeVM
    {
        public DummyNodeVM(DummyNode node, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory)
            : base(node, parent, treeNodeOperationsService, nodeVMFactory)
        {
        }
    }
}
