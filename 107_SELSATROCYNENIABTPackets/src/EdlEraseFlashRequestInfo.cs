/*
 * Shows an EDL erase-flash request, which holds only a SubOpCode, as one field that cannot be
 * edited. The constructor builds that single entry, and any write to index 0 throws.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for EdlEraseFlashRequestInfo.
    /// </summary>
    public class EdlEraseFlashRequestInfo : PacketInfoBase
    {
        public EdlEraseFlashRequestInfo(EdlEraseFlashRequest packet)
            : base(packet)
        {
            // Creates the one-entry field list immediately.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Erase Flash Request";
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
            EdlEraseFlashRequest packet = (EdlEraseFlashRequest)base.packet;

            // Clearing keeps the list at one entry across refreshes.
            fieldInfoList.Clear();


            // The only field is 8 bits with fixed help text and no decoded name.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
                              "EDL_ERASE_FLASH_REQUEST",
                              8,
                              this.FormatValue(packet.UserFields.Subopcode, 8, false),
                              "",
                              "",
                              "",
                              false,
                              false,
                              false,
                              DataEntryMode.String));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlEraseFlashRequest packet = (EdlEraseFlashRequest)base.packet;

            // Only index 0 is tested. It throws, and every other index passes through without
            // effect, so this method never changes the packet.
            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }

        }

    }
}
