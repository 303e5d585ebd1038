/*
 * Group node titled Types that holds variant type nodes beneath the variant node built by NVFile.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType
{
    public class VariantNvTypesCollection : NVFileItemsCollection
    {
        #region Constructors

        public VariantNvTypesCollection(Node Parent, NVFile NVFile)
            : base(Parent, NVFile)
        {
            Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            Name = "Types";
        }

        #endregion
    }
}
