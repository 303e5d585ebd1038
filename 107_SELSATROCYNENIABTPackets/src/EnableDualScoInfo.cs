/*
 * Shows the enable-dual-SCO command's single 8-bit Enable value, with its name decoded, and writes
 * edited hex back into it. The constructor builds the entry, and index 0 is the only one the
 * writer accepts.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for EnableDualScoInfo.
    /// </summary>
    public class EnableDualScoInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the one-entry field list straight away.
        /// </summary>
        public EnableDualScoInfo(EnableDualSco packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Enable Dual Sco";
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
            EnableDualSco packet = (EnableDualSco)base.packet;

            // Cleared so repeated refreshes keep a single entry.
            fieldInfoList.Clear();


            // The raw value is mapped by ValueToEnable and named by EnableToString from the
            // packet's own EnableInfo table.
            fieldInfoList.Add(new PacketFieldInfo("Enable",
                              EnableDualSco.UserFieldsWrapper.EnableInfo.EnableToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.Enable, 8, false),
                              EnableDualSco.UserFieldsWrapper.EnableInfo.EnableToString(EnableDualSco.UserFieldsWrapper.EnableInfo.ValueToEnable(packet.UserFields.Enable)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// Only index 0 is matched; other indexes leave the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnableDualSco packet = (EnableDualSco)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // Hex text, so "01" stores 1. Non-hex text throws FormatException.
                packet.UserFields.Enable = Convert.ToUInt32(value, 16);
            }

        }

    }
}
