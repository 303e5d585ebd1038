namespace MelvaTo
{
    using System;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Static handlers to create XML elements and and get XML element values
    /// </summary>
    public class XMLHandler
    {
        /// <summary>
        /// Method to create an XML element
        /// </summary>
        /// <param name="xmlDoc">XML Document to which the element must be attached to</param>
        /// <param name="ElementName">Name of the element to be created</param>
        /// <param name="Text">Text value of the element created</param>
        /// <returns>An XmlElement with name = ElementName &amp; InnerText = Text value</returns>
        public static XmlElement CreateElement(XmlDocument xmlDoc, String ElementName, string Text)
        {
            // The element is created with no prefix and no namespace, so it matches an unqualified
            // name lookup such as Root/Name.
            XmlElement xmlelem = xmlDoc.CreateElement("", ElementName, "");
                        
            // The text is trimmed before it is stored, so leading and trailing spaces are not
            // kept. A null Text throws a NullReferenceException here.
            XmlText xmlText = xmlDoc.CreateTextNode(Text.Trim());
            xmlelem.AppendChild(xmlText);            
            return xmlelem;
        }
        /// <summary>
        /// Method to get the tag value of the passed tag/node from the passed in XML Document
        /// </summary>
        /// <param name="xmlRoot">The source XML Doc</param>
        /// <param name="TagName">The tag/node whose value is to be retrieved</param>
        /// <returns>Returns the Value(InnerText/Value of the XML tag) of the passed in tag from the XMLDoc</returns>
        public static string GetTagValue(XmlDocument xmlRoot, string TagName)
        {
            try
            {

                // Returns the text of the first matching element anywhere in the document. If
                // there is no match, or xmlRoot is null, the exception is swallowed and an empty
                // string is returned.
                return xmlRoot.GetElementsByTagName(TagName)[0].InnerText;
            }
            catch 
            {                
            }
            return "";
        }
       
        /// <summary>
        /// Gets the inner text of the node with the passed in name under the Root node
        /// </summary>
        public static string GetNodeValue(XmlDocument xmlDoc, string tagName)
        {
            string value = "";

            if (xmlDoc != null && tagName != null && tagName.Trim() != "")
            {
                // Looks only at direct children of a document element named Root, unlike
                // GetTagValue, which searches the whole document.
                XmlNode node = xmlDoc.SelectSingleNode("Root/" + tagName);
                if (node != null)
                {
                    value = node.InnerText;
                }
            }

            return value;
        }
    }
}
