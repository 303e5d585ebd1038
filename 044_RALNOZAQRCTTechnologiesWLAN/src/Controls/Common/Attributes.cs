/*
 * Defines two single-use property attributes: one holds an integer sort position exposed as
 * FieldOrder, and the other holds a ulong code returned by GetValue.
 */
using System;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        public int FieldOrder { get; private set; }
        /// <summary>
        /// FieldOrder has a private setter, so the number given here cannot change afterwards.
        /// </summary>
        public OrderAttribute(int fieldOrder)
        {
            FieldOrder = fieldOrder;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyType : Attribute
    {
        private ulong propertyType;

        public PropertyType(ulong propType)
        {
            propertyType = propType;
        }

        public ulong GetValue()
        {
            return propertyType;
        }
    }
}
