/*
 * A tab description whose display name serializes as Name and whose technology serializes as
 * Technology.
 */
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class Tab
    {
        [XmlElement("Name")]
        public string DisplayName { get; set; }
        [XmlElement("Technology")]
        public string Technology { get; set; }
    }
}
