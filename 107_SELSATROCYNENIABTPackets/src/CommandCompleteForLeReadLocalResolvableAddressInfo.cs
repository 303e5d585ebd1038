/*
 * Turns a command-complete reply into an ordered list of display fields and writes edited hex text
 * back into the packet. The constructor builds the list at once, UpdateFieldInfoFromPacket
 * rebuilds it from the packet's user fields, and UpdatePacketFromFieldInfo maps a list position
 * back to one field, so both methods must keep the same field order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadLocalResolvableAddressInfo: PacketInfoBase
    {
        public CommandCompleteForLeReadLocalResolvableAddressInfo(CommandCompleteForLeReadLocalResolvableAddress packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Read Local Resolvable Address"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadLocalResolvableAddress p =
                (CommandCompleteForLeReadLocalResolvableAddress) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // Entry order fixes the indexes used by UpdatePacketFromFieldInfo: 0 Num HCI Command
            // Packets, 1 Command OpCode, 2 Status, 3 Local_Resolvable_Address. Reorder both places
            // together.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Num HCI Command Packets",
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.NumHciCommandPackets, 8))
            );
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
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Local_Resolvable_Address",
                    description: "Resolvable Private Address being used by the local device",
                    valueBitLength: 48,
                    value: base.FormatValue(p.UserFields.LocalResolvableAddress, 48),
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadLocalResolvableAddress p =
                (CommandCompleteForLeReadLocalResolvableAddress) packet;
            // Each ++i steps to the next position, so index 2 fails at 0 and 1 and sets Status at
            // 2. An index above 3 or below 0 matches nothing and leaves the packet unchanged.
            int i = -1;

            // Input is parsed as base-16 text. The parse rejects non-hex characters and values
            // over 32 bits, but it does not hold the value to the 8 bits this field shows.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            // The 48-bit address needs ToUInt64, since a 32-bit parse would overflow on any
            // address above FFFFFFFF.
            if (index == ++i) { p.UserFields.LocalResolvableAddress = Convert.ToUInt64(value, 16); return; }
        }
    }
}
