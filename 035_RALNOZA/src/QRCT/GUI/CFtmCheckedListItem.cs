using System;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

///**************************************************************
// * This class is used to hold the data associated 
// * with a single item in a GUI's CheckedListbox control.
// * 
// * Members:
// *      => itemName: A string containing the name of this item.
// *         This name is displayed in the control.
// *      => itemChecked: A boolean that determines whether
// *         this item should be checked by default.
// *      => itemValue: A value representing this item.
// *************************************************************/
namespace QRCT.GUI
{
    /// <summary>
    /// Plain data holder for one checked-list entry; the XML serializer needs the public
    /// parameterless constructor and public fields.
    /// </summary>
    [Serializable]
    public class CFtmCheckedListItem
    {
        [XmlAttribute("ItemName")]
        public string itemName;        
        string valueStr;
        [XmlAttribute("CheckedDefault")]
        public bool itemChecked;
        /// <summary>
        /// Not serialized directly; it is filled from the ItemValue attribute when the XML is read.
        /// </summary>
        [XmlIgnore]
        public ulong itemValue;       

        /// <summary>
        /// Item value in string.
        /// This member is required since the XML serializer 
        /// can't deserialize to a fixed type form.
        /// </summary>
        [XmlAttribute]
        public string ItemValue
        {
            get { return valueStr; }
            set
            {
                // Any parse failure is swallowed, so a bad attribute leaves itemValue at its
                // previous value while valueStr already holds the new text.
                try
                {
                    // Upper-casing lets a "0x" prefix match the "0X" check below; a null value
                    // throws here and is swallowed like a parse error.
                    valueStr = value.ToUpper();
                    if (valueStr.Length > 0)
                    {
                        if (valueStr.StartsWith("0X"))
                        {
                            // Convert.ToUInt64 with base 16 accepts the "0X" prefix itself, so
                            // "0x1F" gives 31.
                            itemValue = Convert.ToUInt64(valueStr, 16);
                        }
                        else
                        {
                            // Without a prefix the text is read as decimal, so "10" gives 10,
                            // never 16.
                            itemValue = Convert.ToUInt64(valueStr);
                        }
                    }
                    else
                        itemValue = 0;
                }
                catch (Exception ex)
                {
                }
            }
        }
        public CFtmCheckedListItem()
        {
        }

        /// <summary>
        /// Sets itemValue directly and leaves valueStr null, so ItemValue returns null for items
        /// built here and such items serialize without that attribute.
        /// </summary>
        public CFtmCheckedListItem(string iName, ulong iValue, bool iChecked)
        {
            itemName = iName;
            itemValue = iValue;
            itemChecked = iChecked;
        }

        /// <summary>
        /// The list control shows whatever ToString returns, so this is the visible item text.
        /// </summary>
        public override string ToString()
        {
            return itemName;
        }       
    }   

    /******************************************************
     * This class is used to hold the data associated 
     * with a single item in a GUI's combo box.
     * 
     * Members:
     *      => displayMember: A string containing the name    
     *         of this item displayed name.
     *      => valueMember: A real value representing this     
     *         item.
     *******************************************************/
    [Serializable]
    public class CFtmComboItem
    {
        string displayValue;
        string realValue;
        /// <summary>
        /// Both strings start empty rather than null so bindings have text before the serializer
        /// sets the attributes.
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

        /// <summary>
        /// Display Value.
        /// This member is required since the XML serializer 
        /// can't deserialize to a fixed type form.
        /// </summary>
        [XmlAttribute]
        public string displayMember
        {
            get { return displayValue; }
            set
            {
                displayValue = value;              
            }
        }

        /// <summary>
        /// Real Value.
        /// This member is required since the XML serializer 
        /// can't deserialize to a fixed type form.
        /// </summary>
        [XmlAttribute]
        public string valueMember
        {
            get { return realValue; }
            set
            {
                realValue = value;
            }
        }
    }

    /// <summary>
    /// Custom data pair used by combo box to
    /// assign Displayed name and the actual value
    /// respectively.
    /// </summary>
    public class CFtmDataPair
    {
        string displayValue;
        /// <summary>
        /// Held as object so a combo box can carry any value type behind the display text.
        /// </summary>
        object realValue;

        /// <summary>
        /// Constructor.
        /// Display and Real value is set as empty string.
        /// </summary>
        public CFtmDataPair()
        {
            displayValue = "";
            realValue = "";
        }

        /// <summary>
        /// Constructor.
        /// Display and Real value is set as Input.
        /// </summary>
        /// <param name="display">Display Value</param>
        /// <param name="real">Real Value</param>
        public CFtmDataPair(string display, object real)
        {
            displayValue = display;
            realValue = real;
        }

        /// <summary>
        /// Display Value.
        /// </summary>
        public string displayMember
        {
            get { return displayValue; }         
        }

        /// <summary>
        /// Real Value.
        /// </summary>
        public object valueMember
        {
            get { return realValue; }          
        }

        public override string ToString()
        {
            // For "Low" and 3 this gives "Low - 3"; a null value yields "Low - ".
            return displayValue +" - "+ realValue;
        }       
    }

    /// <summary>
    /// Base class to QMSL data classes.
    /// </summary>
    public abstract class ftmData
    {
        protected RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.FTMDATASIZE dataSize;

        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.FTMDATASIZE size
        {
            get { return dataSize; }
            set { dataSize = value; }
        }
        /// <summary>
        /// Each derived class decides what type it stores here; size describes that payload.
        /// </summary>
        public abstract object data { get; set; }
    }
}
