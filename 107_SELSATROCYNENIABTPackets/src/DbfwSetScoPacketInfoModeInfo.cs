/*
 * Presents a DbfwSetScoPacketInfoMode packet as two field descriptors, sub-opcode then enable
 * mode, and writes edited hex text back into it. The list order set by UpdateFieldInfoFromPacket
 * is the index order that UpdatePacketFromFieldInfo expects.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DbfwSetScoPacketInfoModeInfo : PacketInfoBase
    {
        public DbfwSetScoPacketInfoModeInfo(DbfwSetScoPacketInfoMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Dbfw Set Sco Packet Info Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwSetScoPacketInfoMode dbfwsetscopacketinfomode = (DbfwSetScoPacketInfoMode)packet;
            // Clearing keeps repeated refreshes from duplicating entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8, FormatValue(dbfwsetscopacketinfomode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            // The description is a fixed sentence, a blank line, then the text from
            // EnableModeToDescription. The decoded text comes from ValueToEnableMode and then
            // EnableModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Enable_Mode", "Disable or Enable\r\n" + "\r\n" + DbfwSetScoPacketInfoMode.UserFieldsWrapper.EnableModeInfo.EnableModeToDescription(), 8, FormatValue(dbfwsetscopacketinfomode.UserFields.EnableMode, 8, false), DbfwSetScoPacketInfoMode.UserFieldsWrapper.EnableModeInfo.EnableModeToString(DbfwSetScoPacketInfoMode.UserFieldsWrapper.EnableModeInfo.ValueToEnableMode((uint)dbfwsetscopacketinfomode.UserFields.EnableMode)), "", "", true, false, false, default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DbfwSetScoPacketInfoMode dbfwsetscopacketinfomode = (DbfwSetScoPacketInfoMode)packet;

            int fieldIndex = -1;

            // fieldIndex starts at -1, so this compares with 0, the read-only sub-opcode.
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++fieldIndex)
            {
                // Index 1 parses hex, so "01" stores 1. Any other index leaves the packet
                // unchanged.
                dbfwsetscopacketinfomode.UserFields.EnableMode = Convert.ToUInt32(value, 16);
            }

        }

    }
}
