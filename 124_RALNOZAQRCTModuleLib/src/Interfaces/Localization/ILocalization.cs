using System;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.Localization
{
    /// <summary>
    /// Interface for Localization of common values
    /// </summary>
    public interface ILocalization
    {
        /// <summary>
        /// Gets an instance of localization resources
        /// </summary>
        /// <returns>Localization resources</returns>
        Object GetResource();
    }
}
