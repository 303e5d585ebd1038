using System;
using System.Collections.Generic;
using System.Xml;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// What the comparer's classes share: the report document and the element the next AddElement
    /// calls write into, and whether the browser's next DocumentCompleted runs a compare.
    /// </summary>
    public static class CommonFunctions
    {
        public static bool DisplayReport;
        public static XmlDocument RootDoc;
        public static XmlElement ParentNode;

        /// <summary>
        /// Adds an element named name to ParentNode holding the updated value, with the original's
        /// in its "Original" attribute where the two differ. Its delta is overrideAttrib where one is
        /// given (Add, Remove), else Match where both read the same and Change where they don't.
        /// </summary>
        public static XmlElement AddElement(string name, object updatedValue, object originalValue, string overrideAttrib)
        {
            string updated = Convert.ToString(updatedValue);
            string original = Convert.ToString(originalValue);
            XmlElement element = RootDoc.CreateElement(name);
            element.SetAttribute("delta", overrideAttrib ?? (updated == original ? "Match" : "Change"));
            if (updated != original)
                element.SetAttribute("Original", original);
            element.InnerText = updated;
            ParentNode.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Adds an element named tag a key (with a Name attribute): the keys of updated in their
        /// order, then those only original has. A key on one side only is Add or Remove, unless
        /// overrideAttrib is given.
        /// </summary>
        public static void AddItems(string tag, IList<KeyValuePair<string, string>> updated, IList<KeyValuePair<string, string>> original, string overrideAttrib)
        {
            foreach (KeyValuePair<string, string> item in updated)
            {
                string originalValue;
                bool inOriginal = TryFind(original, item.Key, out originalValue);
                AddElement(tag, item.Value, inOriginal ? originalValue : item.Value, overrideAttrib ?? (inOriginal ? null : "Add")).SetAttribute("Name", item.Key);
            }
            foreach (KeyValuePair<string, string> item in original)
            {
                string updatedValue;
                if (!TryFind(updated, item.Key, out updatedValue))
                    AddElement(tag, item.Value, item.Value, overrideAttrib ?? "Remove").SetAttribute("Name", item.Key);
            }
        }

        private static bool TryFind(IList<KeyValuePair<string, string>> items, string key, out string value)
        {
            foreach (KeyValuePair<string, string> item in items)
            {
                if (item.Key == key)
                {
                    value = item.Value;
                    return true;
                }
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Ends a section: its Statistics (the deltas of its children) appended to it, and its own
        /// delta, overrideAttrib where given, else Match where every child matches, else Change.
        /// </summary>
        public static void CloseSection(XmlElement section, string overrideAttrib, ref XmlDocument xmlDoc)
        {
            XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");
            Statistics.DetermineStatics(section, ref xmlDoc, ref statisticsNode);
            section.AppendChild(statisticsNode);
            section.SetAttribute("delta", overrideAttrib ?? (Statistics.CurrentMatchCount == Statistics.CurrentTotalCount ? "Match" : "Change"));
        }
    }
}
