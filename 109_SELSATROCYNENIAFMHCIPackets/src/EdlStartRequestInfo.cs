/*
 * Exposes the single Sub OpCode field of an EDL start request. The field is a read-only 8-bit
 * value. Editing position 0 throws, and any other position is silently ignored.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlStartRequestInfo :
        PacketInfoBase
    {
        public EdlStartRequestInfo(EdlStartRequest packet) : base(packet)
        {
            // Builds the field entry while the object is constructed.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Start Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlStartRequest packet =
                (EdlStartRequest)this.packet;

            // Clear before Add keeps exactly one entry after any number of refreshes.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_START_REQUEST",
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
            EdlStartRequest packet =
                (EdlStartRequest)this.packet;

            // Only index 0 matches, since fieldIndex is pre-incremented once from -1.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
        }
    }
}
