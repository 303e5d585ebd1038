/*
 * Maps a flash-burning-status command-complete packet to four display fields and back. The
 * constructor fills the list from the packet. UpdateFieldInfoFromPacket rebuilds it, and
 * UpdatePacketFromFieldInfo writes one edited hex string into the packet member at a given list
 * position, so both methods rely on the same field order. Unlike the other command-complete views,
 * the third field is a burning status decoded through the packet's own nested BurningStatusInfo
 * helpers.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessGetFlashBurningStatusInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessGetFlashBurningStatusInfo(CommandCompleteForHeadlessGetFlashBurningStatus packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Headless Get Flash Burning Status"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHeadlessGetFlashBurningStatus typedPacket = (CommandCompleteForHeadlessGetFlashBurningStatus)packet;

            // Clearing before adding keeps the list at exactly four entries however often it is
            // rebuilt.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            // The burning-status value is turned into that status type and then into text, which
            // is shown next to the raw 8-bit number.
            fieldInfoList.Add(new PacketFieldInfo("Burning Status", CommandCompleteForHeadlessGetFlashBurningStatus.UserFieldsWrapper.BurningStatusInfo.BurningStatusToDescription(), 8, FormatValue(typedPacket.UserFields.BurningStatus, 8), CommandCompleteForHeadlessGetFlashBurningStatus.UserFieldsWrapper.BurningStatusInfo.BurningStatusToString(CommandCompleteForHeadlessGetFlashBurningStatus.UserFieldsWrapper.BurningStatusInfo.ValueToBurningStatus(typedPacket.UserFields.BurningStatus)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_READ_FLASH_BURNING_STATUS", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessGetFlashBurningStatus typedPacket = (CommandCompleteForHeadlessGetFlashBurningStatus)packet;

            int fieldIndex = -1;

            // Starting at -1 and pre-incrementing makes the tests match positions 0, 1, 2 and 3 in
            // list order. Hex input "2" stores 2.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Positions 1 and 3 refuse edits by throwing. An index outside 0 to 3 falls through
            // all tests with no change.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.BurningStatus = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
