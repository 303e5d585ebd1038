/*
 * Describes device-specific configuration fields. DutSpecificAttribute marks a field, at most once
 * and without inheritance, with a description, friendly name, default value text and a required
 * flag. IDutSpecificConfig_ItemInfo is a serializable record of one such item with its name, type,
 * default and current values.
 */
using System;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false, Inherited=false)]
    public class DutSpecificAttribute : System.Attribute
    {
        string description;
        string friendlyName;
        string defaultValue;
        bool required;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string FriendlyName
        {
            get { return friendlyName; }
            set { friendlyName = value; }
        }

        /// <summary>
        /// The attribute keeps the default as text, while the item record stores its default as an
        /// object.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public bool Required
        {
            get { return required; }
            set { required = value; }
        }
    }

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

        public IDutSpecificConfig_ItemInfo()
        {
        }

        /// <summary>
        /// The type is stored both as a Type and as its ToString text, so a null type throws
        /// NullReferenceException; groupName is left null by this constructor.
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
