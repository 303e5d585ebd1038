/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by all ErrorCodeRID
 * instances.
 */
using System;
using System.Collections.Generic;

namespace XmlForDB
{
    public class ErrorCodeRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> errorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newErrorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return errorCodeLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newErrorCodeLookup; }
        }
    }
}
