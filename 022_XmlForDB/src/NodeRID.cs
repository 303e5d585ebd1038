using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Data;

namespace XmlForDB
{
    /// <summary>
    /// Cache of node IDs keyed by tree ID and node name. The dictionaries are static, so nodes from
    /// every tree share them, and the tree ID inside each key keeps them apart.
    /// </summary>
    public class NodeRID
    {

        /// <summary>
        /// Key equality comes from NodeInfoComparer.
        /// </summary>
        protected static Dictionary<NodeInfo, string> hashNodeInfo = new Dictionary<NodeInfo, string>(new NodeInfoComparer());

        /// <summary>
        /// The tree id for this node.
        /// </summary>
        private string treeId;

        /// <summary>
        /// Holds the node names that are not yet in the lookup.
        /// </summary>
        protected static Dictionary<NodeInfo, string> NewNodeRIDLookup = new Dictionary<NodeInfo, string>(new NodeInfoComparer());

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="treeRID"></param>
        public NodeRID(string treeRID)
        {
            // The tree ID is trimmed once here and reused for every key this instance builds. A
            // null argument throws.
            treeId = treeRID.Trim();
        }

        /// <summary>
        /// CHecks the conditions of the given node name.
        /// </summary>
        /// <param name="nodeIndex">The node index.</param>
        /// <returns></returns>
        public bool CheckCondition(string nodeIndex)
        {
            // Returns true only for text that parses as a negative integer. For example, "-1"
            // gives true, while "0", "5" and "abc" give false.
            int checkIndex = 0;

            if (int.TryParse(nodeIndex, out checkIndex))
            {
                return checkIndex < 0;
            }

            return false;
        }

        /// <summary>
        /// Get ID from the Lookups Value
        /// </summary>
        /// <param name="nodeName">Node name of the lookup.</param>
        /// <returns></returns>
        public string GetIDFromLookup(string nodeName)
        {
            NodeInfo key = new NodeInfo();
            // The lookup uses this instance's tree ID. The same node name under another tree is a
            // different key.
            key.TreeID = treeId;
            key.NodeName = nodeName.Trim();

            string id = string.Empty;
            if (hashNodeInfo.TryGetValue(key, out id))
            {
                return id;
            }
            return string.Empty;
        }

        /// <summary>
        /// Add to New Look Up List
        /// </summary>
        /// <param name="nodeName">Node name</param>
        public void AddToNewLookUpList(string nodeName)
        {
            NodeInfo key = new NodeInfo();
            key.TreeID = treeId;
            // Node names are trimmed, and duplicates within the same tree are queued once.
            key.NodeName = nodeName.Trim();
                
            if (false == NewNodeRIDLookup.ContainsKey(key))
            {
                NewNodeRIDLookup.Add(key, Constants.NEWEMPTYVALUE);
            }
        }

        /// <summary>
        /// Remove new Values
        /// </summary>
        public void ClearNewValues()
        {
            NewNodeRIDLookup.Clear();
        }

        /// <summary>
        /// Get the new options data.
        /// </summary>
        public string GetNewValues()
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                // An empty NewLine keeps the exported XML on one line.
                stringWriter.NewLine = string.Empty;

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(Constants.ROOT_ELEMENTNAME);

                    foreach (KeyValuePair<NodeInfo, string> pair in NewNodeRIDLookup)
                    {
                        xmlWriter.WriteStartElement(Constants.NEWVALUE_ELEMENTNAME);
                        xmlWriter.WriteStartElement("TreeRID");
                        xmlWriter.WriteString(pair.Key.TreeID);
                        xmlWriter.WriteEndElement();
                        // RealName and TestName both carry the node name, since a new entry has no
                        // separate real name.
                        xmlWriter.WriteStartElement("RealName");
                        xmlWriter.WriteString(pair.Key.NodeName); //Realname will be same as nodename for new entries.
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("TestName");
                        xmlWriter.WriteString(pair.Key.NodeName);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }

                return stringWriter.ToString();
                
            }

        }

        /// <summary>
        /// Populate the Values to be reused.
        /// </summary>
        /// <param name="ds">Dataset</param>
        public void PopulateValues(DataSet ds)
        {
            if (null != ds && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    NodeInfo key = new NodeInfo();
                    // Keys loaded from the table take this instance's tree ID, not a value from
                    // the row. The DataSet must therefore hold nodes of this tree only, or they
                    // will be filed under the wrong tree.
                    key.TreeID = treeId;
                    key.NodeName = dr[Constants.NODENAME].ToString().Trim();

                    // The first row wins when node names repeat.
                    if (false == hashNodeInfo.ContainsKey(key))
                    {
                        hashNodeInfo.Add(key, dr[Constants.NODERID].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Remove the older values
        /// </summary>
        public void ClearLookupValues()
        {
            // This clears the shared cache for every tree, not only this instance's tree.
            hashNodeInfo.Clear();
        }

        /// <summary>
        /// Check if the lookup has values to be refered.
        /// </summary>
        /// <returns>TRUE if has values FALSE else.</returns>
        public bool LookupHasValues()
        {
            return (hashNodeInfo.Count > 0);
        }

        /// <summary>
        /// The caller's key is used as given, without trimming or setting the tree ID, so it must
        /// already match the stored form.
        /// </summary>
        public bool CheckIfKeyExists(NodeInfo param)
        {
            return hashNodeInfo.ContainsKey(param);
        }

        /// <summary>
        /// Get the count of new values.
        /// </summary>
        /// <returns></returns>
        public int NewValueCount()
        {
            return NewNodeRIDLookup.Count;
        }
    }
}
