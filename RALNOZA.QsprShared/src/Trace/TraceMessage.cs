using System;
using System.IO;
using System.Xml;

namespace RALNOZA.QsprShared.Trace
{
    /// <summary>
    /// Kinds of trace message. The two application versions name some kinds in capitals and some in
    /// mixed case; both spellings stand for the same kind.
    /// </summary>
    public enum TraceMessageType
    {
        Trace,
        Enter,
        Debug,
        Verbose,
        VERBOSE = Verbose,
        Information,
        Info = Information,
        INFORMATION = Information,
        Progress,
        Warning,
        WARNING = Warning,
        Error,
        ERROR = Error,
        Exception,
        EXCEPTION = Exception,
        Fatal
    }

    /// <summary>
    /// The application's trace log: an XML file of messages (time, kind, source, text) written
    /// between StartXMLLogging and EndXMLLogging. Write records a message while the log is open;
    /// WriteAlways also opens the log when it is closed.
    /// </summary>
    public static class TraceMessage
    {
        private static readonly object sync = new object();
        private static XmlWriter writer;

        private static string logFile;

        public static void StartXMLLogging()
        {
            lock (sync)
            {
                if (writer != null)
                    return;
                string folder = Path.Combine(Path.GetTempPath(), "QSPR", "Logs");
                Directory.CreateDirectory(folder);
                logFile = Path.Combine(folder, "QSPR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + System.Diagnostics.Process.GetCurrentProcess().Id + ".xml");
                writer = XmlWriter.Create(logFile, new XmlWriterSettings { Indent = true });
                writer.WriteStartElement("QSPRTrace");
            }
        }

        public static void EndXMLLogging()
        {
            lock (sync)
            {
                if (writer == null)
                    return;
                writer.WriteEndElement();
                writer.Close();
                writer = null;
            }
        }

        /// <summary>Puts everything written so far into the file.</summary>
        public static void EndSuppressedMsgLogging()
        {
            lock (sync)
            {
                if (writer != null)
                    writer.Flush();
            }
        }

        public static void Write(string source, string message)
        {
            Write(source, message, TraceMessageType.Trace);
        }

        public static void Write(string source, string message, TraceMessageType type)
        {
            lock (sync)
            {
                if (writer == null)
                    return;
                writer.WriteStartElement("Message");
                writer.WriteAttributeString("Time", DateTime.Now.ToString("o"));
                writer.WriteAttributeString("Type", type.ToString());
                writer.WriteAttributeString("Source", source ?? "");
                writer.WriteString(message ?? "");
                writer.WriteEndElement();
            }
        }

        public static void WriteAlways(string source, string message)
        {
            WriteAlways(source, message, TraceMessageType.Information);
        }

        public static void WriteAlways(string source, string message, TraceMessageType type)
        {
            StartXMLLogging();
            Write(source, message, type);
            EndSuppressedMsgLogging();
        }
    }
}
