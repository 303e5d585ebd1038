// Written for the build: QTMUtility and QsprUtility are in no part; these are the members that
// TestResultsLite calls (its layout settings file and the numbers of enumerated parameter values).
using System;
using System.IO;
using System.Xml.Serialization;

namespace QsprMiscShared.Utilities
{
    public static partial class QTMUtility
    {
        /// <summary>Writes obj to filePath as XML.</summary>
        public static void Serialize<T>(string filePath, T obj)
        {
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        public static T Deserialize<T>(string filePath)
        {
            using (StreamReader reader = new StreamReader(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    public static partial class QsprUtility
    {
        /// <summary>
        /// Finds text among the enumerated values of a parameter's constraints ("Off=0;On=1",
        /// "0 Off;1 On" or "Off;On", an entry without a number taking the next one) and gives its
        /// number; false when no entry names it.
        /// </summary>
        public static bool GetParamEnumValueAsDouble(string text, string constraints, out double value)
        {
            value = 0;
            int index = -1;
            foreach (string entry in (constraints ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = entry.Trim();
                int number;
                int equals = name.IndexOf('=');
                int space = name.IndexOfAny(new[] { ' ', ',', '.', ':' });
                if (equals >= 0 && int.TryParse(name.Substring(equals + 1).Trim(), out number))
                {
                    name = name.Substring(0, equals).Trim();
                    index = number;
                }
                else if (equals < 0 && space > 0 && int.TryParse(name.Substring(0, space), out number))
                {
                    name = name.Substring(space + 1).Trim();
                    index = number;
                }
                else
                {
                    index++;
                }
                if (name == text.Trim())
                {
                    value = index;
                    return true;
                }
            }
            return false;
        }
    }
}
