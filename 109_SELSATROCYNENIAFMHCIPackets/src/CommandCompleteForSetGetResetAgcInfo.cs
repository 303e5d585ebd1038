/*
 * Shows a Set Get Reset AGC command-complete packet as seven display fields and writes edits back.
 * The list starts with three common header entries: command-packet count, opcode and status. Four
 * gain-state bytes follow, each labelled through its own lookup table in the packet's
 * UserFieldsWrapper. UpdateFieldInfoFromPacket defines positions 0 to 6, and
 * UpdatePacketFromFieldInfo must test the same positions in the same order. Only position 1, the
 * opcode, rejects edits.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetGetResetAgcInfo :
        PacketInfoBase
    {
        public CommandCompleteForSetGetResetAgcInfo(CommandCompleteForSetGetResetAgc packet) : base(packet)
        {
            // Builds the field list immediately, so the instance can be displayed as soon as it is
            // constructed.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Set Get Reset Agc"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetGetResetAgc packet =
                (CommandCompleteForSetGetResetAgc)this.packet;

            // Without this Clear, a second refresh would append seven more entries, and positions
            // past 6 would no longer line up with the index chain below.
            this.fieldInfoList.Clear();

            // Position 0 has no description or value text, only the hex-formatted byte.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                this.FormatValue(
                    packet.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.ByteString));

            // Position 1 is the only 16-bit entry. It is also the only entry here whose first flag
            // is false, matching the exception thrown for index 1 on update.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                 CommandOpcodeInfo.CommandOpcodeToDescription(),
                 16,
                 this.FormatValue(
                     packet.UserFields.CommandOpcode, 16, false),
                 CommandOpcodeInfo.CommandOpcodeToString(
                     CommandOpcodeInfo.ValueToCommandOpcode(
                             packet.UserFields.CommandOpcode)),
                 "",
                 "",
                 false,
                 true,
                 false,
                 DataEntryMode.ByteString));

            // Position 2 pairs the raw status byte with the ErrorCodeInfo name for the same value,
            // so a change in ErrorCodeInfo's mapping changes only the text, not the stored number.
            this.fieldInfoList.Add(new PacketFieldInfo("Status",
                 ErrorCodeInfo.ErrorCodeToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Status, 8, false),
                 ErrorCodeInfo.ErrorCodeToString(
                     ErrorCodeInfo.ValueToErrorCode(
                             packet.UserFields.Status)),
                 "",
                 "",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            // Positions 3 to 6 follow one pattern: an 8-bit value, a description and value text
            // from the matching nested Info class, and the same trailing arguments. A new
            // gain-state field needs the same shape and a matching branch in
            // UpdatePacketFromFieldInfo.
            this.fieldInfoList.Add(new PacketFieldInfo("ucCurrentGainState",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.UccurrentgainstateInfo.UccurrentgainstateToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Uccurrentgainstate, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.UccurrentgainstateInfo.UccurrentgainstateToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                         .UserFieldsWrapper.UccurrentgainstateInfo.ValueToUccurrentgainstate(
                             packet.UserFields.Uccurrentgainstate)),
                 "",
                 "5",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("ucGainStateChange1",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange1Info.Ucgainstatechange1ToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Ucgainstatechange1, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange1Info.Ucgainstatechange1ToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                         .UserFieldsWrapper.Ucgainstatechange1Info.ValueToUcgainstatechange1(
                             packet.UserFields.Ucgainstatechange1)),
                 "",
                 "5",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("ucGainStateChange2",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange2Info.Ucgainstatechange2ToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Ucgainstatechange2, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange2Info.Ucgainstatechange2ToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                         .UserFieldsWrapper.Ucgainstatechange2Info.ValueToUcgainstatechange2(
                             packet.UserFields.Ucgainstatechange2)),
                 "",
                 "5",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("ucGainStateChange3",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange3Info.Ucgainstatechange3ToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Ucgainstatechange3, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                     .UserFieldsWrapper.Ucgainstatechange3Info.Ucgainstatechange3ToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForSetGetResetAgc
                         .UserFieldsWrapper.Ucgainstatechange3Info.ValueToUcgainstatechange3(
                             packet.UserFields.Ucgainstatechange3)),
                 "",
                 "5",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

        }

        /// <summary>
        /// fieldIndex starts at -1, and each test pre-increments it, so the comparisons run 0
        /// through 6. For example, index 5 passes five failed tests and then sets
        /// Ucgainstatechange2. An index outside 0 to 6 changes nothing and raises nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            CommandCompleteForSetGetResetAgc packet =
                (CommandCompleteForSetGetResetAgc)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Convert.ToUInt32 with base 16 reads "FF" as 255. Bad hex raises FormatException,
                // and values over 32 bits raise OverflowException. This method does not limit the
                // value to the 8-bit width shown in the list.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // An edit to the opcode position fails loudly with an exception, unlike
                // out-of-range indices, which are ignored.
                throw new Exception(
                    "Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Each gain-state branch parses the text the same hexadecimal way as position 0
                // and stores it in the field that was added at the same position.
                packet.UserFields.Uccurrentgainstate = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Ucgainstatechange1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Ucgainstatechange2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Ucgainstatechange3 = Convert.ToUInt32(value, 16);
            }
        }
    }
}
