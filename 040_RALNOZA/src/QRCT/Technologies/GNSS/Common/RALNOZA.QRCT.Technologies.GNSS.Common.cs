/*
 * Lists a command object's public instance properties sorted by the number in each one's
 * OrderAttribute, giving callers a fixed field sequence to walk. A second property attribute only
 * stores a 64-bit number and hands it back through GetValue.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;


namespace RALNOZA.QRCT.Technologies.GNSS.Common
{
    static class CommandObjectParser
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            // Properties without OrderAttribute get sort key -1, so they come before every ordered
            // one. OrderBy is stable, so equal keys keep the order reflection returned them in.
            // Example: properties marked Order(2), none and Order(1) come out as none, 1, 2.
            return CommandObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select((property) => new { Property = property, Value = property.GetValue(CommandObject, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true)})
                .OrderBy((property) => property.Order != null ? property.Order.FieldOrder : -1)
                .Select((value) => value.Property)
                .ToList<PropertyInfo>();
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        public int FieldOrder { get; private set; }

        public OrderAttribute(int fieldOrder)
        {
            this.FieldOrder = fieldOrder;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyType : Attribute
    {
        private ulong propertyType;

        public PropertyType(System.UInt64 propType) {
            this.propertyType = propType;
        }

        public ulong GetValue() {
            return propertyType;
        }
    }
}
