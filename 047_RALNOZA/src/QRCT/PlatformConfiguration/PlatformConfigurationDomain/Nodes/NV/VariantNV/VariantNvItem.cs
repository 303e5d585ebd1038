/*
 * Wraps one variant NV item as an editable node and subscribes to value changes on every member at
 * every depth. A change that carries a validation error is logged and rolled back to the old
 * value, and any other change marks the owning file as modified.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV
{
    public class VariantNvItem : NVFileItem
    {
        #region Private Members

        private NVItemBase _nvItemBase;
        #endregion

        #region Constructors

        public VariantNvItem(Node Parent, NVItemBase nvItemBase, NVFile NVFile)
            : base(Parent, NVFile)
        {
            _nvItemBase = nvItemBase;
            Initialize();
        }

        #endregion

        #region Public Properties

        public NVItemBase NvItem
        {
            get
            {
                return _nvItemBase;
            }
        }

        /// <summary>
        /// Top-level members only; nested members are reached through each member's own Members.
        /// </summary>
        public IList<NVItemMember> RootMembers
        {
            get
            {
                return NvItem.Members;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The rollback path returns before MarkFileModified, so a rejected edit never flags the
        /// file as changed.
        /// </summary>
        private void NvItemMembers_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
        {
            if (e.ValidationError != String.Empty)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(
                    e.ValidationError);
                e.Memeber.ValueString = e.OldValue;
                return;
            }
            this.NVFile.MarkFileModified();
        }

        private void Initialize()
        {
            this.IsEditable = true;
            this.Name = _nvItemBase.Name;
            this.ID = _nvItemBase.ID.ToString();

            foreach (var member in _nvItemBase.Members)
            {
                SetNVItemMembersValidators(member);
            }
        }

        /// <summary>
        /// Recurses through Members so nested members are handled too; subscription happens once
        /// per construction, so wrapping the same item twice subscribes the handler twice.
        /// </summary>
        private void SetNVItemMembersValidators(NVItemMember member)
        {
            member.OnValueChanged += NvItemMembers_OnValueChanged;
            foreach (var childMember in member.Members)
            {
                SetNVItemMembersValidators(childMember);
            }
        }
        #endregion
    }
}
