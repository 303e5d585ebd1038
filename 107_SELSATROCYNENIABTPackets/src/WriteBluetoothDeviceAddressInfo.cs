/*
 * Shows the write-Bluetooth-device-address command's one 48-bit address field and writes edited
 * hex back into it. The constructor builds the entry, and the writer accepts only index 0.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for WriteBluetoothDeviceAddressInfo.
    /// </summary>
    public class WriteBluetoothDeviceAddressInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates the single field entry at construction.
        /// </summary>
        public WriteBluetoothDeviceAddressInfo(WriteBluetoothDeviceAddress packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Write Bluetooth Device Address";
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
            WriteBluetoothDeviceAddress packet = (WriteBluetoothDeviceAddress)base.packet;

            // Cleared so the list keeps one entry after each refresh.
            fieldInfoList.Clear();


            // The address is 48 bits wide, which is twelve hex digits when formatted.
            fieldInfoList.Add(new PacketFieldInfo("Bd_Address",
                              "Bluetooth Address",
                              48,
                              this.FormatValue(packet.UserFields.BdAddress, 48, false),
                              "",
                              "",
                              "",
                              true,
                              true,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// Only index 0 is handled; any other index changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteBluetoothDeviceAddress packet = (WriteBluetoothDeviceAddress)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // 48 bits do not fit in UInt32, so the text is parsed as a 64-bit hex number.
                // "001122334455" stores 0x001122334455, and up to sixteen digits parse without
                // overflow.
                packet.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            }

        }

    }
}
