/*
 * Three observer classes turn Bluetooth traffic and library log messages into text written with
 * DebugMessage.Write to named debug windows. PacketDataObserver handles raw byte streams in both
 * directions: good data goes as hex to the raw-bytes window, warnings go as text to the warning
 * window, and any other PacketDataType is dropped. PacketObserver prints a decoded packet's name,
 * one line per field and its raw bytes. LogMessageObserver writes each log line with its type and
 * keeps a running count of ERROR lines until ResetErrorCount clears it.
 */
using System;
using System.Text;
using System.Linq;

using SELSATRO.Framework;

using RALNOZA.QTMDotNetKernelInterface;


namespace RALNOZA.CTE.BTTestSuite
{
    partial class BTDUT_SoC
    {
        public class PacketDataObserver : SELSATRO.Framework.IObserver<IncomingPacketData>, SELSATRO.Framework.IObserver<OutgoingPacketData>
        {
            private string rawBytesWindowName;
            private string warningMessageWindowName;

            public PacketDataObserver(string rawBytesWindowName, string warningMessageWindowName)
            {
                this.rawBytesWindowName = rawBytesWindowName;
                this.warningMessageWindowName = warningMessageWindowName;
            }

            /// <summary>
            /// The incoming and outgoing overloads differ only in their "Data In" and "Data Out"
            /// labels.
            /// </summary>
            public void NotifyObserver(IncomingPacketData packetData)
            {
                if (packetData.type == PacketDataType.Good)
                {
                    DebugMessage.Write(rawBytesWindowName, "Data In: " + Conversions.ByteArrayTo0xHexString(packetData.bytes) + "\r\n");
                }
                else if (packetData.type == PacketDataType.Warning)
                {
                    // Warning bytes are converted as text, not hex, and written without a trailing
                    // line break.
                    DebugMessage.Write(warningMessageWindowName, "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }

            public void NotifyObserver(OutgoingPacketData packetData)
            {
                if (packetData.type == PacketDataType.Good)
                {
                    DebugMessage.Write(rawBytesWindowName, "Data Out: " + Conversions.ByteArrayTo0xHexString(packetData.bytes) + "\r\n");
                }
                else if (packetData.type == PacketDataType.Warning)
                {
                    DebugMessage.Write(warningMessageWindowName, "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }
        }

        public class PacketObserver : SELSATRO.Framework.IObserver<PacketBase>
        {
            private string debugWindowName;

            public PacketObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            public void NotifyObserver(PacketBase packet)
            {
                DebugMessage.Write(debugWindowName, packet.Info.Name);
                foreach (PacketFieldInfo field in packet.Info.FieldInfoList)
                {
                    // Each field gets its own line, with any value note appended in spaced
                    // brackets.
                    StringBuilder tempBuilder = new StringBuilder();
                    tempBuilder.Append(field.ParameterName + " = " + field.Value);
                    if (!String.IsNullOrEmpty(field.ValueNote))
                    {
                        tempBuilder.Append(" ( " + field.ValueNote + " ) ");
                    }
                    DebugMessage.Write(debugWindowName, tempBuilder.ToString());
                }
                // Raw bytes come from re-serialising the packet with ToByteArray, followed by a
                // blank separator line.
                DebugMessage.Write(debugWindowName, "Raw bytes = " + Conversions.ByteArrayTo0xHexString(packet.ToByteArray()));
                DebugMessage.Write(debugWindowName, "\r\n");
            }
        }

        public class LogMessageObserver : SELSATRO.Framework.IObserver<LogMessage>
        {
            private string debugWindowName;
            /// <summary>
            /// Starts at 0 and only grows until ResetErrorCount is called.
            /// </summary>
            private int errorCount;

            public LogMessageObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            public void ResetErrorCount()
            {
                errorCount = 0;
            }

            public int GetErrorCount()
            {
                return errorCount;
            }

            public void NotifyObserver(LogMessage logMessage)
            {
                foreach (string line in logMessage.Lines)
                {
                    DebugMessage.Write(this.debugWindowName, logMessage.Type.ToString() + ": " + line + "\r\n");
                    // Counts lines, not messages, so an ERROR message with three lines adds 3.
                    if (logMessage.Type == LogMessageType.ERROR)
                    {
                        errorCount++;
                    }
                }
            }
        }

    }
}
