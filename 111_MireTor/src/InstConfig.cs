/*
 * Defines the XML shape of an equipment list. An EquipmentSet holds an untyped ArrayList whose
 * items XmlSerializer reads and writes as InstConfig elements. Each InstConfig carries six string
 * settings written as XML attributes, with nothing parsed or checked here.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
namespace MireTor
{
    [Serializable]
    public class EquipmentSet
    {
        /// <summary>
        /// Untyped list that stays null until assigned, since no constructor creates it.
        /// </summary>
        private ArrayList equipment;
        /// <summary>
        /// Declaring the item type tells XmlSerializer what the untyped ArrayList holds. Because it
        /// is an element mapping rather than an array one, items are written directly under the set
        /// with no wrapping element.
        /// </summary>
        [XmlElement(Type = typeof(InstConfig))]
        public ArrayList Equipment
        {
            set
            {
                equipment = value;
            }
            get
            {
                return equipment;
            }

        }
    }

    [Serializable]
    public class InstConfig
    {
        private string identifier;
        /// <summary>
        /// A null value is left out of the XML, and an attribute that is missing on read leaves the
        /// field null.
        /// </summary>
        [XmlAttribute("identifier")]
        public string Identifier
        {
            set
            {
                identifier = value;
            }
            get
            {
                return identifier;
            }

        }

        private string name;
        [XmlAttribute("name")]
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }

        }

        private string type;
        [XmlAttribute("type")]
        public string Type
        {
            set
            {
                type = value;
            }
            get
            {
                return type;
            }

        }

        private string pad;
        [XmlAttribute("pad")]
        public string Pad
        {
            set
            {
                pad = value;
            }
            get
            {
                return pad;
            }

        }

        private string sad;
        [XmlAttribute("sad")]
        public string Sad
        {
            set
            {
                sad = value;
            }
            get
            {
                return sad;
            }

        }

        private string ip;
        [XmlAttribute("ip")]
        public string Ip
        {
            set
            {
                ip = value;
            }
            get
            {
                return ip;
            }

        }
    }
}
