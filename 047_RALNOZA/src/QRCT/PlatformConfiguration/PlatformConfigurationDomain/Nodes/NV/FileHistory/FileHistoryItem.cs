using System.Collections.Specialized;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FileHistoryItem" /> class.
    /// </summary>
    /// <param name="Parent">The parent.</param>
    /// <param name="NvFileVersionHistory">The nv file version history.</param>
    /// <param name="NVFile">The nv file.</param>
    public class FileHistoryItem : NVFileItem
    {
        private NVFileVersionHistory _nvFileVersionHistory;
        /// <summary>
        /// Node for the version history of an NV file. Both member edits and changes to the entry
        /// list mark the file as modified.
        /// </summary>
        public FileHistoryItem(Node Parent, NVFileVersionHistory NvFileVersionHistory,NVFile NVFile):base(Parent,NVFile)
        {
            _nvFileVersionHistory = NvFileVersionHistory;

            Initialize();
        }

        #region Properties
        /// <summary>
        /// Gets the nv file version history.
        /// </summary>
        /// <value>The nv file version history.</value>
        public NVFileVersionHistory NvFileVersionHistory
        {
            get { return _nvFileVersionHistory; }
        }

        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public string ItemType
        {
            get
            {
                return "File History";
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Same rule as the NV item nodes: roll back and log when validation fails, otherwise mark
        /// the file.
        /// </summary>
        private void NvFileVersionHistory_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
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
        /// Adding, removing or replacing a version entry counts as a change to the file, whatever
        /// the kind of action.
        /// </summary>
        private void VersionEntries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NVFile.MarkFileModified();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            IsEditable = true;
            Name = ItemType;
            // The ID joins the item type and the file name. With a file named "a.xml" it reads
            // "File History - a.xml".
            ID = string.Format(string.Format("{0} - {1}", ItemType, this.NVFile.Name));
            // The handler is subscribed here and never removed in this class, so the history
            // collection keeps a reference to this node.
            _nvFileVersionHistory.VersionEntries.CollectionChanged += VersionEntries_CollectionChanged;
        }

        #endregion
    }
}
