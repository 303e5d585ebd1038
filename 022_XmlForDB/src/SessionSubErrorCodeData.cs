/*
 * Caches IDs keyed by a trimmed triple of sub-error-code details RID, session data RID and start
 * time, and gathers triples not yet known for export as XML. PopulateValues loads the cache from a
 * DataSet, GetIDFromLookup reads it, AddToNewLookUpList records misses, and GetNewValues
 * serialises those misses. Both dictionaries are static, so all instances share them until
 * ClearLookupValues or ClearNewValues is called. The start time is handled as text throughout,
 * trimmed like the two RIDs.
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
    public class SessionSubErrorCodeData
    {
        /// <summary>
        /// Known triples mapped to their ID; key equality is decided by
        /// SessionSubErrorCodeComparer.
        /// </summary>
        protected static Dictionary<SessionSubErrorCodeRIDInfo, string> errorCodeInfo = new Dictionary<SessionSubErrorCodeRIDInfo, string>(new SessionSubErrorCodeComparer());
        /// <summary>
        /// Triples recorded as new; every value is Constants.NEWEMPTYVALUE and only the keys are
        /// exported.
        /// </summary>
        protected static Dictionary<SessionSubErrorCodeRIDInfo, string> NewErrorCodeLookup = new Dictionary<SessionSubErrorCodeRIDInfo, string>(new SessionSubErrorCodeComparer());

        /// <summary>
        /// Add to New Look Up List
        /// </summary>
        /// <param name="subErrorCodeDetailsRID">Sub error code details RID</param>
        /// <param name="sessionDataRID">Session data RID</param>
        /// <param name="startTime">Start time</param>
        public void AddToNewLookUpList(string subErrorCodeDetailsRID, string sessionDataRID, string startTime)
        {
            SessionSubErrorCodeRIDInfo key = new SessionSubErrorCodeRIDInfo();
            key.SubErrorCodeDetailsRID = subErrorCodeDetailsRID.Trim();
            key.SessionDataRID = sessionDataRID.Trim();
            // All three parts are trimmed so keys built here match those from PopulateValues; a
            // null argument throws.
            key.StartTime = startTime.Trim();

            // A repeated triple is skipped rather than letting Dictionary.Add throw, so each
            // triple is exported once.
            if (false == NewErrorCodeLookup.ContainsKey(key))
            {
                NewErrorCodeLookup.Add(key, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Get ID from the Lookups Value
        /// </summary>
        /// <param name="subErrorCodeDetailsRID">Sub error code details RID</param>
        /// <param name="sessionDataRID">Session data RID</param>
        /// <param name="startTime">Start time</param>
        /// <returns></returns>
        public string GetIDFromLookup(string subErrorCodeDetailsRID, string sessionDataRID, string startTime)
        {
            SessionSubErrorCodeRIDInfo key = new SessionSubErrorCodeRIDInfo();
            key.SubErrorCodeDetailsRID = subErrorCodeDetailsRID.Trim();
            key.SessionDataRID = sessionDataRID.Trim();
            key.StartTime = startTime.Trim();

            string id = string.Empty;
            // A miss returns string.Empty, which callers cannot tell apart from a stored empty ID.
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
            // A null DataSet or one with no tables adds nothing; rows come only from Tables[0].
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SessionSubErrorCodeRIDInfo key = new SessionSubErrorCodeRIDInfo();
                    // A DBNull column turns into an empty string through ToString, so such rows
                    // still produce a key.
                    key.SubErrorCodeDetailsRID = dr[Constants.SUBERRORCODE_DETAILSRID].ToString().Trim();
                    key.SessionDataRID = dr[Constants.SESSIONDATARID].ToString().Trim();
                    key.StartTime = dr[Constants.STARTTIME].ToString().Trim();

                    // The first row seen for a triple keeps its ID; later duplicates are dropped.
                    // The ID is stored untrimmed.
                    if (false == errorCodeInfo.ContainsKey(key))
                    {
                        errorCodeInfo.Add(key, dr[Constants.SESSION_SUBERRORCODE_DATARID].ToString());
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
                // Without the declaration the result is a bare element tree that starts directly
                // with the root element.
                xmlWriterSettings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    // An empty lookup produces only an empty root element.
                    foreach (KeyValuePair<SessionSubErrorCodeRIDInfo, string> pair in NewErrorCodeLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);
                        // Children are written as StartTime, SessionDataRID,
                        // SubErrorCodeDetailsRID, the reverse of the argument order of
                        // AddToNewLookUpList.
                        xmlWriter.WriteStartElement("StartTime");
                        xmlWriter.WriteString(pair.Key.StartTime);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("SessionDataRID");
                        xmlWriter.WriteString(pair.Key.SessionDataRID);
                        xmlWriter.WriteEndElement();
                        
                        xmlWriter.WriteStartElement("SubErrorCodeDetailsRID");
                        xmlWriter.WriteString(pair.Key.SubErrorCodeDetailsRID);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }

                // Read after the XmlWriter's using block so its Dispose has flushed all output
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
            // Only the known-ID cache is counted, not the new triples.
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
