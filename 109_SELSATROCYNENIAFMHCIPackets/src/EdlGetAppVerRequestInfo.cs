/*
 * Exposes the single Sub OpCode field of an EDL get-app-version request. The field is shown as an
 * 8-bit hex value with a fixed description, and all three flags are false. Any attempt to edit it
 * at position 0 throws, and other positions are ignored.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlGetAppVerRequestInfo :
        PacketInfoBase
    {
        public EdlGetAppVerRequestInfo(EdlGetAppVerRequest packet) : base(packet)
        {
            // The one-entry list is built during construction.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get App Ver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetAppVerRequest packet =
                (EdlGetAppVerRequest)this.packet;

            // Keeps the list at one entry across repeated refreshes.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_GET_APP_VER_REQUEST",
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
            EdlGetAppVerRequest packet =
                (EdlGetAppVerRequest)this.packet;

            // With fieldIndex at -1, the single pre-increment compares index with 0, so only index
            // 0 reaches the exception.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
        }
    }
}
