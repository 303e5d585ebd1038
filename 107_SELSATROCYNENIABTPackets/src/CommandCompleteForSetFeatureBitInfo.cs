/*
 * Shows the command-complete reply for the set-feature-bit command as three fields and writes
 * edited values back. UpdateFieldInfoFromPacket lists the count, the opcode and the status.
 * UpdatePacketFromFieldInfo walks the same order to pick the member to set. The constructor fills
 * the list once, and writing the opcode throws.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for CommandCompleteForSetFeatureBitInfo.
    /// </summary>
    public class CommandCompleteForSetFeatureBitInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the field entries on construction so the display is ready at once.
        /// </summary>
        public CommandCompleteForSetFeatureBitInfo(CommandCompleteForSetFeatureBit packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Feature Bit";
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
            CommandCompleteForSetFeatureBit packet = (CommandCompleteForSetFeatureBit)base.packet;

            // Emptied first so each rebuild keeps three entries in the positions the writer counts
            // on.
            fieldInfoList.Clear();


            // Index 0 is an 8-bit count with fixed help text and no decoded name.
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets",
                              "The Number of HCI command packets which are allowed to be sent to the Controller from the Host",
                              8,
                              this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 1 is the 16-bit opcode. The raw value goes through ValueToCommandOpcode and
            // then CommandOpcodeToString for its name.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                              CommandOpcodeInfo.CommandOpcodeToDescription(),
                              16,
                              this.FormatValue(packet.UserFields.CommandOpcode, 16, false),
                              CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
                              "",
                              "",
                              false,
                              true,
                              false,
                              DataEntryMode.String));


            // Index 2 gets its help text and name from ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                              ErrorCodeInfo.ErrorCodeToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.Status, 8, false),
                              ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// Each test increments the counter first: 0 count, 1 opcode, 2 status. No other index
        /// changes the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetFeatureBit packet = (CommandCompleteForSetFeatureBit)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // Read as hex, so "10" stores 16. Text past FFFFFFFF throws OverflowException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // Index 1 cannot be written; the exception reaches the caller.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++fieldCount)
            {
                // Stores the parsed status. Its name is refreshed only on the next list rebuild.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
