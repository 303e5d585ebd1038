/*
 * Defines the XML shape of a configuration file: a "root" element holds a "BluetoothConfiguration"
 * element, which holds a "DUT" element with three string settings and an optional list of
 * Name/Value "InfoItem" entries. ConfigureFile is the object that is serialized or deserialized.
 * Its constructor creates only the BluetoothConfiguration level, so the DUT and the optional list
 * stay null until they are assigned or read from XML. OptionalConfigInfoList keeps its entries in
 * a private list and copies them whenever the array is set or read.
 */
using System.Xml.Serialization;

/// <remarks/>
[System.Xml.Serialization.XmlRootAttribute("root")]
public class ConfigureFile
{
    private BluetoothConfiguration btConfigField;

    public ConfigureFile()
    {
        // Only this level is created up front, so code that reads BTConfig.BTDUT has to handle
        // null when no DUT has been assigned.
        this.btConfigField = new BluetoothConfiguration();
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BluetoothConfiguration")]
    public BluetoothConfiguration BTConfig
    {
        get
        {
            return this.btConfigField;
        }
        set
        {
            this.btConfigField = value;
        }
    }
}

/// <remarks/>
public class BluetoothConfiguration
{
    private BluetoothConfigFileDUT btDUTField;

    [System.Xml.Serialization.XmlElement("DUT")]
    public BluetoothConfigFileDUT BTDUT
    {
        get
        {
            return btDUTField;
        }
        set
        {
            this.btDUTField = value;
        }
    }
}

/// <remarks/>
public class BluetoothConfigFileDUT
{
    private string dUTInterfaceDLLField;

    private string dUTFullClassNameField;

    /// <summary>
    /// Kept as one raw string; nothing in these classes splits or parses it.
    /// </summary>
    private string dUTConfigItemsField;

    /// <summary>
    /// Stays null unless it is assigned, so code must check it before reading Items.
    /// </summary>
    private OptionalConfigInfoList optionalConfigList;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DUTInterfaceDLL")]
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

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DUTFullClassName")]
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

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DUTConfigItems")]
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

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("OptionalConfigInfoList")]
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

/// <remarks/>
public class OptionalConfigInfoList
{
    /// <summary>
    /// Holds OptionalConfigInfo copies in an untyped ArrayList; null marks the unset state.
    /// </summary>
    private System.Collections.ArrayList items;

    /// <summary>
    /// Items starts null here, so reading Items before any assignment returns an
    /// empty array.
    /// </summary>
    public OptionalConfigInfoList()
    {
        items = null;
    }

    /// <summary>
    /// Each entry becomes its own repeated "InfoItem" element directly under
    /// OptionalConfigInfoList, with no extra wrapper element.
    /// </summary>
    [System.Xml.Serialization.XmlElement("InfoItem")]
    public OptionalConfigInfo[] Items
    {
        get
        {
            if (items == null)
                return new OptionalConfigInfo[0];
            // Each call returns a new array, so resizing or replacing the array does not change
            // the list. The elements are the stored objects themselves, so editing an element's
            // Name or Value does change the stored entry. With two stored items, the array has
            // length 2.
            OptionalConfigInfo[] array = new OptionalConfigInfo[items.Count];
            items.CopyTo(array);
            return array;
        }
        set
        {
            // Assigning null clears the list back to its unset state, after which the getter
            // returns an empty array again.
            items = null;
            if (value == null)
                return;

            items = new System.Collections.ArrayList();

            // Each input element is cloned through the copy constructor, so later edits to the
            // caller's objects do not reach the list. A null element makes that constructor throw,
            // and the list is then left partly filled.
            foreach(OptionalConfigInfo orgItem in value)
            {
                OptionalConfigInfo item = new OptionalConfigInfo(orgItem);
                items.Add(item);
            }
        }
    }
}

/// <remarks/>
public class OptionalConfigInfo
{
    private string itemName;

    private string itemValue;

    /// <summary>
    /// Name and Value are written as attributes of the InfoItem element, not as child elements.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("Name")]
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

    [System.Xml.Serialization.XmlAttribute("Value")]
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

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create instances while reading XML.
    /// </summary>
    public OptionalConfigInfo()
    {

    }

    /// <summary>
    /// Copies both strings from value, which must not be null.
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
