using System.Windows.Controls;
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvITemControl.Toolbar;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl
{
    public class EfsNvItemControlView : NvFileItemControlView
    {
        public EfsNvItemControlView(EFSNvItem efsNvItem) : base(efsNvItem, efsNvItem.ItemType)
        {
            var tree = new EfsNvItemTreeVM(efsNvItem);
            ItemControl.Content = tree;
            ToolBarControl.Content = new EfsNvItemToolbarVM(efsNvItem, tree);
        }

        public override UserControl TabIcon => new FileText();
    }
}

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl
{
    /// <summary>
    /// Tree NV tab: the tree layout, switched to the grid layout and back by their toggles.
    /// </summary>
    public class TreeNVItemControlView : NvFileItemControlView
    {
        public TreeNVItemControlView(TreeNvItem treeNvItem) : base(treeNvItem, treeNvItem.ItemType)
        {
            var treeLayout = new TreeLayoutVM(treeNvItem);
            var gridLayout = new GridLayoutVM(treeNvItem);
            treeLayout.OnShowGridView += (sender, e) => ItemControl.Content = gridLayout;
            gridLayout.OnShowTreeView += (sender, e) => ItemControl.Content = treeLayout;
            ItemControl.Content = treeLayout;
        }

        public override UserControl TabIcon => new OrganicTree();
    }
}

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl
{
    public class VariantNVItemControlView : NvFileItemControlView
    {
        public VariantNVItemControlView(VariantNvItem variantNvItem) : base(variantNvItem, "Variant NV")
        {
            ItemControl.Content = new VariantNvItemTreeVM(variantNvItem);
        }

        public override UserControl TabIcon => new VariantNVItem();
    }
}

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl
{
    public class VariantTypeNVItemControlView : NvFileItemControlView
    {
        public VariantTypeNVItemControlView(VariantTypeNvItem variantTypeNvItem) : base(variantTypeNvItem, "Variant Type")
        {
            ItemControl.Content = new VariantTypeNVItemGridVM(variantTypeNvItem);
        }

        public override UserControl TabIcon => new VariantTypeView();
    }
}
