/*
 * Exports as a byte stream without any item filter. Constructing the exporter clears the data
 * engine's filter before Export writes to the given path.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Exporters
{
    #region Concrete Nonoquence Exporers

    public class ExportToFileByteStream : ExporterWithoutFilter
    {
        public ExportToFileByteStream(NVFile nvFile)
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
