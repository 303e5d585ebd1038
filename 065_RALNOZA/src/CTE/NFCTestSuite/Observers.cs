using System;
using SELSATRO.Framework;

namespace RALNOZA.CTE.NFCTestSuite
{
    /// <summary>
    /// Observer for percent complete reports back from the combined scripter.
    /// </summary>
    public class PercentCompleteObserver : SELSATRO.Framework.IObserver<int>
    {
        /// <summary>
        /// Logger used by this observer
        /// </summary>
        private Logger logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">Logger to use for message output.</param>
        public PercentCompleteObserver(Logger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Report back percent complete on the applet.
        /// </summary>
        /// <param name="percentComplete">Percent complete of current applet.</param>
        public void NotifyObserver(int percentComplete)
        {
            // One line per report, so frequent progress updates can crowd the main log.
            this.logger.LogMessage(percentComplete.ToString() + " percent complete");
        }
    }

    /// <summary>
    /// Observer that reports the packets going in and out of the combined scripter.
    /// </summary>
    public class PacketDataObserver : SELSATRO.Framework.IObserver<IncomingPacketData>, SELSATRO.Framework.IObserver<OutgoingPacketData>
    {
        /// <summary>
        /// Logger used by this observer
        /// </summary>
        private Logger logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">Logger to use for output of raw bytes going between the phone and PC.</param>
        public PacketDataObserver(Logger logger)
        {
            this.logger = logger;
        }
  
        /// <summary>
        /// For any incoming packet data, logs the packet type and data.
        /// </summary>
        /// <param name="packetData">Incoming packet data.</param>
        public void NotifyObserver(IncomingPacketData packetData)
        {
            // Only data and warning packets are logged; any other packet type is dropped silently.
            if (packetData.type == PacketDataType.Data)
            {
                // Data is written as 0x-prefixed hex with a trailing line break, while warnings
                // below are text with none.
                logger.LogRawBytesMessage("Data In: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
            }
            if (packetData.type == PacketDataType.WarningMessage)
            {
                // Warning payloads are turned into text rather than hex, so a non-text warning
                // shows as whatever characters the bytes map to.
                logger.LogRawBytesMessage("Warning: " + Conversions.ByteArrayToString(packetData.bytes));
            }
        }

        /// <summary>
        /// For any outgoing packet data, logs the packet type and data.
        /// </summary>
        /// <param name="packetData">Outgoing packet data.</param>
        public void NotifyObserver(OutgoingPacketData packetData)
        {
            if (packetData.type == PacketDataType.Data)
            {
                // Same layout as incoming data, with only the direction tag changed, so both
                // directions line up in one window.
                logger.LogRawBytesMessage("Data Out: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
            }
            if (packetData.type == PacketDataType.WarningMessage)
            {
                logger.LogRawBytesMessage("Warning: " + Conversions.ByteArrayToString(packetData.bytes));
            }
        }
    }

    /// <summary>
    /// Observer that reports the individual packet data from the combined scripter.
    /// </summary>
    public class PacketObserver : SELSATRO.Framework.IObserver<PacketBase>
    {
        /// <summary>
        /// Logger used by this observer.
        /// </summary>
        private Logger logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">Logger to use for output of message data.</param>
        public PacketObserver(Logger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// For any packet received, is called with data between start and footer frame bytes.
        /// </summary>
        /// <param name="packet">Received packet object</param>
        public void NotifyObserver(PacketBase packet)
        {
            // The packet name comes first so the field lines below can be read under it.
            logger.LogMessage(packet.Info.Name);
            foreach (PacketFieldInfo packetInfo in packet.Info.FieldInfoList)
            {
                // Field values are joined into the string by their own ToString, so the output
                // format depends on each field's type.
                logger.LogMessage(packetInfo.ParameterName + " = " + packetInfo.Value);
            }
            //log the raw packet bytes received
            logger.LogMessage("Raw bytes = " + Conversions.ByteArrayTo0xHexString(packet.ToByteArray(), false));
            // A blank line separates packets in the main log.
            logger.LogMessage("\r\n");
        }
    }

    /// <summary>
    /// Observer that reports the log messages from the combined scripter.
    /// </summary>
    public class LogMessageObserver : SELSATRO.Framework.IObserver<LogMessage>
    {
        /// <summary>
        /// Logger used by this observer.
        /// </summary>
        private Logger logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">Logger to use for output of message data.</param>
        public LogMessageObserver(Logger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Resets the number of errors observed.
        /// </summary>
        public void ResetErrorCount()
        {
            // The count keeps growing across scripter runs until this is called, so reset it
            // before each test that reads it.
            errorCount = 0;
        }

        /// <summary>
        /// Returns the current number of errors encountered.
        /// </summary>
        /// <returns>Count of errors</returns>
        public int GetErrorCount()
        {
            return errorCount;
        }

        /// <summary>
        /// Counter for number of errors observed.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// Called when log messages are received by the observer.
        /// Logs each line into a window and counts lines of the error log message type.
        /// </summary>
        /// <param name="logMessage">Log message object received</param>
        public void NotifyObserver(LogMessage logMessage)
        {
            // A message with no lines is neither logged nor counted.
            foreach (string line in logMessage.Lines)
            {
                logger.LogMessage(logMessage.Type + ": " + line + "\r\n");

                if (logMessage.Type == LogMessageType.ERROR)
                {
                    // Counts lines, not messages: one ERROR message with three lines adds 3.
                    errorCount++;
                }
            }
        }
    }
}
