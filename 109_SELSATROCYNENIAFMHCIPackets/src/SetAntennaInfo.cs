/*
 * Presents a set-antenna command packet as a single row holding the antenna value and its decoded
 * name. The constructor builds that row immediately, and UpdatePacketFromFieldInfo writes an
 * edited hexadecimal value back when the index is 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetAntennaInfo : PacketInfoBase
    {
        public SetAntennaInfo(SetAntenna packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Antenna";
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
            SetAntenna packetObj = (SetAntenna)packet;

            fieldInfoList.Clear();
            // The single row decodes the raw antenna value into a name through AntennaInfo, nested
            // in SetAntenna.UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Antenna", SetAntenna.UserFieldsWrapper.AntennaInfo.AntennaToDescription(), 8, FormatValue(packetObj.UserFields.Antenna, 8, false), SetAntenna.UserFieldsWrapper.AntennaInfo.AntennaToString(SetAntenna.UserFieldsWrapper.AntennaInfo.ValueToAntenna(packetObj.UserFields.Antenna)), "", "1"));
        }

        /// <summary>
        /// Only index 0 is writable: "1" sets Antenna to 1, and any other index is ignored. Non-hex
        /// text throws from Convert.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetAntenna packetObj = (SetAntenna)packet;
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.Antenna = Convert.ToUInt32(value, 16);
        }
    }
}
