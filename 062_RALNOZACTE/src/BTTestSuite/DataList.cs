/*
 * Holds Map entries that XmlSerializer writes as repeated Map elements directly, with no enclosing
 * list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace RALNOZA.CTE.BTTestSuite
{
    public class DataList
    {
        /// <summary>
        /// Starts empty so Map is non-null until the setter assigns another list.
        /// </summary>
        private List<Map> data = new List<Map>();
        [XmlElement(ElementName = "Map")]
        public List<Map> Map
        {
            get
            { return data; }
            set
            { data = value; }
        }
    }
}
