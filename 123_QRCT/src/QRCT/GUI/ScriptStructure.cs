/*
 * Maps the XML script format onto classes for XmlSerializer: a root RFFEScript holds blocks, and
 * each block holds commands. Every value is kept as text, so numbers are parsed by whatever code
 * consumes them.
 */
using System.Xml.Serialization;

namespace QRCT.GUI
{
    [XmlRoot("RFFEScript", Namespace="", IsNullable = false)]
    public class RFFEScript 
    {
        [XmlAttribute] 
        public string ScriptName;
        
        /// <summary>
        /// XmlElement on an array maps each repeated Block element directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement] 
        public Block[] Block;
    }

    public class Block
    {
        [XmlAttribute] 
        public string name;
        
        [XmlElement] 
        public Command[] Command;
        
        /// <summary>
        /// Repeat count as text; defaults to 1 when the attribute is absent.
        /// </summary>
        [XmlAttribute] 
        public string loops = "1";
    }

    public class Command
    {
        [XmlAttribute]
        public string type;
        
        [XmlAttribute] 
        public string UseExtended;         
        
        [XmlAttribute] 
        public string channel;
        
        [XmlAttribute] 
        public string slaveID;
        
        [XmlAttribute] 
        public string address;
        
        [XmlAttribute]
        public string data = "0";

        [XmlAttribute]
        public string speed = "1";         
        
        [XmlAttribute]
        public string value = "0"; 
        
        [XmlAttribute] 
        public string comment = "";

        [XmlAttribute]
        public string result = "";    
    }
}
