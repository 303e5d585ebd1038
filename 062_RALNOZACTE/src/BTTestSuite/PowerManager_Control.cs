/*
 * Holds the XML shape of a voltage calibration file and reads such a file into objects. A
 * VoltageMappings root holds a list of MappingList entries, each keyed by a register address
 * string and a temperature string. Each entry carries a DataList whose Map entries pair a voltage
 * string with a register value string. VoltageCalibration walks that tree to find a register
 * value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace RALNOZA.CTE.BTTestSuite
{
    [XmlRoot(ElementName = "VoltageMappings")]
    public class VoltageMappings
    {
        [XmlElement(ElementName = "MappingList")]
        public List<MappingList> XmlPath
        {
            get { return xmlPath; }
            set { xmlPath = value; }
        }

        private List<MappingList> xmlPath = new List<MappingList>();
        /// <summary>
        /// Builds and returns a new object from the file and leaves the current instance unchanged,
        /// so callers must use the return value. Any failure, whether a missing file, a bad path or
        /// malformed XML, is replaced by a SystemException with a fixed message, and the original
        /// exception text is lost.
        /// </summary>
        public VoltageMappings InitializeLossFile(String calDataFileName)
        {
            VoltageMappings pathloss = new VoltageMappings();
            XmlSerializer serializer = new XmlSerializer(typeof(VoltageMappings));

            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(calDataFileName);
                pathloss = (VoltageMappings)serializer.Deserialize(reader);
                reader.Close();
            }
            catch (Exception)
            {
                throw new System.SystemException("Failed to Initialize Voltage Cal Data File, Wrong file format in file");
            }

            return pathloss;
        }
    }//end of class VoltageMappings

    [Serializable()]
    public class MappingList
    {
        private string regAddr;
        private string temperature;

        [XmlElement(ElementName = "RegisterAddress")]
        public string RegAddr
        {
            get { return regAddr; }
            set { regAddr = value; }
        }

        [XmlElement(ElementName = "Temperature")]
        public string Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }

        private DataList dList = new DataList();
        [XmlElement(ElementName = "DataList")]
        public DataList DList
        {
            get { return dList; }
            set { dList = value; }
        }
    }//end of class MappingList
  

    /// <summary>
    /// Holds one voltage and register value pair. Both are kept as raw strings, so lookups match
    /// the file text exactly.
    /// </summary>
    public class Map
    {
        [XmlElement(ElementName = "Voltage")]
        public string Voltage
        {
            get { return voltage; }
            set { voltage = value; }
        }

        [XmlElement(ElementName = "RegisterValue")]
        public string RegisterMapValue
        {
            get { return registerMapValue; }
            set { registerMapValue = value; }
        }

        private string voltage;
        private string registerMapValue;
    }//end of class Map
}//end of namespace RALNOZA.CTE.BTTestSuite
