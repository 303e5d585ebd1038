/*
 * Decides whether a file needs full conversion by matching configured values against the ROOT's
 * configuration. Each argument is a name=value pair whose name is looked up first as a public
 * property of ConfigInfo and otherwise as a key in its Information list. The value may list
 * several accepted values separated by ",,". One match yields All; otherwise the result is
 * Session.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMXmlSchema;

namespace RALNOZA.XmlToDBPreProcess
{
    public class ConfigParametricPreProcessor : IPreProcess
    {
        public ConversionType ApplyPreProcessType(ref ROOT qtmXml, string[] Arguments)
        {
            // For example "PASS,,RETEST" accepts either PASS or RETEST.
            string[] valueSeperator = { ",," };
            ConversionType conversionType = ConversionType.Session;
            if (Arguments != null)
            {
                Dictionary<string, string> keyValuePair = PreProcessorUtils.NameValueSeperator(Arguments);
                foreach (var item in keyValuePair)
                {
                    // The property lookup matches the name exactly, while Information keys below
                    // are compared ignoring case.
                    if (PreProcessorUtils.PropertyExists(qtmXml.ConfigInfo, item.Key))
                    {
                        string qtmXmlValue = PreProcessorUtils.GetPropertyValue(qtmXml.ConfigInfo, item.Key);
                        if (ValueExistsInValueCollection(valueSeperator, item.Value, qtmXmlValue))
                        {
                            conversionType = ConversionType.All;
                            break;
                        }
                    }
                    else if (qtmXml.ConfigInfo.Information != null && qtmXml.ConfigInfo.Information.Length > 0)
                    {
                        foreach (var information in qtmXml.ConfigInfo.Information)
                        {
                            if (string.Compare(information.Key, item.Key, true) == 0 && ValueExistsInValueCollection(valueSeperator, item.Value, information.Value))
                            {
                                conversionType = ConversionType.All;
                                // This only ends the inner loop; the outer loop keeps going, but
                                // nothing resets All.
                                break;
                            }
                        }
                    }
                }
            }
            return conversionType;
        }

        private static bool ValueExistsInValueCollection(string[] valueSeperator, string valueCollection, string qtmXmlValue)
        {
            string[] processValue = valueCollection.Split(valueSeperator, StringSplitOptions.RemoveEmptyEntries);

            foreach (var item in processValue)
            {
                // A null or empty configuration value never matches; otherwise the comparison
                // ignores case.
                if (!string.IsNullOrEmpty(qtmXmlValue) && string.Compare(qtmXmlValue, item, true) == 0) { return true; }
            }
            return false;
        }
    }
}
