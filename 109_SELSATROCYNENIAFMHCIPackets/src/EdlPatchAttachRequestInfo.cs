using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL patch-attach request, whose only field is its fixed sub opcode.
    /// </summary>
    public class EdlPatchAttachRequestInfo : PacketInfoBase
    {
        public EdlPatchAttachRequestInfo(EdlPatchAttachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Patch Attach Request";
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
            EdlPatchAttachRequest thisPacket = (EdlPatchAttachRequest)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PATCH_ATTACH_REQUEST", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// The only field cannot be edited, so index 0 throws and every other index changes
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPatchAttachRequest thisPacket = (EdlPatchAttachRequest)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        } // End UpdatePacketFromFieldInfo
    } // End EdlPatchAttachRequestInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
