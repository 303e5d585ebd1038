/*
 * Exposes the fields of a Command Complete for Get Channel Detection Thresholds packet as an
 * ordered list of editable rows, and writes edited hex strings back into that packet. The
 * constructor fills the list at once from the packet's UserFields. UpdateFieldInfoFromPacket
 * defines the row order, and UpdatePacketFromFieldInfo relies on that same order to map a row
 * index back to a field. Adding, removing or reordering a row in one method therefore needs the
 * matching change in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetChannelDetectionThresholdsInfo : PacketInfoBase
    {
        /// <summary>
        /// Rows exist as soon as the object is built, because the list is filled here from the
        /// packet's current values.
        /// </summary>
        public CommandCompleteForGetChannelDetectionThresholdsInfo(CommandCompleteForGetChannelDetectionThresholds packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Channel Detection Thresholds";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        /// <summary>
        /// The list is cleared before it is rebuilt, so calling this again after an edit refreshes
        /// the rows instead of appending duplicates. Row positions 0 to 6 are the indices
        /// UpdatePacketFromFieldInfo expects.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetChannelDetectionThresholds tmpPacket = (CommandCompleteForGetChannelDetectionThresholds)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // Command OpCode is the only 16-bit row, and its flag arguments differ from every
            // other row. The setter below throws for this index.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The value is held unsigned, so a signed threshold is entered as its byte pattern:
            // "80" stores 128, which the description reads as -128, and "FF" stores 255, meaning
            // -1.
            fieldInfoList.Add(new PacketFieldInfo("Acquisition Threshold", "SINR Acquisition Threshold (signed, -128 [0x80] to 127 [0x7F])", 8, FormatValue(tmpPacket.UserFields.AcquisitionThreshold, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Number Of Samples", "The number of SINR samples to average", 8, FormatValue(tmpPacket.UserFields.NumberOfSamples, 8, false), "", "1", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Output Threshold Low", "", 8, FormatValue(tmpPacket.UserFields.InterferenceDetectorOutputThresholdLow, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Output Threshold High", "", 8, FormatValue(tmpPacket.UserFields.InterferenceDetectorOutputThresholdHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Parses value as hexadecimal, with an optional "0x" prefix, into the field at the given
        /// row index. A string that is not hex throws FormatException, and a value above 0xFFFFFFFF
        /// throws OverflowException. An index outside 0 to 6 matches no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetChannelDetectionThresholds tmpPacket = (CommandCompleteForGetChannelDetectionThresholds)packet;
            int index2 = -1;

            // Pre-incrementing from -1 makes the first test compare against 0, the second against
            // 1, and so on. Each branch therefore lines up with the row added at the same position
            // above.
            if (index == ++index2)
                tmpPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                tmpPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.AcquisitionThreshold = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.NumberOfSamples = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.InterferenceDetectorOutputThresholdLow = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.InterferenceDetectorOutputThresholdHigh = Convert.ToUInt32(value, 16);
        }
    }
}
