/*
 * Shows the Command Complete reply to an Enable Transmitter request as five entries, and writes
 * edited entries back into the packet. It starts with the same three header entries as the other
 * Command Complete replies, then adds Emphasis and RDS Standard. The value descriptions for those
 * two come from lookup helpers nested in the packet's UserFieldsWrapper. Both update methods use
 * the order 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3 Emphasis, 4 RDS Standard.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForEnableTransmitterInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForEnableTransmitterInfo(CommandCompleteForEnableTransmitter packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            // Constructing the instance fills the entry list straight away from the packet it
            // wraps.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Enable Transmitter"; }
        }


        public override String DisplayGroup
        {
            get { return "Transmitter Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor accepts only a CommandCompleteForEnableTransmitter, and this cast
            // expects that type back from the stored base-class reference.
            CommandCompleteForEnableTransmitter packet = (CommandCompleteForEnableTransmitter)this.packet;

            // Without this clear, each refresh would append five more entries, and positions 0 to
            // 4 would keep pointing at the old ones.
            fieldInfoList.Clear();

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Num HCI Command Packets", // name
                "", // description
                8, // length
                FormatValue(packet.UserFields.NumHciCommandPackets, 8), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // The opcode is the one entry here marked not changeable and hexadecimal, with a width
            // of 16. Its value description comes from converting the raw number with
            // ValueToCommandOpcode and then CommandOpcodeToString.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Command OpCode", // name
                CommandOpcodeInfo.CommandOpcodeToDescription(), // description
                16, // length
                FormatValue(packet.UserFields.CommandOpcode, 16), // value
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), // value description
                "", // offset
                "", // abbreviation
                false, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Status", // name
                ErrorCodeInfo.ErrorCodeToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.Status, 8), // value
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // The value description is found in two steps: ValueToEmphasis turns the raw number
            // into an emphasis value, and EmphasisToString turns that into the text shown beside
            // it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Emphasis", // name
                CommandCompleteForEnableTransmitter.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.Emphasis, 8), // value
                CommandCompleteForEnableTransmitter.UserFieldsWrapper.EmphasisInfo.EmphasisToString(CommandCompleteForEnableTransmitter.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)), // value description
                "", // offset
                "1", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // This works like Emphasis, but uses the RdsStandardInfo helpers nested in the same
            // wrapper type.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "RDS Standard", // name
                CommandCompleteForEnableTransmitter.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.RdsStandard, 8), // value
                CommandCompleteForEnableTransmitter.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(CommandCompleteForEnableTransmitter.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packet.UserFields.RdsStandard)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

        }


        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForEnableTransmitter packet = (CommandCompleteForEnableTransmitter)this.packet;

            // Starting at -1 lets each ++fieldIndex yield 0, 1, 2, 3 and 4 in turn, matching the
            // order in which entries are added above. Inserting an entry there needs a branch
            // inserted at the same position here.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: Num HCI Command Packets
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field1: Command OpCode
            {
                // The opcode cannot be edited, so this position raises an exception instead of
                // storing anything.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex) // Field2: Status
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field3: Emphasis
            {
                // Input is parsed as hexadecimal, so "10" sets Emphasis to 16, not 10.
                packet.UserFields.Emphasis = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field4: RDS Standard
            {
                // An index of 5 or more passes this last test and changes nothing.
                packet.UserFields.RdsStandard = Convert.ToUInt32(value, 16);
            }
        }
    }
}
