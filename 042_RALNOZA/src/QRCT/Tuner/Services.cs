/*
 * Defines the Order attribute and a helper that lists an object's public instance properties
 * sorted by that attribute.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.Tuner
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        public int FieldOrder
        {
            get; private set;
        }

        public OrderAttribute(int fieldOrder)
        {
            FieldOrder = fieldOrder;
        }
    }
    internal static class CommandObjectParser
    {
        /// <summary>
        /// A null CommandObject throws at the GetType call.
        /// </summary>
        public static IList<PropertyInfo> GetSortedListFromCommandObject(Object CommandObject)
        {
            // Properties without an Order attribute get the key -1 and sort first. OrderBy is
            // stable, so ties keep the order GetProperties returned. For example, an Order(2)
            // property and an unmarked property come back as the unmarked one, then the Order(2)
            // one.
            return CommandObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(property => new
                {
                    Property = property,
                    Data = property.GetValue(CommandObject, null),
                    Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true)
                })
                .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder)
                .Select(value => value.Property).ToList();
        }
    }
}
