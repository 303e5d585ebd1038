/*
 * Shows the Hci Vs Set Baudrate command's single baud-rate field as an 8-bit value with text from
 * the nested BaudRateInfo lookup, and stores an edited hex value back into the packet.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciVsSetBaudrateInfo : PacketInfoBase
    {
        public HciVsSetBaudrateInfo(HciVsSetBaudrate packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Hci Vs Set Baudrate";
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
            HciVsSetBaudrate p = (HciVsSetBaudrate)packet;

            fieldInfoList.Clear();

        // The raw value is mapped through ValueToBaudRate before BaudRateToString, so the shown
        // name follows whatever number the packet holds at rebuild time.
        fieldInfoList.Add(new PacketFieldInfo(
        "Baud rate",
            HciVsSetBaudrate.UserFieldsWrapper.BaudRateInfo.BaudRateToDescription(),
        8,
        FormatValue(p.UserFields.BaudRate, 8),
        HciVsSetBaudrate.UserFieldsWrapper.BaudRateInfo.BaudRateToString(HciVsSetBaudrate.UserFieldsWrapper.BaudRateInfo.ValueToBaudRate(p.UserFields.BaudRate)),
            "",
            "",
        true,
        false,
        false
        ));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciVsSetBaudrate p = (HciVsSetBaudrate)packet;

            int i = -1;

            // The only valid index is 0; "03" stores 3, and any other index leaves the packet
            // unchanged.
            if (index == ++i)
            {
                p.UserFields.BaudRate = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
