/*
 * Shows the Low Pass Filter Control command as a single LPF Control entry, and writes edits back
 * into the packet. The entry's value description comes from mapping the raw value through
 * ValueToLpfControl and then LpfControlToString. Both helpers are nested in the packet's
 * UserFieldsWrapper.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class LowPassFilterControlInfo : SELSATRO.Framework.PacketInfoBase
    {
        public LowPassFilterControlInfo(LowPassFilterControl packet) :
            base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Low Pass Filter Control"; }
        }


        public override String DisplayGroup
        {
            get { return "Receiver Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            LowPassFilterControl packet = (LowPassFilterControl)this.packet;

            // Each refresh rebuilds the single entry from scratch, so the list never grows past
            // one.
            fieldInfoList.Clear();

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo(
                "LPF Control", // name
                LowPassFilterControl.UserFieldsWrapper.LpfControlInfo.LpfControlToDescription(), // description
                8, // length
                FormatValue(packet.UserFields.LpfControl, 8), // value
                LowPassFilterControl.UserFieldsWrapper.LpfControlInfo.LpfControlToString(LowPassFilterControl.UserFieldsWrapper.LpfControlInfo.ValueToLpfControl(packet.UserFields.LpfControl)), // value description
                "", // offset
                "1", // abbreviation
                true, // changeable?
                false, // hexidecimal?
                false, // readOnly?
                DataEntryMode.Numeric)); // dataEntryType

        }


        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            LowPassFilterControl packet = (LowPassFilterControl)this.packet;

            // Only index 0 matches. Any other index falls through and leaves the packet unchanged.
            int fieldIndex = -1;

            if (index == ++fieldIndex) // Field0: LPF Control
            {
                // Text is parsed as base 16, so "1" stores 1 and "10" stores 16. Non-hex input
                // raises FormatException.
                packet.UserFields.LpfControl = Convert.ToUInt32(value, 16);
            }
        }
    }
}
