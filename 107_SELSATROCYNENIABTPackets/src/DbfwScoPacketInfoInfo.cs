/*
 * Presents a DbfwScoPacketInfo packet as four field descriptors and writes edited hex text back
 * into it. UpdateFieldInfoFromPacket rebuilds the list from the packet, and
 * UpdatePacketFromFieldInfo treats its index as a position in that list. Both must therefore list
 * fields in the same order: event code, sub-event code, then the two packet types.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DbfwScoPacketInfoInfo : PacketInfoBase
    {
        public DbfwScoPacketInfoInfo(DbfwScoPacketInfo packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Dbfw Sco Packet Info"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwScoPacketInfo dbfwscopacketinfo = (DbfwScoPacketInfo)packet;
            // Clearing first keeps a repeated refresh from doubling the four entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("DBFW_Event_Code", "DBFW debug event", 8, FormatValue(dbfwscopacketinfo.UserFields.DbfwEventCode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Sub_Event_Code", "DBFW SCO packet info", 8, FormatValue(dbfwscopacketinfo.UserFields.SubEventCode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            // Index 2. The raw M2S value is cast to uint, converted by ValueToPacketTypeM2s and
            // rendered by PacketTypeM2sToString. Index 3 does the same with the S2M helpers.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type_M2S", DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeM2sInfo.PacketTypeM2sToDescription(), 8, FormatValue(dbfwscopacketinfo.UserFields.PacketTypeM2s, 8, false), DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeM2sInfo.PacketTypeM2sToString(DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeM2sInfo.ValueToPacketTypeM2s((uint)dbfwscopacketinfo.UserFields.PacketTypeM2s)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type_S2M", DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeS2mInfo.PacketTypeS2mToDescription(), 8, FormatValue(dbfwscopacketinfo.UserFields.PacketTypeS2m, 8, false), DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeS2mInfo.PacketTypeS2mToString(DbfwScoPacketInfo.UserFieldsWrapper.PacketTypeS2mInfo.ValueToPacketTypeS2m((uint)dbfwscopacketinfo.UserFields.PacketTypeS2m)), "", "", true, false, false, default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DbfwScoPacketInfo dbfwscopacketinfo = (DbfwScoPacketInfo)packet;

            // Starting at -1 makes the first pre-increment test index 0.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Indices 0 and 1 are read-only and raise a plain Exception naming the field.
                throw new Exception("Tried to set non-settable field DbfwEventCode");
            }
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubEventCode");
            }
            if (index == ++fieldIndex)
            {
                // Index 2 parses hex text, so "0A" stores 10. Invalid text throws before anything
                // is assigned.
                dbfwscopacketinfo.UserFields.PacketTypeM2s = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                // Index 3 is the last branch, so it needs no return. Any other index leaves the
                // packet unchanged.
                dbfwscopacketinfo.UserFields.PacketTypeS2m = Convert.ToUInt32(value, 16);
            }

        }

    }
}
