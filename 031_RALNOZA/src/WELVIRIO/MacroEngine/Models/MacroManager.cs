/*
 * Loads and saves a Macro as XML with XmlSerializer. Both calls record the path they used in the
 * macro's FilePath.
 */
using System.IO;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class MacroManager
    {
        public static Macro LoadMacro(string macroPath)
        {
            Macro macro = null;

            // FileShare.ReadWrite lets the file open even while another handle is still reading or
            // writing it.
            using (Stream stream = File.Open(macroPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlSerializer serializer = new XmlSerializer(typeof (Macro));
                macro = (Macro)serializer.Deserialize(stream);
                macro.FilePath = macroPath;
            }

            return macro;
        }

        public static void SaveMacro(Macro macro, string macroPath)
        {
            if (File.Exists(macroPath))
            {
                File.Delete(macroPath);
            }

            XmlSerializer serializer = new XmlSerializer(typeof (Macro));

            using (TextWriter writer = new StreamWriter(macroPath))
            {
                serializer.Serialize(writer, macro);
                // FilePath is set only after Serialize returns, so a write that throws leaves the
                // macro's old path unchanged.
                macro.FilePath = macroPath;
            }
        }
    }
}
