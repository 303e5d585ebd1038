/*
 * Converts QSEQTestRecord objects to and from XML files with XmlSerializer. Deserialize reads an
 * existing file and returns the record, and Serialize writes one as tab-indented XML, replacing
 * any existing file, then calls the given callback. The two methods share no state.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using QSEQ_TestRecord_Schema;

namespace QSEQCtrl.Utils {
  public class SerializerUtils {
    public static QSEQTestRecord Deserialize(string fileName) {
      FileStream fileStream = null;
      try {
        var ser = new XmlSerializer(typeof(QSEQTestRecord));
        fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        XmlReader reader = XmlReader.Create(fileStream);
        QSEQTestRecord recordXML = (QSEQTestRecord)ser.Deserialize(reader);
        fileStream.Close();
        return recordXML;
      } catch (Exception ex) {
        // fileStream stays null when the serializer or the file open failed, so there is nothing
        // to close.
        if (fileStream != null) {
          fileStream.Close();
        }
        throw ex;
      }
    }

    public static void Serialize(string outputFileName, QSEQTestRecord qSEQTestRecord, Action callback) {
      try {
        // writing over a read-only file raises an IO error,
        // so the read-only attribute is removed before
        // serializing any file

        if (File.Exists(outputFileName)) {
          // Setting Normal replaces every attribute, including read-only.
          File.SetAttributes(outputFileName, FileAttributes.Normal);
          FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Write, outputFileName);
        }

        var ser = new XmlSerializer(typeof(QSEQTestRecord));
        XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
        XmlWriter writer = XmlWriter.Create(outputFileName, settings);
        ser.Serialize(writer, qSEQTestRecord);
        writer.Close();
        // Runs only after the writer has closed without error, so the file is complete when the
        // callback sees it.
        callback();
      } catch (Exception ex) {
        throw ex;
      }
    }
  }
}
