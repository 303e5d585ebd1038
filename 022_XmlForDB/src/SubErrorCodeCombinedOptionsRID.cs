/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by every
 * SubErrorCodeCombinedOptionsRID instance.
 */
using System;
using System.Collections.Generic;
using XmlForDB;

namespace XmlForDB
{
    public class SubErrorCodeCombinedOptionsRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> suberrorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newSubErrorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return suberrorCodeLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newSubErrorCodeLookup; }
        }
    }
}
