/*
 * Lists a command object's public instance properties sorted by their Order attribute, so
 * parameter objects reach the target call in a fixed sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.Fprint.Common
{
    static class CommandObjectParser
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            
            // Properties without an Order attribute sort as -1, ahead of every ordered one;
            // OrderBy is stable, so ties keep the order GetProperties returned.
            return CommandObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(property => new { Property = property, Value = property.GetValue(CommandObject), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute)) })
                .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                .Select(value => value.Property).ToList();
        }



    }
}
