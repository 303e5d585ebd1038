/*
 * Names an element by Name, Index and ControlType; XmlSerializer writes each one as its own child
 * element.
 */
using System.Xml.Serialization;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class ElementLocator
    {
        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public int Index { get; set; }

        [XmlElement]
        public string ControlType { get; set; }
    }
}
