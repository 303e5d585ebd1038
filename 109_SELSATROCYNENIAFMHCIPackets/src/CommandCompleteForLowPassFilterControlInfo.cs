/*
 * Shows the Command Complete reply to a Low Pass Filter Control request as the three shared header
 * entries, and writes edited entries back into the packet. The constructor fills the list, and
 * UpdateFieldInfoFromPacket rebuilds it from UserFields. UpdatePacketFromFieldInfo maps positions
 * 0 to 2 back to the packet and refuses position 1.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForLowPassFilterControlInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForLowPassFilterControlInfo(CommandCompleteForLowPassFilterControl packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            // The entries are available as soon as the object is built.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Low Pass Filter Control"; }
        }


        public override String DisplayGroup
        {
            // Grouped under Receiver Control, the same group as the LowPassFilterControl request.
            get { return "Receiver Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLowPassFilterControl packet = (CommandCompleteForLowPassFilterControl)this.packet;

            // Clearing first keeps the list at exactly three entries however often this runs.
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

            // The opcode entry is marked not changeable and hexadecimal. Its text comes from
            // ValueToCommandOpcode followed by CommandOpcodeToString.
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

            // The status text comes from ValueToErrorCode followed by ErrorCodeToString, applied
            // to the raw value.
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
            CommandCompleteForLowPassFilterControl packet = (CommandCompleteForLowPassFilterControl)this.packet;

            // Pre-incrementing gives the tests 0, 1 and 2 in the same order the entries are added.
            // Any other index changes nothing.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: Num HCI Command Packets
            {
                // Text is parsed as base 16, so "1F" stores 31. Invalid characters raise
                // FormatException from Convert.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field1: Command OpCode
            {
                // Position 1 always throws, so the opcode cannot be changed through this method.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex) // Field2: Status
            {
                // Status is stored exactly as parsed. This method does no check against the codes
                // ErrorCodeInfo maps.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
