/*
 * Loads the Bluetooth station configuration XML and exposes the device interface DLL path, the
 * device's full class name and an optional list of name/value items. BTConfigFileParsing does all
 * of this in its constructor. XmlSerializer maps the root element onto ConfigureFile, then onto
 * BluetoothConfiguration and then BluetoothConfigFileDUT, whose InfoItem children become
 * OptionalConfigInfo objects held by OptionalConfigInfoList. The three results are then copied
 * into settable properties, and the deserialized object graph is kept only in a private field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RALNOZA.CTE.BTTestSuite
{
    public class BTConfigFileParsing
    {
        private StreamReader btConfigFileReader;
        private ConfigureFile configFile;

        private string dutInterfaceDll;
        private string dutClassName;
        private Dictionary<string, string> dutOptionalItems;

        /// <summary>
        /// Parsing runs inside the constructor. A missing file, malformed XML or a missing element
        /// therefore surfaces as an exception from new, and no partly filled instance is returned.
        /// </summary>
        public BTConfigFileParsing(string Filename)
        {
            try    // Try to deserializing the xml file for btXmlConfigParameters
            {
                InitializeConfigFile(Filename);
            }
            catch (Exception x)
            {
                throw x;
            }
        }


        public string DUTInterfaceDLL
        {
            get { return dutInterfaceDll; }
            set { dutInterfaceDll = value; }
        }

        public string DUTClassName
        {
            get { return dutClassName; }
            set { dutClassName = value; }
        }

        public Dictionary<string, string> DUTOptionalItems
        {
            get { return dutOptionalItems; }
            set { dutOptionalItems = value; }
        }

        private void InitializeConfigFile(string Filename)
        {
            configFile = new ConfigureFile();

            XmlSerializer serializer = new XmlSerializer(typeof(ConfigureFile));

            //Read the file
            btConfigFileReader = new StreamReader(Filename);    // the design can only use one class, but all parameters will be stored in this class.
            // DTD processing is prohibited and no resolver is set, so a config file that declares
            // a DTD fails to load, and nothing external is fetched.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            configFile = (ConfigureFile)serializer.Deserialize(XmlReader.Create(btConfigFileReader, settings));

            btConfigFileReader.Close();

            DUTInterfaceDLL = configFile.BTConfig.BTDUT.DUTInterfaceDLL;
            DUTClassName = configFile.BTConfig.BTDUT.DUTFullClassName;

            // Throws NullReferenceException if the XML has no DUT element. A missing or empty
            // OptionalConfigInfoList leaves DUTOptionalItems null, not
            // empty, so callers must check for null.
            if (configFile.BTConfig.BTDUT.OptionalConfigList != null && configFile.BTConfig.BTDUT.OptionalConfigList.Items.Length > 0)
            {
                // Names are compared ignoring case, so InfoItems named Mode and mode collide, and
                // Dictionary.Add throws ArgumentException on the duplicate. An item with no Name
                // attribute throws ArgumentNullException.
                DUTOptionalItems = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (OptionalConfigInfo item in configFile.BTConfig.BTDUT.OptionalConfigList.Items)
                {
                    DUTOptionalItems.Add(item.ItemName, item.ItemValue);
                }
            }
            else
            {
                DUTOptionalItems = null;
            }
        }
    }
}

/// <summary>
/// The type the XML root element maps onto. The empty BluetoothConfiguration made by the
/// constructor is kept only when the XML has no BluetoothConfiguration element, and its BTDUT is
/// then null.
/// </summary>
[XmlRoot("root")]
public class ConfigureFile
{
    private BluetoothConfiguration btConfig;

    public ConfigureFile()
    {
        btConfig = new BluetoothConfiguration();
    }

    [XmlElement("BluetoothConfiguration")]
    public BluetoothConfiguration BTConfig
    {
        get { return btConfig; }
        set { btConfig = value; }
    }

}

public class BluetoothConfiguration
{
    private BluetoothConfigFileDUT btDUT;

    [XmlElement("DUT")]
    public BluetoothConfigFileDUT BTDUT
    {
        get { return btDUT; }
        set { btDUT = value; }
    }
}

// This is the class that will be deserialized
// info in DUT will be store for later use.

public class BluetoothConfigFileDUT
{
    private string dUTInterfaceDLLField;
    private string dUTFullClassNameField;
    private string dUTConfigItemsField;
    /// <summary>
    /// This is null when the XML has no OptionalConfigInfoList element, which InitializeConfigFile
    /// checks before reading Items.
    /// </summary>
    private OptionalConfigInfoList optionalConfigList;

    [XmlElement("DUTInterfaceDLL")]
    public string DUTInterfaceDLL
    {
        get
        {
            return this.dUTInterfaceDLLField;
        }
        set
        {
            this.dUTInterfaceDLLField = value;
        }
    }

    [XmlElement("DUTFullClassName")]
    public string DUTFullClassName
    {
        get
        {
            return this.dUTFullClassNameField;
        }
        set
        {
            this.dUTFullClassNameField = value;
        }
    }

    [XmlElement("DUTConfigItems")]
    public string DUTConfigItems
    {
        get
        {
            return this.dUTConfigItemsField;
        }
        set
        {
            this.dUTConfigItemsField = value;
        }
    }

    [XmlElement("OptionalConfigInfoList")]
    public OptionalConfigInfoList OptionalConfigList
    {
        get { return optionalConfigList; }
        set { optionalConfigList = value; }
    }
}

public class OptionalConfigInfoList
{
    /// <summary>
    /// Stays null until the setter runs, and the getter turns that into an empty array, so Items
    /// never returns null.
    /// </summary>
    private ArrayList items;

    [XmlElement("InfoItem")]
    public OptionalConfigInfo[] Items
    {
        // Builds a new array on each get, so changing the returned array does not change the
        // stored list.
        get
        {
            if (this.items == null)
                return new OptionalConfigInfo[0];

            OptionalConfigInfo[] items = new OptionalConfigInfo[this.items.Count];
            this.items.CopyTo(items);
            return items;
        }

        // XmlSerializer assigns the collected InfoItem array here. Each entry is copied into a new
        // OptionalConfigInfo, and an empty array leaves an empty list rather than null.
        set
        {
            this.items = null;

            if (value == null)
                return;

            // allocate items only when the array is not empty.
            this.items = new ArrayList();

            // for deep copy
            foreach (OptionalConfigInfo item in value)
            {
                OptionalConfigInfo newItem = new OptionalConfigInfo(item);
                this.items.Add(newItem);
            }
        }
    }

    public OptionalConfigInfoList()
    {
        items = null;
    }
}

public class OptionalConfigInfo
{
    private string itemName;
    private string itemValue;

    [XmlAttribute("Name")]
    public string ItemName
    {
        get { return itemName; }
        set { itemName = value; }
    }

    [XmlAttribute("Value")]
    public string ItemValue
    {
        get { return itemValue; }
        set { itemValue = value; }
    }

    public OptionalConfigInfo()
    {
    }

    /// <summary>
    /// Copies both strings from value; a null value throws NullReferenceException.
    /// </summary>
    public OptionalConfigInfo(OptionalConfigInfo value)
    {
        // deep copy
        itemName = value.ItemName;
        itemValue = value.ItemValue;
    }

    public OptionalConfigInfo(string name, string value)
    {
        itemName = name;
        itemValue = value;
    }
}
