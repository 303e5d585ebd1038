/*
 * Describes a read-automatic-flush-timeout command as one editable connection-handle field and
 * writes edited hex text back into it. The list is built in the constructor, and index 0 is the
 * single position the write-back method handles.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadAutomaticFlushTimeoutInfo : PacketInfoBase
    {
        public ReadAutomaticFlushTimeoutInfo(ReadAutomaticFlushTimeout packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Automatic Flush Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadAutomaticFlushTimeout packet = (ReadAutomaticFlushTimeout)this.packet;
            fieldInfoList.Clear();

            // The "0000" and "0EFF" strings mirror the range in the description.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "Specifies which Connection_Handle's Flush Timeout to read. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)",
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
            ReadAutomaticFlushTimeout packet = (ReadAutomaticFlushTimeout)base.packet;
            // The first ++inc yields 0, the handle's position. Any other index is ignored.
            int inc = -1;

            if (index == ++inc)
            {
                // Hex parsing: "0042" stores 66. Non-hex text throws FormatException.
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
