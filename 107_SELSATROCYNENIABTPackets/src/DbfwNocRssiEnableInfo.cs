/*
 * Presents a DbfwNocRssiEnable packet as an ordered list of two field descriptors and writes
 * edited hex text back into it. The constructor builds the list at once. UpdateFieldInfoFromPacket
 * rebuilds it from the packet's current values. UpdatePacketFromFieldInfo maps a list position
 * back to a packet field, so both methods must keep the same field order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DbfwNocRssiEnableInfo : PacketInfoBase
    {
        public DbfwNocRssiEnableInfo(DbfwNocRssiEnable packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Dbfw Noc Rssi Enable"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwNocRssiEnable dbfwnocrssienable = (DbfwNocRssiEnable)packet;
            // Clearing first lets the method run again after an edit without duplicating entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8, FormatValue(dbfwnocrssienable.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Enable_Mode", "Disable or Enable\r\n" + "\r\n" + DbfwNocRssiEnable.UserFieldsWrapper.EnableModeInfo.EnableModeToDescription(), 8, FormatValue(dbfwnocrssienable.UserFields.EnableMode, 8, false), DbfwNocRssiEnable.UserFieldsWrapper.EnableModeInfo.EnableModeToString(DbfwNocRssiEnable.UserFieldsWrapper.EnableModeInfo.ValueToEnableMode((uint)dbfwnocrssienable.UserFields.EnableMode)), "", "", true, false, false, default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DbfwNocRssiEnable dbfwnocrssienable = (DbfwNocRssiEnable)packet;

            int fieldIndex = -1;

            // fieldIndex starts at -1, so this pre-increment compares against 0, the Sub_OpCode
            // entry, and writes to it always throw.
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++fieldIndex)
            {
                // Index 1 parses hex, so "1A" stores 26. Non-hex text throws FormatException and
                // more than 32 bits throws OverflowException. Any other index changes nothing.
                dbfwnocrssienable.UserFields.EnableMode = Convert.ToUInt32(value, 16);
            }

        }

    }
}
