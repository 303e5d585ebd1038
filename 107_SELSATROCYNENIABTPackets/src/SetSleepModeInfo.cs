/*
 * Shows the Set Sleep Mode command's single 8-bit enable flag as a field and writes an edited hex
 * value back into the packet.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SetSleepModeInfo : PacketInfoBase
    {
        public SetSleepModeInfo(SetSleepMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Sleep Mode";
            }
        }
                public override string DisplayGroup
        {
            get
            {
                
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetSleepMode p = (SetSleepMode)packet;

            fieldInfoList.Clear();

        // The description treats 0 as disable and every value from 1 to 0xFF as enable, so any
        // nonzero byte counts the same.
        fieldInfoList.Add(new PacketFieldInfo(
        "Sleep Enable",
            "0x00 = disable; 0x01-0xFF = enable",
        8,
        FormatValue(p.UserFields.SleepEnable, 8),
        "",
            "",
            "",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetSleepMode p = (SetSleepMode)packet;

            int i = -1;

            if (index == ++i)
            {
                // Hex text "01" stores 1, and any index other than 0 does nothing.
                p.UserFields.SleepEnable = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
