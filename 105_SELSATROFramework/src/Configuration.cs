namespace SELSATRO.Framework {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Named bag of typed values. The name is the section that Configurer matches on load.
    /// </summary>
    public class Configuration {

        // List to hold name/value pairs
        [XmlElement(ElementName = "Item")]
        public List<Item> itemList = new List<Item>();

        [XmlAttribute(AttributeName = "Name")]
        public string name;

        // The Config Changed flag for the Framework to decide on saving stuff, most of the time the
        // settings wont be changed, so no point rewriting the bunch of configuration settings on to the disk. Writing is
        // done only if there is change in anywheres settings
        public bool ConfigChanged = false;
        /// <summary>
        /// Set bool to the configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="b">Value Ex: true/false</param>
        public void SetBool(string name, bool b) {
            SetItem(name, b);
        }
        /// <summary>
        /// Set byte to the configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="b">Value 1 byte 0x00-0xFF</param>
        public void SetByte(string name, byte b) {
            SetItem(name, b);
        }
        /// <summary>
        /// Set double to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="d">Value8 byte double</param>
        public void SetDouble(string name, double d) {
            SetItem(name, d);
        }
        /// <summary>
        /// Set int to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="i">Value 4 byte integer</param>
        public void SetInt(string name, int i) {
            SetItem(name, i);
        }
        /// <summary>
        /// Set long to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="l">Value 8 byte Long</param>
        public void SetLong(string name, long l) {
            SetItem(name, l);
        }
        /// <summary>
        /// Set short to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="s">Value 2 byte Short</param>
        public void SetShort(string name, short s) {
            SetItem(name, s);
        }
        /// <summary>
        /// Set string to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="s">Value string</param>
        public void SetString(string name, string s) {
            SetItem(name, s);
        }
        /// <summary>
        /// Set uint to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="u">Value unsigned int</param>
        public void SetUint(string name, uint u) {
            SetItem(name, u);
        }
        /// <summary>
        /// Set ulong to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="ul">Value unsigned long</param>
        public void SetUlong(string name, ulong ul) {
            SetItem(name, ul);
        }
        /// <summary>
        /// Set ushort to the cionfiguration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="us">Value unsigned short</param>
        public void SetUshort(string name, ushort us) {
            SetItem(name, us);
        }

        /// <summary>
        /// Get Bool configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Bool configuration</returns>
        public bool GetBool(string name, bool defaultValue) {
            return (bool)GetItem(name, typeof(bool), defaultValue);
        }
        /// <summary>
        /// Get Byte configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Byte configuration</returns>
        public byte GetByte(string name, byte defaultValue) {
            return (byte)GetItem(name, typeof(byte), defaultValue);
        }
        /// <summary>
        /// Get Double configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Double configuration</returns>
        public double GetDouble(string name, double defaultValue) {
            return (double)GetItem(name, typeof(double), defaultValue);
        }
        /// <summary>
        /// Get Int configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Int configuration</returns>
        public int GetInt(string name, int defaultValue) {
            return (int)GetItem(name, typeof(int), defaultValue);
        }
        /// <summary>
        /// Get Long configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Long configuration</returns>
        public long GetLong(string name, long defaultValue) {
            return (long)GetItem(name, typeof(long), defaultValue);
        }
        /// <summary>
        /// Get Short configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>Short configuration</returns>
        public short GetShort(string name, short defaultValue) {
            return (short)GetItem(name, typeof(short), defaultValue);
        }
        /// <summary>
        /// Get String configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>String configuration</returns>
        public string GetString(string name, string defaultValue) {
            return (string)GetItem(name, typeof(string), defaultValue);
        }
        /// <summary>
        /// Get UInt configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>UInt configuration</returns>
        public uint GetUint(string name, uint defaultValue) {
            return (uint)GetItem(name, typeof(uint), defaultValue);
        }
        /// <summary>
        /// Get ULong configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>ULong configuration</returns>
        public ulong GetUlong(string name, ulong defaultValue) {
            return (ulong)GetItem(name, typeof(ulong), defaultValue);
        }
        /// <summary>
        /// Get UShort configuration
        /// </summary>
        /// <param name="name">Name of the configuration setting Ex:Enable Sniff</param>
        /// <param name="defaultValue">default value to be used if there is no value</param>
        /// <returns>UShort configuration</returns>
        public ushort GetUshort(string name, ushort defaultValue) {
            return (ushort)GetItem(name, typeof(ushort), defaultValue);
        }


        /// <summary>
        /// Base class for all set methods
        /// </summary>
        /// <param name="name">name of the class</param>
        /// <param name="value">value to be set to configurer</param>
        private void SetItem(string name, object value) {
            // Names are unique within itemList. The loop stops at the first match.
            for (int i = 0; i < itemList.Count; i++) {
                //if item already exists with name, return
                if (itemList[i].name == name) {
                    // if they are equal, do not replace, return
                    if (Convert.ToString(itemList[i].value) != Convert.ToString(value)) { // float conversion output not as expected with ToString
                        // not equal, so remove this item, and then add the new value
                        itemList.RemoveAt(i);
                        // A changed value is removed and re-added, so it moves to the end of the
                        // list.
                        itemList.Add(new Item(name, value));
                        // Only a value change sets ConfigChanged. Adding a name not yet present
                        // leaves the flag as it was.
                        ConfigChanged = true;
                    }
                    return;
                }
            }

            //no value found, so add new value
            itemList.Add(new Item(name, value));
        }

        /// <summary>
        /// Get Item from configurertion
        /// </summary>
        /// <param name="name">name of the class</param>
        /// <param name="t">tpe of the object</param>
        /// <param name="defaultValue">default value if the config value is missing in conifiguration</param>
        /// <returns>returns Object</returns>
        private object GetItem(string name, Type t, object defaultValue) {
            // The type must match exactly. For example, an int 5 stored under "x" read with
            // GetLong("x", 7) returns 7.
            foreach (Item item in itemList) {
                if (item.name == name) {
                    // A null value also falls back to the default.
                    if (item.value != null && item.value.GetType() == t) {
                        return item.value;
                    }
                    else {
                        return defaultValue;
                    }
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Value is typed object, so XmlSerializer writes it with an xsi:type attribute. That
        /// attribute is what lets GetItem's type check succeed after a reload.
        /// </summary>
        public struct Item {

            [XmlElement(ElementName = "Value")]
            public object value;

            [XmlAttribute(AttributeName = "Name")]
            public string name;

            public Item(string name, object value) {
                this.name = name;
                this.value = value;
            }
        }
    }

    /// <summary>
    /// Root element name "Configurations" matches the XmlRootAttribute that Configurer passes to
    /// its own serializer.
    /// </summary>
    [XmlRoot(ElementName = "Configurations")]
    public class ConfigurationListWrapper {

        [XmlElement(ElementName = "Configuration")]
        public List<Configuration> configurationList = new List<Configuration>();
    }

}
