using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS
{
    /// <summary>
    /// Handles an EFS NV file item.
    /// </summary>
    public class EFSNvItem : NVFileItem
    {

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="EFSNvItem" /> class.
        /// </summary>
        /// <param name="Parent">The parent.</param>
        /// <param name="nvItem">The nv item.</param>
        /// <param name="nvFile">The nv file.</param>
        public EFSNvItem(Node Parent, NVItemBase nvItem, NVFile nvFile)
            : base(Parent, nvFile)
        {
            // Initialize reads NvItem, so NvItem must be assigned first. Unlike the legacy and
            // tree items, no change handlers are attached to the members here.
            NvItem = nvItem;
            Initialize();
        }
        #endregion

        #region Native Display Propreties

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            IsEditable = true;
            Name = NvItem.Name;
            ID = NvItem.ID.ToString();
        }

        /// <summary>
        /// A get-only auto-property, so it can be set only in the constructor.
        /// </summary>
        public NVItemBase NvItem { get; }

        public IEnumerable<NVItemMember> RootMembers
        {
            get
            {
                return NvItem.Members;
            }
        } 

        /// <summary>
        /// Returns the item type: EFS.
        /// </summary>
        /// <value>The type of the item.</value>
        public string ItemType
        {
            get
            {
                return "EFS";
            }
        }
        #endregion
    }
}
