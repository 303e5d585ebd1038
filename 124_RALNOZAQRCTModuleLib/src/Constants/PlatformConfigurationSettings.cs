/*
 * Serializes, under a PlatformConfigurationSettings root, the recently used files, written as
 * RecentFile items inside a RecentFiles element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    [XmlRoot("PlatformConfigurationSettings")]
    public class PlatformConfigurationSettings
    {
        /// <summary>
        /// Starts as an empty list, so the property is not null unless null is assigned.
        /// </summary>
        List<RecentFile> recentlyUsedFiles = new List<RecentFile>();
        
        [XmlArray("RecentFiles"), XmlArrayItem(typeof(RecentFile),ElementName = "RecentFile")]
        public List<RecentFile> RecentlyUsedFiles
        {
            get { return recentlyUsedFiles; }
            set { recentlyUsedFiles = value; }
        }        
    }
}
