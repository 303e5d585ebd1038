/*
 * Shows the role-discovery command's single parameter, Connection_Handle, as one display field.
 * Edits at index 0 are written back after hex parsing.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class RoleDiscoveryInfo : PacketInfoBase
    {
        #region Public Members
        public RoleDiscoveryInfo(RoleDiscovery packet) : base(packet)
        {   
            // The entry is built at construction, so the object is ready for display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Role Discovery"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            RoleDiscovery p = (RoleDiscovery)packet;
            fieldInfoList.Clear();
            // Min 0000 and max 0EFF are hex strings that mirror the range stated in the
            // description.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Connection_Handle", 
                    "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 
                    16,
                    FormatValue(p.UserFields.ConnectionHandle, 16),
                    "",
                    "0000",
                    "0EFF",
                    true,
                    true)); 

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RoleDiscovery p = (RoleDiscovery)packet;

            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Connection_Handle{LSB.MSB}
            {
                // For example, "0040" stores 64; indices other than 0 leave the packet untouched.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
