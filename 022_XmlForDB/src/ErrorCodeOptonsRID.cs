/*
 * Caches IDs keyed by a trimmed pair of main error code and combined sub-error-code options RID,
 * and collects pairs not yet known so they can be sent out as XML. PopulateValues fills the
 * known-ID cache from a DataSet, GetIDFromLookup reads it, AddToNewLookUpList records misses, and
 * GetNewValues serialises the misses. Both dictionaries are static, so every instance shares the
 * same state until ClearLookupValues or ClearNewValues empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlForDB;
using System.Xml;
using System.IO;
using System.Data;

namespace XmlForDB
{
    public class ErrorCodeOptonsRID
    {
        /// <summary>
        /// Known pairs mapped to their ID; key equality is decided by ErrorCodeInfoComparer, not by
        /// reference.
        /// </summary>
        protected static Dictionary<ErrorCodeWithSubErrorCodeRIDInfo,string> errorCodeInfo = new Dictionary<ErrorCodeWithSubErrorCodeRIDInfo,string>(new ErrorCodeInfoComparer());
        /// <summary>
        /// Pairs recorded as new; every value is Constants.NEWEMPTYVALUE and only the keys are
        /// written out.
        /// </summary>
        protected static Dictionary<ErrorCodeWithSubErrorCodeRIDInfo, string> NewErrorCodeLookup = new Dictionary<ErrorCodeWithSubErrorCodeRIDInfo, string>(new ErrorCodeInfoComparer());

        /// <summary>
        /// Add to New Look Up List
        /// </summary>
        /// <param name="mainErrorCode">Main error code</param>
        /// <param name="subErrorCodeCombinedOptionsRID">Sub error code combined options RID</param>
        public void AddToNewLookUpList(string mainErrorCode, string subErrorCodeCombinedOptionsRID)
        {
            ErrorCodeWithSubErrorCodeRIDInfo key = new ErrorCodeWithSubErrorCodeRIDInfo();
            // Trimming matches how PopulateValues and GetIDFromLookup build keys, so " E1 " and
            // "E1" are the same key; a null argument throws here.
            key.MainErrorCode = mainErrorCode.Trim();
            key.SubErrorCodeCombinedOptionsRID = subErrorCodeCombinedOptionsRID.Trim();

            // A repeated pair is ignored instead of letting Dictionary.Add throw, so each pair is
            // exported once.
            if (false == NewErrorCodeLookup.ContainsKey(key))
            {
                NewErrorCodeLookup.Add(key, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Get ID from the Lookups Value
        /// </summary>
        /// <param name="mainErrorCode">Main error code</param>
        /// <param name="subErrorCodeCombinedOptionsRID">Sub error code combined options RID</param>
        /// <returns></returns>
        public string GetIDFromLookup(string mainErrorCode, string subErrorCodeCombinedOptionsRID)
        {
            ErrorCodeWithSubErrorCodeRIDInfo key = new ErrorCodeWithSubErrorCodeRIDInfo();
            key.MainErrorCode = mainErrorCode.Trim();
            key.SubErrorCodeCombinedOptionsRID = subErrorCodeCombinedOptionsRID.Trim();

            string id = string.Empty;
            // A miss returns string.Empty, the same result as a stored empty ID.
            if (errorCodeInfo.TryGetValue(key, out id))
            {
                return id;
            }
            return string.Empty;
        }

        /// <summary>
        /// Populate the Values to be reused.
        /// </summary>
        /// <param name="ds">Dataset</param>
        public void PopulateValues(DataSet ds)
        {
            // A null DataSet or one without tables leaves the cache unchanged; only Tables[0] is
            // read.
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ErrorCodeWithSubErrorCodeRIDInfo key = new ErrorCodeWithSubErrorCodeRIDInfo();
                    // A DBNull column becomes an empty string through ToString, so it still forms
                    // a key.
                    key.MainErrorCode = dr[Constants.MAINERROR_CODE].ToString().Trim();
                    key.SubErrorCodeCombinedOptionsRID = dr[Constants.SUBERRORCODE_COMBINED_OPTIONSRID].ToString().Trim();
                    
                    // The first row for a key wins and later duplicates are skipped; the ID is
                    // stored untrimmed.
                    if (false == errorCodeInfo.ContainsKey(key))
                    {
                        errorCodeInfo.Add(key, dr[Constants.ERRORCODE_OPTIONSRID].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Remove the older values
        /// </summary>
        public void ClearLookupValues()
        {
            errorCodeInfo.Clear();
        }

        /// <summary>
        /// Remove new Values
        /// </summary>
        public void ClearNewValues()
        {
            NewErrorCodeLookup.Clear();
        }

        /// <summary>
        /// Get the new options data.
        /// </summary>
        public string GetNewValues()
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                stringWriter.NewLine = string.Empty;

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                // With no declaration, the pair ("E1","5") gives
                // <ErrorCode>E1</ErrorCode><SubErrorCodeCombinedOptionsRID>5</SubErrorCodeCombinedOptionsRID>
                // inside one new-value element under the root element.
                xmlWriterSettings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    // An empty lookup yields just an empty root element.
                    foreach (KeyValuePair<ErrorCodeWithSubErrorCodeRIDInfo, string> pair in NewErrorCodeLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);
                        xmlWriter.WriteStartElement("ErrorCode");
                        xmlWriter.WriteString(pair.Key.MainErrorCode);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("SubErrorCodeCombinedOptionsRID");
                        xmlWriter.WriteString(pair.Key.SubErrorCodeCombinedOptionsRID);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }

                // Read after the XmlWriter's using block so its Dispose has flushed everything
                // into the StringWriter.
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Check if the lookup has values to be refered.
        /// </summary>
        /// <returns>TRUE if has values FALSE else.</returns>
        public bool LookupHasValues()
        {
            return (errorCodeInfo.Count > 0);
        }

        /// <summary>
        /// Get the count of new values.
        /// </summary>
        /// <returns></returns>
        public int NewValueCount()
        {
            return NewErrorCodeLookup.Count;
        }
    }
}
