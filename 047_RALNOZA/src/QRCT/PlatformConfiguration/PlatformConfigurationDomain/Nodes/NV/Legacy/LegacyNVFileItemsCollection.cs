namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LegacyNVFileItemsCollection" /> class.
    /// </summary>
    /// <param name="Parent">The parent.</param>
    /// <param name="nvFile">The nv file.</param>
    public class LegacyNVFileItemsCollection : NVFileItemsCollection
    {
        /// <summary>
        /// Groups legacy NV items under one node named "Legacy NV" for the given NV file.
        /// </summary>
        public LegacyNVFileItemsCollection(Node Parent, NVFile nvFile) : base(Parent, nvFile)
        {
            Initialize();
        }

        #region Methods

        private void Initialize()
        {
            Name = "Legacy NV";
        }

        #endregion
    }
}
