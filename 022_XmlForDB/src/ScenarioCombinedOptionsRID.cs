/*
 * Gives SimpleOptions this class's own static pair of dictionaries, shared by every
 * ScenarioCombinedOptionsRID instance.
 */
using System;
using System.Collections.Generic;

namespace XmlForDB
{
    public class ScenarioCombinedOptionsRID : SimpleOptions
    {
        /// <summary>
        /// Keys compare ignoring case, so "abc" and "ABC" reach the same entry.
        /// </summary>
        protected static Dictionary<string, string> scenarioCombinedOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        protected static Dictionary<string, string> newScenarioCombinedOptionsLookup = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public override Dictionary<string, string> ValueLookup
        {
            get { return scenarioCombinedOptionsLookup; }
        }

        public override Dictionary<string, string> NewValueLookup
        {
            get { return newScenarioCombinedOptionsLookup; }
        }
    }
}
