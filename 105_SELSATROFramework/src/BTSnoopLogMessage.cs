namespace SELSATRO.Framework {

using System.Xml.Serialization;

    /// <summary>
    /// One queued snoop record. Its timeStamp is already in the big-endian byte form that the file
    /// uses.
    /// </summary>
    public class BTSnoopLogMessage {

        /// <summary>
        /// enum for direction of logged packet
        /// </summary>
        [XmlType(TypeName = "BTSnoopLogMessageLogMessageType")]
        public enum LogMessageType { InComing, OutGoing };

        /// <summary>
        /// Direction of the packet
        /// </summary>
        public LogMessageType messageType { get; set; }

        /// <summary>
        /// Logged data 
        /// </summary>
        public byte[] logData { get; set; }

        /// <summary>
        /// Timestamp of the packet
        /// </summary>
        public byte[] timeStamp { get; set; }
    }
}
