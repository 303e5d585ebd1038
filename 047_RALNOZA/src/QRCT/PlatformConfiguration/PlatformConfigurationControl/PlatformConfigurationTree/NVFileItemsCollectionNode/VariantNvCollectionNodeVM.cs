/*
 * Folder-style tree node for a variant NV collection whose icon follows its expansion state. It
 * shows a closed folder at construction and switches between the open and closed folder icons each
 * time IsExpanded is set.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Variant;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileItemsCollectionNode
{
    public class VariantNvCollectionNodeVM : BaseNodeVM
    {
        #region Private Members
        VariantNvCollection _variantNvCollection;
        #endregion

        #region Constructor
        public VariantNvCollectionNodeVM(VariantNvCollection variantNvCollection, BaseNodeVM parent, 
            TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory)
            : base(variantNvCollection, parent, treeNodeOperationsService, nodeVMFactory)
        {
            _variantNvCollection = variantNvCollection;
            Initialize();
        }
        #endregion

        #region Base Node VM Overrides
        /// <summary>
        /// The base setter runs first so its own expansion handling happens before the icon
        /// changes. A new icon instance is created on every set, even when the value is unchanged.
        /// </summary>
        public override bool IsExpanded 
        { 
            get
            {
                return base.IsExpanded;
            }
            set
            {
                base.IsExpanded = value;
                if (value)
                    NodeQImagePath = new FolderOpen() { Height = 24, Width = 24, Margin = new Thickness(-2) };
                else
                    NodeQImagePath = new FolderClosed() { Height = 24, Width = 24, Margin = new Thickness(-2) };
            }
        }
 
        #endregion

        #region Private Methods
        private void Initialize()
        {
            // Only the IsExpanded setter changes this initial closed icon afterwards.
            NodeQImagePath = new FolderClosed() { Height = 24, Width = 24, Margin = new Thickness(-2) };
        }
        #endregion
    }
}
