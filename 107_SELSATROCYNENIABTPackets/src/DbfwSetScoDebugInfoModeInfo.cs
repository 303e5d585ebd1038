/*
 * Presents a DbfwSetScoDebugInfoMode packet as three field descriptors and writes edited hex text
 * back into it. The list built by UpdateFieldInfoFromPacket and the branches of
 * UpdatePacketFromFieldInfo share one order: sub-opcode, enable mode, count-null-packet mode. A
 * field's index therefore means the same thing in both.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DbfwSetScoDebugInfoModeInfo : PacketInfoBase
    {
        public DbfwSetScoDebugInfoModeInfo(DbfwSetScoDebugInfoMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Dbfw Set Sco Debug Info Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwSetScoDebugInfoMode dbfwsetscodebuginfomode = (DbfwSetScoDebugInfoMode)packet;
            // Clearing first makes a rebuild after an edit replace the entries rather than append
            // to them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8, FormatValue(dbfwsetscodebuginfomode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            // The description joins a fixed sentence, a blank line and the wrapper's generated
            // text. The fifth argument is the current value decoded by ValueToEnableMode and then
            // EnableModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Enable_Mode", "Disable or Enable\r\n" + "\r\n" + DbfwSetScoDebugInfoMode.UserFieldsWrapper.EnableModeInfo.EnableModeToDescription(), 8, FormatValue(dbfwsetscodebuginfomode.UserFields.EnableMode, 8, false), DbfwSetScoDebugInfoMode.UserFieldsWrapper.EnableModeInfo.EnableModeToString(DbfwSetScoDebugInfoMode.UserFieldsWrapper.EnableModeInfo.ValueToEnableMode((uint)dbfwsetscodebuginfomode.UserFields.EnableMode)), "", "", true, false, false, default(DataEntryMode)));
            // Index 2 is built the same way with the CountNullPacketMode helpers.
            fieldInfoList.Add(new PacketFieldInfo("Count_Null_Packet_Mode", "Null packet needs to be counted as missed or not\r\n" + "\r\n" + DbfwSetScoDebugInfoMode.UserFieldsWrapper.CountNullPacketModeInfo.CountNullPacketModeToDescription(), 8, FormatValue(dbfwsetscodebuginfomode.UserFields.CountNullPacketMode, 8, false), DbfwSetScoDebugInfoMode.UserFieldsWrapper.CountNullPacketModeInfo.CountNullPacketModeToString(DbfwSetScoDebugInfoMode.UserFieldsWrapper.CountNullPacketModeInfo.ValueToCountNullPacketMode((uint)dbfwsetscodebuginfomode.UserFields.CountNullPacketMode)), "", "", true, false, false, default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DbfwSetScoDebugInfoMode dbfwsetscodebuginfomode = (DbfwSetScoDebugInfoMode)packet;

            // Starting at -1 makes branch k test index k.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Index 0 is the read-only sub-opcode.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++fieldIndex)
            {
                // Index 1 parses hex, so "1" stores 1. Invalid hex throws FormatException and
                // leaves the field as it was.
                dbfwsetscodebuginfomode.UserFields.EnableMode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                // Index 2 is the last branch. Indices outside 0 to 2 fall through with no change.
                dbfwsetscodebuginfomode.UserFields.CountNullPacketMode = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
