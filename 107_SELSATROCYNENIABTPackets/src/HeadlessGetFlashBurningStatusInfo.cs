/*
 * Shows the get-flash-burning-status command packet as one sub-opcode field, filled from the
 * packet as soon as the object is built. Editing that field at position 0 raises an exception.
 * Every other index falls through and changes nothing, so this view can be looked at but not
 * changed.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessGetFlashBurningStatusInfo : PacketInfoBase
    {
        public HeadlessGetFlashBurningStatusInfo(HeadlessGetFlashBurningStatus packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Headless Get Flash Burning Status"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessGetFlashBurningStatus typedPacket = (HeadlessGetFlashBurningStatus)packet;

            // The list is cleared so that repeated refreshes still show a single entry.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_READ_FLASH_BURNING_STATUS", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessGetFlashBurningStatus typedPacket = (HeadlessGetFlashBurningStatus)packet;

            int fieldIndex = -1;

            // Index 0 is the sole field, and it is not writable.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
