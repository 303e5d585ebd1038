/*
 * Maps an RdsTransmitRadioText packet to an ordered list of field descriptions and applies
 * hex-string edits back to it. UpdateFieldInfoFromPacket, run once by the constructor, lists eight
 * fixed fields and then the whole radio text as one array entry. UpdatePacketFromFieldInfo finds
 * the target field by its position in that list, so both methods must keep the same order. The
 * radio text entry is sized from RadioTextList.Count at 8 bits per element, and its edited value
 * is split back into one byte per list element.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class RdsTransmitRadioTextInfo : SELSATRO.Framework.PacketInfoBase
    {
        public RdsTransmitRadioTextInfo(RdsTransmitRadioText packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rds Transmit Radio Text"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            RdsTransmitRadioText packet = (RdsTransmitRadioText)this.packet;

            // Clearing first keeps a repeated call from appending a second set of entries. The
            // eight fixed fields span 8+1+2+5+16+6+1+1 = 40 bits before the radio text.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length", "Length of radio text string", 8, FormatValue(packet.UserFields.Length, 8, false), "", "", "40", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Control", RdsTransmitRadioText.UserFieldsWrapper.ControlInfo.ControlToDescription(), 1, FormatValue(packet.UserFields.Control, 1, false), RdsTransmitRadioText.UserFieldsWrapper.ControlInfo.ControlToString(RdsTransmitRadioText.UserFieldsWrapper.ControlInfo.ValueToControl(packet.UserFields.Control)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // Undefined 1 and Undefined 2 pass false in the first boolean slot, and they are the
            // two indexes UpdatePacketFromFieldInfo throws on.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 1", "", 2, FormatValue(packet.UserFields.Undefined1, 2, false), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Type", "RDS program type\r\n\r\n" + ProgramTypeInfo.ProgramTypeToDescription(), 5, FormatValue(packet.UserFields.ProgramType, 5, false), ProgramTypeInfo.ProgramTypeToString(ProgramTypeInfo.ValueToProgramType(packet.UserFields.ProgramType)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "Program identification code", 16, FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined 2", "", 6, FormatValue(packet.UserFields.Undefined2, 6, false), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Text AB Flag", "Text A/B flag", 1, FormatValue(packet.UserFields.TextAbFlag, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Traffic Program Code", "Traffic program code", 1, FormatValue(packet.UserFields.TrafficProgramCode, 1, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            // The width is Count * 8, one byte per list element, so a 4-element list shows as a
            // 32-bit array value. This entry follows the list's actual Count, not the Length
            // field.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Radio Text", "Radio text", packet.UserFields.RadioTextList.Count * 8, FormatValue(packet.UserFields.RadioTextList, packet.UserFields.RadioTextList.Count * 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Array));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsTransmitRadioText packet = (RdsTransmitRadioText)this.packet;

            // The ++i chain gives indexes 0 to 8 in Add order. Indexes 2 and 5 throw, index 8 is
            // the radio text, and any larger index does nothing.
            int i = -1;

            if (index == ++i)
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                packet.UserFields.Control = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i) throw new Exception("Tried to set non-settable field Undefined1");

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

            if (index == ++i) throw new Exception("Tried to set non-settable field Undefined2");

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
                // The loop below reads the returned string two hex characters at a time, so it
                // needs an even length of at most 2 * Count characters. An odd length would make
                // Substring throw, and extra pairs would index past the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.RadioTextList.Count);
                int j = 0;
                while (value.Length > 0)
                {
                    String s = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Each pair fills one element: "4142" stores 0x41 = 65 in RadioTextList[0] and
                    // 0x42 = 66 in RadioTextList[1].
                    packet.UserFields.RadioTextList[j] = Convert.ToUInt32(s, 16);
                    ++j;
                }
            }
        }
    }
}
