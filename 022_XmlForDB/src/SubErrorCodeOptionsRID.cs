/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by every
 * SubErrorCodeOptionsRID instance.
 */
using System;
using System.Collections.Generic;
using XmlForDB;

namespace XmlForDB
{
    public class SubErrorCodeOptionsRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> suberrorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newsubErrorCodeLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return suberrorCodeLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newsubErrorCodeLookup; }
        }
    }
}
