using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RALNOZA.CalManager
{
    /// <summary>
    /// One calibration point of a path: frequency (MHz), loss (dB) and the delta to the previous cal.
    /// </summary>
    public class Data
    {
        [XmlElement(ElementName = "Frequency")]
        public double Frequency { get; set; }

        [XmlElement(ElementName = "LossValue")]
        public double LossValue { get; set; }

        [XmlElement(ElementName = "DeltaValue")]
        public double DeltaValue { get; set; }
    }

    /// <summary>
    /// One calibrated path of the QTA cal data file.
    /// </summary>
    public class Path
    {
        [XmlElement(ElementName = "NAME")]
        public string NAME { get; set; }

        [XmlElement(ElementName = "ID")]
        public int ID { get; set; }

        [XmlElement(ElementName = "AdditionalLoss")]
        public double AdditionalLoss { get; set; }

        [XmlElement(ElementName = "CalCablePathName")]
        public string CalCablePathName { get; set; }

        [XmlElement(ElementName = "UseCalCable")]
        public bool UseCalCable { get; set; }

        [XmlElement(ElementName = "TesterID")]
        public string TesterID { get; set; }

        [XmlElement(ElementName = "CalDate")]
        public string CalDate { get; set; }

        [XmlElement(ElementName = "DataList")]
        public DataList DList { get; set; } = new DataList();
    }

    /// <summary>
    /// Root of the QTA cal data file: the list of calibrated paths.
    /// </summary>
    [XmlRootAttribute(ElementName = "root")]
    public class PathList
    {
        private List<Path> xmlPath = new List<Path>();

        [XmlElement(ElementName = "Path")]
        public List<Path> XmlPath
        {
            get { return xmlPath; }
            set { xmlPath = value; }
        }

        /// <summary>
        /// Reads the QTA cal data file.
        /// </summary>
        public PathList InitializeLossFile(string lossFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PathList));
            try
            {
                using (StreamReader freader = new StreamReader(lossFileName))
                {
                    return (PathList)serializer.Deserialize(freader);
                }
            }
            catch (Exception)
            {
                throw new SystemException("Failed to Initialize Cal Data File");
            }
        }
    }
}
