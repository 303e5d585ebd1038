/*
 * Lays out a write-extended-inquiry-response packet as field descriptions: FEC and data count come
 * first, then a length, data type and data entry for each response element. It also routes edited
 * text back into the matching element. UpdateFieldInfoFromPacket produces the flat list.
 * UpdatePacketFromFieldInfo finds the same position with a counter that advances three steps per
 * element, so the two loops must keep identical order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteExtendedInquiryResponseInfo : PacketInfoBase
    {
        public WriteExtendedInquiryResponseInfo(WriteExtendedInquiryResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Extended Inquiry Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteExtendedInquiryResponse packet = (WriteExtendedInquiryResponse)this.packet;
            // Clearing matters more here because the number of entries depends on the element
            // count; without it, old entries would stay and shift every index.
            fieldInfoList.Clear();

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

            // The "01" and "78" strings are passed as bounds for this count. Its third boolean
            // flag is set, unlike the other entries.
            fieldInfoList.Add(new PacketFieldInfo("EIR Data Count",
                "",
                8,
                FormatValue(packet.UserFields.EirDataCount, 8),
                "",
                "01",
                "78",
                true,
                false,
                true,
                DataEntryMode.Hexadecimal));

            // Each element adds three entries. With 2 elements the list holds 2 + 3 × 2 = 8
            // entries, and an empty element list leaves only the first two.
            for (int i = 0; i < packet.UserFields.ExtendedInquiryResponseList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Length[" + i.ToString() + "]",
                    "Length of (Data Type + Data)",
                    8,
                    FormatValue(packet.UserFields.ExtendedInquiryResponseList[i].Length, 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.Hexadecimal));

                // The type's name comes from mapping the raw value through the assigned-numbers
                // table. The description adds a fixed heading before the table's full text.
                fieldInfoList.Add(new PacketFieldInfo("Data Type[" + i.ToString() + "]",
                    "EIR Data Type\r\n\r\n" + GenericAccessProfileAssignedNumbersInfo.GenericAccessProfileAssignedNumbersToDescription(),
                    8,
                    FormatValue(packet.UserFields.ExtendedInquiryResponseList[i].DataType, 8),
                    GenericAccessProfileAssignedNumbersInfo.GenericAccessProfileAssignedNumbersToString(
                        GenericAccessProfileAssignedNumbersInfo.ValueToGenericAccessProfileAssignedNumbers(packet.UserFields.ExtendedInquiryResponseList[i].DataType)
                    ),
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.Hexadecimal));

                // Width is 8 bits per data byte, so 4 bytes give 32. The entry uses string entry
                // mode, while write-back still parses the text as hex pairs.
                fieldInfoList.Add(new PacketFieldInfo("Data[" + i.ToString() + "]",
                    "EIR Data",
                    packet.UserFields.ExtendedInquiryResponseList[i].DataList.Count * 8,
                    FormatValue(packet.UserFields.ExtendedInquiryResponseList[i].DataList, packet.UserFields.ExtendedInquiryResponseList[i].DataList.Count * 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.String));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteExtendedInquiryResponse packet = (WriteExtendedInquiryResponse)base.packet;
            // Indexes 0 and 1 are the fixed fields. After them the counter stands at 1, and the
            // loop continues from 2.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.FecRequired = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                packet.UserFields.EirDataCount = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Element i covers indexes 2 + 3i (length), 3 + 3i (type) and 4 + 3i (data). Index
                // 6, for example, is element 1's data type. An index beyond the last element
                // matches nothing.
                for (int i = 0; i < packet.UserFields.ExtendedInquiryResponseList.Count; i++)
                {
                    if (index == ++inc)
                    {
                        packet.UserFields.ExtendedInquiryResponseList[i].Length = Convert.ToUInt32(value, 16);
                        // Returning stops the loop once the matching element has been written.
                        return;
                    }
                    else if (index == ++inc)
                    {
                        packet.UserFields.ExtendedInquiryResponseList[i].DataType = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++inc)
                    {
                        // The helper receives the element's byte count so the text is prepared for
                        // that many bytes before being cut into pairs.
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ExtendedInquiryResponseList[i].DataList.Count);

                        int parseIndex = 0;
                        // Each pass moves two hex characters into one data byte: "4142" stores
                        // 0x41 and 0x42 at positions 0 and 1. An odd leftover makes Substring
                        // throw, and more pairs than bytes make the indexer throw.
                        while (value.Length > 0)
                        {
                            string val = value.Substring(0, 2);
                            value = value.Remove(0, 2);
                            // The data list keeps its length; bytes are overwritten in place.
                            packet.UserFields.ExtendedInquiryResponseList[i].DataList[parseIndex++] = Convert.ToUInt32(val, 16);
                        }
                    }
                }
            }
        }
    }
}
