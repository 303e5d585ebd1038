/*
 * Reads an NVM definition from an XML file with XmlSerializer and returns the deserialized
 * NVMDataDefinition, closing the file stream after deserializing.
 */
namespace SELSATRO.CYNENIA.NFC.NVM
{
    #region << Dependencies >>

    using System.IO;
    using System.Xml.Serialization;

    #endregion << Dependencies >>

    public class NVMData
    {
        public static NVMDataDefinition LoadFromFile(string filename)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(NVMDataDefinition));
            FileStream stream = File.OpenRead(filename);
            NVMDataDefinition nvmFileContents = (NVMDataDefinition)xmlSerializer.Deserialize(stream);
            stream.Close();
            return nvmFileContents;
        }
    }
}
