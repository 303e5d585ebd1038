/*
 * Serializes, under a ModuleSettings root, a list of module names written as BlackListModule items
 * inside a BlackListModules element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    [XmlRoot("ModuleSettings")]
    public class ModuleSettings
    {
        /// <summary>
        /// Starts as an empty list, so the property is not null unless the setter assigns null.
        /// </summary>
        private List<string> blackListModules = new List<string>();

        [XmlArray("BlackListModules"), XmlArrayItem(typeof(string), ElementName = "BlackListModule")]
        public List<string> BlackListModules
        {
            get 
            {
                return blackListModules;
            }
            set
            {
                blackListModules = value;
            }
        }
    }
}
