/*
 * Describes one limit entry as an index and a value, both kept as text and mapped to the XML
 * attributes "index" and "value"; parsing happens where the value is used, as in OutputParamInfo.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
    public class Limit : RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.BindableObject
    {
        private string limitIndex;
        private string limitVal;

        public Limit()
        { }

        /// <summary>
        /// Copies both strings and passes the source to the base copy constructor, so a copy can be
        /// changed without touching the source's index and value.
        /// </summary>
        public Limit(Limit lim)
            : base(lim)
        {
            this.limitIndex = lim.limitIndex;
            this.limitVal = lim.limitVal;
        }


        /// <remarks/>
        [XmlAttribute("index", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Index
        {
            get
            {
                return this.limitIndex;
            }
            set
            {
                this.limitIndex = value;
            }
        }

        /// <remarks/>
        [XmlAttribute("value", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Val
        {
            get
            {
                return this.limitVal;
            }
            set
            {
                this.limitVal = value;
            }
        }
    }
}
