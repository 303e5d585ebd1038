/*
 * Shows the APCF service-UUID command as editable field entries, including a variable-length byte
 * list for the UUID and mask. The constructor builds the entries. UpdateFieldInfoFromPacket sizes
 * the last entry from the current list length. UpdatePacketFromFieldInfo maps a position back to a
 * field. For the byte list, it splits the edited hex text two characters at a time into the
 * existing list slots.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeApcfServiceUuidInfo : PacketInfoBase
    {
        public LeApcfServiceUuidInfo(LeApcfServiceUuid packet)
            : base(packet)
        {
            // Fills the entries immediately, so the UUID entry's width matches the list as it is
            // at construction time.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Le Apcf Service Uuid";
            }
        }

        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeApcfServiceUuid thisPacket = (LeApcfServiceUuid)packet;
            
            // The list is rebuilt from scratch so the UUID entry's width is recalculated on each
            // refresh.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service UUID", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), LeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfServiceUuid.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, FormatValue(thisPacket.UserFields.ApcfFilterIndex, 8)));
            // The UUID length value is converted to its nested type, which supplies the label and
            // description for the chosen length.
            fieldInfoList.Add(new PacketFieldInfo("APCF_UUID_Length", LeApcfServiceUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ApcfUuidLengthToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfUuidLength, 8), LeApcfServiceUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ApcfUuidLengthToString(LeApcfServiceUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ValueToApcfUuidLength(thisPacket.UserFields.ApcfUuidLength)), "", "", true, false, true));
            // The width comes from the number of list items times 8 bits, so 4 items give a 32-bit
            // entry and an empty list gives width 0.
            fieldInfoList.Add(new PacketFieldInfo("APCF_UUID_AND_MASK", "The Service UUID and Mask (16-bit, 32-bit, or 128-bit) to add to or delete from the list.", (thisPacket.UserFields.ApcfUuidAndMaskList.Count * 8), FormatValue(thisPacket.UserFields.ApcfUuidAndMaskList, (thisPacket.UserFields.ApcfUuidAndMaskList.Count * 8)), "", "", "", true, false, false, DataEntryMode.Spaced));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeApcfServiceUuid thisPacket = (LeApcfServiceUuid)packet;
            // Positions run 0 to 4 in list order: opcode, action, filter index, UUID length, then
            // the UUID and mask bytes.
            int i = -1;

            if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfUuidLength = Convert.ToUInt32(value, 16); }
            else if (index == ++i)
            {
                // The helper receives the current list count so it can pad and check the text
                // against that many bytes before the loop splits it.
                value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.ApcfUuidAndMaskList.Count);

                int j = 0;
                // Each pass takes two hex characters as one byte and fills the next slot. With 2
                // items and value "0A1B", slot 0 gets 10 and slot 1 gets 27.
                while (value.Length > 0)
                {
                    string currentValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // The loop writes only through the indexer, so it never adds items and the
                    // list count stays the same.
                    thisPacket.UserFields.ApcfUuidAndMaskList[j] = Convert.ToUInt32(currentValue, 16);
                    j++;
                }
            }
        }
    }
}
