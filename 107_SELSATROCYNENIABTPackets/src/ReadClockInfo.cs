/*
 * Lists a ReadClock packet's two fields, connection handle and clock selector, as display entries
 * and applies edited hex text back by position. Index 0 is the handle and index 1 is WhichClock,
 * in the same order the entries are added.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadClockInfo : PacketInfoBase
    {
        public ReadClockInfo(ReadClock packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Clock";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadClock p = (ReadClock)packet;

            fieldInfoList.Clear();
            // The handle entry passes 0000 and 0EFF after its empty decoded text, as the other
            // request classes here do.
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
            // WhichClock is decoded by the nested WhichClockInfo helper. The value is turned into
            // its enum type first, and its text is taken from that enum value.
            fieldInfoList.Add(new PacketFieldInfo("Which Clock", ReadClock.UserFieldsWrapper.WhichClockInfo.WhichClockToDescription(), 8, FormatValue(p.UserFields.WhichClock, 8, false), ReadClock.UserFieldsWrapper.WhichClockInfo.WhichClockToString(ReadClock.UserFieldsWrapper.WhichClockInfo.ValueToWhichClock(p.UserFields.WhichClock)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadClock p = (ReadClock)packet;

            int i = -1;

            // Indexes above 1 set nothing, and "0x01" is accepted the same as "1".
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.WhichClock = Convert.ToUInt32(value, 16); }
        }
    }
}
