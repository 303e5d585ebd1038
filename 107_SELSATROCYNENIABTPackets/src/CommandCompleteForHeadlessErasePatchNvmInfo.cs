/*
 * Turns a command-complete packet into four ordered display fields and copies edited text back
 * into the matching packet member. The constructor runs UpdateFieldInfoFromPacket once, so the
 * list is filled from the start. The edit method finds its target only by position in that list,
 * so both methods must list the fields in the same order. Only the command-packet count and the
 * status can be changed.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessErasePatchNvmInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessErasePatchNvmInfo(CommandCompleteForHeadlessErasePatchNvm packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Headless Erase Patch Nvm"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHeadlessErasePatchNvm typedPacket = (CommandCompleteForHeadlessErasePatchNvm)packet;

            // Emptying the list before adding keeps repeated refreshes from piling up duplicate
            // entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            // The status byte is shown both as a number and as the error-code text that
            // ErrorCodeInfo gives for it.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ERASE_PATCH_NVM", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessErasePatchNvm typedPacket = (CommandCompleteForHeadlessErasePatchNvm)packet;

            int fieldIndex = -1;

            // Each test pre-increments fieldIndex from -1, giving positions 0 to 3 in the order
            // added above. The value is read as hex, so "1" sets a count of 1.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Opcode and sub-opcode edits end in an exception. Any index past 3 passes every test
            // and changes nothing.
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
