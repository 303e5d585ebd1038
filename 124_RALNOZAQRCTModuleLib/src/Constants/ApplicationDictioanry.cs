/*
 * Stores string key/value pairs and converts them to and from XML through IXmlSerializable, so
 * XmlSerializer can embed the dictionary in a larger document. WriteXml emits one Data element per
 * entry, each holding a Key and a Value child. ReadXml clears the dictionary and rebuilds it from
 * the Data elements found under an AppDictionary element.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class ApplicationDictioanry : IXmlSerializable
    {
                #region XML Keys
        public Dictionary<string, string> Data { get; set; }
        readonly string ELEMENT_APP_DICTIONARY = "AppDictionary";
        readonly string ELEMENT_DATA = "Data";
        readonly string ELEMENT_KEY = "Key";
        readonly string ELEMENT_VALUE = "Value";
        #endregion

        public ApplicationDictioanry()
        {
            Data = new Dictionary<string, string>();
        }

        public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Appication dictionary DeSerialization
        /// </summary>
        /// <param name="reader">XmlReeader</param>
        public void ReadXml(XmlReader reader)
        {
            // Clearing first means a read replaces the existing entries instead of merging into
            // them.
            Data.Clear();

            // If the current element is not AppDictionary, nothing is read and the reader is not
            // advanced, so Data stays empty.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == ELEMENT_APP_DICTIONARY)
            {
                XmlReader outer = reader;
                // ReadSubtree bounds the search to this element, so ReadToFollowing cannot run on
                // into sibling elements after it.
                reader = outer.ReadSubtree();
                while (reader.ReadToFollowing(ELEMENT_DATA))
                {
                    string key = string.Empty;
                    string value = string.Empty;

                    if (reader.ReadToDescendant(ELEMENT_KEY))
                    {
                        // Read moves onto the text node inside Key, so reader.Value returns the
                        // element's content.
                        reader.Read();
                        key = reader.Value;
                    }

                    if (reader.ReadToFollowing(ELEMENT_VALUE))
                    {
                        reader.Read();
                        value = reader.Value;
                    }

                    // Entries with a missing or empty key or value are dropped. For a duplicate
                    // key only the first is kept: two Data elements with Key "A" keep the first
                    // Value.
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        if (!Data.ContainsKey(key))
                        {
                            Data.Add(key, value);
                        }
                    }
                }
                // Closing the subtree reader leaves the outer reader on the AppDictionary end
                // element, and outer.Read then moves past it for the caller.
                reader.Close();
                outer.Read();
            }
        }

        /// <summary>
        /// Application dictionary Serialization
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        public void WriteXml(XmlWriter writer)
        {
            foreach (string key in Data.Keys)
            {
                writer.WriteStartElement(ELEMENT_DATA);
                writer.WriteStartElement(ELEMENT_KEY);
                writer.WriteValue(key);
                writer.WriteEndElement();
                writer.WriteStartElement(ELEMENT_VALUE);
                writer.WriteValue(Data[key]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
