/*
 * Holds the description of one configurable setting: its name, help text, display name, whether it
 * is required, default and current values, group name, assembly info, and its type kept both as a
 * Type and as a string. Instances are marked serializable.
 */
using System;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    [Serializable]
    public class IDutSpecificConfig_ItemInfo
    {
        public string name;
        public string description;
        public string friendlyName;
        public bool required;
        public string typeStr;
        public string assemblyInfo;
        public object defaultValue;
        public object currentValue;
        public string groupName;
        public Type type;

        /// <summary>
        /// Leaves every field at its default value, null or false.
        /// </summary>
        public IDutSpecificConfig_ItemInfo()
        {
        }

        /// <summary>
        /// Sets every field except groupName, which stays null until assigned directly. typeStr
        /// comes from type.ToString(), so a null type throws a NullReferenceException at that step,
        /// before type and assemblyInfo are stored.
        /// </summary>
        public IDutSpecificConfig_ItemInfo(string name, string description, Type type, bool required, object defaultValue, object currentValue, string friendlyName, string assemblyInfo)
        {
            this.name = name;
            this.description = description;
            this.required = required;
            this.defaultValue = defaultValue;
            this.currentValue = currentValue;
            this.friendlyName = friendlyName;
            this.typeStr = type.ToString();
            this.type = type;
            this.assemblyInfo = assemblyInfo;
        }
    }
}
