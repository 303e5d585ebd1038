/*
 * Turns the command-complete reply for the RPA offload customer-specific enable into four ordered
 * field entries, and applies hex edits back to the packet. The constructor populates the entries
 * through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo then chooses a property by entry
 * position, so both methods share one field order. Only the packet-count and status positions are
 * writable; the other two throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRpaOffloadEnableCustSpecificInfo : PacketInfoBase
    {
        public CommandCompleteForLeRpaOffloadEnableCustSpecificInfo(CommandCompleteForLeRpaOffloadEnableCustSpecific packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Rpa Offload Enable Cust Specific";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRpaOffloadEnableCustSpecific packet = (CommandCompleteForLeRpaOffloadEnableCustSpecific)this.packet;

            // Clearing lets the method run again after the packet changes and still end with
            // exactly four entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The sub-opcode entry carries only the raw value, with no name lookup like the status
            // and opcode entries.
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Enable customer specific feature", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRpaOffloadEnableCustSpecific packet = (CommandCompleteForLeRpaOffloadEnableCustSpecific)this.packet;

            // Counting up from -1 lines positions 0 to 3 up with the entries above; an index of 4
            // or more matches none and is ignored.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                // Hex text, so "12" stores 18.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
        }
    }
}
