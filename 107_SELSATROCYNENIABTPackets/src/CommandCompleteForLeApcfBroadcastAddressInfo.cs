/*
 * Shows the command-complete reply for an APCF broadcast-address command as a list of field
 * entries and writes edited values back into the packet. The constructor builds the list at once.
 * UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo maps a list position back to a field, so both methods must keep the
 * same six-field order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeApcfBroadcastAddressInfo : PacketInfoBase
    {
        public CommandCompleteForLeApcfBroadcastAddressInfo(CommandCompleteForLeApcfBroadcastAddress packet)
            : base(packet)
        {
            // Fills fieldInfoList as soon as the object exists. The entries hold formatted copies
            // of the values, so a later change to the packet shows up only after another call.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Command Complete For Le Apcf Broadcast Address";
            }
        }

        /// <summary>
        /// Uses the same group string as the other APCF info classes, so they all land in one
        /// group.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This cast holds because the constructor only accepts this packet type.
            CommandCompleteForLeApcfBroadcastAddress thisPacket = (CommandCompleteForLeApcfBroadcastAddress)packet;
            
            // The list is cleared first so repeated refreshes don't append a second set of
            // entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8)));
            // The opcode appears twice: as a 16-bit formatted value, and as a name found by
            // turning the raw number into a command opcode and then into text.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((uint)thisPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Add IRK to the list", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), CommandCompleteForLeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available in Broadcast Address table", 8, FormatValue(thisPacket.UserFields.ApcfAvailablespaces, 8)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeApcfBroadcastAddress thisPacket = (CommandCompleteForLeApcfBroadcastAddress)packet;
            // i starts at -1, so the first ++i tests position 0. Each failed test moves on by one,
            // giving positions 0 to 5 in the same order as the list. For example, index 4 misses 0
            // to 3 and sets ApcfAction. An index outside 0 to 5 matches nothing and leaves the
            // packet unchanged.
            int i = -1;

            // Input is read as hexadecimal, so "1F" stores 31. Text that is not hex makes Convert
            // throw before any field changes.
            if (index == ++i) { thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
        }
    }
}
