/*
 * Turns the command-complete reply for an APCF service-UUID command into field entries and writes
 * user edits back. The constructor triggers the first build. UpdateFieldInfoFromPacket clears and
 * refills the list from the packet's UserFields. UpdatePacketFromFieldInfo uses an entry's
 * position to choose which field to set, so the two methods must list the same six fields in the
 * same order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeApcfServiceUuidInfo : PacketInfoBase
    {
        public CommandCompleteForLeApcfServiceUuidInfo(CommandCompleteForLeApcfServiceUuid packet)
            : base(packet)
        {
            // Without this call the entry list would stay empty until a caller asked for a
            // refresh.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Command Complete For Le Apcf Service Uuid";
            }
        }

        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is valid because this class is only constructed from this packet type.
            CommandCompleteForLeApcfServiceUuid thisPacket = (CommandCompleteForLeApcfServiceUuid)packet;
            
            // Clearing keeps the list at exactly six entries however often it is refreshed.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((uint)thisPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
            // Status is shown as its 8-bit value together with the error-code text looked up from
            // that value.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service UUID", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            // The action value is converted to the nested action type, and that type supplies the
            // display string.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), CommandCompleteForLeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available in the Service UUID table", 8, FormatValue(thisPacket.UserFields.ApcfAvailablespaces, 8)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeApcfServiceUuid thisPacket = (CommandCompleteForLeApcfServiceUuid)packet;
            // Positions follow the order of the Add calls above: 0 is packet count, 1 is opcode, 2
            // is status, 3 is APCF opcode, 4 is action, 5 is free spaces. Moving or inserting an
            // entry in one method without the other would write edits into the wrong field.
            int i = -1;

            if (index == ++i) { thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
        }
    }
}
