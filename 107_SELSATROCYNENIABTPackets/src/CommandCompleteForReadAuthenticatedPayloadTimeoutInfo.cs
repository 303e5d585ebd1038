/*
 * Turns the completion reply for reading an authenticated payload timeout into an ordered list of
 * display fields, and writes edited hex strings back into the packet's UserFields. The constructor
 * fills the list once. UpdateFieldInfoFromPacket rebuilds the list from the packet.
 * UpdatePacketFromFieldInfo maps a list position back to the matching user field, so both methods
 * depend on the same field order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadAuthenticatedPayloadTimeoutInfo : PacketInfoBase
    {
        public CommandCompleteForReadAuthenticatedPayloadTimeoutInfo(CommandCompleteForReadAuthenticatedPayloadTimeout packet) : base(packet)
        {
            // Filling the list here means it reflects the packet as soon as the object exists,
            // before any edit arrives.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Authenticated Payload Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadAuthenticatedPayloadTimeout packetInfoPacket = (CommandCompleteForReadAuthenticatedPayloadTimeout)packet;
            // Clearing first stops repeated refreshes from appending duplicates. The order of the
            // Add calls that follow fixes the indices UpdatePacketFromFieldInfo tests, from 0 for
            // Num HCI Command Packets to 4 for the timeout.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            // The raw opcode is converted to an enum value and then to its readable name, which is
            // shown next to the hex; this entry's first flag is false, unlike the other four.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packetInfoPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, (DataEntryMode)0));
            // The value counts 10 ms units: 0x0BB8 is 3000, and 3000 × 10 ms gives 30,000 ms.
            // Unlike Connection_Handle, no bound strings are given.
            fieldInfoList.Add(new PacketFieldInfo("Authenticated_Payload_Timeout", "Maximum amount of time specified between packets authenticated by a MIC. Default = 0x0BB8 (30 seconds), Range: 0x0001 to 0xFFFF, Time = N * 10 msec, Time Range: 10 msec to 655,350 msec", 16, FormatValue(packetInfoPacket.UserFields.AuthenticatedPayloadTimeout, 16, false), "", "", "", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadAuthenticatedPayloadTimeout packetInfoPacket = (CommandCompleteForReadAuthenticatedPayloadTimeout)packet;
            // Starting at -1 and pre-incrementing in each test makes the branches compare against
            // 0, 1, 2 and so on; an index past the last branch changes nothing.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                // Input is read as hexadecimal, so "FF" stores 255; text that is not hex makes
                // Convert throw.
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.AuthenticatedPayloadTimeout = Convert.ToUInt32(value, 16);
            }
        }
    }
}
