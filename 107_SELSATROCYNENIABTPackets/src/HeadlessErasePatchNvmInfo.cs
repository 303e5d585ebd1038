/*
 * Describes the erase-patch-NVM command packet as a single read-only sub-opcode field. The
 * constructor fills the list from the packet, and the edit method refuses a change to that one
 * field by throwing. Any other index matches no test and does nothing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessErasePatchNvmInfo : PacketInfoBase
    {
        public HeadlessErasePatchNvmInfo(HeadlessErasePatchNvm packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Headless Erase Patch Nvm"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessErasePatchNvm typedPacket = (HeadlessErasePatchNvm)packet;

            // Clearing first keeps the list at one entry across rebuilds.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ERASE_PATCH_NVM", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessErasePatchNvm typedPacket = (HeadlessErasePatchNvm)packet;

            int fieldIndex = -1;

            // Position 0 is the only field, and it cannot be edited.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
