/*
 * Marks a device field as a settable option and carries the description, display name, default
 * value text and required flag that Device_Common copies into each reported item.
 */
using System;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// Allowed on fields only, and at most once per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class DutSpecificAttribute : Attribute
    {
        private string description;
        private string friendlyName;
        private string defaultValue;
        private bool required;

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

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Stays false unless the attribute usage sets it.
        /// </summary>
        public bool Required
        {
            get { return required; }
            set { required = value; }
        }
    }

}
