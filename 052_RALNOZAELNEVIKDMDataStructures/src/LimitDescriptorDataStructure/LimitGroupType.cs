/*
 * Describes a limit group by index, name and color, each read from and written to an XML attribute
 * of the same lowercase name.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
    [Serializable()]
    public class LimitGroupType
    {
        private string limitIndex;
        private string limitName;
        private string limitColor;

        /// <summary>
        /// The index is stored exactly as given, with no trimming, parsing or check. A list of
        /// these objects is what OutputParamInfo.SaveParamFailedState takes to choose its per-index
        /// custom limit path.
        /// </summary>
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
        [XmlAttribute("name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name
        {
            get
            {
                return this.limitName;
            }
            set
            {
                this.limitName = value;
            }
        }

        /// <remarks/>
        [XmlAttribute("color", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Color
        {
            get
            {
                return this.limitColor;
            }
            set
            {
                this.limitColor = value;
            }
        }
    }
}
