using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData
{
    /// <summary>
    /// Class that will be persisted in PFC file.
    /// </summary>
    [System.Serializable]
    public class Item
    {
        /// <summary>
        /// Initializes a new item with an empty list of children.
        /// </summary>
        public Item() { Children = new List<Item>(); }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type.This property used in deserailizing the item.  
        /// </summary>
        /// <value>The type;.</value>
        [XmlAttribute()]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>The children.</value>
        [XmlElement(typeof(Item), ElementName = "Item")]
        public List<Item> Children { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        [XmlAttribute()]
        public string FilePath { get; set; }
    }
    /// <summary>
    /// Entity class for generating PFC Xml file structure for serialization and 
    /// deserilzation.     
    /// </summary>
    [System.Serializable]
    public class Platform
    {
        /// <summary>Default constructor.</summary>
        public Platform() { }

        /// <summary>
        /// Gets and sets a value representing the Name for this instance
        /// </summary> 
        [XmlElement()]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the root item.
        /// </summary>
        [XmlElement()]
        public Item Item { get; set; }
    }

}
