/*
 * Shows the Command Complete reply to a Get Hi Lo Injection request as twenty-four entries, and
 * writes edited entries back into the packet. After the three header entries shared with the other
 * Command Complete replies come Frequency Count and ten Frequency and Injection Side pairs,
 * numbered 0 to 9. Frequency n sits at position 4 + 2n and Injection Side n at 5 + 2n, so
 * Frequency 3 is at 10 and Injection Side 3 is at 11. Both update methods depend on this layout,
 * so the Add calls and the if-chain must always change together.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetHiLoInjectionInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForGetHiLoInjectionInfo(CommandCompleteForGetHiLoInjection packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            // The entries reflect the packet's values at construction time. Later changes to the
            // packet appear only after UpdateFieldInfoFromPacket runs again.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Get Hi Lo Injection"; }
        }


        public override String DisplayGroup
        {
            // This reply is grouped under Receiver Control, not with the transmitter replies in
            // the same namespace.
            get { return "Receiver Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor accepts only a CommandCompleteForGetHiLoInjection, and this cast
            // expects that type back from the stored base-class reference.
            CommandCompleteForGetHiLoInjection packet = (CommandCompleteForGetHiLoInjection)this.packet;

            // Without this clear, every refresh would append another twenty-four entries after the
            // old ones. Positions 0 to 23 used by UpdatePacketFromFieldInfo would then still point
            // at the stale entries.
            fieldInfoList.Clear();

            // Position 0. The width of 8 is passed both to the entry and to FormatValue, so one
            // number governs both the entry and the formatting of its value.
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

            // Position 1. This is the only entry here marked not changeable, and its branch below
            // throws rather than storing anything.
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

            // Position 2. The value description maps the raw status through ValueToErrorCode and
            // then ErrorCodeToString. The description text itself does not depend on the packet.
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

            // Position 3. All ten pairs below are listed whatever this count holds: the count is
            // only displayed and is never used to shorten the list.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency Count", // name
                "This will indicate how many frequencies are meaningful, i.e., 3 means Frequency 0 to Frequency 2 (3 frequencies) are meaningful.", // description
                8, // length
                FormatValue(packet.UserFields.FrequencyCount, 8), // value
                "", // value description
                "", // offset
                "A", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 4, the first frequency. Frequencies use a width of 24 where the other
            // fields here use 8 or 16. They are also flagged hexadecimal and use
            // DecimalToHexCalculator entry instead of Numeric.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 0", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency0, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 5. Every Injection Side entry has the same description and the same
            // ValueToInjectionSide then InjectionSideToString lookup. The entries differ only in
            // which packet field they read.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 0", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide0, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide0)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 6: Frequency 1, by 4 + 2 × 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 1", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency1, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 7: Injection Side 1, by 5 + 2 × 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 1", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide1, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide1)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 8: Frequency 2.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 2", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency2, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 9: Injection Side 2.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 2", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide2, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide2)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 10: Frequency 3.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 3", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency3, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 11: Injection Side 3.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 3", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide3, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide3)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 12: Frequency 4. Its Injection Side follows at 13.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 4", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency4, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 13: Injection Side 4.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 4", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide4, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide4)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 14: Frequency 5.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 5", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency5, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 15: Injection Side 5.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 5", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide5, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide5)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 16: Frequency 6.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 6", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency6, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 17: Injection Side 6.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 6", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide6, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide6)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 18: Frequency 7.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 7", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency7, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 19: Injection Side 7.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 7", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide7, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide7)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 20: Frequency 8.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 8", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency8, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 21: Injection Side 8.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 8", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide8, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide8)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

            // Position 22: Frequency 9, the last frequency, by 4 + 2 × 9.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Frequency 9", // name
                "Frequency in kHz", // description
                24, // length
                FormatValue(packet.UserFields.Frequency9, 24), // value
                "", // value description
                "", // offset
                "", // abbreviation
                true, // changeable?
                true, // hexidecimal?
                false, // readOnly?
                DataEntryMode.DecimalToHexCalculator)); // dataEntryType

            // Position 23, the final entry. A field appended after it would take position 24 and
            // needs a matching branch after Field23 below.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "Injection Side 9", // name
                InjectionSideInfo.InjectionSideToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.InjectionSide9, 8), // value
                InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(packet.UserFields.InjectionSide9)), // value description
                "", // offset
                "2", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

        }


        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            // This cast expects the same packet type the constructor was given.
            CommandCompleteForGetHiLoInjection packet = (CommandCompleteForGetHiLoInjection)this.packet;

            // The counter is pre-incremented in every test, so test k compares index with k. Any
            // index below 0 or above 23 falls through every test and changes nothing.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: Num HCI Command Packets
            {
                // Every settable field is parsed from base-16 text by Convert.ToUInt32, so "0A"
                // stores 10. Non-hex characters raise FormatException, and a value above FFFFFFFF
                // raises OverflowException. Both reach the caller before anything is stored.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field1: Command OpCode
            {
                // Position 1 is rejected outright, and a caller editing the opcode entry receives
                // a plain Exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex) // Field2: Status
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field3: Frequency Count
            {
                // Changing the count updates only this field. No Frequency or Injection Side field
                // is cleared or checked against it.
                packet.UserFields.FrequencyCount = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field4: Frequency 0
            {
                // For a Frequency field, the text "186A0" stores 100000, which the entry describes
                // as kHz.
                packet.UserFields.Frequency0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field5: Injection Side 0
            {
                // The parsed number is stored as it is. This method does no range check against
                // the values ValueToInjectionSide maps.
                packet.UserFields.InjectionSide0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field6: Frequency 1
            {
                // Position 6, Frequency 1. From here on the branches alternate Frequency and
                // Injection Side in the same order as the entries above.
                packet.UserFields.Frequency1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field7: Injection Side 1
            {
                // Position 7, Injection Side 1.
                packet.UserFields.InjectionSide1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field8: Frequency 2
            {
                // Position 8, Frequency 2.
                packet.UserFields.Frequency2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field9: Injection Side 2
            {
                // Position 9, Injection Side 2.
                packet.UserFields.InjectionSide2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field10: Frequency 3
            {
                // Position 10, Frequency 3, by 4 + 2 × 3.
                packet.UserFields.Frequency3 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field11: Injection Side 3
            {
                // Position 11, Injection Side 3, by 5 + 2 × 3.
                packet.UserFields.InjectionSide3 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field12: Frequency 4
            {
                // Position 12, Frequency 4.
                packet.UserFields.Frequency4 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field13: Injection Side 4
            {
                // Position 13, Injection Side 4.
                packet.UserFields.InjectionSide4 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field14: Frequency 5
            {
                // Position 14, Frequency 5.
                packet.UserFields.Frequency5 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field15: Injection Side 5
            {
                // Position 15, Injection Side 5.
                packet.UserFields.InjectionSide5 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field16: Frequency 6
            {
                // Position 16, Frequency 6.
                packet.UserFields.Frequency6 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field17: Injection Side 6
            {
                // Position 17, Injection Side 6.
                packet.UserFields.InjectionSide6 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field18: Frequency 7
            {
                // Position 18, Frequency 7.
                packet.UserFields.Frequency7 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field19: Injection Side 7
            {
                // Position 19, Injection Side 7.
                packet.UserFields.InjectionSide7 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field20: Frequency 8
            {
                // Position 20, Frequency 8.
                packet.UserFields.Frequency8 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field21: Injection Side 8
            {
                // Position 21, Injection Side 8.
                packet.UserFields.InjectionSide8 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field22: Frequency 9
            {
                // Position 22, Frequency 9.
                packet.UserFields.Frequency9 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) // Field23: Injection Side 9
            {
                // Position 23, the final branch. Indexes past it reach no assignment.
                packet.UserFields.InjectionSide9 = Convert.ToUInt32(value, 16);
            }
        }
    }
}
