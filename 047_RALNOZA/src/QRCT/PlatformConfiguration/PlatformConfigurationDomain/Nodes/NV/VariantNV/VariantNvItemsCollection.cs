/*
 * Group node titled Items that holds variant NV items beneath the variant node built by NVFile.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV
{
    public class VariantNvItemsCollection : NVFileItemsCollection
    {
        #region Constructors

        public VariantNvItemsCollection(Node Parent, NVFile NVFile)
            : base(Parent, NVFile)
        {
            Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            Name = "Items";
        }

        #endregion
    }
}
