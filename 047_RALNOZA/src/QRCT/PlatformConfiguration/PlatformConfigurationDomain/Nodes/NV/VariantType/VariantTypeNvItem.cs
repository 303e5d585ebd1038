/*
 * Wraps one variant group as an editable node and exposes its contents as a DataTable built once,
 * when the node is created.
 */
using System.Data;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType
{
    public class VariantTypeNvItem : NVFileItem
    {
        #region Private Members

        private NVVariantGroup _variantGroup;

        #endregion

        #region Constructors

        public VariantTypeNvItem(Node Parent, NVVariantGroup variantGroup, NVFile NVFile)
            : base(Parent, NVFile)
        {
            _variantGroup = variantGroup;
            Initiatialize();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Taken from the group's TypeId; this class sets no ID, so the inherited ID stays null.
        /// </summary>
        public string TypeID { get; private set; }

        public DataTable VariantTypeDataTable { get; private set; }

        #endregion

        #region Private Methods

        private void Initiatialize()
        {
            this.IsEditable = true;
            this.Name = _variantGroup.Name;
            this.TypeID = _variantGroup.TypeId;

            // Built from the group at construction and not rebuilt by anything in this class.
            VariantTypeDataTable = new NvVariantGroupDataTable(_variantGroup);
        }

        #endregion
    }
}
