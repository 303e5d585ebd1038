/*
 * Six lookup classes each cache identifier strings read from the first table of a DataSet, keyed
 * by a composite info object that is compared through its own comparer. Each class also collects
 * keys queued during the run and can write them out as one XML fragment. In each class,
 * PopulateValues fills a static dictionary, and GetIDFromLookup trims its arguments into a key and
 * returns the stored identifier or an empty string. AddToNewLookUpList queues a key once, and
 * GetNewValues serializes the queued keys. Both dictionaries are static, so every instance of a
 * class shares them until the Clear methods empty them. GetIDFromLookup can find nothing until
 * PopulateValues has loaded rows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Data;

namespace XmlForDB
{
    /// <summary>
    /// Caches parameter identifiers keyed by node, parameter name and lower and upper limits.
    /// hashParamInfo holds rows loaded from the database. NewParamRIDLookup holds keys queued
    /// during the run, each mapped to Constants.NEWEMPTYVALUE, and only those keys are later
    /// written out.
    /// </summary>
    public class ParamRID
    {

        #region LookupObjects_OldValues
        /// <summary>
        /// Equality of keys is decided by ParamInfoComparer, not by reference identity, so two
        /// separately built ParamInfo objects can match. Being static, it is shared by every
        /// ParamRID instance and by derived classes.
        /// </summary>
        protected static Dictionary<ParamInfo, string> hashParamInfo = new Dictionary<ParamInfo, string>(new ParamInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<ParamInfo, string> NewParamRIDLookup = new Dictionary<ParamInfo, string>(new ParamInfoComparer());
        #endregion


        /// <summary>
        /// Queues a key for GetNewValues. It does not consult the loaded lookup, so a key that
        /// already has an identifier can still be queued if the caller does not check first.
        /// </summary>
        public void AddToNewLookUpList(string nodeRID, string paramName, string lowerLimit, string upperLimit)
        {
            // Every field is trimmed, so " 12 " and "12" give the same NodeRID. A null argument
            // throws NullReferenceException at Trim before anything is stored.
            ParamInfo obj = new ParamInfo();
            obj.LL = lowerLimit.Trim();
            obj.UL = upperLimit.Trim();
            obj.NodeRID = nodeRID.Trim();
            obj.ParamName = paramName.Trim();
            // Add throws ArgumentException on an existing key, so a key already queued is skipped
            // and the first insertion stays.
            if (!NewParamRIDLookup.ContainsKey(obj))
            {
                NewParamRIDLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Builds the key with the same trimming as AddToNewLookUpList but searches only the loaded
        /// rows, so a key that was just queued still returns an empty string here.
        /// </summary>
        public string GetIDFromLookup(string nodeRID, string paramName, string lowerValue, string upperValue)
        {
            ParamInfo obj = new ParamInfo();
            obj.NodeRID = nodeRID.Trim();
            obj.ParamName = paramName.Trim();
            obj.LL = lowerValue.Trim();
            obj.UL = upperValue.Trim();
            string key = String.Empty;
            // On a miss TryGetValue sets key to null, which is why String.Empty is returned
            // explicitly. Callers get "" both for an unknown key and before PopulateValues has
            // run.
            if (hashParamInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public bool CheckIfKeyExists(ParamInfo param)
        {
            // The key is used exactly as passed, with no trimming, so a padded field can miss an
            // entry that GetIDFromLookup would find.
            return hashParamInfo.ContainsKey(param);
        }

        /// <summary>
        /// Only the first table of ds is read. A null DataSet or one with no tables leaves the
        /// lookup unchanged. Rows are added on top of existing entries because nothing is cleared
        /// here.
        /// </summary>
        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        ParamInfo local = new ParamInfo();
                        // Only ParamName is trimmed in this block; NodeRID, LL and UL keep the
                        // column text. A DBNull column becomes an empty string through ToString.
                        local.NodeRID = row[Constants.NODERID].ToString();
                        local.ParamName = row[Constants.PARAMNAME].ToString().Trim();
                        local.LL = row[Constants.LOWERVALUE].ToString();
                        local.UL = row[Constants.UPPERVALUE].ToString();

                        // When two rows yield the same key, the first row's PARAMRID is kept and
                        // later rows are ignored. This avoids the ArgumentException that Add
                        // throws on a duplicate.
                        if (!hashParamInfo.ContainsKey(local))
                            hashParamInfo.Add(local, row[Constants.PARAMRID].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // The dictionary is static, so this empties it for every instance. Until
            // PopulateValues runs again, GetIDFromLookup returns "" for any key and
            // LookupHasValues returns false.
            hashParamInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            // Also static; afterwards NewValueCount is 0 and GetNewValues yields only an empty
            // root element.
            NewParamRIDLookup.Clear();
        }


        /// <summary>
        /// Writes every queued key inside a root element named by Constants.ROOT_ELEMENTNAME. Each
        /// key becomes one ParameterCls element with Name, NodeRID, LowerLimit and UpperLimit
        /// children, in that order. Dictionary values are not written. With nothing queued, the
        /// result is a root element with no children.
        /// </summary>
        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                // With the declaration omitted, the string starts directly at the root element.
                // Indentation stays off by default, so the fragment has no line breaks.
                ws.OmitXmlDeclaration = true;
                // The XmlWriter is disposed before sw.ToString is read, which flushes its buffered
                // output. Reading the StringWriter inside this block could return a truncated
                // fragment.
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<ParamInfo, string> kv in NewParamRIDLookup)
                    {
                        xmlWriter.WriteStartElement("ParameterCls");

                        xmlWriter.WriteStartElement("Name");
                        // WriteString escapes characters such as < and &, so key text containing
                        // them still gives well-formed XML.
                        xmlWriter.WriteString(kv.Key.ParamName);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("NodeRID");
                        xmlWriter.WriteString(kv.Key.NodeRID);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("LowerLimit");
                        xmlWriter.WriteString(kv.Key.LL);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("UpperLimit");
                        xmlWriter.WriteString(kv.Key.UL);
                        xmlWriter.WriteEndElement();

                        // Closes ParameterCls. Each WriteStartElement in the loop is matched by
                        // one WriteEndElement, keeping the nesting balanced.
                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                // Returned from inside try; the finally block then closes sw, which does not alter
                // the string already produced.
                return sw.ToString();
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// True once PopulateValues has stored at least one row. It reflects the loaded lookup
        /// only, not queued keys.
        /// </summary>
        public bool LookupHasValues()
        {
            return (hashParamInfo.Count > 0);
        }
        /// <summary>
        /// Counts distinct queued keys as judged by ParamInfoComparer; calls skipped as duplicates
        /// in AddToNewLookUpList add nothing.
        /// </summary>
        public int NewValueCount()
        {
            return (NewParamRIDLookup.Count);
        }
    }

    /// <summary>
    /// Follows the ParamRID pattern for parameter array entries, keyed by parameter RID, array
    /// name, parameter index, column index and the two limits through ParamArrayInfoComparer.
    /// </summary>
    public class ParamArrayRID
    {
        #region LookupObjects_OldValues
        protected static Dictionary<ParamArrayInfo, string> hashParamArrayInfo = new Dictionary<ParamArrayInfo, string>(new ParamArrayInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<ParamArrayInfo, string> NewParamArrayRIDLookup = new Dictionary<ParamArrayInfo, string>(new ParamArrayInfoComparer());
        #endregion

        public void AddToNewLookUpList(string paramRID, string arrayName, string paramIndex, string columnIndex, string lowerLimit, string upperLimit)
        {
            ParamArrayInfo obj = new ParamArrayInfo();
            obj.LL = lowerLimit.Trim();
            obj.UL = upperLimit.Trim();
            obj.ParamRID = paramRID.Trim();
            obj.ArrayName = arrayName.Trim();
            // ParamIndex and ColumnIndex are stored untrimmed, unlike the other four fields. So
            // "1" and " 1" reach the comparer as different strings.
            obj.ParamIndex = paramIndex;
            obj.ColumnIndex = columnIndex;
            if (!NewParamArrayRIDLookup.ContainsKey(obj))
            {
                NewParamArrayRIDLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Builds the key like AddToNewLookUpList, including the untrimmed indexes. On a miss it
        /// returns "" because TryGetValue leaves key null.
        /// </summary>
        public string GetIDFromLookup(string paramRID, string arrayName, string paramIndex, string columnIndex, string lowerValue, string upperValue)
        {
            ParamArrayInfo obj = new ParamArrayInfo();
            obj.ArrayName = arrayName.Trim();
            obj.LL = lowerValue.Trim();
            obj.UL = upperValue.Trim();
            obj.ParamRID = paramRID.Trim();
            obj.ParamIndex = paramIndex;
            obj.ColumnIndex = columnIndex;

            string key = String.Empty;
            if (hashParamArrayInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public bool CheckIfKeyExists(ParamArrayInfo paramArray)
        {
            // The key is used as passed, with no trimming of any field.
            return hashParamArrayInfo.ContainsKey(paramArray);
        }

        /// <summary>
        /// Reads only the first table and keeps the first PARAMARRAYRID for a repeated key. A null
        /// or table-less DataSet changes nothing.
        /// </summary>
        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        ParamArrayInfo objParamArray = new ParamArrayInfo();
                        // Only ArrayName is trimmed on load; ParamRID, both limits and both
                        // indexes keep the text returned by ToString.
                        objParamArray.ParamRID = row[Constants.PARAMRID].ToString();
                        objParamArray.ArrayName = row[Constants.ARRAYNAME].ToString().Trim();
                        objParamArray.LL = row[Constants.LOWERVALUE].ToString();
                        objParamArray.UL = row[Constants.UPPERVALUE].ToString();
                        objParamArray.ParamIndex = row[Constants.PARAMINDEX].ToString();
                        objParamArray.ColumnIndex = row[Constants.ARRAYCOLUMNINDEX].ToString();

                        if (!hashParamArrayInfo.ContainsKey(objParamArray))
                            hashParamArrayInfo.Add(objParamArray, row[Constants.PARAMARRAYRID].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // Static, so all instances lose the loaded rows, and lookups return "" until the next
            // PopulateValues.
            hashParamArrayInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            NewParamArrayRIDLookup.Clear();
        }
        /// <summary>
        /// Each queued key becomes a ParameterCls element. Its children, in order, are Name (taken
        /// from ArrayName), ParamRid, ParamIndex, ColumnIndex, LowerLimit and UpperLimit, all
        /// inside the Constants.ROOT_ELEMENTNAME root.
        /// </summary>
        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.OmitXmlDeclaration = true;
                // Disposing the writer flushes it before sw.ToString runs below.
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<ParamArrayInfo, string> kv in NewParamArrayRIDLookup)
                    {
                        xmlWriter.WriteStartElement("ParameterCls");

                        xmlWriter.WriteStartElement("Name");
                        xmlWriter.WriteString(kv.Key.ArrayName);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("ParamRid");
                        xmlWriter.WriteString(kv.Key.ParamRID);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("ParamIndex");
                        xmlWriter.WriteString(kv.Key.ParamIndex);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("ColumnIndex");
                        xmlWriter.WriteString(kv.Key.ColumnIndex);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("LowerLimit");
                        xmlWriter.WriteString(kv.Key.LL);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("UpperLimit");
                        xmlWriter.WriteString(kv.Key.UL);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                // The finally block closes sw after this string is taken.
                return sw.ToString();
            }
            finally
            {
                sw.Close();
            }
        }

        public bool LookupHasValues()
        {
            // Reports loaded rows only, regardless of queued keys.
            return (hashParamArrayInfo.Count > 0);
        }
        public int NewValueCount()
        {
            // Counts distinct queued array keys.
            return (NewParamArrayRIDLookup.Count);
        }

    }

    /// <summary>
    /// Caches run title option identifiers keyed by title name and value through
    /// RunTitleInfoComparer. It uses the same load, look-up, queue and serialize cycle as ParamRID.
    /// </summary>
    public class RunTitleOptonsRID
    {
        #region LookupObjects_OldValues
        protected static Dictionary<RunTitleInfo, string> runTitleInfo = new Dictionary<RunTitleInfo, string>(new RunTitleInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<RunTitleInfo, string> NewRuntitleLookup = new Dictionary<RunTitleInfo, string>(new RunTitleInfoComparer());
        #endregion

        public void AddToNewLookUpList(string titleName, string titleValue)
        {

            // Both fields are trimmed, and a null argument throws at Trim before anything is
            // stored.
            RunTitleInfo obj = new RunTitleInfo();
            obj.TitleName = titleName.Trim();
            obj.TitleValue = titleValue.Trim();
            if (!NewRuntitleLookup.ContainsKey(obj))
            {
                NewRuntitleLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        public string GetIDFromLookup(string titleName, string titleValue)
        {
            RunTitleInfo obj = new RunTitleInfo();
            obj.TitleName = titleName.Trim();
            obj.TitleValue = titleValue.Trim();
            string key = String.Empty;
            // A miss leaves key null, so "" is returned in its place.
            if (runTitleInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        RunTitleInfo local = new RunTitleInfo();
                        // Both fields are trimmed on load, the same trimming GetIDFromLookup
                        // applies to its arguments.
                        local.TitleName = row[Constants.TITLENAME].ToString().Trim();
                        local.TitleValue = row[Constants.TITLEVALUE].ToString().Trim();

                        // The first RUNTITLEOPTIONSRID seen for a key wins; duplicates are skipped
                        // rather than throwing.
                        if (!runTitleInfo.ContainsKey(local))
                            runTitleInfo.Add(local, row[Constants.RUNTITLEOPTIONSRID].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // Static, so this affects every instance.
            runTitleInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            NewRuntitleLookup.Clear();
        }

        /// <summary>
        /// Each queued key becomes an element named by Constants.NEWVALUE_ELEMENTNAME, not
        /// ParameterCls, with RunTitleName and RunTitleValue children. The root is the same
        /// Constants.ROOT_ELEMENTNAME used by the other classes.
        /// </summary>
        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.OmitXmlDeclaration = true;
                // The writer must be disposed before the StringWriter is read so that all output
                // is flushed.
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<RunTitleInfo, string> kv in NewRuntitleLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);

                        xmlWriter.WriteStartElement("RunTitleName");
                        xmlWriter.WriteString(kv.Key.TitleName);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("RunTitleValue");
                        xmlWriter.WriteString(kv.Key.TitleValue);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                return sw.ToString();
            }
            finally
            {
                sw.Close();
            }

        }


        public bool LookupHasValues()
        {
            // True only once loaded rows exist.
            return (runTitleInfo.Count > 0);
        }
        public int NewValueCount()
        {
            return (NewRuntitleLookup.Count);
        }
    }

    /// <summary>
    /// Same shape as RunTitleOptonsRID, but keyed through ScenarioSplitOptionsInfo and
    /// ScenarioSplitOptionsInfoComparer, with its own static dictionaries.
    /// </summary>
    public class ScenarioSplitOptionsRID
    {
        #region LookupObjects_OldValues
        protected static Dictionary<ScenarioSplitOptionsInfo, string> scenarioSplitOptionsInfo = new Dictionary<ScenarioSplitOptionsInfo, string>(new ScenarioSplitOptionsInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<ScenarioSplitOptionsInfo, string> NewScenarioSplitOptionsLookup = new Dictionary<ScenarioSplitOptionsInfo, string>(new ScenarioSplitOptionsInfoComparer());
        #endregion

        public void AddToNewLookUpList(string titleName, string titleValue)
        {
            ScenarioSplitOptionsInfo obj = new ScenarioSplitOptionsInfo();
            obj.TitleName = titleName.Trim();
            obj.TitleValue = titleValue.Trim();
            // A repeated trimmed key is skipped, so each distinct key is queued once.
            if (!NewScenarioSplitOptionsLookup.ContainsKey(obj))
            {
                NewScenarioSplitOptionsLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        public string GetIDFromLookup(string titleName, string titleValue)
        {
            ScenarioSplitOptionsInfo obj = new ScenarioSplitOptionsInfo();
            obj.TitleName = titleName.Trim();
            obj.TitleValue = titleValue.Trim();
            string key = String.Empty;
            // Returns the loaded identifier, or "" when the key is absent or nothing has been
            // loaded.
            if (scenarioSplitOptionsInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Both fields are trimmed on load, the same as in GetIDFromLookup.
                        ScenarioSplitOptionsInfo local = new ScenarioSplitOptionsInfo();
                        local.TitleName = row[Constants.TITLENAME].ToString().Trim();
                        local.TitleValue = row[Constants.TITLEVALUE].ToString().Trim();

                        if (!scenarioSplitOptionsInfo.ContainsKey(local))
                            scenarioSplitOptionsInfo.Add(local, row["ScenarioSplitOptionsRID"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // Static; clears the loaded options for every instance.
            scenarioSplitOptionsInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            NewScenarioSplitOptionsLookup.Clear();
        }


        /// <summary>
        /// Writes one Constants.NEWVALUE_ELEMENTNAME element per queued key, with TitleName and
        /// TitleValue children.
        /// </summary>
        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<ScenarioSplitOptionsInfo, string> kv in NewScenarioSplitOptionsLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);

                        xmlWriter.WriteStartElement("TitleName");
                        xmlWriter.WriteString(kv.Key.TitleName);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("TitleValue");
                        xmlWriter.WriteString(kv.Key.TitleValue);
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                // The string is taken after the XmlWriter has been disposed and flushed.
                return sw.ToString();
            }
            finally
            {
                sw.Close();
            }

        }


        public bool LookupHasValues()
        {
            // Reflects loaded rows only.
            return (scenarioSplitOptionsInfo.Count > 0);
        }
        public int NewValueCount()
        {
            return (NewScenarioSplitOptionsLookup.Count);
        }
    }

    /// <summary>
    /// Caches node detail identifiers keyed by node RID and combined scenario option RID through
    /// NodeDetailsInfoComparer, in the same pattern as the classes above.
    /// </summary>
    public class NodeDetailsRID
    {
        #region LookupObjects_OldValues
        protected static Dictionary<NodeDetailsInfo, string> nodeDetailsInfo = new Dictionary<NodeDetailsInfo, string>(new NodeDetailsInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<NodeDetailsInfo, string> NewNodeDetailsLookup = new Dictionary<NodeDetailsInfo, string>(new NodeDetailsInfoComparer());
        #endregion

        public void AddToNewLookUpList(string nodeRID, string scenarioCombinedOptionsRID)
        {
            NodeDetailsInfo obj = new NodeDetailsInfo();
            obj.NodeRID = nodeRID.Trim();
            // An empty scenarioCombinedOptionsRID is kept as "", and GetNewValues then leaves out
            // that element entirely.
            obj.ScenarioCombinedOptionsRID = scenarioCombinedOptionsRID.Trim();
            if (!NewNodeDetailsLookup.ContainsKey(obj))
            {
                NewNodeDetailsLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        public string GetIDFromLookup(string nodeRID, string scenarioCombinedOptionsRID)
        {
            NodeDetailsInfo obj = new NodeDetailsInfo();
            obj.NodeRID = nodeRID.Trim();
            obj.ScenarioCombinedOptionsRID = scenarioCombinedOptionsRID.Trim();
            string key = String.Empty;
            // A miss returns "" because TryGetValue sets key to null.
            if (nodeDetailsInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        NodeDetailsInfo local = new NodeDetailsInfo();
                        // Both key fields are trimmed on load; the NODEDETAILSRID value is stored
                        // as returned by ToString.
                        local.NodeRID = row[Constants.NODERID].ToString().Trim();
                        local.ScenarioCombinedOptionsRID = row[Constants.SCENARIOCOMBINEDOPTIONSRID].ToString().Trim();

                        // The first identifier for a repeated key is kept.
                        if (!nodeDetailsInfo.ContainsKey(local))
                            nodeDetailsInfo.Add(local, row[Constants.NODEDETAILSRID].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // Static; every instance loses the loaded node details.
            nodeDetailsInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            NewNodeDetailsLookup.Clear();
        }

        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<NodeDetailsInfo, string> kv in NewNodeDetailsLookup)
                    {

                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);

                        // An empty combined option RID yields only a NodeRID child; otherwise
                        // NodeRID is followed by ScenarioCombinedOptionsRID. For example, key
                        // ("7", "") writes one child and key ("7", "3") writes two.
                        if (kv.Key.ScenarioCombinedOptionsRID == string.Empty)
                        {
                            xmlWriter.WriteStartElement("NodeRID");
                            xmlWriter.WriteString(kv.Key.NodeRID);
                            xmlWriter.WriteEndElement();
                        }
                        else
                        {
                            xmlWriter.WriteStartElement("NodeRID");
                            xmlWriter.WriteString(kv.Key.NodeRID);
                            xmlWriter.WriteEndElement();

                            xmlWriter.WriteStartElement("ScenarioCombinedOptionsRID");
                            xmlWriter.WriteString(kv.Key.ScenarioCombinedOptionsRID);
                            xmlWriter.WriteEndElement();
                        }



                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                // The finally block closes sw after the fragment is returned.
                return sw.ToString();
            }
            finally
            {
                sw.Close();
            }

        }


        public bool LookupHasValues()
        {
            // Reflects loaded rows only.
            return (nodeDetailsInfo.Count > 0);
        }
        public int NewValueCount()
        {
            return (NewNodeDetailsLookup.Count);
        }
    }

    /// <summary>
    /// Caches parameter detail identifiers keyed by node details RID, parameter RID and parameter
    /// attributes RID through ParamDetailsInfoComparer, in the same pattern as the classes above.
    /// </summary>
    public class ParamDetailsRID
    {
        #region LookupObjects_OldValues
        protected static Dictionary<ParamDetailsInfo, string> paramDetailsInfo = new Dictionary<ParamDetailsInfo, string>(new ParamDetailsInfoComparer());
        #endregion

        #region LookupObjects_NewValues
        //To be used to store new values that would be added during the run.
        protected static Dictionary<ParamDetailsInfo, string> NewParamDetailsLookup = new Dictionary<ParamDetailsInfo, string>(new ParamDetailsInfoComparer());
        #endregion

        public void AddToNewLookUpList(string nodeDetailsRID, string parmRID, string paramAttributesRID)
        {
            ParamDetailsInfo obj = new ParamDetailsInfo();
            
            obj.NodeDetailsRID = nodeDetailsRID.Trim();
            obj.ParamRID = parmRID.Trim();
            // An empty paramAttributesRID is stored as "", which makes GetNewValues omit that
            // element.
            obj.ParamAttributesRID = paramAttributesRID.Trim();
            if (!NewParamDetailsLookup.ContainsKey(obj))
            {
                NewParamDetailsLookup.Add(obj, Constants.NEWEMPTYVALUE);
            }
        }

        public string GetIDFromLookup(string nodeDetailsRID, string parmRID, string paramAttributesRID)
        {
            ParamDetailsInfo obj = new ParamDetailsInfo();
            obj.NodeDetailsRID = nodeDetailsRID.Trim();
            obj.ParamRID = parmRID.Trim();
            obj.ParamAttributesRID = paramAttributesRID.Trim();
            string key = String.Empty;
            // A miss returns "" because TryGetValue leaves key null.
            if (paramDetailsInfo.TryGetValue(obj, out key))
                return key;
            else
                return String.Empty;

        }

        public void PopulateValues(DataSet ds)
        {
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        ParamDetailsInfo local = new ParamDetailsInfo();
                        // All three key fields are trimmed on load, the same as in
                        // GetIDFromLookup.
                        local.NodeDetailsRID = row[Constants.NODEDETAILSRID].ToString().Trim();
                        local.ParamRID = row[Constants.PARAMRID].ToString().Trim();
                        local.ParamAttributesRID = row[Constants.PARAMATTRIBUTESRID].ToString().Trim();

                        // Duplicate keys keep the first PARAMDETAILSRID seen.
                        if (!paramDetailsInfo.ContainsKey(local))
                            paramDetailsInfo.Add(local, row[Constants.PARAMDETAILSRID].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Clears the lookups. 
        /// </summary>
        public void ClearLookupValues()
        {
            // Static; clears the loaded details for every instance.
            paramDetailsInfo.Clear();
        }

        /// <summary>
        /// Clears the new values.
        /// </summary>
        public void ClearNewValues()
        {
            NewParamDetailsLookup.Clear();
        }

        public string GetNewValues()
        {
            StringWriter sw = new StringWriter();
            try
            {
                sw.NewLine = string.Empty;
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(sw, ws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<ParamDetailsInfo, string> kv in NewParamDetailsLookup)
                    {

                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);

                        // An empty ParamAttributesRID yields NodeDetailsRID and ParamRID children
                        // only; otherwise ParamAttributesRID is appended. For example, key ("4",
                        // "9", "") writes two children and ("4", "9", "2") writes three.
                        if (kv.Key.ParamAttributesRID == string.Empty)
                        {
                            xmlWriter.WriteStartElement("NodeDetailsRID");
                            xmlWriter.WriteString(kv.Key.NodeDetailsRID);
                            xmlWriter.WriteEndElement();


                            xmlWriter.WriteStartElement("ParamRID");
                            xmlWriter.WriteString(kv.Key.ParamRID);
                            xmlWriter.WriteEndElement();
                        }
                        else
                        {
                            xmlWriter.WriteStartElement("NodeDetailsRID");
                            xmlWriter.WriteString(kv.Key.NodeDetailsRID);
                            xmlWriter.WriteEndElement();


                            xmlWriter.WriteStartElement("ParamRID");
                            xmlWriter.WriteString(kv.Key.ParamRID);
                            xmlWriter.WriteEndElement();

                            xmlWriter.WriteStartElement("ParamAttributesRID");
                            xmlWriter.WriteString(kv.Key.ParamAttributesRID);
                            xmlWriter.WriteEndElement();
                        }



                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();

                }
                // Read after the XmlWriter is disposed, so the output is complete.
                return sw.ToString();
            }
            finally

            {
                sw.Close();
            }
        }


        public bool LookupHasValues()
        {
            // Reflects loaded rows only, not queued keys.
            return (paramDetailsInfo.Count > 0);
        }
        public int NewValueCount()
        {
            // Counts distinct queued detail keys.
            return (NewParamDetailsLookup.Count);
        }

    }
}
