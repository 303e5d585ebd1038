/*
 * Sets the configuration's ExtendedData flag to "Yes" regardless of arguments and always requests
 * full conversion.
 */
using RALNOZA.QTMXmlSchema;
using System.Xml.Serialization;

namespace RALNOZA.XmlToDBPreProcess
{
    class ExtendedData : IPreProcess
    {
        public ConversionType ApplyPreProcessType(ref ROOT qtmXml, string[] Arguments)
        {
            qtmXml.ConfigInfo.ExtendedData = "Yes";
            return ConversionType.All;
        }
    }
}
