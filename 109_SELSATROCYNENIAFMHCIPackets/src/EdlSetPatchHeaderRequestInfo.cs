using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL set-patch-header request: a fixed sub opcode followed by seven 32-bit header
    /// words.
    /// </summary>
    public class EdlSetPatchHeaderRequestInfo : PacketInfoBase
    {
        public EdlSetPatchHeaderRequestInfo(EdlSetPatchHeaderRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Set Patch Header Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        /// <summary>
        /// The seven editable words are listed in a fixed order, and UpdatePacketFromFieldInfo uses
        /// that order to map indexes 1 to 7 back to them.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlSetPatchHeaderRequest thisPacket = (EdlSetPatchHeaderRequest)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_SET_PATCH_HEADER_REQUEST", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Product ID
            fieldInfoList.Add(new PacketFieldInfo("Product ID", "Patch product ID", 32, FormatValue(thisPacket.UserFields.ProductId, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
           
            // Build Version
            fieldInfoList.Add(new PacketFieldInfo("Build Version", "Patch build version", 32, FormatValue(thisPacket.UserFields.BuildVersion, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // Base Address
            fieldInfoList.Add(new PacketFieldInfo("Base Address", "Patch base address", 32, FormatValue(thisPacket.UserFields.BaseAddress, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // Entry Address
            fieldInfoList.Add(new PacketFieldInfo("Entry Address", "Patch entry address", 32, FormatValue(thisPacket.UserFields.EntryAddress, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // Length
            fieldInfoList.Add(new PacketFieldInfo("Length", "Patch length", 32, FormatValue(thisPacket.UserFields.Length, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // CRC
            fieldInfoList.Add(new PacketFieldInfo("CRC", "Patch CRC", 32, FormatValue(thisPacket.UserFields.Crc, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // Control bits
            fieldInfoList.Add(new PacketFieldInfo("Control bits", "Patch control bits; bit 31 = reset control; bit 0 = 1 apply after reset; bit 0 = 0 apply before reset", 32, FormatValue(thisPacket.UserFields.ControlBits, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Index 0 is the sub opcode and throws. Indexes 1 to 7 map to Product ID, Build Version,
        /// Base Address, Entry Address, Length, CRC and Control bits in that order, so reordering
        /// either method without the other writes to the wrong word.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlSetPatchHeaderRequest thisPacket = (EdlSetPatchHeaderRequest)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            // Product ID
            if (index == ++valueLength)
            {
                // Every word is parsed as hexadecimal, so typing "10" stores sixteen, not ten.
                thisPacket.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }

            // Build Version
            if (index == ++valueLength)
            {
                thisPacket.UserFields.BuildVersion = Convert.ToUInt32(value, 16);
                return;
            }

            // Base Address
            if (index == ++valueLength)
            {
                thisPacket.UserFields.BaseAddress = Convert.ToUInt32(value, 16);
                return;
            }

            // Entry Address
            if (index == ++valueLength)
            {
                thisPacket.UserFields.EntryAddress = Convert.ToUInt32(value, 16);
                return;
            }

            // Length
            if (index == ++valueLength)
            {
                thisPacket.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }

            // CRC
            if (index == ++valueLength)
            {
                thisPacket.UserFields.Crc = Convert.ToUInt32(value, 16);
                return;
            }

            // Control bits
            if (index == ++valueLength)
            {
                // The whole 32-bit word is replaced, so a change to bit 0 must also carry bit 31
                // through, or it is cleared.
                thisPacket.UserFields.ControlBits = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlSetPatchHeaderRequestInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
