/*
 * Holds one named, checkable list entry that XML serialization reads and writes as attributes,
 * keeping its value both as the text from the XML and as a parsed number in itemValue.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    [Serializable]
    public class CFtmCheckedListItem
    {
        [XmlAttribute("ItemName")]
        public string itemName;
        private string valueStr;
        [XmlAttribute("CheckedDefault")]
        public bool itemChecked;
        [XmlIgnore]
        public ulong itemValue;
        [XmlAttribute]
        public string ItemValue
        {
            get { return valueStr; }
            set
            {
                try
                {
                    // Uppercasing lets one "0X" test cover both prefix cases, and base-16 parsing
                    // accepts that prefix: "0x1f" becomes "0X1F" and gives 31. On a parse failure
                    // valueStr is already updated but itemValue keeps its old number.
                    valueStr = value.ToUpper();
                    if (valueStr.Length > 0)
                    {
                        if (valueStr.StartsWith("0X"))
                        {
                            itemValue = Convert.ToUInt64(valueStr, 16);
                        }
                        else
                        {
                            itemValue = Convert.ToUInt64(valueStr);
                        }

                    }
                    else
                    {
                        itemValue = 0;
                    }
                }
                catch (Exception e)
                {
                    LoggerFactory.Logger.LogMessage("Fail to parse the checkedListItem:" + e.Message, LogCategory.Error);
                }
            }
        }
        public CFtmCheckedListItem()
        {
        }
        /// <summary>
        /// Sets itemValue directly and leaves valueStr alone, so ItemValue stays null for items
        /// built this way.
        /// </summary>
        public CFtmCheckedListItem(string iName, ulong iValue, bool iChecked)
        {
            this.itemName = iName;
            this.itemValue = iValue;
            this.itemChecked = iChecked;
        }
        //return string representation of the object class...
        public override string ToString()
        {
            return itemName;
        }
    }
}
