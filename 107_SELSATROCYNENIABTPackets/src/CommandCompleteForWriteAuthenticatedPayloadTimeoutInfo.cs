/*
 * Presents the completion reply for writing an authenticated payload timeout as four fields,
 * ending with the Connection_Handle the write applied to, and writes edited hex back into the
 * packet. The constructor builds the list at once. UpdatePacketFromFieldInfo relies on the Add
 * order for its indices 0 to 3.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteAuthenticatedPayloadTimeoutInfo : PacketInfoBase
    {
        public CommandCompleteForWriteAuthenticatedPayloadTimeoutInfo(CommandCompleteForWriteAuthenticatedPayloadTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Authenticated Payload Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteAuthenticatedPayloadTimeout packetInfoPacket = (CommandCompleteForWriteAuthenticatedPayloadTimeout)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
            // "0000" and "0EFF" are passed as bound strings beside the 16-bit width, matching the
            // range in the description; handle 0x0F00 lies above the upper bound.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packetInfoPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteAuthenticatedPayloadTimeout packetInfoPacket = (CommandCompleteForWriteAuthenticatedPayloadTimeout)packet;
            // Pre-incrementing from -1 yields 0, 1, 2, 3 in turn; an index of 4 or more matches no
            // branch and leaves the packet unchanged.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The opcode stays fixed, so a request for index 1 ends in an exception instead of
                // a change.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // For example, "0040" stores handle 64.
                packetInfoPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
