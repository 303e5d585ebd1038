/*
 * Group node titled Tree NV, under which NVFile places its tree NV items.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree
{
    public class TreeNvItemsCollection : NVFileItemsCollection
    {
        #region Constructors

        public TreeNvItemsCollection(Node Parent, NVFile NVFile)
            : base(Parent, NVFile)
        {
            Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            Name = "Tree NV";
        }

        #endregion
    }
}
