/*
 * Presents an NV item of the "Tree NV" kind as an editable node and ties edits of its values to
 * the owning NV file. The constructor copies the item's name and ID. It then picks out the index
 * and data members by their name prefixes and hooks a value-changed handler onto every member at
 * every depth. When a change carries a validation error, the handler logs the error and restores
 * the old value. Otherwise it marks the NV file as modified.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Linq;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TreeNvItem" /> class.
    /// </summary>
    /// <param name="Parent">The parent.</param>
    /// <param name="nvItem">The nv item.</param>
    /// <param name="NVFile">The nv file.</param>
    public class TreeNvItem : NVFileItem
    {
        public TreeNvItem(Node Parent, NVItemBase nvItem, NVFile NVFile)
            : base(Parent, NVFile)
        {
            // This must be set before the two calls below, because both read NvItem.
            NvItem = nvItem;
            Initialize();
            InitializeMembers();

        }

        #region Properties
        /// <summary>
        /// Gets the nv item.
        /// </summary>
        /// <value>The nv item.</value>
        public NVItemBase NvItem { get; private set; }

        /// <summary>
        /// The first top-level member whose name starts with "INDEX -", or null if there is none.
        /// </summary>
        public NVItemMember IndexNvMember { get; private set; }

        public NVItemMember DataNvMember { get; private set; }

        public string ItemType
        {
            get
            {
                return "Tree NV";
            }
        }
        #endregion

        #region Methods

        private void NvItemMembers_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
        {
            // An empty ValidationError means the edit passed validation.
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

        private void Initialize()
        {
            IsEditable = true;
            Name = NvItem.Name;
            ID = NvItem.ID.ToString();
        }

        private void InitializeMembers()
        {

            // Only top-level members are searched. If several match, the first one is used.
            IndexNvMember = NvItem.Members.FirstOrDefault(x => x.Name.StartsWith("INDEX -"));
            DataNvMember = NvItem.Members.FirstOrDefault(x => x.Name.StartsWith("DATA -"));

            foreach (var member in NvItem.Members)
            {
                SetNVItemMembersValidators(member);
            }
          
        }

        private void SetNVItemMembersValidators(NVItemMember member)
        {
            // Each call adds one more subscription, so calling this twice for the same member
            // would run the handler twice. The recursion reaches nested members at any depth.
            member.OnValueChanged += NvItemMembers_OnValueChanged;

            foreach (var item in member.Members)
            {
                SetNVItemMembersValidators(item);
            }
        }

        #endregion
    }
}
