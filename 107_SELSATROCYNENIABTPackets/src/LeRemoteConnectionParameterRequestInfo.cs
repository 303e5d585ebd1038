/*
 * Displays an LE Remote Connection Parameter Request event as six fields and writes edits back.
 * The subevent code is listed first but is read-only. The other five fields are hex values with
 * min and max strings taken from their descriptions. The setter's index chain follows the Add
 * order exactly.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRemoteConnectionParameterRequestInfo : PacketInfoBase
    {
        public LeRemoteConnectionParameterRequestInfo(LeRemoteConnectionParameterRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Remote Connection Parameter Request";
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
            LeRemoteConnectionParameterRequest packet = (LeRemoteConnectionParameterRequest)base.packet;

            fieldInfoList.Clear();

            // All three flags are false here. This is the only entry in this class with a false
            // first flag, and the setter throws at this index.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Remote Connection Parameter Request event", 8, FormatValue(packet.UserFields.SubeventCode, 8), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
            // The value counts 1.25 ms steps: 0x0006 = 6 × 1.25 = 7.5 ms, and 0x0C80 = 3200 × 1.25
            // = 4000 ms.
            fieldInfoList.Add(new PacketFieldInfo("Interval_Min", "Minimum value of the connection interval requested by the remote device. Range: 0x0006 to 0x0C80, Time = N * 1.25 ms, Time Range: 7.5 msec to 4 seconds", 16, FormatValue(packet.UserFields.IntervalMin, 16), "", "0006", "0C80", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Interval_Max", "Maximum value of the connection interval requested by the remote device. Range: 0x0006 to 0x0C80, Time = N * 1.25 ms, Time Range: 7.5 msec to 4 seconds", 16, FormatValue(packet.UserFields.IntervalMax, 16), "", "0006", "0C80", true, true, false));
            // 01F3 is 499 connection events, the largest latency that can be requested.
            fieldInfoList.Add(new PacketFieldInfo("Latency", "Maximum allowed slave latency for the connection specified as the number of connection events requested by the remote device. Range: 0x0000 to 0x01F3 (499)", 16, FormatValue(packet.UserFields.Latency, 16), "", "0000", "01F3", true, true, false));
            // The value counts 10 ms steps: 0x000A = 10 × 10 = 100 ms, and 0x0C80 = 3200 × 10 =
            // 32000 ms.
            fieldInfoList.Add(new PacketFieldInfo("Timeout", "Supervision timeout for the connection requested by the remote device. Range: 0x000A to 0x0C80, Time = N * 10 ms, Time Range: 100 ms to 32 seconds", 16, FormatValue(packet.UserFields.Timeout, 16), "", "000A", "0C80", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoteConnectionParameterRequest packet = (LeRemoteConnectionParameterRequest)base.packet;

            // The positions are 0 = subevent, 1 = handle, 2 = interval min, 3 = interval max, 4 =
            // latency, 5 = timeout.
            int i = -1; ;

            if (index == ++i)
            {
                // Editing index 0 always throws, so the subevent code cannot be changed through
                // this path.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The min and max strings are not checked here. Any hex that parses is stored,
                // even one below 0006 or above the max interval.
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
        }
    }
}
