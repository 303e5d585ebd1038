/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by every
 * ParamResultOptionsRID instance.
 */
using System;
using System.Collections.Generic;

namespace XmlForDB
{
    public class ParamResultOptionsRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> paramResultOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newParamResultOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return paramResultOptionsLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newParamResultOptionsLookup; }
        }
    }
}
