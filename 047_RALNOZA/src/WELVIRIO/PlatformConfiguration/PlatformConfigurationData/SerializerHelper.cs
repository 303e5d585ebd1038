/*
 * Writes an object to an XML file through XmlSerializer and reads one back. The two directions
 * handle failure in opposite ways: saving rethrows any exception, while loading prints the message
 * to the console and returns default(T).
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData
{
    public class SerializerHelper
    {
        /// <summary>
        /// Serilaze the Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serializableObject"></param>
        /// <param name="fileName"></param>
        public  void SerializeObject<T>(T serializableObject, string fileName)
        {
            // A null object writes nothing and leaves any existing file untouched.
            if (serializableObject == null) { return; }
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // The runtime type is used, so a derived object is written with its own members
                // rather than only those of T.
                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());
                // Please refer FXCop Warning 1001 for the following using satements.
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, serializableObject);
                    // Serialize leaves the position at the end of the stream. Without this rewind,
                    // Load would find no root element.
                    stream.Position = 0;
                    xmlDocument.Load(stream);
                    xmlDocument.Save(fileName);
                    stream.Close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deserilaze the object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public  T DeSerializeObject<T>(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) { return default(T); }

            T objectOut = default(T);

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileName);
                string xmlString = xmlDocument.OuterXml;

                // Please refer FXCop Warning 1001 for the following using satements.
                using (StringReader read = new StringReader(xmlString))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    using (XmlReader reader = new XmlTextReader(read) { XmlResolver = null })
                    {
                        objectOut = (T)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    read.Close();
                }
            }

            catch (System.Exception ex)
            {
                // A missing, malformed or mismatched file ends up here, so callers get null for
                // reference types and must check for it.
                System.Console.WriteLine(ex.Message);
            }

            return objectOut;
        }

    }

}
