/*
 * Lets command objects tag properties with an order number. It also turns an object into its
 * public property list sorted by that number, which BluetoothQHS hands to CallAPI.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Bluetooth.Common
{
    /// <summary>
    /// Custom OrderAttribute for the ordering the payload as in Validation API
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : System.Attribute
    {
        public int FieldOrder
        {
            get;
            private set;
        }

        public OrderAttribute(int fieldOrder)
        {
            FieldOrder = fieldOrder;
        }
    }

    internal static class CommandObjectParser
    {
        public static IList<System.Reflection.PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            // Properties without OrderAttribute sort as -1, so they come first. Ties keep
            // GetProperties order because LINQ ordering is stable. For example, A(2), B(no
            // attribute), C(1) gives B, C, A. Every getter is invoked through Value, so a throwing
            // getter throws here, and a null CommandObject fails at GetType.
            var listaddition =
                    from property in CommandObject.GetType().GetProperties()
                    select new { Property = property, Value = property.GetValue(CommandObject, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true) } into property
                    orderby
                    property.Order == null ? -1 : property.Order.FieldOrder
                    select property.Property;

            return listaddition.ToList<System.Reflection.PropertyInfo>();
        }

    }
}
