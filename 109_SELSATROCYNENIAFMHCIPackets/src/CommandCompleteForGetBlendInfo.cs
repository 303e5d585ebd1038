/*
 * Presents the reply that carries blend settings as an editable list of rows, and writes edited
 * text back into the packet. The constructor fills the list at once. UpdateFieldInfoFromPacket
 * rebuilds it from the packet's user fields. UpdatePacketFromFieldInfo takes a row position and
 * hex text and stores the parsed number in the matching field. Both methods share one ordering:
 * row n in the list is branch n in the write chain, so adding, removing or moving a row in one
 * method needs the same change in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetBlendInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForGetBlendInfo(CommandCompleteForGetBlend packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Short name for packet type
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Complete For Get Blend";
            }
        }

        /// <summary>
        /// Name used to sort packets in list by type
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Receiver Control"; }
        }

        /// <summary>
        /// Exchange the field information between the packet and internal fieldInfoList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Casting the stored packet back to the concrete type gives access to its UserFields;
            // a packet of any other type would throw InvalidCastException.
            CommandCompleteForGetBlend p = (CommandCompleteForGetBlend)packet;
            // Clearing first makes repeated calls rebuild the list instead of appending a second
            // copy of every row.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // The opcode row gets different trailing flags from the other rows, and the write path
            // rejects its position with an exception, so this value can be shown but not edited
            // through UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            // Status and Type show the raw number beside a name looked up from it, while rows such
            // as Ramp Rate Up show only the number.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Type", CommandCompleteForGetBlend.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, base.FormatValue(p.UserFields.Type, 8, false), CommandCompleteForGetBlend.UserFieldsWrapper.TypeInfo.TypeToString(CommandCompleteForGetBlend.UserFieldsWrapper.TypeInfo.ValueToType(p.UserFields.Type)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Ramp Rate Up", "The ramp rate which will limit the change within index to higher index direction.\r\n0 = disable ramp rate.\r\nPositive value = Limit X index change to higher index direction.", 8, base.FormatValue(p.UserFields.RampRateUp, 8, false), "", "", "31", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Debounce Number Of Samples Up", "Need to see higher or equal to the value in the index Debounce Index Up this number of times in a row before applying higher index blend value.  0 disables this feature.", 8, base.FormatValue(p.UserFields.DebounceNumberOfSamplesUp, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Debounce Index Up", "The new blend value which shall be higher or equal to the value in the index Debounce Index Up will be updated if the previously applied blend value is lower than the value in this index.  0 disables this feature.", 8, base.FormatValue(p.UserFields.DebounceIndexUp, 8, false), "", "", "31", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SINR Index Skip Step", "The index step which will spread out SINR change slowly throughout blend table from the index Index High to the index 0 in table.  0 disables this feature.", 8, base.FormatValue(p.UserFields.SinrIndexSkipStep, 8, false), "", "", "30", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SINR High", "SINR corresponding to the last active index item of the blend table based on Index High (signed, -128 [0x80] to 127 [0x7F]).  This parameter is ignored if Type is 0x02, CONSIDER_RMSSI_ONLY.", 8, base.FormatValue(p.UserFields.SinrHigh, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("RMSSI High", "RMSSI corresponding to the last active index item of the blend table based on Index High (signed, -128 [0x80] to 127 [0x7F]).  This parameter is ignored if Type is 0x01, CONSIDER_SINR_ONLY.", 8, base.FormatValue(p.UserFields.RmssiHigh, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Index High", "Highest index being used in the blend table.", 8, base.FormatValue(p.UserFields.IndexHigh, 8, false), "", "", "31", true, false, false));
            // The table row's bit width scales with the entry count: four entries give 4 * 8 = 32
            // bits, and an empty list gives a zero-width row.
            fieldInfoList.Add(new PacketFieldInfo("Blend Table", "Blend table", p.UserFields.BlendTableList.Count * 8, base.FormatValue(p.UserFields.BlendTableList, p.UserFields.BlendTableList.Count * 8, false), "", "", "", true, false, false));
        }

        /// <summary>
        /// Exchange the field information between internal fieldInfoList and the packet.
        /// </summary>
        /// <param name="index">the index of packetInfoField</param>
        /// <param name="value">the text</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetBlend p = (CommandCompleteForGetBlend)packet;

            // field_index starts at -1 and each test pre-increments it, so the tests compare index
            // against 0, 1, 2 and so on in row order; index 2 fails the first two tests and lands
            // on Status. An index below 0 or above 11 matches no branch and the call does nothing.
            int field_index = -1;
            if (index == ++field_index)
            {
                // Every settable field is parsed as base-16 text, so "1F" stores 31; non-hex
                // characters raise FormatException and text too large for 32 bits raises
                // OverflowException.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++field_index)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Type = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.RampRateUp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.DebounceNumberOfSamplesUp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.DebounceIndexUp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.SinrIndexSkipStep = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.SinrHigh = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.RmssiHigh = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.IndexHigh = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // The text passes through the base helper with the entry count before it is split;
                // the loop below needs exactly two hex digits per existing entry.
                value = base.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.BlendTableList.Count);
                // Each pass consumes two characters and writes one entry, starting at entry 0,
                // until the text is empty: "0A1F" sets entry 0 to 10 and entry 1 to 31. An odd
                // leftover character makes Substring throw, and more pairs than entries index past
                // the list.
                for (int i = 0; value.Length > 0; ++i)
                {
                    string rawData = value.Substring(0, 2);
                    // Removing the consumed pair is what advances the loop; the counter i only
                    // selects the target entry.
                    value = value.Remove(0, 2);
                    p.UserFields.BlendTableList[i] = Convert.ToUInt32(rawData, 16);
                }
            }
        }
    }
}
