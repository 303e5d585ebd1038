/*
 * Presents an MlmeSet request as four editable fields and parses edited hex text back into the
 * packet. The constructor builds the list through UpdateFieldInfoFromPacket, which clears it and
 * refills it from UserFields. UpdatePacketFromFieldInfo maps positions 0 to 3 back to the
 * attribute id, index, length and value bytes. Unlike the beacon-payload variant, the attribute
 * identifier here is editable and shown with a decoded name. The value bytes are overwritten in
 * place, so the list keeps the length the packet already has.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeSetInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeSetInfo(MlmeSet packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Set"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeSet userPacket = (MlmeSet)this.packet;

            fieldInfoList.Clear();

            // The number is turned into a Pibattribute by ValueToPibattribute and then into a
            // name. The helper's description of all attributes follows the fixed text after a
            // blank line.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "The identifier of the PIB attribute to write" + "\r\n\r\n" + PibattributeInfo.PibattributeToDescription(), 8, FormatValue(userPacket.UserFields.Pibattribute, 8), PibattributeInfo.PibattributeToString(PibattributeInfo.ValueToPibattribute(userPacket.UserFields.Pibattribute)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(userPacket.UserFields.Pibattributeindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "", 8, FormatValue(userPacket.UserFields.Pibattributelength, 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            // The bit width follows the byte count; for example, four bytes give 32 bits.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeValue", "", userPacket.UserFields.PibattributevalueList.Count * 8, FormatValue(userPacket.UserFields.PibattributevalueList, userPacket.UserFields.PibattributevalueList.Count * 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeSet userPacket = (MlmeSet)this.packet;

            if (index == 0)
            {
                // Changing the identifier updates only the number; the decoded name in the field
                // list changes when UpdateFieldInfoFromPacket runs again.
                userPacket.UserFields.Pibattribute = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 1)
            {
                userPacket.UserFields.Pibattributeindex = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 2)
            {
                userPacket.UserFields.Pibattributelength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 3)
            {
                // The pair loop needs a hex string of even length with at most two digits per list
                // element.
                value = AddLeadingZerosAndCheckValueStringLength(value, userPacket.UserFields.PibattributevalueList.Count);

                // Consumes two digits per element from the front, so "FF01" puts 0xFF in element 0
                // and 0x01 in element 1. An odd final digit makes Substring throw, and surplus
                // pairs run past the end of the list.
                for (int i = 0; value.Length > 0; ++i)
                {
                    String tempString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    userPacket.UserFields.PibattributevalueList[i] = Convert.ToUInt32(tempString, 16);
                }
            }
        }
    }
}
