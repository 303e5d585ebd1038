/*
 * Presents a command-complete packet that reports antenna data as an editable table of seven
 * fields. The constructor builds the table once. UpdateFieldInfoFromPacket lists packet count,
 * opcode and status, then the four antenna fields, each decoded by its own nested lookup type on
 * the packet's UserFieldsWrapper. UpdatePacketFromFieldInfo takes a row position and hex text and
 * writes the parsed number into the matching user field. Row positions in the setter follow the
 * order in which the builder adds entries, so adding or moving a field means changing both methods
 * in step.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadAntennaInformationInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the table at once, so all seven rows exist before anything reads them.
        /// </summary>
        public CommandCompleteForLeReadAntennaInformationInfo(CommandCompleteForLeReadAntennaInformation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Le Read Antenna Information";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }
        /// <summary>
        /// Starting from an empty list keeps the table at exactly seven rows no matter how often
        /// this runs, which lets callers refresh after each edit.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast depends on the base holding the packet type given to the constructor.
            CommandCompleteForLeReadAntennaInformation p = (CommandCompleteForLeReadAntennaInformation)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.NumHciCommandPackets, 8),
                                                  "",
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // Only this row passes false as the eighth argument, and the setter refuses position
            // 1. The name shown is found by mapping the raw value to an opcode first.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.CommandOpcode, 16),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                  "",
                                                  "",
                                                  false,
                                                  true
                                                  ));
            // Status text comes from the shared error-code tables, in the same way as the other
            // command-complete packets here.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // Each antenna field uses the same three-step pattern from its own nested info type: a
            // description for the row, then raw value to typed value, then typed value to display
            // text. All four antenna rows are 8 bits wide and pass no range strings.
            fieldInfoList.Add(new PacketFieldInfo("Supported_Switching_Sampling_Rates",
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.SupportedSwitchingSamplingRatesInfo.SupportedSwitchingSamplingRatesToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.SupportedSwitchingSamplingRates, 8),
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.SupportedSwitchingSamplingRatesInfo.SupportedSwitchingSamplingRatesToString(CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.SupportedSwitchingSamplingRatesInfo.ValueToSupportedSwitchingSamplingRates(p.UserFields.SupportedSwitchingSamplingRates)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // Position 4 in the setter; the raw count is decoded through the nested antenna-count
            // table for display.
            fieldInfoList.Add(new PacketFieldInfo("Number_of_Antennae",
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.NumberOfAntennaeInfo.NumberOfAntennaeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.NumberOfAntennae, 8),
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.NumberOfAntennaeInfo.NumberOfAntennaeToString(CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.NumberOfAntennaeInfo.ValueToNumberOfAntennae(p.UserFields.NumberOfAntennae)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // Position 5 in the setter; decoded through its own nested table.
            fieldInfoList.Add(new PacketFieldInfo("Max_Length_of_Switching_Pattern",
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxLengthOfSwitchingPatternInfo.MaxLengthOfSwitchingPatternToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.MaxLengthOfSwitchingPattern, 8),
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxLengthOfSwitchingPatternInfo.MaxLengthOfSwitchingPatternToString(CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxLengthOfSwitchingPatternInfo.ValueToMaxLengthOfSwitchingPattern(p.UserFields.MaxLengthOfSwitchingPattern)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
            // Position 6 and the last row; the setter has no block beyond it.
            fieldInfoList.Add(new PacketFieldInfo("Max_CTE_Length",
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxCteLengthInfo.MaxCteLengthToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.MaxCteLength, 8),
                                                  CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxCteLengthInfo.MaxCteLengthToString(CommandCompleteForLeReadAntennaInformation.UserFieldsWrapper.MaxCteLengthInfo.ValueToMaxCteLength(p.UserFields.MaxCteLength)),
                                                  "",
                                                  "",
                                                  true
                                                  ));
        }
        /// <summary>
        /// The blocks pre-increment a counter that starts at -1, so they test 0 through 6 in build
        /// order. For example, position 4 skips the first four blocks and stores the parsed value
        /// in NumberOfAntennae. A position of 7 or more, or a negative one, matches nothing and
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadAntennaInformation p = (CommandCompleteForLeReadAntennaInformation)packet;
            int fieldIndex = -1;

            // Num HCI Command Packets
            if (index == ++fieldIndex)
            {
                // Text is read as hexadecimal, so "0A" stores 10. Non-hex text throws
                // FormatException.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Command OpCode
            if (index == ++fieldIndex)
            {
                // Position 1 always throws, so the opcode stays as the packet reported it.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            // Status
            if (index == ++fieldIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            // Supported_Switching_Sampling_Rates
            if (index == ++fieldIndex)
            {
                // No table rebuild happens after a write; the displayed decoded text stays stale
                // until UpdateFieldInfoFromPacket runs again.
                p.UserFields.SupportedSwitchingSamplingRates = Convert.ToUInt32(value, 16);
                return;
            }
            // Number_of_Antennae
            if (index == ++fieldIndex)
            {
                p.UserFields.NumberOfAntennae = Convert.ToUInt32(value, 16);
                return;
            }
            // Max_Length_of_Switching_Pattern
            if (index == ++fieldIndex)
            {
                p.UserFields.MaxLengthOfSwitchingPattern = Convert.ToUInt32(value, 16);
                return;
            }
            // Max_CTE_Length
            if (index == ++fieldIndex)
            {
                // Values above FFFFFFFF throw OverflowException from the parse before anything is
                // assigned.
                p.UserFields.MaxCteLength = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
