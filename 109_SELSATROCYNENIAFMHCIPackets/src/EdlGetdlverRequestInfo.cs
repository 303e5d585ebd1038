/*
 * Exposes the single Sub OpCode field of an EDL get-download-version request. The field is a
 * read-only 8-bit value with a fixed description. Editing position 0 throws, and other positions
 * have no effect.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlGetdlverRequestInfo :
        PacketInfoBase
    {
        public EdlGetdlverRequestInfo(EdlGetdlverRequest packet) : base(packet)
        {
            // Creates the field entry at construction time.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Getdlver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetdlverRequest packet =
                (EdlGetdlverRequest)this.packet;

            // Clear keeps the list at exactly one entry however many times it is refreshed.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_GETDLVER_REQUEST",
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
            EdlGetdlverRequest packet =
                (EdlGetdlverRequest)this.packet;

            // The only test compares index with 0, after the pre-increment from -1.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
        }
    }
}
