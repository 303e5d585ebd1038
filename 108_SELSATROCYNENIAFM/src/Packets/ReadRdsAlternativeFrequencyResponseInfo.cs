/*
 * Lays out a ReadRdsAlternativeFrequencyResponse as four fixed fields followed by one 8-bit
 * Alternate Frequency Code entry per element of AlternateFrequencyListList, and writes hex edits
 * back by position. Every field here is settable. UpdatePacketFromFieldInfo walks the same order,
 * first the fixed fields and then the list items, and sets the one whose position matches the
 * index.
 */
using System;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadRdsAlternativeFrequencyResponseInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadRdsAlternativeFrequencyResponseInfo(ReadRdsAlternativeFrequencyResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Rds Alternative Frequency Response"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            ReadRdsAlternativeFrequencyResponse packet = (ReadRdsAlternativeFrequencyResponse)this.packet;

            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 1", "", 7, FormatValue(packet.UserFields.Undefined1, 7, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Frequency Relative To Band", "", 9, FormatValue(packet.UserFields.FrequencyRelativeToBand, 9, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "", 16, FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Alternate Frequencies", "", 8, FormatValue(packet.UserFields.NumberOfAlternateFrequencies, 8, false), "", "", "19", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // The number of code entries follows the list's Count, not the
            // NumberOfAlternateFrequencies value listed just above, so the two can differ. The
            // fixed part spans 7+9+16+8 = 40 bits.
            for (int i = 0; i < packet.UserFields.AlternateFrequencyListList.Count; ++i)
                this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Alternate Frequency Code[" + i + "]", "", 8, FormatValue(packet.UserFields.AlternateFrequencyListList[i].AlternateFrequencyCode, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRdsAlternativeFrequencyResponse packet = (ReadRdsAlternativeFrequencyResponse)this.packet;

            int i = -1;

            if (index == ++i)
            {
                packet.UserFields.Undefined1 = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.FrequencyRelativeToBand = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.NumberOfAlternateFrequencies = Convert.ToUInt32(value, 16);
                return;
            }

            // After the four fixed checks i is 3, so list item j answers to index 4 + j: index 6
            // sets AlternateFrequencyListList[2]. An index of 4 + Count or more matches nothing
            // and returns with no change.
            for (int j = 0; j < packet.UserFields.AlternateFrequencyListList.Count; ++j)
                if (index == ++i)
                {
                    // The value is parsed as hex, so "A5" stores 165 in that item's code.
                    packet.UserFields.AlternateFrequencyListList[j].AlternateFrequencyCode = Convert.ToUInt32(value, 16);
                    return;
                }
        }
    }
}
