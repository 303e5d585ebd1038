/*
 * Holds one measured parameter of a test, plus optional array items that each carry a row and a
 * column, in a shape XmlSerializer can write and read. The three public AddArrayItem overloads
 * differ only in whether they pass a numeric value with limits or a text value with an optional
 * hyperlink. Each overload fills the unused arguments with empty strings and hands off to one
 * private builder. That builder creates the list on first use and appends one ArrayResult per
 * call. Extra key/value details live in a dictionary that is kept out of the XML.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// One array cell: a numeric cell fills Value and the limits, while a text cell fills
    /// CHAR_Value and possibly ExtHyperLink.
    /// </summary>
    [Serializable]
    public class ArrayResult
    {
        public string Name;
        public string RowIndex;
        public string LowerLimit;
        public double? Value;
        public string UpperLimit;
        public string ExtHyperLink;
        public string CHAR_Value;
        public string ColumnIndex;
    }

    [Serializable]
    public class ParamResult
    {
        public const double ERROR_VALUE = -9999;
        public string Name;
        public string UnitOfMeasure;
        private System.Collections.ArrayList arrayStr;
        public string LowerLimit;
        public double? Value;
        public string CHAR_Value;
        public string ExtHyperLink;
        public string UpperLimit;
        public string Index;
        public bool? Result;

        /// <summary>
        /// Each ArrayResult in the list is written as a sibling Array element directly inside the
        /// parameter, with no wrapping list element, which matches how ROOTTESTParamResults reads
        /// them back.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(ArrayResult))]
        public System.Collections.ArrayList Array
        {
            get
            {
                return arrayStr;
            }
            set
            {
                arrayStr = value;
            }
        }

        /// <summary>
        /// Numeric item: CHAR_Value and ExtHyperLink are set to empty strings. Any failure is
        /// rethrown as a plain Exception whose message names the item, so the original exception
        /// type and stack are not kept.
        /// </summary>
        public void AddArrayItem(string arrayItemName, string arrayItemIndex, string arrayItemColIndex, double? arrayItemValue, string arrayItemUpperLimit, string arrayItemLowerLimit)
        {
            try
            {
                AddArrayItemData(arrayItemName, arrayItemIndex, arrayItemColIndex, arrayItemValue, arrayItemUpperLimit, arrayItemLowerLimit, "", "");
            }
            catch (Exception ex)
            {
                throw new Exception("AddArrayItem failed for ArrayItem: " + arrayItemName + "; Error: " + ex.Message);
            }
        }

        public void AddArrayItem(string arrayItemName, string arrayItemIndex, string arrayItemColIndex, string arrayItemCharValue, string arrayItemExtHyperLink)
        {
            try
            {
                AddArrayItemData(arrayItemName, arrayItemIndex, arrayItemColIndex, null, "", "", arrayItemCharValue, arrayItemExtHyperLink);
            }
            catch (Exception ex)
            {
                throw new Exception("AddArrayItem failed for ArrayItem: " + arrayItemName + "; Error: " + ex.Message);
            }
        }

        public void AddArrayItem(string arrayItemName, string arrayItemIndex, string arrayItemColIndex, string arrayItemCharValue)
        {
            try
            {
                AddArrayItemData(arrayItemName, arrayItemIndex, arrayItemColIndex, null, "", "", arrayItemCharValue, "");
            }
            catch (Exception ex)
            {
                throw new Exception("AddArrayItem failed for ArrayItem: " + arrayItemName + "; Error: " + ex.Message);
            }
        }
       
        /// <summary>
        /// Array stays null until the first item is added, so a parameter with no items serializes
        /// no Array elements at all.
        /// </summary>
        private void AddArrayItemData(string arrayItemName, string arrayItemIndex, string arrayItemColIndex, double? arrayItemValue, string arrayItemUpperLimit, string arrayItemLowerLimit, string arrayItemCharValue, string arrayItemExtHyperLink)
        {
            try
            {
                if (Array == null)
                {
                    Array = new System.Collections.ArrayList();
                }
                
                ArrayResult arrayItem = new ArrayResult();
                arrayItem.Name = arrayItemName;
                arrayItem.RowIndex = arrayItemIndex;
                arrayItem.ColumnIndex = arrayItemColIndex;
                arrayItem.Value = Utility.ConvertObjToDouble(arrayItemValue);                
                arrayItem.UpperLimit = arrayItemUpperLimit;
                arrayItem.LowerLimit = arrayItemLowerLimit;
                arrayItem.CHAR_Value = arrayItemCharValue;
                arrayItem.ExtHyperLink = arrayItemExtHyperLink;
                
                Array.Add(arrayItem);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, string> additionalInfo = new Dictionary<string, string>();
        
        /// <summary>
        /// Setting a key that already exists replaces its value instead of throwing, because the
        /// old entry is removed before Add. A null key still throws from the dictionary.
        /// </summary>
        public void AdditionalInfo(String key, String value)
        {
            if (additionalInfo.ContainsKey(key))
            {
                additionalInfo.Remove(key);
            }
            additionalInfo.Add(key, value);
        }
    }
}
