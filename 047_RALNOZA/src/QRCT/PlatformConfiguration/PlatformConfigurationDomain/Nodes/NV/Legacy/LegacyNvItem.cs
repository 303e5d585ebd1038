using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy
{
    /// <summary>
    /// Handles a Legacy NV file item.
    /// </summary>
    public class LegacyNvItem : NVFileItem
    {
        #region Variables
        /// <summary>
        /// The _nv item
        /// </summary>
        private NVItemBase _nvItem;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyNvItem" /> class.
        /// </summary>
        /// <param name="Parent">The parent.</param>
        /// <param name="nvItemBase">The nv item base.</param>
        /// <param name="NVFile">The nv file.</param>
        public LegacyNvItem(Node Parent, NVItemBase nvItemBase, NVFile NVFile) : base(Parent, NVFile)
        {
            // Initialize reads _nvItem, so the field has to be assigned first.
            this._nvItem = nvItemBase;
            Initialize();
        }
        #endregion

        #region Public Members
        public NVItemBase NvItem { get { return _nvItem; } }

        public IEnumerable<NVItemMember> RootMembers
        {
            get
            {
                return NvItem.Members;
            }
        }
        /// <summary>
        /// Returns the item type: Legacy.
        /// </summary>
        public string ItemType
        {
            get
            {
                return "Legacy";
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A rejected edit is logged and rolled back to OldValue. An accepted edit marks the NV
        /// file as modified so that it gets saved.
        /// </summary>
        private void NvItemMembers_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
        {
            if (e.ValidationError != string.Empty)
            {
                Logs.PlatformConfigurationLogger.Instance.LogErrorMessage(e.ValidationError);
                e.Memeber.ValueString = e.OldValue;
            }
            else
            {
                this.NVFile.MarkFileModified();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            IsEditable = true; ;
            Name = _nvItem.Name;
            ID = _nvItem.ID.ToString();

            // Subscribes to the root members; SetNVItemMembersValidators then walks down to their
            // children.
            foreach (var member in _nvItem.Members)
            {
                SetNVItemMembersValidators(member);
            }

        }

        /// <summary>
        /// Attaches the change handler to this member and to all of its descendants.
        /// </summary>
        private void SetNVItemMembersValidators(NVItemMember member)
        {
            member.OnValueChanged += NvItemMembers_OnValueChanged;

            foreach (var item in member.Members)
            {
                SetNVItemMembersValidators(item);
            }
        }
        #endregion
    }
}
