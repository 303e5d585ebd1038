/*
 * Exposes the single Sub OpCode field of an EDL get-status request. The field is shown as a fixed
 * 8-bit value, and an edit at position 0 throws while any other position is ignored.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlGetStatusRequestInfo :
        PacketInfoBase
    {
        public EdlGetStatusRequestInfo(EdlGetStatusRequest packet) : base(packet)
        {
            // The list is filled as soon as the instance is constructed.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get Status Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetStatusRequest packet =
                (EdlGetStatusRequest)this.packet;

            // Re-reading the packet replaces the one entry instead of adding another.
            this.fieldInfoList.Clear();

            // The three false flags match the field's read-only handling in
            // UpdatePacketFromFieldInfo.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_GET_STATUS_REQUEST",
                8,
                this.FormatValue(
                    packet.UserFields.SubOpcode, 8, false),
                "",
                "",
                "",
                false,
                false,
                false,
                DataEntryMode.ByteString));

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            EdlGetStatusRequest packet =
                (EdlGetStatusRequest)this.packet;

            int fieldIndex = -1;

            // fieldIndex becomes 0 here, so only index 0 throws.
            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
        }
    }
}
