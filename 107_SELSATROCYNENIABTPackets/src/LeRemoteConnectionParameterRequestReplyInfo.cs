/*
 * Maps the LE Remote Connection Parameter Request Reply command onto seven editable fields and
 * back. It is the request's layout without the subevent code, plus the minimum and maximum
 * connection-event lengths. All seven fields can be edited. Each index in
 * UpdatePacketFromFieldInfo stands for the entry at the same position in the list built by
 * UpdateFieldInfoFromPacket.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRemoteConnectionParameterRequestReplyInfo : PacketInfoBase
    {
        public LeRemoteConnectionParameterRequestReplyInfo(LeRemoteConnectionParameterRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Remote Connection Parameter Request Reply";
            }

        }

        public override string DisplayGroup
        {
            get 
            {
                return "LE Controller";
            }
        } 

        public override void UpdateFieldInfoFromPacket()
        {
            LeRemoteConnectionParameterRequestReply packet = (LeRemoteConnectionParameterRequestReply)base.packet;

            fieldInfoList.Clear();

            // Handle first, so it is index 0. Every field here has a first flag of true, and none
            // of the setters throw.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
            // 0x0006 × 1.25 ms = 7.5 ms is the shortest interval, and 0x0C80 × 1.25 ms = 4 s is
            // the longest.
            fieldInfoList.Add(new PacketFieldInfo("Interval_Min", "Minimum value of the connection interval. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds", 16, FormatValue(packet.UserFields.IntervalMin, 16), "", "0006", "0C80", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Interval_Max", "Maximum value of the connection interval. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds", 16, FormatValue(packet.UserFields.IntervalMax, 16), "", "0006", "0C80", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Latency", "Maximum allowed slave latency for the connection specified as the number of connection events. Range: 0x0000 to 0x01F3 (499)", 16, FormatValue(packet.UserFields.Latency, 16), "", "0000", "01F3", true, true, false));
            // 0x000A × 10 ms = 100 ms up to 0x0C80 × 10 ms = 32 s.
            fieldInfoList.Add(new PacketFieldInfo("Timeout", "Supervision timeout for the connection. Range: 0x000A to 0x0C80, Time = N * 10 msec, Time Range: 100 msec to 32 seconds", 16, FormatValue(packet.UserFields.Timeout, 16), "", "000A", "0C80", true, true, false));
            // This uses the full 16-bit range. 0xFFFF = 65535 × 0.625 ms = 40959.375 ms, which is
            // the 40.9 s quoted.
            fieldInfoList.Add(new PacketFieldInfo("Minimum_CE_Length", "Information parameter about the minimum length of connection event needed for this LE connection. Range: 0x0000 to 0xFFFF, Time = N * 0.625 ms, Time Range: 0 ms to 40.9 seconds", 16, FormatValue(packet.UserFields.MinimumCeLength, 16), "", "0000", "FFFF", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Maximum_CE_Length", "Information parameter about the maximum length of connection event needed for this LE connection. Range: 0x0000 to 0xFFFF, Time = N * 0.625 ms, Time Range: 0 ms to 40.9 seconds", 16, FormatValue(packet.UserFields.MaximumCeLength, 16), "", "0000", "FFFF", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoteConnectionParameterRequestReply packet = (LeRemoteConnectionParameterRequestReply)base.packet;

            // The positions are 0 handle, 1 interval min, 2 interval max, 3 latency, 4 timeout, 5
            // minimum CE length, 6 maximum CE length.
            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.IntervalMin = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.IntervalMax = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.Latency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.Timeout = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // A value of up to FFFF fits the 16-bit field. Longer hex such as "10000" still
                // parses into the 32-bit property.
                packet.UserFields.MinimumCeLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.MaximumCeLength = Convert.ToUInt32(value, 16);
            }
        }
    }
}
