/*
 * Returns a command object's public instance properties sorted by the FieldOrder of their Order
 * attribute. Properties without the attribute sort as -1, so they come before any property with a
 * non-negative order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.FM.Common
{
    /// <summary>
    /// Order Attribute to Define the Order for Response from Diagnotics
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : System.Attribute
    {
        public int FieldOrder { get; private set; }
        public OrderAttribute(int fieldOrder)
        {
            this.FieldOrder = fieldOrder;
        }
    }
    static class CommandObjectParser
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            // LINQ orderby is stable, so equal keys keep the order GetProperties returned. For
            // example, A (Order 2), B (no attribute) and C (Order 0) come out as B, C, A.
            return (from value in (from property in CommandObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                   select new
                                   {
                                       Property = property,
                                       Value = property.GetValue(CommandObject, null),
                                       Order = (OrderAttribute)System.Attribute.GetCustomAttribute(property, typeof(OrderAttribute))
                                   })
                                   orderby value.Order != null ? value.Order.FieldOrder : -1
                                   select value).Select(value => value.Property)
                                   .ToList();
        }
    }
}
