namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FileHistoryItemsCollection" /> class.
    /// </summary>
    /// <param name="Parent">The parent.</param>
    /// <param name="NVFile">The nv file.</param>
    public class FileHistoryItemsCollection : NVFileItemsCollection
    {
        /// <summary>
        /// Container node named "File History" for the history items of one NV file.
        /// </summary>
        public FileHistoryItemsCollection(Node Parent, NVFile NVFile)
            : base(Parent, NVFile)
        {
            Initialize();
        }

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            Name = "File History";
        }
        #endregion
    }
}
