/*
 * Pairs a list of ElementLocator entries with a string Value; XmlSerializer builds it through the
 * empty constructor.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class MacroStep
    {
        public MacroStep()
        {
        }

        public MacroStep(List<ElementLocator> elementLocators, string value)
        {
            ElementLocators = elementLocators;
            Value = value;
        }

        /// <summary>
        /// With [XmlElement] on a list, each locator is written as a repeated ElementLocators
        /// element, with no element wrapping the list.
        /// </summary>
        [XmlElement]
        public List<ElementLocator> ElementLocators { get; set; }

        [XmlElement]
        public string Value { get; set; }
    }
}
