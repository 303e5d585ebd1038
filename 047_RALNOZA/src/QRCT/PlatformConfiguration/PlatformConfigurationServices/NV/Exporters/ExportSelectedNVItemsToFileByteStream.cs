/*
 * Exports only the NV items selected in the file's Filter as a byte stream. The filter is applied
 * to the data engine when the exporter is constructed.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Exporters
{
    #region Concrete Nosequence Exporers
    public class ExportSelectedNVItemsToFileByteStream : ExporterWithFilter
    {
        public ExportSelectedNVItemsToFileByteStream(NVFile nvFile)
            : base(nvFile)
        {

        }

        public void Export(string filePath)
        {
            _nvFile.DataEngine.ExportToFileByteStream(filePath);
        }
    }
    #endregion
}
