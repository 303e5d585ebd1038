/*
 * Reads and writes a whole test tree as XML through XmlSerializer, with SerializeComponents as the
 * root type. It can also recognise a tree file by looking for the root element name near the start
 * of the file. LoadTree returns null when the path does not exist. Parse errors propagate from
 * XmlSerializer as InvalidOperationException.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RALNOZA.QSPRTreeSchemaLibrary
{
    public static class QSPRTreeSchema
    {
        public static bool IsQSPRTreeFile(string filePath)
        {
            return HasText(filePath, "<SerializeComponents");
        }

        // Check only first 1K chars. 
        private static bool HasText(string filePath, string text)
        {
            const int Kb = 1024;

            using (StreamReader reader = new StreamReader(filePath))
            {
                try
                {
                    // ReadBlock fills at most 1024 chars; on a shorter file the rest stay '\0',
                    // which cannot create a false match. A tag that starts before char 1024 and
                    // ends after it is not found.
                    char[] chars = new char[Kb];
                    reader.ReadBlock(chars, 0, Kb);

                    string sChars = new string(chars);

                    // Lower-casing both sides makes the match case-insensitive, so
                    // "<serializecomponents" also counts.
                    if (sChars.ToLower().Contains(text.ToLower()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        public static SerializeComponents LoadTree(string filePath)
        {
            return Deserialize<SerializeComponents>(filePath);
        }

        public static void WriteTree(SerializeComponents treeObj, string filePath)
        {
            Serialize<SerializeComponents>(filePath, treeObj);
        }

        private static void Serialize<T>(string filePath, T obj) where T : class
        {
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                // The runtime type is used rather than T, so a derived object is written with its
                // own members; the file is overwritten, not appended.
                XmlSerializer ser = new XmlSerializer(obj.GetType());
                ser.Serialize(writer, obj);
                writer.Close();
            }
        }

        private static T Deserialize<T>(string filePath) where T : class
        {
            T obj = default(T);

            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are parsed, but with a null resolver no external entity or DTD is
                    // fetched.
                    settings.DtdProcessing = DtdProcessing.Parse;
                    settings.XmlResolver = null;

                    XmlSerializer ser = new XmlSerializer(typeof(T));
                    object o;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        o = ser.Deserialize(xmlReader);
                    }
                    reader.Close();

                    obj = o as T;
                }
            }

            return obj;
        }
    }
}
