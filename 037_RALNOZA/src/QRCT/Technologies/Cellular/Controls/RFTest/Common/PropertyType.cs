/*
 * Defines an attribute that can be placed at most once on a property and carries an unsigned
 * 64-bit type code, which GetValue returns unchanged.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyTypeAttribute : Attribute
    {
        private ulong propertyType;

        public PropertyTypeAttribute(ulong propType)
        {
            this.propertyType = propType;
        }

        public ulong GetValue()
        {
            return this.propertyType;
        }
    }
}
