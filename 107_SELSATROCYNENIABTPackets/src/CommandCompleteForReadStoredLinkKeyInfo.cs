/*
 * Maps the read-stored-link-key command-complete packet to five editable hex fields and back.
 * UpdateFieldInfoFromPacket clears and refills the list from the packet's user fields.
 * UpdatePacketFromFieldInfo receives a list position and hex text, and sets the property added at
 * that position. So the Add order (count, opcode, status, max keys, keys read) and the branch
 * order below depend on each other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadStoredLinkKeyInfo : PacketInfoBase
    {

        public CommandCompleteForReadStoredLinkKeyInfo(CommandCompleteForReadStoredLinkKey packet)
            : base(packet)
        {
            // Populating the list here means a new instance already mirrors the packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Stored Link Key";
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
            CommandCompleteForReadStoredLinkKey packet = (CommandCompleteForReadStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // The command opcode gets a decoded name next to its raw value; it is the only field
            // here whose edit is rejected below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // The two key counts both use width 16, unlike the 8-wide count and status.
            fieldInfoList.Add(new PacketFieldInfo("Max Number Keys", "", 16, FormatValue(packet.UserFields.MaxNumberKeys, 16), "", "", "", true, true, false, DataEntryMode.Hexadecimal ));
            // As the fifth Add, Number Keys Read is reached through index 4.
            fieldInfoList.Add(new PacketFieldInfo("Number Keys Read", "", 16, FormatValue(packet.UserFields.NumberKeysRead, 16), "", "", "", true, true, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadStoredLinkKey packet = (CommandCompleteForReadStoredLinkKey)this.packet;

            // Pre-incrementing from -1 makes the branches test 0 through 4 in order. Any other
            // index leaves the packet unchanged without error.
            int arrayIndex = -1;
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // The opcode position is refused with an exception rather than ignored.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Hex text is parsed into a 32-bit unsigned value, so "0100" stores 256. Invalid
                // hex or a value wider than 32 bits makes Convert throw.
                packet.UserFields.MaxNumberKeys = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.NumberKeysRead = Convert.ToUInt32(value, 16);
            }
        }
    }
}
