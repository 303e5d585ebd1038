/*
 * Shows the set channel detection thresholds packet as four 8-bit rows and writes edited rows
 * back. UpdateFieldInfoFromPacket fixes the order: acquisition threshold, sample count, then the
 * low and high interference detector thresholds. UpdatePacketFromFieldInfo maps indices 0 to 3
 * onto the same fields, and other indices do nothing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetChannelDetectionThresholdsInfo : PacketInfoBase
    {
        public SetChannelDetectionThresholdsInfo(SetChannelDetectionThresholds packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Channel Detection Thresholds";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetChannelDetectionThresholds packetTyped = (SetChannelDetectionThresholds)packet;

            fieldInfoList.Clear();
            // The threshold is described as signed but is entered as a byte pattern: -1 is typed
            // as FF and -128 as 80, which parse to 255 and 128.
            fieldInfoList.Add(new PacketFieldInfo("Acquisition Threshold", "SINR Acquisition Threshold (signed, -128 [0x80] to 127 [0x7F])", 8, FormatValue(packetTyped.UserFields.AcquisitionThreshold, 8), "", "", "", true, false));
            // The sample count is also hex, so averaging 20 samples is entered as 14.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Samples", "The number of SINR samples to average", 8, FormatValue(packetTyped.UserFields.NumberOfSamples, 8), "", "1", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Output Threshold Low", "", 8, FormatValue(packetTyped.UserFields.InterferenceDetectorOutputThresholdLow, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Output Threshold High", "", 8, FormatValue(packetTyped.UserFields.InterferenceDetectorOutputThresholdHigh, 8), "", "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetChannelDetectionThresholds packetTyped = (SetChannelDetectionThresholds)packet;
            int itemIndex = -1;

            // Hex parsing applies to every row, including the signed threshold, so a leading minus
            // sign is rejected with an exception. Each matching branch returns, so only one field
            // changes per call.
            if (index == ++itemIndex) { packetTyped.UserFields.AcquisitionThreshold = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { packetTyped.UserFields.NumberOfSamples = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { packetTyped.UserFields.InterferenceDetectorOutputThresholdLow = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { packetTyped.UserFields.InterferenceDetectorOutputThresholdHigh = Convert.ToUInt32(value, 16); }
        }
    }
}
