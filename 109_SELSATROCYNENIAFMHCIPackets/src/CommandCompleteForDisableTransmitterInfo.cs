/*
 * Shows a Command Complete reply to a Disable Transmitter request as three editable entries for
 * the framework's packet views, and writes edited text back into the packet. The constructor
 * builds the entry list at once. UpdateFieldInfoFromPacket rebuilds it from the packet's
 * UserFields, and UpdatePacketFromFieldInfo maps an entry's position back to the matching field.
 * The two methods must agree on positions: 0 is Num HCI Command Packets, 1 is Command OpCode and 2
 * is Status.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForDisableTransmitterInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForDisableTransmitterInfo(CommandCompleteForDisableTransmitter packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            // Filling the list here means a new instance can be shown without a separate refresh
            // call.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Disable Transmitter"; }
        }


        public override String DisplayGroup
        {
            get { return "Transmitter Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDisableTransmitter packet = (CommandCompleteForDisableTransmitter)this.packet;

            // Clearing first makes each call a full rebuild, so repeated calls leave exactly three
            // entries rather than appending duplicates.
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

            // The value description is found in two steps: ValueToCommandOpcode turns the raw
            // number into an opcode, and CommandOpcodeToString turns that into text.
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

        }


        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForDisableTransmitter packet = (CommandCompleteForDisableTransmitter)this.packet;

            // Each branch pre-increments this counter before comparing, so the first test sees 0,
            // the second 1 and the third 2. An index outside 0 to 2 matches no branch and leaves
            // the packet as it was.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: Num HCI Command Packets
            {
                // The text is read as base 16, so "1F" stores 31. Characters that are not hex
                // digits make Convert raise FormatException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field1: Command OpCode
            {
                // Editing the opcode entry is refused with a plain Exception, which matches its
                // entry being marked not changeable.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex) // Field2: Status
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
