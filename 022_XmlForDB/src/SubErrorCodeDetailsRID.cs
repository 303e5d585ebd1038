/*
 * Caches sub-error-code details IDs keyed by a trimmed pair of error-code options RID and
 * sub-error-code options RID, and collects pairs not yet known for export as XML. PopulateValues
 * loads the cache from a DataSet, GetIDFromLookup reads it, AddToNewLookUpList records misses, and
 * GetNewValues serialises them. Both dictionaries are static, so every instance shares the same
 * state until ClearLookupValues or ClearNewValues empties it.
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
    public class SubErrorCodeDetailsRID
    {
        /// <summary>
        /// Known pairs mapped to their details ID; key equality is decided by
        /// SubErrorCodeDetailsRIDInfoComparer.
        /// </summary>
        protected static Dictionary<SubErrorCodeDetailsRIDInfo, string> errorCodeInfo = new Dictionary<SubErrorCodeDetailsRIDInfo, string>(new SubErrorCodeDetailsRIDInfoComparer());
        /// <summary>
        /// Pairs recorded as new; every value is Constants.NEWEMPTYVALUE and only the keys are
        /// exported.
        /// </summary>
        protected static Dictionary<SubErrorCodeDetailsRIDInfo, string> NewErrorCodeLookup = new Dictionary<SubErrorCodeDetailsRIDInfo, string>(new SubErrorCodeDetailsRIDInfoComparer());

        /// <summary>
        /// Add to New Look Up List
        /// </summary>
        /// <param name="errorCodeOptiosnRID">Error code options RID</param>
        /// <param name="subErrorCodeOptionsRID">Sub error code options RID</param>
        public void AddToNewLookUpList(string errorCodeOptiosnRID, string subErrorCodeOptionsRID)
        {
            SubErrorCodeDetailsRIDInfo key = new SubErrorCodeDetailsRIDInfo();
            key.ErrorCodeOptiosnRID = errorCodeOptiosnRID.Trim();
            // Trimming matches the keys built by PopulateValues, so " 7 " and "7" are the same; a
            // null argument throws.
            key.SubErrorCodeOptionsRID = subErrorCodeOptionsRID.Trim();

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
        /// <param name="errorCodeOptiosnRID">Error code options RID</param>
        /// <param name="subErrorCodeOptionsRID">Sub error code options RID</param>
        /// <returns></returns>
        public string GetIDFromLookup(string errorCodeOptiosnRID, string subErrorCodeOptionsRID)
        {
            SubErrorCodeDetailsRIDInfo key = new SubErrorCodeDetailsRIDInfo();
            key.ErrorCodeOptiosnRID = errorCodeOptiosnRID.Trim();
            key.SubErrorCodeOptionsRID = subErrorCodeOptionsRID.Trim();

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
            // A null DataSet or one without tables leaves the cache as it is; only Tables[0] is
            // read.
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SubErrorCodeDetailsRIDInfo key = new SubErrorCodeDetailsRIDInfo();
                    // A DBNull column becomes an empty string through ToString and still forms a
                    // key.
                    key.ErrorCodeOptiosnRID = dr[Constants.ERRORCODE_OPTIONSRID].ToString().Trim();
                    key.SubErrorCodeOptionsRID = dr[Constants.SUBERRORCODE_OPTIONSRID].ToString().Trim();

                    // The first row for a pair wins and later duplicates are skipped; the ID is
                    // kept untrimmed.
                    if (false == errorCodeInfo.ContainsKey(key))
                    {
                        errorCodeInfo.Add(key, dr[Constants.SUBERRORCODE_DETAILSRID].ToString());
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
            using ( StringWriter stringWriter = new StringWriter())
            {
                stringWriter.NewLine = string.Empty;

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    // An empty lookup yields only an empty root element.
                    foreach (KeyValuePair<SubErrorCodeDetailsRIDInfo, string> pair in NewErrorCodeLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);
                        // For the pair ("3","9") this writes
                        // <ErrorCodeOptionsRID>3</ErrorCodeOptionsRID><SubErrorCodeOptionsRID>9</SubErrorCodeOptionsRID>
                        // inside one new-value element.
                        xmlWriter.WriteStartElement("ErrorCodeOptionsRID");
                        xmlWriter.WriteString(pair.Key.ErrorCodeOptiosnRID);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("SubErrorCodeOptionsRID");
                        xmlWriter.WriteString(pair.Key.SubErrorCodeOptionsRID);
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
