/*
 * Displays a command-complete reply that has only the flow count, opcode and status fields, and
 * writes edited hex text back into the packet. UpdateFieldInfoFromPacket builds the three entries
 * in the order that UpdatePacketFromFieldInfo counts through.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetAddressResolutionEnableInfo: PacketInfoBase
    {
        public CommandCompleteForLeSetAddressResolutionEnableInfo(
            CommandCompleteForLeSetAddressResolutionEnable packet) : base(packet)
        {
            // Runs the rebuild during construction, so the list already holds all three entries
            // when the object is handed out.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Address Resolution Enable"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAddressResolutionEnable p =
                (CommandCompleteForLeSetAddressResolutionEnable) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Num HCI Command Packets",
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.NumHciCommandPackets, 8))
            );
            // The opcode value is shown with a name from CommandOpcodeInfo and is marked
            // isSettable: false. The setter enforces this by throwing at index 1.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Command OpCode",
                    description: CommandOpcodeInfo.CommandOpcodeToDescription(),
                    valueBitLength: 16,
                    value: base.FormatValue(p.UserFields.CommandOpcode, 16),
                    valueName: CommandOpcodeInfo.CommandOpcodeToString(
                        CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                    isSettable: false,
                    isDataField: true)
            );
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Status",
                    description: ErrorCodeInfo.ErrorCodeToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.Status, 8),
                    valueName: ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)))
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAddressResolutionEnable p =
                (CommandCompleteForLeSetAddressResolutionEnable) packet;
            // Indexes map 0 to NumHciCommandPackets, 1 to the opcode and 2 to Status, so for index
            // 2 the third ++i matches. Any other index returns with the packet unchanged.
            int i = -1;

            // The base-16 parse throws on text that is not hex or does not fit in 32 bits. Because
            // it throws before the assignment, a failed edit leaves the field as it was.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
}
