/*
 * Lists the firmware-upgrade command packet as one display field, its sub-opcode. The constructor
 * builds that list from the packet. An edit at position 0 throws because the field is not
 * settable, while any other index matches no test and leaves the packet alone.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessFirmwareUpgradeInfo : PacketInfoBase
    {
        public HeadlessFirmwareUpgradeInfo(HeadlessFirmwareUpgrade packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Headless Firmware Upgrade"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessFirmwareUpgrade typedPacket = (HeadlessFirmwareUpgrade)packet;

            // Emptying the list before adding means each rebuild yields exactly one field.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_FIRMWARE_UPGRADE", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessFirmwareUpgrade typedPacket = (HeadlessFirmwareUpgrade)packet;

            int fieldIndex = -1;

            // With fieldIndex pre-incremented from -1, only index 0 reaches this exception.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
