/*
 * Lists an object's public instance properties by reflection, sorted by the FieldOrder of each
 * property's OrderAttribute, so callers can walk its fields in a set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.WiGig.Common
{
    internal static class CommandObjectParser
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(Object CommandObject)
        {
            var allProperties = CommandObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Get properties and get each attribute
            var orderedProperties = from property in allProperties
                                    let Value = property.GetValue(CommandObject,null)
                                    let Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true)
                                    orderby Order == null ? -1 : Order.FieldOrder
                                    select property;
            var custom_properties = orderedProperties;
             return (custom_properties.ToList());
        }
    }
}
