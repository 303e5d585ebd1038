/*
 * Shows a large variant NV item's root members a page at a time in a tree view model. When there
 * are more than PAGING_THRESHOLD root members, the constructor wraps a node provider in a
 * virtualizing collection and loads the first page into the tree's Root. Previous and Next move
 * the page start and reload Root. The string properties report page bounds and totals.
 */
using System;

using RALNOZA.QRCT.PlatformConfiguration.DataVirtualization;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl
{
    /// <summary>
    /// Pages the root items of a variant NV item tree view model
    /// </summary>
    public class VariantNvItemTreeVMPager
    {
        #region Fields & Properties
        /// <summary>
        /// Paging starts only above this many root members; otherwise no virtualizing collection is
        /// made and Root is not filled here.
        /// </summary>
        private static readonly int PAGING_THRESHOLD = 1000;

        private readonly VariantNvItem _variantNvItem;
        private readonly VariantNvItemTreeVM _treeVM;

        private int pageSize = 100;
        /// <summary>
        /// Zero-based index of the current page's first root item, always moved in steps of
        /// pageSize.
        /// </summary>
        private int pageIndex = 0;

        /// <summary>
        /// Stays null when paging is off; IsPagingEnabled, Count and LastIndex test for that.
        /// </summary>
        private VirtualizingCollection<INvItemTreeNodeVM> virtualizingRoot = null;
        #endregion

        #region Ctors
        /// <summary>
        /// Constructor
        /// </summary>
        public VariantNvItemTreeVMPager(VariantNvItem variantNvItem, VariantNvItemTreeVM treeVM)
        {
            _variantNvItem = variantNvItem;
            _treeVM = treeVM;

            if (variantNvItem.RootMembers != null
                && variantNvItem.RootMembers.Count > PAGING_THRESHOLD)
            {
                virtualizingRoot = new VirtualizingCollection<INvItemTreeNodeVM>(
                    new VariantNvItemTreeNodeVMProvider(_variantNvItem, _treeVM),
                    pageSize);

                RefreshRootItemsInTree();
            }
        }
        #endregion

        #region Paging methods and properties

        public bool IsPagingEnabled
        {
            get
            {
                if (virtualizingRoot != null)
                    return true;
                else
                    return false;
            }
        }

        public string StartingIndex
        {
            get
            {
                return pageIndex.ToString();
            }
        }

        public string EndingIndex
        {
            get
            {
                int end = pageIndex + pageSize;
                // Caps the last index at the final item, e.g. pageIndex 1000, pageSize 100, Count
                // 1050 gives Min(1100, 1050) - 1 = 1049.
                int min = Math.Min(end, int.Parse(Count)) - 1;
                return min.ToString();
            }
        }

        public string Count
        {
            get
            {
                if (virtualizingRoot != null)
                    return virtualizingRoot.Count.ToString();
                else
                    return "0";
            }
        }

        public string LastIndex
        {
            get
            {
                if (virtualizingRoot != null)
                    return (virtualizingRoot.Count - 1).ToString();
                else
                    return "0";
            }
        }

        public void Previous()
        {
            // pageIndex starts at zero and moves by pageSize, so this check keeps it from going
            // negative.
            if (pageIndex == 0)
                return;

            pageIndex -= pageSize;
            RefreshRootItemsInTree();
        }

        public void Next()
        {
            // With 1050 items and pageIndex 1000, 1100 >= 1050, so the last page stays put.
            if (pageIndex + pageSize >= virtualizingRoot.ItemsProvider.FetchCount())
                return;

            pageIndex += pageSize;
            RefreshRootItemsInTree();
        }

        public void RefreshRootItemsInTree()
        {
            // Root is emptied first so only the current page's items remain; the loop runs
            // inclusively up to EndingIndex.
            _treeVM.Root.Clear();

            for (int index = pageIndex; index <= int.Parse(EndingIndex); index++)
            {
                _treeVM.Root.Add(virtualizingRoot[index]);
            }
        }
        #endregion
    }
}
