/*
 * Holds Data items for XML serialization, each written as a sibling "Data" element directly inside
 * the DataList element, with no wrapping list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.CalManager
{
    public class DataList
    {
        [XmlElement(ElementName = "Data")]
        public List<Data> Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
        /// <summary>
        /// Starts empty, so a new or element-less DataList returns an empty list rather than null,
        /// unless the setter is given null.
        /// </summary>
        private List<Data> data = new List<Data>();
    }
}
