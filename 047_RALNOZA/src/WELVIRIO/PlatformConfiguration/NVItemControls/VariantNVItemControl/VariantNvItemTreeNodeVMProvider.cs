/*
 * Feeds the root level of a variant NV item tree to a data-virtualizing list, one page at a time.
 * The count comes from the item's root members, and each requested range is turned into newly
 * built root nodes with no parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.DataVirtualization;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl
{
    public class VariantNvItemTreeNodeVMProvider : IItemsProvider<INvItemTreeNodeVM>
    {
        private readonly VariantNvItem _variantNvItem;
        private readonly VariantNvItemTreeVM _variantNvItemTreeVM;

        public VariantNvItemTreeNodeVMProvider(VariantNvItem variantNvItem, VariantNvItemTreeVM variantNvItemTreeVM)
        {
            _variantNvItem = variantNvItem;
            _variantNvItemTreeVM = variantNvItemTreeVM;
        }

        public int FetchCount()
        {
            return _variantNvItem.RootMembers.Count();
        }

        public IList<INvItemTreeNodeVM> FetchRange(int startIndex, int count)
        {
           var items = new List<INvItemTreeNodeVM>();
            // The end is clamped to the member count. With 10 root members, startIndex 8 and count
            // 5 give an end of 10, so only nodes 8 and 9 are made. A start at or past the count
            // gives an empty list.
            var numItems =  Math.Min(startIndex + count, FetchCount());
            for (int i = startIndex; i < numItems; i++)
            {
                var node =
                    new VariantNvItemTreeNodeVM(_variantNvItem, _variantNvItem.RootMembers[i], null, _variantNvItemTreeVM);

                items.Add(node);
            }

            return items;
        }
    }
}
