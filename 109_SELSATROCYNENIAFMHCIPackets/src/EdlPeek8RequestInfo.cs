using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL peek-8 request: a fixed sub opcode, the 32-bit address to read and an 8-bit
    /// data length.
    /// </summary>
    public class EdlPeek8RequestInfo : PacketInfoBase
    {
        public EdlPeek8RequestInfo(EdlPeek8Request packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Peek8 Request";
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
        /// Address comes before Data Length here, unlike the poke request, and the indexes in
        /// UpdatePacketFromFieldInfo follow this order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlPeek8Request thisPacket = (EdlPeek8Request)packet;
            fieldInfoList.Clear();

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_PEEK8_REQUEST", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Address
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(thisPacket.UserFields.Address, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));

            // DataLength
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(thisPacket.UserFields.DataLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Index 0 is the sub opcode and throws; 1 is Address and 2 is Data Length. Any other index
        /// falls through and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPeek8Request thisPacket = (EdlPeek8Request)packet;
            int valueLength = -1;

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            // Address
            if (index == ++valueLength)
            {
                // Convert.ToUInt32 with base 16 throws FormatException on non-hex text and
                // OverflowException above FFFFFFFF, leaving the field unchanged.
                thisPacket.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }

            // DataLength
            if (index == ++valueLength)
            {
                thisPacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlPeek8RequestInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
