/*
 * Shows an MlmeSetBeaconPayload request as four fields and writes edited hex text back into it,
 * including a variable-length byte list for the attribute value. UpdateFieldInfoFromPacket
 * rebuilds the list from UserFields; it runs from the constructor and on each refresh.
 * UpdatePacketFromFieldInfo uses the same positions, 0 to 3. PIBAttribute is displayed but
 * rejected by the setter. The value list is written in place, element by element, so its length is
 * set by the packet and not by the entered text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeSetBeaconPayloadInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeSetBeaconPayloadInfo(MlmeSetBeaconPayload packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Set Beacon Payload"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeSetBeaconPayload userPacket = (MlmeSetBeaconPayload)this.packet;

            fieldInfoList.Clear();

            // This entry's first flag is false, the only such field here, which matches the setter
            // throwing for index 0.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "The identifier of the PIB attribute to write", 8, FormatValue(userPacket.UserFields.Pibattribute, 8), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(userPacket.UserFields.Pibattributeindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "", 8, FormatValue(userPacket.UserFields.Pibattributelength, 8), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            // The width scales with the list: three bytes give 24 bits, and an empty list gives a
            // width of 0.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeValue", "", userPacket.UserFields.PibattributevalueList.Count * 8, FormatValue(userPacket.UserFields.PibattributevalueList, userPacket.UserFields.PibattributevalueList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeSetBeaconPayload userPacket = (MlmeSetBeaconPayload)this.packet;

            if (index == 0)
            {
                // Throwing rather than ignoring the call means a caller that tries to edit the
                // attribute identifier gets an exception instead of a silent no-op.
                throw new Exception("Tried to set non-settable field Pibattribute");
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
                // The loop below relies on the returned string holding an even number of hex
                // digits, at most two per list element.
                value = AddLeadingZerosAndCheckValueStringLength(value, userPacket.UserFields.PibattributevalueList.Count);

                // Each pass moves two hex digits into the next list element, so "0A0B" on a
                // two-byte list stores 0x0A at index 0 and 0x0B at index 1. An odd leftover digit
                // makes Substring throw, and more pairs than elements make the list indexer throw.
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
