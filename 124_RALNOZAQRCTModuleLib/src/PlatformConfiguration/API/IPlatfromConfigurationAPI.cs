using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.API
{
    /// <summary>
    /// Queries the platform configuration app.
    /// </summary>
    public interface IPlatfromConfigurationAPI
    {
        /// <summary>
        /// Gets the list of opened files (UIDs) in Platfrom Configuration app.
        /// </summary>
        /// <returns>List of file entries, which contains attributes like file path, UID, etc.,</returns>
        IEnumerable<PFC_FileEntry> GetOpenFiles();
    }
}
