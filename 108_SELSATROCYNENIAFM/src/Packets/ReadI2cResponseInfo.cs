/*
 * Describes a ReadI2cResponse packet as two editable fields, Length and Data, and writes edited
 * values back. UpdateFieldInfoFromPacket rebuilds the field list from the packet's user fields.
 * UpdatePacketFromFieldInfo parses one hexadecimal string into the field at the given index. Index
 * 0 is Length and index 1 is Data, the same order in which the field list is built, so the two
 * methods must keep matching orders.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadI2cResponseInfo : PacketInfoBase
    {
        public ReadI2cResponseInfo(ReadI2cResponse packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read I2c Response"; } }

        public override string DisplayGroup { get { return "Test"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadI2cResponse p = (ReadI2cResponse)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Length",
                "Length of the data received",
                8,
                this.FormatValue(p.UserFields.Length, 8, false),
                "",
                "", // textFormat
                "", // binFormat
                true,
                false,
                true,
                DataEntryMode.Normal));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Data",
                "Data received",
                p.UserFields.DataList.Count * 8,
                FormatValue(p.UserFields.DataList, p.UserFields.DataList.Count * 8, false),
                "",
                "", // textFormat
                "", // binFormat
                true,
                false,
                false,
                DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadI2cResponse p = (ReadI2cResponse)this.packet;

            // Starting at -1 and pre-incrementing gives 0 for the first test and 1 for the second,
            // matching the order in which the fields were added.
            int i = -1;
            if (index == ++i) // "Length"
            {
                // Parsed as hexadecimal, so "10" sets Length to 16.
                p.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // "Data"
            {
                // The value is passed through AddLeadingZerosAndCheckValueStringLength with the
                // list's count, and then consumed two hex digits at a time.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                int j = 0;
                while (value.Length > 0)
                {
                    string byteString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // For "0A1B", DataList[0] becomes 0x0A and DataList[1] becomes 0x1B.
                    p.UserFields.DataList[j] = Convert.ToUInt32(byteString, 16);
                    ++j;
                }
            }            
        }
    }
}
