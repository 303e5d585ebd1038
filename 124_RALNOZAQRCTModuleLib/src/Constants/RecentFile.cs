/*
 * A recent file entry whose path and type serialize as Path and Type elements.
 */
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class RecentFile
    {
        [XmlElement("Path")]
        public string FilePath { get; set; }

        [XmlElement("Type")]
        public string FileType { get; set; }
    }
}
