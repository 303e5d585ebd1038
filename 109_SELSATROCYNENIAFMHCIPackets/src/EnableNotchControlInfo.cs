/*
 * Shows the enable notch control packet as a single editable row, whose text form comes from the
 * NotchEnableInfo lookups, and writes edits back into the packet. The constructor fills the row.
 * UpdatePacketFromFieldInfo acts only on index 0 and parses the text as hexadecimal.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EnableNotchControlInfo : PacketInfoBase
    {
        public EnableNotchControlInfo(EnableNotchControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Enable Notch Control";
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
            EnableNotchControl packetTyped = (EnableNotchControl)packet;

            fieldInfoList.Clear();
            // The raw value is formatted to 8 bits and also turned into a name through
            // ValueToNotchEnable and NotchEnableToString, so both forms reflect the packet when
            // the row is built.
            fieldInfoList.Add(new PacketFieldInfo("Notch Enable", EnableNotchControl.UserFieldsWrapper.NotchEnableInfo.NotchEnableToDescription(), 8, FormatValue(packetTyped.UserFields.NotchEnable, 8), EnableNotchControl.UserFieldsWrapper.NotchEnableInfo.NotchEnableToString(EnableNotchControl.UserFieldsWrapper.NotchEnableInfo.ValueToNotchEnable(packetTyped.UserFields.NotchEnable)), "", "2", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnableNotchControl packetTyped = (EnableNotchControl)packet;
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NotchEnable = Convert.ToUInt32(value, 16); }
        }
    }
}
