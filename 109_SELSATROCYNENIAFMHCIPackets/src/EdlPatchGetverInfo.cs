using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL patch get-version packet, whose only field is its fixed sub opcode.
    /// </summary>
    public class EdlPatchGetverInfo : PacketInfoBase
    {
        public EdlPatchGetverInfo(EdlPatchGetver packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Patch Getver";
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
            EdlPatchGetver thisPacket = (EdlPatchGetver)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PATCH_GETVER", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Index 0 throws because the sub opcode cannot be set; any other index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPatchGetver thisPacket = (EdlPatchGetver)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        } // End UpdatePacketFromFieldInfo
    } // End EdlPatchGetverInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
