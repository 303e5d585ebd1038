using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    /// <summary>
    /// The LTE non-signaling panel asks a command object itself for the sorted field list of a
    /// command object; the list is CommandObjectParser's.
    /// </summary>
    internal static class CommandObjectExtensions
    {
        public static IList<PropertyInfo> GetSortedListFromCommandObject(this object owner, object commandObject)
        {
            return Common.CommandObjectParser.GetSortedListFromCommandObject(commandObject);
        }
    }
}
