/*
 * Exposes a device's settings through reflection. Each field of the runtime type that carries
 * DutSpecificAttribute is reported with its type, attribute data and current value, and can be
 * returned as XML, validated as text, or set from text. GetDutOptionalConfigList is the common
 * source of these items. IsEntryValid and SetDutOptionalConfig both look fields up by name, so a
 * key must be a field name such as interfaceName, not a FriendlyName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using CSTCore.CommonEnums;
using RALNOZA.CYSAVO.QSPRWCNUtility;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    public class Device_Common
    {
        public string GetDutOptionalConfigListAsXml()
        {

            List<IDutSpecificConfig_ItemInfo> itemList = new List<IDutSpecificConfig_ItemInfo>();
            itemList = GetDutOptionalConfigList();

            MemoryStream ms = new MemoryStream();
            StreamReader sr = new StreamReader(ms);
            XmlAttributeOverrides xOver = new XmlAttributeOverrides();
            XmlAttributes attrs = new XmlAttributes();

            // Disable value since it gets serialized into an invalid object (string)
            attrs.XmlIgnore = true;
            attrs.XmlElements.Add(new XmlElementAttribute("IDutSpecificConfig_ItemInfo"));
            // The override targets the type member of each item; typeStr still carries the type's
            // full name as text.
            xOver.Add(typeof(IDutSpecificConfig_ItemInfo), "type", attrs);

            XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(List<IDutSpecificConfig_ItemInfo>), xOver);
            xmlSerializer2.Serialize(ms, itemList);


            // The serializer leaves the stream at its end; rewinding lets the reader return the
            // whole document instead of an empty string.
            ms.Position = 0;

            return sr.ReadToEnd();

        }

        public List<IDutSpecificConfig_ItemInfo> GetDutOptionalConfigList() 
        {
            List<IDutSpecificConfig_ItemInfo> itemList = new List<IDutSpecificConfig_ItemInfo>();

            // GetType gives the runtime type, so fields of derived classes are found; GetFields
            // does not return private fields declared in a base class, though it does return
            // protected ones.
            Type t = GetType();

            // All QMSL DUTs have "Device_Common" as the base class
            // Any "Device_Common" specific device configuration fields will have DutSpecificAttribute 
            foreach (FieldInfo fieldInfo in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
            {
                foreach(Attribute currAttr in fieldInfo.GetCustomAttributes(true))
                {
                    DutSpecificAttribute dutSpecificAttr= currAttr as DutSpecificAttribute;
                    if (dutSpecificAttr != null)
                    {
                        // Form a new IDutSpecificConfig_ItemInfo
                        IDutSpecificConfig_ItemInfo currItem = new IDutSpecificConfig_ItemInfo();
                        // The field name is the key that IsEntryValid and SetDutOptionalConfig
                        // match against.
                        currItem.name = fieldInfo.Name;
                        currItem.typeStr= fieldInfo.FieldType.FullName;
                        currItem.type = fieldInfo.FieldType;
                        currItem.required = dutSpecificAttr.Required;
                        currItem.description = dutSpecificAttr.Description;
                        currItem.defaultValue = dutSpecificAttr.DefaultValue;
                        currItem.assemblyInfo = fieldInfo.FieldType.Assembly.ToString();

                        // A null or empty name falls back to the field name.
                        if (string.IsNullOrEmpty(dutSpecificAttr.FriendlyName))
                            currItem.friendlyName = fieldInfo.Name;
                        else
                            currItem.friendlyName = dutSpecificAttr.FriendlyName;

                        // Get current value
                        currItem.currentValue = fieldInfo.GetValue(this);

                        itemList.Add(currItem);
                    }
                }
            }

            return itemList;
        }


        public bool IsEntryValid(string key, string value)
        {
            List<IDutSpecificConfig_ItemInfo> configDetails = GetDutOptionalConfigList();

            // Check every entry to see if entry is valid
            foreach (IDutSpecificConfig_ItemInfo entry in configDetails)
            {
                // Keys are compared with field names, so "driverName" matches and an unknown key
                // falls through to false.
                if (entry.name.CompareTo(key) == 0)
                {
                    if (entry.type.IsEnum)
                    {
                        object test = Enum.Parse(entry.type, value);

                        if (test == null)
                            return false;
                        else
                            return true;
                    }
                    else
                    {

                        // For non-enum types, the field type's TypeConverter decides: "true" is
                        // valid for a bool field and "yes" is not.
                        TypeConverter convertTester = TypeDescriptor.GetConverter(entry.type);
                        return convertTester.IsValid(value);
                    }
                }
            }

            return false;

        }

        public void SetDutOptionalConfig(string key, string value)
        {

            // Check if key and value are valid
            if (IsEntryValid(key, value) == false)
                throw new Exception("Invalid entry " + key + " = " + value);

            Type t = GetType();

            // Get corresponding field and set it's value
            FieldInfo fieldInfo = t.GetField(key, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            if (fieldInfo != null)
            {
                // Special case for enums
                if (fieldInfo.FieldType.IsEnum)
                {
                    // Enum values are parsed by name here, because Convert.ChangeType does not
                    // convert strings to enums.
                    object endTypeObj = Enum.Parse(fieldInfo.FieldType, value);

                    fieldInfo.SetValue(this, endTypeObj);
                }
                else
                {
                    // Convert.ChangeType uses the invariant culture, matching the converter check
                    // above, though it can still fail here for types it handles differently.
                    fieldInfo.SetValue(this, Convert.ChangeType(value, fieldInfo.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            else
            {
                throw new Exception("Could not find " + key);
            }

        }

        public System.Type GetUnderlyingType()
        {
            // Returns the runtime class, such as Android_DeviceAP, not Device_Common.
            return this.GetType();
        }

    }
}
