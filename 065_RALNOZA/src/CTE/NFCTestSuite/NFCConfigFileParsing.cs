using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace RALNOZA.CTE.NFCTestSuite
{
    /// <summary>
    /// This is the Class for the XML file parsing. The XML file contains the information about the DUT,
    /// such as interface DLL, class name, and optional configure items. With the future tests increasing
    /// , more functions/sections will be added:
    /// Section 1. The DUT HW Information: Interface DLL, Class name, and optional config items --done
    /// Section 2. The Phone HW Information? currently no config, only for future feature.
    /// Section 3. The Test parameters and limits: for future feature use !
    /// </summary>
    public class NFCConfigFileParsing
    {
  

        //Field definition
        private StreamReader nfcConfigFileReader;
        private ConfigureFile configFile;
        private string dutInterfaceDll;
        private string dutClassName;
        private Dictionary<string, string> dutOptionalItems;

        /// <summary>
        /// Parses the given configuration file.
        /// </summary>
        /// <param name="Filename">Path of the XML configuration file</param>
        public NFCConfigFileParsing(string Filename)
        {
            try
            {
                InitializeConfigFile(Filename);     
            }
            catch (Exception ex)
            {    
                // Rethrowing with throw (ex) resets the stack trace to this point.
                throw (ex);    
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

        /// <summary>
        /// This function will read the XML File and Initialize the Configure File
        /// to create the list of the Key/Value Pair from the XML file in Memory
        /// </summary>
        private void InitializeConfigFile(string Filename)
        {
            //Initialize 
            configFile = new ConfigureFile();
            // Deserialization expects the root element to be "root", as set on ConfigureFile.
            XmlSerializer xmlTest = new XmlSerializer(typeof(ConfigureFile));

            // The reader is closed only when deserialization succeeds; if it throws, the file
            // stays open until collection.
            nfcConfigFileReader = new StreamReader(Filename);
            configFile = (ConfigureFile)xmlTest.Deserialize(nfcConfigFileReader);
            nfcConfigFileReader.Close();

            // If the file has no DUT element, NFCDUT is null and this throws a
            // NullReferenceException.
            DUTInterfaceDLL = configFile.NFCConfig.NFCDUT.DUTInterfaceDLL;
            DUTClassName = configFile.NFCConfig.NFCDUT.DUTFullClassName;
            // A missing OptionalConfigInfoList element is treated as having no items, while an empty one leaves
            // the items as a zero-length array.
            if(configFile.NFCConfig.NFCDUT.OptionalConfigList != null && configFile.NFCConfig.NFCDUT.OptionalConfigList.Items.Length>0)
            {
                DUTOptionalItems = new Dictionary<string, string>();
                foreach (OptionalConfigInfo optionalItem in configFile.NFCConfig.NFCDUT.OptionalConfigList.Items)
                {
                    // A repeated Name attribute makes Add throw an ArgumentException.
                    DUTOptionalItems.Add(optionalItem.ItemName, optionalItem.ItemValue);
                }
            }
            else
            {
                // With no optional items the dictionary is null, not empty, so callers must check
                // for null.
                DUTOptionalItems = null;
            }
            
        }
    }
}

#region Class for the xml file configure parsing

/// <summary>
/// ConfigureFile class: we use this class to map the XML line
/// </summary>
[XmlRoot("root")]
public class ConfigureFile
{
    private NFCConfiguration nfcConfig;

    public ConfigureFile()
    {
        // This default is replaced whenever the XML has an NFCConfiguration element.
        nfcConfig = new NFCConfiguration();
    }

    [XmlElement("NFCConfiguration")]
    public NFCConfiguration NFCConfig
    {
        get { return nfcConfig; }
        set { nfcConfig = value; }
    }
}

public class NFCConfiguration
{
    private NFCConfigFileDUT nfcDUT;

    [XmlElement("DUT")]
    public NFCConfigFileDUT NFCDUT
    {
        get { return nfcDUT; }
        set { nfcDUT = value; }
    }
}

public class NFCConfigFileDUT
{
    private string dUTInterfaceDLLField;
    private string dUTFullClassNameField;
    /// <summary>
    /// DUTConfigItems is deserialized but never read when the file is parsed.
    /// </summary>
    private string dUTConfigItemsField;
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
        get
        {
            return this.optionalConfigList;
        }
        set
        {
            this.optionalConfigList = value;
        }
    }
}

public class OptionalConfigInfoList
{
    private System.Collections.ArrayList items;

    [System.Xml.Serialization.XmlElementAttribute("InfoItem")]
    public OptionalConfigInfo[] Items
    {
        get
        {
            // Returns an empty array rather than null, so callers can check Length without a null
            // test.
            if (this.items == null)
            {
                return new OptionalConfigInfo[0];
            }
            OptionalConfigInfo[] itemInfo = new OptionalConfigInfo[this.items.Count];
            this.items.CopyTo(itemInfo);
            return itemInfo;
        }
        set
        {
            // Any assignment replaces the whole list, and assigning null leaves it empty.
            this.items = null;

            if ((value == null))
            {
                return;
            }

            this.items = new System.Collections.ArrayList();

            foreach (OptionalConfigInfo item in value)
            {
                // Each item is copied, so changing the passed array later does not affect this
                // list.
                OptionalConfigInfo itemInfo = new OptionalConfigInfo(item);
                this.items.Add(itemInfo);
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
    private string itemName;
    private string itemValue;

    [XmlAttribute("Name")]
    public string ItemName
    {
        get
        {
            return this.itemName;
        }
        set
        {
            this.itemName = value;
        }
    }
    [XmlAttribute("Value")]
    public string ItemValue
    {
        get
        {
            return this.itemValue;
        }
        set
        {
            this.itemValue = value;
        }
    }

    public OptionalConfigInfo()
    {
    }

    /// <summary>
    /// Throws if value is null.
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
#endregion
