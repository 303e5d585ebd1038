/*
 * Shows the Read Raw Rssi command's single 16-bit HCI handle as a field and writes an edited hex
 * handle back into the packet.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadRawRssiInfo : PacketInfoBase
    {
        public ReadRawRssiInfo(ReadRawRssi packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Raw Rssi";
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
            ReadRawRssi p = (ReadRawRssi)packet;

            // Clearing keeps the list at one entry however often it is rebuilt.
            fieldInfoList.Clear();

        // The handle has no decoded name, so only its formatted 16-bit value is shown.
        fieldInfoList.Add(new PacketFieldInfo(
        "HCI Handle",
            "HCI Handle",
        16,
        FormatValue(p.UserFields.HciHandle, 16),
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
            ReadRawRssi p = (ReadRawRssi)packet;

            int i = -1;

            if (index == ++i)
            {
                // Index 0 is the only field; hex "0001" stores 1, and text Convert cannot read as
                // hex throws.
                p.UserFields.HciHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
