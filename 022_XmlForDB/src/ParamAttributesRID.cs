/*
 * Caches parameter-attributes RIDs read from a DataSet, keyed by trimmed test name, parameter name
 * and loop conditions. The dictionary is static, so every instance fills, reads and clears the
 * same cache. GetIDFromLookup returns only an empty string until PopulateValues has loaded rows.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace XmlForDB
{
    public class ParamAttributesRID
    {
        #region Attribtues

        protected static Dictionary<ParamAttributesInfo, string> paramAttributesLookup = new Dictionary<ParamAttributesInfo, string>(new ParamAttributesInfoComparer());

        #endregion

        #region methods
        public bool LookupHasValues()
        {
            return (paramAttributesLookup.Count > 0);
        }

        public void ClearLookupValues()
        {
            paramAttributesLookup.Clear();
        }

        /// <summary>
        /// Reads only the first table; a null DataSet, or one with no tables, leaves the cache
        /// unchanged. A DBNull cell becomes an empty string through ToString. When several rows
        /// match ignoring case and surrounding spaces, the first RID read is kept.
        /// </summary>
        public void PopulateValues(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ParamAttributesInfo paramAttributes = new ParamAttributesInfo();
                    paramAttributes.TestName = dr[Constants.TESTNAME].ToString().Trim();
                    paramAttributes.ParamName = dr[Constants.PARAMNAME].ToString().Trim();
                    paramAttributes.LoopConditions = dr[Constants.LOOPCONDITIONS].ToString().Trim();
                    if (!paramAttributesLookup.ContainsKey(paramAttributes))
                    {
                        paramAttributesLookup.Add(paramAttributes, dr[Constants.PARAMATTRIBUTESRID].ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Returns String.Empty when the key is absent; a null argument throws on Trim.
        /// </summary>
        public string GetIDFromLookup(string testName, string paramName, string loopConditions)
        {
            ParamAttributesInfo paramAttributes = new ParamAttributesInfo();
            paramAttributes.TestName = testName.Trim();
            paramAttributes.ParamName = paramName.Trim();
            paramAttributes.LoopConditions = loopConditions.Trim();
            String id = String.Empty;
            if (paramAttributesLookup.TryGetValue(paramAttributes, out id))
            {
                return id;
            }
            return String.Empty;
        }
        #endregion
    }
}
