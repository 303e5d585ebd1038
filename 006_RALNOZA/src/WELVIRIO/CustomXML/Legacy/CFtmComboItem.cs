/*
 * Pairs text to show with a value to use; XML serialization reads and writes both as attributes
 * named displayMember and valueMember.
 */
using System;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    [Serializable]
    public class CFtmComboItem
    {
        /// <summary>
        /// Starts both strings empty rather than null, so a new item shows and serializes as empty
        /// text.
        /// </summary>
        public CFtmComboItem()
        {
            displayValue = "";
            realValue = "";
        }
        public CFtmComboItem(string display, string real)
        {
            displayValue = display;
            realValue = real;
        }
        private string displayValue;
        private string realValue;
        [XmlAttribute]
        public string displayMember
        {
            get { return displayValue; }
            set { displayValue = value; }
        }
        [XmlAttribute]
        public string valueMember
        {
            get { return realValue; }
            set { realValue = value; }
        }
    }
}
