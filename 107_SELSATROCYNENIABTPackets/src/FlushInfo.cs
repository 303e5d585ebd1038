/*
 * Describes a flush command packet as one editable connection-handle field and writes edited hex
 * text back into that handle. The constructor builds the list, and index 0 is the only position
 * the write-back method acts on.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class FlushInfo : PacketInfoBase
    {
        public FlushInfo(Flush packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Flush"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            Flush packet = (Flush)this.packet;
            fieldInfoList.Clear();

            // The "0000" and "0EFF" strings match the range stated in the description text.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "Connection_Handle to be used to identify which connection to flush. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)",
                16,
                FormatValue(packet.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Flush packet = (Flush)base.packet;
            // The first ++inc yields 0, the handle's position. Any other index is ignored.
            int inc = -1;

            if (index == ++inc)
            {
                // Hex parsing: "0EFF" stores 3839. Non-hex text throws FormatException.
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
