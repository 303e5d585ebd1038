/*
 * Requests full conversion when any argument exactly equals the tester ID or the Result of the
 * configuration; with no match or null arguments it returns Session.
 */
using RALNOZA.QTMXmlSchema;

namespace RALNOZA.XmlToDBPreProcess
{
    public class SessionData : IPreProcess
    {
        public ConversionType ApplyPreProcessType(ref ROOT qtmXml, string[] Arguments)
        {
            ConversionType conversionType = ConversionType.Session;
            if (Arguments != null)
            {
                foreach (var argument in Arguments)
                {
                    // The comparison is case-sensitive, unlike the parametric matcher.
                    if (qtmXml.ConfigInfo.TESTERID == argument || qtmXml.ConfigInfo.Result == argument)
                    {
                        conversionType = ConversionType.All;
                    }
                }
            }
            return conversionType;
        }
    }
}
