using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMXmlSchema;

namespace XmlForDB
{
    /// <summary>
    /// TreeData wrapper class to store tree information
    /// </summary>
    public class TreeInfo
    {
        /// <summary>
        /// Gets or sets TreeStartTime
        /// </summary>
        public DateTime TreeStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets TreeData
        /// </summary>
        public Hashtable TreeData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets TreeId
        /// </summary>
        public string TreeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets TestIndex
        /// </summary>
        public string TestIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets current LinkedFileNames
        /// </summary>
        public Dictionary<string, List<string>> LinkedFileNames
        {
            get;
            set;
        }

        /// <summary>
        /// this tree info depends on the current linkedFileNames. 
        /// so it has to copy the current linkedFileNames to a new Dictionary. 
        /// otherwise the current linkedFileNames might be changed by other tree.
        /// Initializes a new instance of the <see cref="TreeInfo"/> class.
        /// </summary>
        /// <param name="treeId">
        /// tree Id
        /// </param>
        /// <param name="treeStartTime">
        /// this tree's start time
        /// </param>
        /// <param name="treeData">
        /// xml tree's data
        /// </param>
        public TreeInfo(string treeId, DateTime treeStartTime, Hashtable treeData, Dictionary<string, List<string>> currLinkedFileNames, string testIndex)
        {
            TreeStartTime = treeStartTime;
            // string.Copy throws ArgumentNullException when treeId or testIndex is null, so both
            // must be supplied.
            TreeID = string.Copy(treeId);
            // The dictionary is copied so that later changes to the caller's map do not reach this
            // tree, but the List values are shared, so adding to a list still shows up in both.
            LinkedFileNames = new Dictionary<string, List<string>>(currLinkedFileNames);
            // Only a shallow copy: keys and values are the same objects as in treeData. Null
            // treeData or currLinkedFileNames throws ArgumentNullException.
            TreeData = new Hashtable(treeData);
            TestIndex = string.Copy(testIndex);
        }
    }
}
