/*
 * Shows the Command Complete reply to a Get Transmitter Configuration request as seven entries,
 * and writes edited entries back into the packet. After the shared three-entry header it shows
 * Emphasis and RDS Standard, looked up through helpers nested in this packet's own
 * UserFieldsWrapper. It then shows the band limits as hexadecimal values with a width of 32. Both
 * update methods rely on the order 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3
 * Emphasis, 4 RDS Standard, 5 Band Low Limit, 6 Band High Limit.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetTransmitterConfigurationInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForGetTransmitterConfigurationInfo(CommandCompleteForGetTransmitterConfiguration packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            // The entry list is ready as soon as the object exists, built from the packet's values
            // at that moment.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Get Transmitter Configuration"; }
        }


        public override String DisplayGroup
        {
            get { return "Transmitter Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor accepts only a CommandCompleteForGetTransmitterConfiguration, and
            // this cast expects that type back from the stored base-class reference.
            CommandCompleteForGetTransmitterConfiguration packet = (CommandCompleteForGetTransmitterConfiguration)this.packet;

            // Each refresh starts from an empty list, so positions 0 to 6 always name the newest
            // entries.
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

            // The opcode is shown as hexadecimal and marked not changeable. Its value description
            // is its raw number passed through ValueToCommandOpcode and then
            // CommandOpcodeToString.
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

            // The Emphasis lookups use the EmphasisInfo nested in this packet's own wrapper type:
            // ValueToEmphasis gives the value and EmphasisToString gives its text.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Emphasis", // name
                CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.Emphasis, 8), // value
                CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToString(CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)), // value description
                "", // offset
                "1", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // The RDS Standard lookup follows the same two-step pattern through this packet's
            // RdsStandardInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "RDS Standard", // name
                CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.RdsStandard, 8), // value
                CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(CommandCompleteForGetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packet.UserFields.RdsStandard)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // The band limits are the widest entries of this reply, at 32. They are flagged
            // hexadecimal and entered through DecimalToHexCalculator.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Band Low Limit", // name
                "FM band start", // description
                32, // length
                FormatValue(packet.UserFields.BandLowLimit, 32), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Band High Limit", // name
                "FM band end", // description
                32, // length
                FormatValue(packet.UserFields.BandHighLimit, 32), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

        }


        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForGetTransmitterConfiguration packet = (CommandCompleteForGetTransmitterConfiguration)this.packet;

            // Each ++fieldIndex yields the next position from 0 upward, so test k matches the k-th
            // entry added above. Indexes outside 0 to 6 change nothing.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: Num HCI Command Packets
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field1: Command OpCode
            {
                // The opcode cannot be edited, so position 1 raises an exception instead of
                // storing anything.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex) // Field2: Status
            {
                // Text is parsed as base 16, so "0C" stores 12.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field3: Emphasis
            {
                packet.UserFields.Emphasis = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field4: RDS Standard
            {
                packet.UserFields.RdsStandard = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field5: Band Low Limit
            {
                // A width of 32 covers the whole range Convert.ToUInt32 returns, so text up to
                // FFFFFFFF is accepted. Anything larger raises OverflowException.
                packet.UserFields.BandLowLimit = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field6: Band High Limit
            {
                // The high limit is stored on its own. Nothing here compares it with the low
                // limit.
                packet.UserFields.BandHighLimit = Convert.ToUInt32(value, 16);
            }
        }
    }
}
