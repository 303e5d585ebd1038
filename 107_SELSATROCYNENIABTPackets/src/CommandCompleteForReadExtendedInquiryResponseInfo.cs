/*
 * Presents a command-complete packet for reading the extended inquiry response as five field
 * descriptions, with the whole response byte list shown as one entry. It also copies edited hex
 * text back into the packet. UpdateFieldInfoFromPacket sets the list order.
 * UpdatePacketFromFieldInfo matches indexes against that same order through an incrementing
 * counter. For the response entry, it splits the text into two-character pieces, one per existing
 * list element.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadExtendedInquiryResponseInfo : PacketInfoBase
    {
        public CommandCompleteForReadExtendedInquiryResponseInfo(CommandCompleteForReadExtendedInquiryResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Extended Inquiry Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the stored packet is of another type.
            CommandCompleteForReadExtendedInquiryResponse packet = (CommandCompleteForReadExtendedInquiryResponse)this.packet;
            // Clearing keeps repeated refreshes from piling duplicate entries onto the list.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packet.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packet.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(
                    CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)
                ),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.Hexadecimal));

            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packet.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(
                    ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)
                ),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));

            // The FEC value is shown raw and also as a name, reached by mapping the number to an
            // FEC value and then to a string.
            fieldInfoList.Add(new PacketFieldInfo("FEC Required",
                FecRequiredInfo.FecRequiredToDescription(),
                8,
                FormatValue(packet.UserFields.FecRequired, 8),
                FecRequiredInfo.FecRequiredToString(
                    FecRequiredInfo.ValueToFecRequired(packet.UserFields.FecRequired)
                ),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));

            // The bit width follows the list length: a list of 3 entries gives 3 × 8 = 24 bits. An
            // empty list yields a zero-width entry.
            fieldInfoList.Add(new PacketFieldInfo("Extended Inquiry Response",
                "",
                packet.UserFields.ExtendedInquiryResponseList.Count * 8,
                FormatValue(packet.UserFields.ExtendedInquiryResponseList, packet.UserFields.ExtendedInquiryResponseList.Count * 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadExtendedInquiryResponse packet = (CommandCompleteForReadExtendedInquiryResponse)base.packet;
            // Counter positions: 0 count, 1 opcode, 2 status, 3 FEC, 4 response bytes. Other
            // indexes change nothing.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // The opcode entry cannot be written; an edit to index 1 throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++inc)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                packet.UserFields.FecRequired = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // The helper gets the entry count so the text is prepared for that many elements
                // before it is cut into two-character pieces.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ExtendedInquiryResponseList.Count);

                int parseIndex = 0;
                // Each pass takes two hex characters into one list element: "0A1B2C" stores 0x0A,
                // 0x1B and 0x2C at positions 0, 1 and 2. A single leftover character would make
                // Substring throw. More pairs than elements would make the list indexer throw.
                while (value.Length > 0)
                {
                    string val = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // The list keeps its length; elements are overwritten in place, never added.
                    packet.UserFields.ExtendedInquiryResponseList[parseIndex++] = Convert.ToUInt32(val, 16);
                }
            }
        }
    }
}
