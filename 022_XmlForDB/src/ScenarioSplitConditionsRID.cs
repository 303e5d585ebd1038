/*
 * Tracks scenario split conditions in two static dictionaries shared by all instances; each
 * condition pairs a node-details RID with a split-options RID. PopulateValues loads existing pairs
 * and their RIDs from a DataSet, and GetIDFromLookup reads them back. AddToNewLookUpList collects
 * pending pairs, which GetNewValues renders as a one-root XML string. Both dictionaries match keys
 * ignoring case, and each clear method empties only its own dictionary.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Collections.Generic;

namespace XmlForDB
{
    public class ScenarioSplitConditionsRID
    {
        #region Attribtues

        protected static Dictionary<ScenarioSplitConditionsInfo, string> scenarioSplitConditionsInfo = new Dictionary<ScenarioSplitConditionsInfo, string>(new ScenarioSplitConditionsInfoComparer());
        /// <summary>
        /// Holds pending pairs. The value is always Constants.NEWEMPTYVALUE, because GetNewValues
        /// writes only the keys.
        /// </summary>
        protected static Dictionary<ScenarioSplitConditionsInfo, string> NewScenarioSplitConditionsLookup = new Dictionary<ScenarioSplitConditionsInfo, string>(new ScenarioSplitConditionsInfoComparer());

        #endregion

        #region methods

        /// <summary>
        /// Trims both values before adding, so " 12" and "12" are the same key. A repeated pair is
        /// skipped, and the loaded lookup is not checked.
        /// </summary>
        public void AddToNewLookUpList(string nodeDetailsRID, string scenarioSplitOptionsRID)
        {
            ScenarioSplitConditionsInfo scenarioSplitConditions = new ScenarioSplitConditionsInfo();
            scenarioSplitConditions.NodeDetailsRID = nodeDetailsRID.Trim();
            scenarioSplitConditions.ScenarioSplitOptionsRID = scenarioSplitOptionsRID.Trim();

            if (!NewScenarioSplitConditionsLookup.ContainsKey(scenarioSplitConditions))
            {
                NewScenarioSplitConditionsLookup.Add(scenarioSplitConditions, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Trims its inputs the same way PopulateValues does, so it finds pairs stored there; it
        /// returns String.Empty when the pair is absent.
        /// </summary>
        public string GetIDFromLookup(string nodeDetailsRID, string scenarioSplitOptionsRID)
        {
            ScenarioSplitConditionsInfo scenarioSplitConditions = new ScenarioSplitConditionsInfo();
            scenarioSplitConditions.NodeDetailsRID = nodeDetailsRID.Trim();
            scenarioSplitConditions.ScenarioSplitOptionsRID = scenarioSplitOptionsRID.Trim();
            String id = String.Empty;
            if (scenarioSplitConditionsInfo.TryGetValue(scenarioSplitConditions, out id))
            {
                return id;
            }
            return String.Empty;
        }

        public void PopulateValues(DataSet ds)
        {
            // Reads only the first table; a null DataSet, or one with no tables, changes nothing.
            // When two rows share a pair ignoring case and spaces, the first row's RID is kept.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ScenarioSplitConditionsInfo scenarioSplitConditions = new ScenarioSplitConditionsInfo();
                    scenarioSplitConditions.NodeDetailsRID = dr[Constants.NODEDETAILSRID].ToString().Trim();
                    scenarioSplitConditions.ScenarioSplitOptionsRID = dr[Constants.SCENARIOSPLITOPTIONSRID].ToString().Trim();

                    if (!scenarioSplitConditionsInfo.ContainsKey(scenarioSplitConditions))
                    {
                        scenarioSplitConditionsInfo.Add(scenarioSplitConditions, dr[Constants.SCENARIOSPLITCONDITIONSRID].ToString());
                    }
                }
            }
        }

        public void ClearLookupValues()
        {
            scenarioSplitConditionsInfo.Clear();
        }

        public void ClearNewValues()
        {
            NewScenarioSplitConditionsLookup.Clear();
        }

        public string GetNewValues()
        {
            StringWriter strWriter = new StringWriter();
            try
            {
                strWriter.NewLine = String.Empty;
                XmlWriterSettings settings = new XmlWriterSettings();
                // With the declaration omitted, WriteStartDocument writes no <?xml ...?> header.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter xtWriter = XmlWriter.Create(strWriter, settings))
                {
                    xtWriter.WriteStartDocument();
                    xtWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    // Each pending pair becomes a new-value element with NodeDetailsRID and
                    // ScenarioSplitOptionsRID children; with no pending pairs, the root element is
                    // written empty.
                    foreach (KeyValuePair<ScenarioSplitConditionsInfo, String> val in NewScenarioSplitConditionsLookup)
                    {
                        xtWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);

                        xtWriter.WriteStartElement("NodeDetailsRID");
                        xtWriter.WriteString(val.Key.NodeDetailsRID);
                        xtWriter.WriteEndElement();

                        xtWriter.WriteStartElement("ScenarioSplitOptionsRID");
                        xtWriter.WriteString(val.Key.ScenarioSplitOptionsRID);
                        xtWriter.WriteEndElement();
                       
                        xtWriter.WriteEndElement(); //end new value
                    }

                    xtWriter.WriteEndElement(); //end root
                    xtWriter.WriteEndDocument();

                    
                }
                // Read only after the using block has disposed the XmlWriter, which flushes its
                // buffered output into strWriter; reading inside the block could miss the closing
                // tags.
                return strWriter.ToString();
            }
            finally
            {
                strWriter.Close();
            }
        }

        public bool LookupHasValues()
        {
            return (scenarioSplitConditionsInfo.Count > 0);
        }

        public int NewValueCount()
        {
            return NewScenarioSplitConditionsLookup.Count;
        }
        #endregion
    }
}
