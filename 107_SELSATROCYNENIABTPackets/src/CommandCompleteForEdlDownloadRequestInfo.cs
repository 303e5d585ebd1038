/*
 * Shows a command-complete reply to an EDL download request as six named, formatted fields, and
 * writes edited text for those fields back into the packet. UpdateFieldInfoFromPacket rebuilds the
 * shared fieldInfoList from the packet's UserFields in a fixed order. UpdatePacketFromFieldInfo
 * maps a position in that same order back to one UserFields member. The constructor fills the list
 * once, so a new instance can be read at once. Writes go only to the packet and never touch
 * fieldInfoList. The opcode and SubOpCode fields can be shown but not written.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for CommandCompleteForEdlDownloadRequestInfo.
    /// </summary>
    public class CommandCompleteForEdlDownloadRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the field list straight away. Nothing in this class rebuilds it again on its own
        /// when the packet changes later.
        /// </summary>
        public CommandCompleteForEdlDownloadRequestInfo(CommandCompleteForEdlDownloadRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Edl Download Request";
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
            // The stored base packet is cast to this reply type so its UserFields can be reached.
            CommandCompleteForEdlDownloadRequest packet = (CommandCompleteForEdlDownloadRequest)base.packet;

            // Clearing first makes each call rebuild the six entries instead of adding them after
            // the old set. The position of each Add below is the index that
            // UpdatePacketFromFieldInfo expects.
            fieldInfoList.Clear();


            // Index 0 is a plain 8-bit count with no help text or decoded name, so only the
            // formatted number is shown.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                              "",
                              8,
                              this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 1 is 16 bits wide. ValueToCommandOpcode maps the raw number to a
            // CommandOpcode, which is then turned into text, so the field carries both the number
            // and its name.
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


            // Index 2 builds its help text from the "EDL Status Info" heading, a blank line, then
            // the EDL error code description. Its value is decoded with the EDL error table, not
            // the ErrorCodeInfo table used by the non-EDL replies.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                              "EDL Status Info" + "\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.Status, 8, false),
                              EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(packet.UserFields.Status)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 3 is decoded through the packet's own SubopcodeInfo table. Writes to it throw.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
                              CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.Subopcode, 8, false),
                              CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
                              "",
                              "",
                              false,
                              false,
                              false,
                              DataEntryMode.String));


            fieldInfoList.Add(new PacketFieldInfo("Product ID",
                              ProductIdInfo.ProductIdToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.ProductId, 8, false),
                              ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(packet.UserFields.ProductId)),
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 5 is the last entry. It is the only field here that passes a non-empty string,
            // "03", as its sixth argument.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type",
                              CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.EdlAppType, 8, false),
                              CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlDownloadRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(packet.UserFields.EdlAppType)),
                              "",
                              "03",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// The index is compared with a counter that is incremented before each test. The blocks
        /// must therefore follow the Add order above: 0 count, 1 opcode, 2 Status, 3 SubOpCode, 4
        /// ProductId, 5 EdlAppType. An index above 5 matches nothing and leaves the packet
        /// unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlDownloadRequest packet = (CommandCompleteForEdlDownloadRequest)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                // The text is parsed as hexadecimal, so "0A" stores 10 and a 0x prefix is
                // accepted. A null string gives 0, non-hex text throws FormatException, and more
                // than FFFFFFFF throws OverflowException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // Index 1 is read-only. The exception goes to the caller with the packet
                // unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++fieldCount)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }

            if (index == ++fieldCount)
            {
                packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // No return is needed here because this is the final test.
                packet.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
            }

        }

    }
}
