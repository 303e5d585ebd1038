/*
 * Describes a hardware error packet as one editable code field and writes edited hex text back
 * into that code. The field's help text and display name both come from the packet type's own
 * nested code table. Index 0 is the only position the write-back method handles.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HardwareErrorInfo : PacketInfoBase
    {
        public HardwareErrorInfo(HardwareError packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Hardware Error"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HardwareError packet = (HardwareError)this.packet;
            fieldInfoList.Clear();

            // The description starts with a fixed heading and two line breaks, followed by the
            // code table's full description. The displayed name comes from mapping the raw value
            // to a code value and then to text.
            fieldInfoList.Add(new PacketFieldInfo("Hardware_Code",
                "Hardware problem code\r\n\r\n" +
                HardwareError.UserFieldsWrapper.HardwareCodeInfo.HardwareCodeToDescription(),
                8,
                FormatValue(packet.UserFields.HardwareCode, 8),
                HardwareError.UserFieldsWrapper.HardwareCodeInfo.HardwareCodeToString(
                    HardwareError.UserFieldsWrapper.HardwareCodeInfo.ValueToHardwareCode(packet.UserFields.HardwareCode)
                ),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HardwareError packet = (HardwareError)base.packet;
            // Only index 0 matches the first ++inc. Any other index changes nothing.
            int inc = -1;

            if (index == ++inc)
            {
                // Base 16 parsing: "1F" stores 31. Non-hex text throws FormatException.
                packet.UserFields.HardwareCode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
