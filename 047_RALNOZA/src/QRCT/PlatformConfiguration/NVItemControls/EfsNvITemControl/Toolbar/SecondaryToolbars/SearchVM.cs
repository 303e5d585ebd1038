using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl.Toolbar.SecondaryToolbars
{
    /// <summary>
    /// View model for the search bar of an EFS item: the legacy item's search, over the EFS
    /// item's root members.
    /// </summary>
    public class SearchVM : LegacyNvItemControl.Toolbar.SecondaryToolbars.SearchVM
    {
        public EFSNvItem _efsNvItem;

        public SearchVM(EFSNvItem efsNvItem, EfsNvItemTreeVM efsNvItemTree)
            : base(efsNvItemTree)
        {
            _efsNvItem = efsNvItem;
        }

        protected override IEnumerable<NVItemMember> RootMembers
        {
            get { return _efsNvItem.RootMembers; }
        }
    }
}
