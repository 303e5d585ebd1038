using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// CalClasses are necessary to format data properly for writing and
    /// reading within a named sequence or other place that XML needs to be written.
    /// The XML attribute says what order to make the XML tags.  If the same tag
    /// appears more than once, then a list of that type class has to be used.
    /// Each sub element that is a list type class has its own tag name defined.  If 
    /// its tag name is "Channel", than each element in that list would be named "Channel".
    /// </summary>      
    [Serializable()]
    [System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
    public class BT
    {
        /// <summary>
        /// A null PoutCalibration is omitted from the output rather than written as an empty
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public PoutCalibrationClass PoutCalibration { get; set; }

        [Serializable()]
        public class PoutCalibrationClass
        {
            /// <summary>
            /// With an element name on a List, each item is written as its own repeated "Data"
            /// element directly under PoutCalibration, with no wrapping list element.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Data")]
            public List<PoutCalibrationClass.DataClass> Data { get; set; }

            [Serializable()]
            public class DataClass
            {
                /// <summary>
                /// Every DataClass property is an XML attribute, so each calibration entry is a
                /// single empty "Data" element carrying RFCHAIN, Channel, Tech, PL and Offset; a
                /// null Tech leaves that attribute out.
                /// </summary>
                [System.Xml.Serialization.XmlAttribute()]
                public byte RFCHAIN { get; set; }
                
                [System.Xml.Serialization.XmlAttribute()]
                public uint Channel { get; set; }

                [System.Xml.Serialization.XmlAttribute()]
                public string Tech { get; set; }

                [System.Xml.Serialization.XmlAttribute()]
                public byte PL { get; set; }

                [System.Xml.Serialization.XmlAttribute()]
                public float Offset { get; set; }
            }
        }
    }
}
