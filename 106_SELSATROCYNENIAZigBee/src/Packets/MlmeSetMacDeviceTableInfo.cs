/*
 * Lays out an MlmeSetMacDeviceTable request as nine fields and parses edited hex text back into
 * it. The fields are the attribute header followed by one device entry: PAN id, short and extended
 * address, frame counter, flags and key table index. UpdateFieldInfoFromPacket rebuilds the list
 * from UserFields; it is called by the constructor and on refresh. UpdatePacketFromFieldInfo
 * dispatches on positions 0 to 8 in the same order. The attribute identifier is shown but cannot
 * be set: its display flag is false and the setter throws for it. Every field here is a plain
 * number, with no byte lists.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeSetMacDeviceTableInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeSetMacDeviceTableInfo(MlmeSetMacDeviceTable packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Set Mac Device Table"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeSetMacDeviceTable userPacket = (MlmeSetMacDeviceTable)this.packet;

            // Cleared first so that the nine Add calls always occupy positions 0 to 8.
            fieldInfoList.Clear();

            // The false flag marks this entry as the one the setter refuses.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttribute", "The identifier of the PIB attribute to write", 8, FormatValue(userPacket.UserFields.Pibattribute, 8), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeIndex", "", 8, FormatValue(userPacket.UserFields.Pibattributeindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PIBAttributeLength", "", 8, FormatValue(userPacket.UserFields.Pibattributelength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            // Widths follow the field sizes: 16 bits for PAN id, short address and flags, 64 for
            // the extended address, 32 for the frame counter, and 8 for the rest.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PanID", "", 16, FormatValue(userPacket.UserFields.Panid, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ShortAddress", "", 16, FormatValue(userPacket.UserFields.Shortaddress, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ExtAddress", "", 64, FormatValue(userPacket.UserFields.Extaddress, 64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("FrameCounter", "", 32, FormatValue(userPacket.UserFields.Framecounter, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Flags", "", 16, FormatValue(userPacket.UserFields.Flags, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyTableIndex", "", 8, FormatValue(userPacket.UserFields.Keytableindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeSetMacDeviceTable userPacket = (MlmeSetMacDeviceTable)this.packet;

            // Indices above 8 match no branch and leave the packet unchanged.
            if (index == 0)
            {
                // Throwing an exception rather than returning silently means an attempt to edit
                // the identifier is reported to the caller.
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
                // Parsed as hex into a UInt32, so "ABCD" stores 0xABCD.
                userPacket.UserFields.Panid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 4)
            {
                userPacket.UserFields.Shortaddress = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 5)
            {
                // The extended address is the only 64-bit field, hence ToUInt64; it accepts up to
                // 16 hex digits.
                userPacket.UserFields.Extaddress = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == 6)
            {
                // Like the other 32-bit values, the frame counter is read as hex, so "00000010"
                // stores 16.
                userPacket.UserFields.Framecounter = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 7)
            {
                userPacket.UserFields.Flags = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 8)
            {
                userPacket.UserFields.Keytableindex = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
