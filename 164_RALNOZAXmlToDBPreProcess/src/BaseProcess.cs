/*
 * Runs the pre-processor named by each dictionary key against the same ROOT, passing that entry's
 * arguments, and returns the conversion level to use. Keys other than the four handled ones are
 * skipped.
 */
using System.Collections.Generic;
using RALNOZA.QTMXmlSchema;

namespace RALNOZA.XmlToDBPreProcess
{
    public static class BaseProcess
    {
        public static ConversionType ApplyPreProcessType(ref ROOT qtmXml, Dictionary<string, string[]> PreProcessArguments)
        {
            // An empty dictionary, or one holding only unhandled keys, leaves the result at All.
            ConversionType conversionType = ConversionType.All;

            foreach (var item in PreProcessArguments)
            {
                // Each handled entry overwrites the result, so the last one visited decides it and
                // an earlier All is not kept.
                switch (item.Key)
                {
                    case "Parametric":
                        conversionType = new ConfigParametricPreProcessor().ApplyPreProcessType(ref qtmXml, item.Value);
                        break;

                    case "Session":
                        conversionType = new SessionData().ApplyPreProcessType(ref qtmXml, item.Value);
                        break;

                    case "Extended":
                        conversionType = new ExtendedData().ApplyPreProcessType(ref qtmXml, item.Value);
                        break;

                    case "SplitErrorCode":
                        conversionType = new SplitErrorCode().ApplyPreProcessType(ref qtmXml, item.Value);
                        break;

                    default:
                        break;
                }
            }

            return conversionType;
        }
    }
}
