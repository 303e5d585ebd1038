using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.ANT.Common
{
    /// <summary>
    /// Order of a command object's property in the command's parameter list.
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
