/*
 * Describes an XML-serializable settings document: the root BT element, in no namespace, holds one
 * PoutCalibration element whose Data children each carry RFCHAIN, Tech, PL and Offset as
 * attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// This class holds the Settings
    /// </summary>
  
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]

    public class BT
    {
        #region PbrCalibration
        [Serializable]
        public class PoutCalibrationClass
        {
            [Serializable]
            public class DataClass
            {
                [XmlAttribute]
                public byte RFCHAIN { get; set; }
                [XmlAttribute]
                public string Tech { get; set; }
                [XmlAttribute]
                public byte PL
                {
                    get;
                    set;
                }
                [XmlAttribute]
                public double Offset { get; set; }

            }
            /// <summary>
            /// Naming the list element Data writes each entry as its own Data element directly
            /// inside PoutCalibration, with no wrapping list element.
            /// </summary>
            [XmlElement("Data")]
            public List<DataClass> Data { get; set; }

        }
        [XmlElement]
        public PoutCalibrationClass PoutCalibration { get; set; }
        #endregion
    }
}
