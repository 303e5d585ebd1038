using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Vs Nvm Get Info class.</summary>
    public class VsNvmGetInfo : PacketInfoBase
    {
        /// <summary>
        /// Vs Nvm Get Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public VsNvmGetInfo(VsNvmGet packet) :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Vs Nvm Get"; }
        }

        /// <summary>
        /// Display Group
        /// </summary>
        public override String DisplayGroup
        {
            get { return "Vendor Specific Packets"; }
        }

        /// <summary>
        /// Update Field Info From Packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            VsNvmGet myPacket = (VsNvmGet)packet;
            fieldInfoList.Clear();
            // The single row is the 16-bit tag, at index 0.
            fieldInfoList.Add(new PacketFieldInfo(
                "NVMTag", 
                "", 
                16, 
                FormatValue(myPacket.UserFields.Nvmtag, 16), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));
        }

        /// <summary>
        /// Update packet from field info.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void UpdatePacketFromFieldInfo(Int32 index, String value)
        {
            VsNvmGet myPacket = (VsNvmGet)packet;
            Int32 i = -1;
            // Only index 0 is handled; any other index leaves the packet unchanged.
            if(index == ++i)
            {
               myPacket.UserFields.Nvmtag = Convert.ToUInt32(value, 16);
               return;
            }
        }
    }
}
