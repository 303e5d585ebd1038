/*
 * Presents a set-signal-threshold command packet as one row, showing the threshold and its decoded
 * name. The constructor fills the row at once, and UpdatePacketFromFieldInfo writes an edited
 * hexadecimal value back at index 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetSignalThresholdInfo : PacketInfoBase
    {
        public SetSignalThresholdInfo(SetSignalThreshold packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Signal Threshold";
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
            SetSignalThreshold packetObj = (SetSignalThreshold)packet;

            fieldInfoList.Clear();
            // The threshold is decoded by the shared SignalThresholdInfo helper, not by a helper
            // nested in SetSignalThreshold.
            fieldInfoList.Add(new PacketFieldInfo("Signal Threshold", SignalThresholdInfo.SignalThresholdToDescription(), 8, FormatValue(packetObj.UserFields.SignalThreshold, 8, false), SignalThresholdInfo.SignalThresholdToString(SignalThresholdInfo.ValueToSignalThreshold(packetObj.UserFields.SignalThreshold)), "", ""));
        }

        /// <summary>
        /// Index 0 with "3C" stores 60 in SignalThreshold, and any other index changes nothing.
        /// Text with non-hex characters or more than eight hex digits throws from Convert.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetSignalThreshold packetObj = (SetSignalThreshold)packet;
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.SignalThreshold = Convert.ToUInt32(value, 16);
        }
    }
}
