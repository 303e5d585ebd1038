namespace RALNOZA.QRCT.Technologies.MMI.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    ///  Provides method to get command object properties
    /// </summary>
    internal static class CommandObjectParser
    {
        /// <summary>
        ///  Get properies from command Object sorted by order
        /// </summary>
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            // Properties without an OrderAttribute sort as -1, so they come before any ordered
            // property. The LINQ orderby is a stable sort, so ties keep reflection order. Every
            // property getter is invoked, even though only the PropertyInfo is returned.
            return (from property in CommandObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    select new { Property = property, Value = property.GetValue(CommandObject, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true) }
                   into property
                   orderby property.Order != null ? property.Order.FieldOrder : -1
                   select property.Property).ToList();
        }
    }
}
