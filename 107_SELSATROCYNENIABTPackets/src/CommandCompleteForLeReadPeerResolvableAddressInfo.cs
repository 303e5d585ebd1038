/*
 * Lists a command-complete reply that returns the peer's resolvable private address as four
 * display fields, and writes edited hex values back into the packet. Construction fills the list.
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo share one field order, which is the only
 * link between a list position and a user field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadPeerResolvableAddressInfo: PacketInfoBase
    {
        public CommandCompleteForLeReadPeerResolvableAddressInfo(CommandCompleteForLeReadPeerResolvableAddress packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Read Peer Resolvable Address"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadPeerResolvableAddress p = (CommandCompleteForLeReadPeerResolvableAddress) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // Positions used by the setter are 0 Num HCI Command Packets, 1 Command OpCode, 2
            // Status and 3 Peer_Resolvable_Address.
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
            // Status is shown both as 8-bit hex and, through ErrorCodeInfo, as a named error code.
            // The name is looked up again each time the list is rebuilt.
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
                    fieldName: "Peer_Resolvable_Address",
                    description: "Resolvable Private Address being used by the peer device",
                    valueBitLength: 48,
                    value: base.FormatValue(p.UserFields.PeerResolvableAddress, 48),
                    isDataField: true)
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadPeerResolvableAddress p = (CommandCompleteForLeReadPeerResolvableAddress) packet;
            // Starting at -1 makes the first ++i yield 0, so index 3 takes four tests and sets the
            // address. Unmatched indexes return with no change.
            int i = -1;

            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // Edits at index 1 always throw, matching the opcode entry's isSettable: false.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            // A full 48-bit address such as D1A2B3C4D5E6 exceeds 32 bits, so this field is parsed
            // with ToUInt64.
            if (index == ++i) { p.UserFields.PeerResolvableAddress = Convert.ToUInt64(value, 16); return; }
        }
    }
}
