using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    static class CommandObjectParser
    {
        /// <summary>
        /// Returns the object's public instance properties, sorted by their FieldOrder.
        /// </summary>
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            return (from property in CommandObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    let order = (OrderAttribute)System.Attribute.GetCustomAttribute(property, typeof(OrderAttribute))
                    orderby order != null ? order.FieldOrder : -1
                    select property).ToList();
        }
    }
}
