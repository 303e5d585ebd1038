/*
 * XML serialization classes for a configuration document whose root element is "root".
 * ConfigureFile holds a WPAN15p4Configuration, which holds a DUT element. The DUT element carries
 * the interface DLL, the full class name, the config items text and an optional list of InfoItem
 * elements with Name and Value attributes. ConfigureFile creates its WPAN15p4Configuration in its
 * constructor, while the DUT and the option list stay null until they are set or deserialized.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

    [XmlRoot("root")]
    public class ConfigureFile
    {

        WPAN15p4Configuration wpan15p4Config;
        public ConfigureFile()
        {
            this.wpan15p4Config = new WPAN15p4Configuration();
        }

        [XmlElement("WPAN15p4Configuration")]
        public WPAN15p4Configuration WPAN15p4Config
        {
            get { return this.wpan15p4Config; }
            set { this.wpan15p4Config = value; }
        }


    }

    public class WPAN15p4Configuration
    {

        WPAN15p4ConfigFileDUT wpan15p4DUT;

        [XmlElement("DUT")]
        public WPAN15p4ConfigFileDUT WPAN15p4DUT
        {
            get { return this.wpan15p4DUT; }
            set { this.wpan15p4DUT = value; }
        }

    }
    public class WPAN15p4ConfigFileDUT
    {

        string dUTInterfaceDLLField;
        string dUTFullClassNameField;
        string dUTConfigItemsField;
        OptionalConfigInfoList optionalConfigList;

        [XmlElement("DUTInterfaceDLL")]
        public string DUTInterfaceDLL
        {
            get { return this.dUTInterfaceDLLField; }
            set { this.dUTInterfaceDLLField = value; }
        }

        [XmlElement("DUTFullClassName")]
        public string DUTFullClassName
        {
            get { return this.dUTFullClassNameField; }
            set { this.dUTFullClassNameField = value; }
        }

        [XmlElement("DUTConfigItems")]
        public string DUTConfigItems
        {
            get { return this.dUTConfigItemsField; }
            set { this.dUTConfigItemsField = value; }
        }

        [XmlElement("OptionalConfigInfoList")]
        public OptionalConfigInfoList OptionalConfigList
        {
            get { return this.optionalConfigList; }
            set { optionalConfigList = value; }
        }

    }

    public class OptionalConfigInfoList
    {

        /// <summary>
        /// Stays null until the Items setter receives a non-null array. While it is null, reading
        /// Items throws NullReferenceException at items.Count.
        /// </summary>
        ArrayList items;

        [XmlElement("InfoItem")]
        public OptionalConfigInfo[] Items
        {
            get
            {
                // Each read returns a new array, but CopyTo copies references, so the elements are
                // the stored objects. Changing an element's Name or Value changes the list, while
                // replacing an array slot does not.
                OptionalConfigInfo[] ciList = new OptionalConfigInfo[items.Count];
                this.items.CopyTo(ciList);
                return ciList;
            }
            set
            {
                // Setting null clears the list. Otherwise each incoming item is copied: for
                // example, two InfoItems give two new OptionalConfigInfo objects in a fresh
                // ArrayList, so later edits to the caller's objects don't reach the list.
                this.items = null;
                if (value == null) return;
                this.items = new ArrayList();

                OptionalConfigInfo ci;
                foreach (OptionalConfigInfo configInfo in value)
                {
                    ci = new OptionalConfigInfo(configInfo);
                    this.items.Add(ci);
                }
            }
        }

        public OptionalConfigInfoList()
        {
            this.items = null;
        }

    }

    public class OptionalConfigInfo
    {

        string itemName;
        string itemValue;

        [XmlAttribute("Name")]
        public string ItemName
        {
            get { return this.itemName; }
            set { this.itemName = value; }
        }
        [XmlAttribute("Value")]
        public string ItemValue
        {
            get { return this.itemValue; }
            set { this.itemValue = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create each InfoItem during
        /// deserialization.
        /// </summary>
        public OptionalConfigInfo()
        {
        }

        /// <summary>
        /// The Items setter uses this copy constructor. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public OptionalConfigInfo(OptionalConfigInfo value)
        {
            this.itemName = value.ItemName;
            this.itemValue = value.ItemValue;
        }

        public OptionalConfigInfo(string name, string value)
        {
            this.itemName = name;
            this.itemValue = value;
        }



    }
