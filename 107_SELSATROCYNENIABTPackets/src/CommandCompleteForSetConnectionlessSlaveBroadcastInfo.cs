/*
 * Presents the Command Complete event for Set Connectionless Slave Broadcast as an ordered list of
 * field entries and writes edited hex strings back into the packet. The constructor fills the list
 * from the packet's user fields. UpdatePacketFromFieldInfo maps a list position back to the
 * matching user field, so both methods must keep the same order: Num HCI Command Packets, Command
 * OpCode, Status, LT_ADDR, Interval.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class
        CommandCompleteForSetConnectionlessSlaveBroadcastInfo : PacketInfoBase
    {
        public
            CommandCompleteForSetConnectionlessSlaveBroadcastInfo(
            CommandCompleteForSetConnectionlessSlaveBroadcast packet)
            : base(packet)
        {
            // Builds the field list during construction, so the entries exist before anything
            // reads or edits them.
            UpdateFieldInfoFromPacket();
        }//public CommandCompleteForSetConnectionlessSlaveBroadcastInfo(CommandCompleteForSetConnectionlessSlaveBroadcast packet)

        public override string Name
        {
            get { return "Command Complete For Set Connectionless Slave Broadcast"; }
        }

        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetConnectionlessSlaveBroadcast cc =
                (CommandCompleteForSetConnectionlessSlaveBroadcast)packet;

            // Clearing first stops a repeated refresh from appending duplicates and shifting the
            // positions that UpdatePacketFromFieldInfo relies on.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                                                  FormatValue(cc.UserFields.NumHciCommandPackets, 8, false), "",
                                                  "", "", true, false, false));
            // The opcode entry shows the raw 16-bit value next to its decoded name. Its flag
            // triple differs from the other entries, and an edit at its position (1) is rejected
            // below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                                                  FormatValue(cc.UserFields.CommandOpcode, 16, false),
                                                  CommandOpcodeInfo.CommandOpcodeToString(
                                                      CommandOpcodeInfo.ValueToCommandOpcode(
                                                          cc.UserFields.CommandOpcode)), "", "", false, true, false));
            // Status is decoded through the error-code table, so zero and nonzero values go
            // through the same lookup.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                  FormatValue(cc.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(
                                                      ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)), "", "",
                                                  true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", "", 8,
                                                  FormatValue(cc.UserFields.LtAddr, 8, false), "",
                                                  "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Interval", "", 16,
                                                  FormatValue(cc.UserFields.Interval, 16, false), "",
                                                  "", "", true, true, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetConnectionlessSlaveBroadcast cc =
                (CommandCompleteForSetConnectionlessSlaveBroadcast)packet;

            // i starts at -1 and each ++i moves to the next position, so the branches follow the
            // add order above: 0 packets, 1 opcode, 2 Status, 3 LT_ADDR, 4 Interval. An index
            // outside 0 to 4 matches no branch and changes nothing. Values are parsed as hex, so
            // "0A" becomes 10. Convert.ToUInt32 throws FormatException on non-hex text and
            // OverflowException above 32 bits, and it returns 0 for null.
            int i = -1;

            // Num HCI Command Packets
            if (index == ++i)
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

            // Command OpCode
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");

            // Status
            else if (index == ++i)
                cc.UserFields.Status = Convert.ToUInt32(value, 16);

            // LT_ADDR
            else if (index == ++i)
                cc.UserFields.LtAddr = Convert.ToUInt32(value, 16);

            // Interval
            else if (index == ++i)
                cc.UserFields.Interval = Convert.ToUInt32(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
