/*
 * Describes one file by its name, type and path.
 */
namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.API
{
    public class PFC_FileEntry
    {
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string FilePath { get; set; }
    }
}
