/*
 * Builds an ordered list of display fields for a production-test statistics command-complete
 * packet, and writes edits from that list back into the packet's UserFields. The constructor fills
 * the list once. UpdateFieldInfoFromPacket rebuilds it from the packet's current values.
 * UpdatePacketFromFieldInfo takes a position in that list and a hexadecimal string, and stores the
 * parsed number in the matching packet member. Both methods rely on one contract: the order of the
 * Add calls fixes the index each field answers to, so they must list the same fields in the same
 * order. The list has 45 entries: five header fields, then eight fields for each of channels 1 to
 * 5.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields of its own; the packet and fieldInfoList it reads and writes are
    /// inherited from PacketInfoBase.
    /// </summary>
    public class CommandCompleteForProdTestStatsInfo : PacketInfoBase
    {
        #region Constructors

        /// <summary>
        /// The constructor accepts only a CommandCompleteForProdTestStats and hands it to the base,
        /// which is what lets both update methods cast packet to that type without a check.
        /// </summary>
        public CommandCompleteForProdTestStatsInfo(CommandCompleteForProdTestStats packet)
            : base(packet)
        {
            // Filling the list here means a new instance already exposes all 45 fields, with no
            // separate call needed before the list is read.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name is fixed text and does not depend on any value in the packet.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Prod Test Stats"; }
        }

        /// <summary>
        /// Overrides the base to place this packet under its proper layer group.
        /// </summary>
        public override string DisplayGroup
        {
            // Returns the same group text as ProdTestListModeRxInfo, ProdTestStatsInfo and
            // ProdTestStopInfo.
            get { return "Vendor Specific"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method should be overridden in subclasses to update the list of PacketFieldInfo objects
        /// from the associated packet's current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet holds any other packet type; the
            // constructor's parameter type is what normally rules that out.
            CommandCompleteForProdTestStats commandCompleteForProdTestStats = (CommandCompleteForProdTestStats)packet;

            // Clear the current list
            fieldInfoList.Clear();

            // Define the fields
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(commandCompleteForProdTestStats.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.None));

            // Index 1. The opcode field passes a description of all opcodes, and as its fifth
            // argument the raw value turned into text in two steps: ValueToCommandOpcode maps the
            // number to an opcode, then CommandOpcodeToString renders it. Its first flag is false,
            // like Command at index 3, and those are exactly the two fields
            // UpdatePacketFromFieldInfo refuses to set.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(commandCompleteForProdTestStats.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForProdTestStats.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.None));

            // Index 2. Status is decoded the same way as the opcode, through ErrorCodeInfo, but
            // unlike the opcode it stays settable.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(commandCompleteForProdTestStats.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForProdTestStats.UserFields.Status)), "", "", true, false, false, DataEntryMode.None));

            // Index 3. It is shown but read-only: its first flag is false, and the setter throws
            // when asked to change it.
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8,
                FormatValue(commandCompleteForProdTestStats.UserFields.Command, 8, false), "", "", "", false, false, false, DataEntryMode.None));

            // Index 4, the last header field. It is 16 bits wide, while every channel field after
            // it is 32. Each channel block then starts at 5 + 8 × (channel − 1), so Ch1 begins at
            // 5 and Ch5 at 37.
            fieldInfoList.Add(new PacketFieldInfo("Received Packets", "", 16,
                FormatValue(commandCompleteForProdTestStats.UserFields.ReceivedPackets, 16, false), "", "", "", true, true, false, DataEntryMode.None));

            // Channel 1 holds indices 5 to 12 in this order: packets received, access error code,
            // HEC errors, CRC errors, total bit errors, first-half bit errors, last-half bit
            // errors and RSSI. Channels 2 to 5 repeat that order. For the first two slots, Ch1
            // reads Ch1PacketsReceived and Ch1PacketAccessErrorCode, while the other channels read
            // the …Commandcompletepacket… members. The setter chain must use the same members at
            // the same positions.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 Packets Received", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1PacketsReceived, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 Packet Access Error Code", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1PacketAccessErrorCode, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 HEC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1HecErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 CRC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1CrcErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 Total commandCompletePacket Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1TotalCommandcompletepacketBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 First Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1FirstHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 Last Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1LastHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch1 RSSI Reading", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch1RssiReading, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            // Channel 2 occupies indices 13 to 20, in the same eight-field order as channel 1.
            fieldInfoList.Add(new PacketFieldInfo("Ch2 commandCompletePackets Received", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2CommandcompletepacketsReceived, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 commandCompletePacket Access Error Code", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2CommandcompletepacketAccessErrorCode, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 HEC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2HecErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 CRC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2CrcErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 Total commandCompletePacket Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2TotalCommandcompletepacketBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 First Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2FirstHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 Last Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2LastHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch2 RSSI Reading", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch2RssiReading, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            // Channel 3 occupies indices 21 to 28.
            fieldInfoList.Add(new PacketFieldInfo("Ch3 commandCompletePackets Received", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3CommandcompletepacketsReceived, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 commandCompletePacket Access Error Code", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3CommandcompletepacketAccessErrorCode, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 HEC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3HecErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 CRC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3CrcErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 Total commandCompletePacket Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3TotalCommandcompletepacketBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 First Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3FirstHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 Last Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3LastHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch3 RSSI Reading", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch3RssiReading, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            // Channel 4 occupies indices 29 to 36.
            fieldInfoList.Add(new PacketFieldInfo("Ch4 commandCompletePackets Received", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4CommandcompletepacketsReceived, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 commandCompletePacket Access Error Code", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4CommandcompletepacketAccessErrorCode, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 HEC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4HecErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 CRC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4CrcErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 Total commandCompletePacket Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4TotalCommandcompletepacketBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 First Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4FirstHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 Last Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4LastHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch4 RSSI Reading", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch4RssiReading, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            // Channel 5 occupies indices 37 to 44.
            fieldInfoList.Add(new PacketFieldInfo("Ch5 commandCompletePackets Received", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5CommandcompletepacketsReceived, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 commandCompletePacket Access Error Code", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5CommandcompletepacketAccessErrorCode, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 HEC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5HecErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 CRC Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5CrcErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 Total commandCompletePacket Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5TotalCommandcompletepacketBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 First Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5FirstHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Ch5 Last Half Bit Errors", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5LastHalfBitErrors, 32, false), "", "", "", true, true, false, DataEntryMode.None));

            // Index 44 is the last field, so the list holds 45 entries. Any index from 45 upward
            // matches no branch in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Ch5 RSSI Reading", "", 32,
                FormatValue(commandCompleteForProdTestStats.UserFields.Ch5RssiReading, 32, false), "", "", "", true, true, false, DataEntryMode.None));
        }

        /// <summary>
        /// This method should be overridden in subclasses to update an associated packet's field
        /// based on the string passed in, in which the index refers to the the index of the field
        /// in fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same requirement as the one in UpdateFieldInfoFromPacket. The
            // method only writes the packet and never rebuilds fieldInfoList, so the displayed
            // text keeps its old value until UpdateFieldInfoFromPacket runs again.
            CommandCompleteForProdTestStats commandCompleteForProdTestStats = (CommandCompleteForProdTestStats)packet;

            // Starting at -1 and pre-incrementing in each test makes the first comparison against
            // 0. Because each ++i runs only after the test before it failed, a branch's position
            // in the chain equals its field's index in fieldInfoList. Example: index 5 fails the
            // tests for 0 to 4, then matches the sixth test and writes Ch1PacketsReceived.
            int i = -1;
            // Every value is parsed as hexadecimal with Convert.ToUInt32, which also accepts a
            // leading 0x, so "1A" stores 26. A non-hex string throws FormatException and one above
            // FFFFFFFF throws OverflowException, and in both cases the member is left unchanged.
            // An index outside 0 to 44 matches nothing, and the method returns without writing.
            if (index == ++i)
                commandCompleteForProdTestStats.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field Command");
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.ReceivedPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1HecErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1TotalCommandcompletepacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch1RssiReading = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2CommandcompletepacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2CommandcompletepacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2HecErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2TotalCommandcompletepacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch2RssiReading = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3CommandcompletepacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3CommandcompletepacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3HecErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3TotalCommandcompletepacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch3RssiReading = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4CommandcompletepacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4CommandcompletepacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4HecErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4TotalCommandcompletepacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch4RssiReading = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5CommandcompletepacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5CommandcompletepacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5HecErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5TotalCommandcompletepacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                commandCompleteForProdTestStats.UserFields.Ch5RssiReading = Convert.ToUInt32(value, 16);
        }

        #endregion
    }
}
