/*
 * Turns a Get Log Configuration command-complete packet into an ordered list of editable display
 * fields and writes edited fields back into the packet. The constructor fills the list once.
 * UpdateFieldInfoFromPacket rebuilds it as five entries in a fixed order.
 * UpdatePacketFromFieldInfo maps an entry's position back to the packet member that entry came
 * from. Both methods depend on that shared position order, so any Add that is inserted, removed or
 * moved needs the matching change in the index chain.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetLogConfigurationInfo :
        PacketInfoBase
    {
        public CommandCompleteForGetLogConfigurationInfo(CommandCompleteForGetLogConfiguration packet) : base(packet)
        {
            // Fills fieldInfoList during construction, after base(packet) has run, so a new
            // instance lists its fields without a separate refresh call.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Get Log Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetLogConfiguration packet =
                (CommandCompleteForGetLogConfiguration)this.packet;

            // Clearing first lets this method be called again after an edit: it replaces the five
            // entries instead of appending a second set.
            this.fieldInfoList.Clear();

            // Entry 0 is a plain 8-bit value with no lookup text, entered as a hex byte string.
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

            // Entry 1 is 16 bits wide. Its raw value goes through ValueToCommandOpcode to an enum
            // and then to readable text. Its first flag is false, which pairs with the throw for
            // index 1 in UpdatePacketFromFieldInfo.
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

            // Entries 3 and 4 use lookup tables nested in this packet type's UserFieldsWrapper
            // rather than the shared CommandOpcodeInfo and ErrorCodeInfo tables.
            this.fieldInfoList.Add(new PacketFieldInfo("Log",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                     .UserFieldsWrapper.LogInfo.LogToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Log, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                     .UserFieldsWrapper.LogInfo.LogToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                         .UserFieldsWrapper.LogInfo.ValueToLog(
                             packet.UserFields.Log)),
                 "",
                 "1",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Log Audio",
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                     .UserFieldsWrapper.LogAudioInfo.LogAudioToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.LogAudio, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                     .UserFieldsWrapper.LogAudioInfo.LogAudioToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForGetLogConfiguration
                         .UserFieldsWrapper.LogAudioInfo.ValueToLogAudio(
                             packet.UserFields.LogAudio)),
                 "",
                 "1",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

        }

        /// <summary>
        /// Each else-if pre-increments fieldIndex from -1, so the branches test 0, 1, 2, 3 and 4 in
        /// the order the entries were added. For example, index 3 fails against 0, 1 and 2 and then
        /// assigns Log. A negative index or one of 5 or more matches no branch and leaves the
        /// packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            CommandCompleteForGetLogConfiguration packet =
                (CommandCompleteForGetLogConfiguration)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // The text is parsed as hexadecimal, so "1A" gives 26. Non-hex characters throw
                // FormatException, and more than 32 bits throws OverflowException. No 8-bit range
                // check is made here.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Command OpCode is display only, so an edit at this position raises an exception
                // rather than being dropped.
                throw new Exception(
                    "Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Log = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.LogAudio = Convert.ToUInt32(value, 16);
            }
        }
    }
}
