using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RALNOZA.CalManager
{
    /// <summary>
    /// Instruments used by every path that names none of its own.
    /// </summary>
    public class GlobalResourceID
    {
        [XmlElement(ElementName = "SGResourceID")]
        public string SGResourceID { get; set; }

        [XmlElement(ElementName = "PMResourceID")]
        public string PMResourceID { get; set; }

        [XmlElement(ElementName = "SAResourceID")]
        public string SAResourceID { get; set; }
    }

    /// <summary>
    /// The operator's instructions shown before a path is calibrated.
    /// </summary>
    public class InstructionsList
    {
        [XmlElement(ElementName = "Instruction")]
        public string[] DefInstructions { get; set; } = new string[0];
    }

    /// <summary>
    /// How one path is calibrated: instruments, generator level, limits and instructions.
    /// </summary>
    public class DefPath
    {
        [XmlElement(ElementName = "NAME")]
        public string NAME { get; set; }

        [XmlElement(ElementName = "ID")]
        public int ID { get; set; }

        [XmlElement(ElementName = "CalInstrumentType")]
        public string CalInstrumentType { get; set; }

        [XmlElement(ElementName = "UseCalCable")]
        public string UseCalCable { get; set; }

        [XmlElement(ElementName = "CalCablePathName")]
        public string CalCablePathName { get; set; }

        [XmlElement(ElementName = "AuxPathLossPath")]
        public string AuxPathLossPath { get; set; }

        [XmlElement(ElementName = "MaxValue")]
        public double MaxValue { get; set; }

        [XmlElement(ElementName = "MinValue")]
        public double MinValue { get; set; }

        [XmlElement(ElementName = "MaxVerifyDelta")]
        public double MaxVerifyDelta { get; set; }

        [XmlElement(ElementName = "InitSigGenLevel")]
        public int InitSigGenLevel { get; set; }

        [XmlElement(ElementName = "SGResourceID")]
        public string SGResourceID { get; set; }

        [XmlElement(ElementName = "PMResourceID")]
        public string PMResourceID { get; set; }

        [XmlElement(ElementName = "SAResourceID")]
        public string SAResourceID { get; set; }

        [XmlElement(ElementName = "InstructionsList")]
        public InstructionsList InstructionsList { get; set; } = new InstructionsList();
    }

    public class DefPathList
    {
        [XmlElement(ElementName = "Path")]
        public List<DefPath> XmlPath { get; set; } = new List<DefPath>();
    }

    /// <summary>
    /// Root of the path definition file.
    /// </summary>
    [XmlRootAttribute(ElementName = "root")]
    public class PathDefRoot
    {
        [XmlElement(ElementName = "GlobalResourceID")]
        public GlobalResourceID GlobalResourceID { get; set; } = new GlobalResourceID();

        [XmlElement(ElementName = "PathList")]
        public DefPathList DefPathList { get; set; } = new DefPathList();

        /// <summary>
        /// Reads the path definition file.
        /// </summary>
        public PathDefRoot InitializePathDefFile(string pathDefFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PathDefRoot));
            try
            {
                using (StreamReader freader = new StreamReader(pathDefFileName))
                {
                    return (PathDefRoot)serializer.Deserialize(freader);
                }
            }
            catch (Exception)
            {
                throw new SystemException("Failed to Initialize Path Definition File");
            }
        }
    }
}
