/*
 * Shows the write-pin-type command-complete packet as three hex fields and writes user edits back
 * into it. UpdateFieldInfoFromPacket clears and refills the list from the packet's fields.
 * UpdatePacketFromFieldInfo maps a list position back to a property in the same order, so both
 * methods must be changed together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWritePinTypeInfo : PacketInfoBase
    {

        public CommandCompleteForWritePinTypeInfo(CommandCompleteForWritePinType packet)
            : base(packet)
        {
            // The list is built immediately so the first read reflects the packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Write Pin Type";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWritePinType packet = (CommandCompleteForWritePinType)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // The opcode is shown with its decoded name alongside the hex value; its width is 16,
            // while the count and status are 8.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWritePinType packet = (CommandCompleteForWritePinType)this.packet;

            int arrayIndex = -1;
            // The index is checked against 0, 1 and 2 in turn through the pre-increment from -1.
            // An index of 3 or above is ignored.
            if (index == ++arrayIndex)
            {
                // Parsing is base 16, so "02" stores 2. Invalid hex or more than 32 bits throws.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // The opcode position cannot be edited; attempting it throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
