using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
    /// <summary>
    /// Puts a command object's properties in the order of their Order attributes, the order in
    /// which the target packs them into the API call. Properties without one come first.
    /// </summary>
    internal static class CommandObjectParser
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            return CommandObject.GetType().GetProperties().OrderBy(property => FieldOrder(property)).ToList();
        }

        private static int FieldOrder(PropertyInfo property)
        {
            var cellular = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true);
            if (cellular != null) return cellular.FieldOrder;
            var shared = (Modem_Shared.OrderAttribute)Attribute.GetCustomAttribute(property, typeof(Modem_Shared.OrderAttribute), true);
            return shared == null ? -1 : shared.FieldOrder;
        }
    }
}
