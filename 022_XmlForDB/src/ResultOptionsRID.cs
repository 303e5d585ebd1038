/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by every
 * ResultOptionsRID instance.
 */
using System;
using System.Collections.Generic;
using XmlForDB;

namespace XmlForDB
{
    public class ResultOptionsRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> resultOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newResultOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return resultOptionsLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newResultOptionsLookup; }
        }
    }
}
