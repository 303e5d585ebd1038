/*
 * Presents a ReadRdsRadioTextResponse as an ordered list of fields and writes hex-string edits
 * back into it. The widths match the transmit radio text packet, except that the second field is a
 * TX Control looked up through TxControlInfo. Here every field, the two undefined ones included,
 * is settable. UpdateFieldInfoFromPacket, run by the constructor, fixes the order, and
 * UpdatePacketFromFieldInfo finds its target by counting positions in that same order, so the two
 * must change together.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadRdsRadioTextResponseInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadRdsRadioTextResponseInfo(ReadRdsRadioTextResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Rds Radio Text Response"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            ReadRdsRadioTextResponse packet = (ReadRdsRadioTextResponse)this.packet;

            this.fieldInfoList.Clear();
            // The eight fixed fields span 8+1+2+5+16+6+1+1 = 40 bits before the radio text.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Length of radio text string", 8, FormatValue(packet.UserFields.Length, 8, false), "", "", "40", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX Control", ReadRdsRadioTextResponse.UserFieldsWrapper.TxControlInfo.TxControlToDescription(), 1, FormatValue(packet.UserFields.TxControl, 1, false), ReadRdsRadioTextResponse.UserFieldsWrapper.TxControlInfo.TxControlToString(ReadRdsRadioTextResponse.UserFieldsWrapper.TxControlInfo.ValueToTxControl(packet.UserFields.TxControl)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 1", "", 2, FormatValue(packet.UserFields.Undefined1, 2, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Type", "RDS program type\r\n\r\n" + ProgramTypeInfo.ProgramTypeToDescription(), 5, FormatValue(packet.UserFields.ProgramType, 5, false), ProgramTypeInfo.ProgramTypeToString(ProgramTypeInfo.ValueToProgramType(packet.UserFields.ProgramType)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "Program identification code", 16, FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 2", "", 6, FormatValue(packet.UserFields.Undefined2, 6, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Text AB Flag", "Text A/B flag", 1, FormatValue(packet.UserFields.TextAbFlag, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Traffic Program Code", "Traffic program code", 1, FormatValue(packet.UserFields.TrafficProgramCode, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // The whole radio text is one Array-mode entry RadioTextList.Count * 8 bits wide, so a
            // 10-element list gives 80 bits. Its size follows the list, not the Length field.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Radio Text", "Radio text", packet.UserFields.RadioTextList.Count * 8, FormatValue(packet.UserFields.RadioTextList, packet.UserFields.RadioTextList.Count * 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Array));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRdsRadioTextResponse packet = (ReadRdsRadioTextResponse)this.packet;

            // With the pre-increment, indexes 0 to 7 reach the fixed fields in Add order and index
            // 8 reaches the radio text; any higher index changes nothing.
            int i = -1;

            if (index == ++i)
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TxControl = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Undefined 1 is written like any other field here, and so is Undefined 2 below,
                // matching the true passed for both in the field list.
                packet.UserFields.Undefined1 = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.ProgramType = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.Undefined2 = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TextAbFlag = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.TrafficProgramCode = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // The loop below takes the returned string two hex characters at a time, one per
                // list element, so it needs an even length of no more than 2 *
                // RadioTextList.Count. An odd length would make Substring throw, and extra pairs
                // would index past the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.RadioTextList.Count);
                int j = 0;
                while (value.Length > 0)
                {
                    // Taking off the leading pair and shortening the string ends the while test
                    // once every pair is used: "4142" stores 0x41 = 65 in RadioTextList[0] and
                    // 0x42 = 66 in RadioTextList[1].
                    String s = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.RadioTextList[j] = Convert.ToUInt32(s, 16);
                    ++j;
                }
            }
        }
    }
}
