/*
 * Exposes the single Sub OpCode field of an EDL reset request. The field is a read-only 8-bit
 * value with a fixed description, so editing position 0 throws and other positions change nothing.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlResetRequestInfo :
        PacketInfoBase
    {
        public EdlResetRequestInfo(EdlResetRequest packet) : base(packet)
        {
            // Populates the one field during construction.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Reset Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlResetRequest packet =
                (EdlResetRequest)this.packet;

            // Ensures a refresh leaves one entry, not an accumulating list.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_RESET_REQUEST",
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
            EdlResetRequest packet =
                (EdlResetRequest)this.packet;

            // The pre-increment makes the single check index == 0.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
        }
    }
}
