/*
 * Exposes a write-local-IRK command-complete packet as four ordered display fields and writes
 * edits back to it. The constructor fills the list from the packet, and UpdateFieldInfoFromPacket
 * can rebuild it later. UpdatePacketFromFieldInfo picks its target member purely by list position,
 * so the order in both methods has to stay aligned. Only the count of command packets and the
 * status accept new values.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHogpWriteLocalIrkInfo : PacketInfoBase
    {
        public CommandCompleteForHogpWriteLocalIrkInfo(CommandCompleteForHogpWriteLocalIrk packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Hogp Write Local Irk"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHogpWriteLocalIrk typedPacket = (CommandCompleteForHogpWriteLocalIrk)packet;

            // Starting from an empty list stops a refresh from appending a second set of fields.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            // Status is decoded to error-code text through ErrorCodeInfo and shown beside its
            // 8-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_WRITE_LOCAL_IRK", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHogpWriteLocalIrk typedPacket = (CommandCompleteForHogpWriteLocalIrk)packet;

            int fieldIndex = -1;

            // Pre-incrementing from -1 gives 0 to 3 in list order. The text is read as
            // hexadecimal, so "10" stores 16.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Opcode and sub-opcode positions throw. Indexes past 3 leave the packet as it was.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
