using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL patch-detach request, whose only field is its fixed sub opcode.
    /// </summary>
    public class EdlPatchDetachRequestInfo : PacketInfoBase
    {
        public EdlPatchDetachRequestInfo(EdlPatchDetachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Patch Detach Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPatchDetachRequest thisPacket = (EdlPatchDetachRequest)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PATCH_DETACH_REQUEST", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Index 0 throws because the sub opcode is fixed; no other index exists, so any other
        /// index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPatchDetachRequest thisPacket = (EdlPatchDetachRequest)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        } // End UpdatePacketFromFieldInfo
    } // End EdlPatchDetachRequestInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
