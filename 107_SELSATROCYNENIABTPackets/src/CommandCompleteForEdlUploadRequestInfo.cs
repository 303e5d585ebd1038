/*
 * Shows a command-complete reply to an EDL upload request as seven named fields, ending with the
 * uploaded bytes, and parses edited hex text back into the packet. UpdateFieldInfoFromPacket
 * rebuilds fieldInfoList from UserFields. UpdatePacketFromFieldInfo uses the same positional order
 * to pick which member to set. The Data field is written byte by byte into the existing DataList.
 * Its width follows the list's current length, so the list length decides both the display and how
 * much text a write fills.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for CommandCompleteForEdlUploadRequestInfo.
    /// </summary>
    public class CommandCompleteForEdlUploadRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the field list once when the object is created, so it can be read before any
        /// packet edit.
        /// </summary>
        public CommandCompleteForEdlUploadRequestInfo(CommandCompleteForEdlUploadRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Edl Upload Request";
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
            // The base packet is cast to the upload reply type to reach its UserFields.
            CommandCompleteForEdlUploadRequest packet = (CommandCompleteForEdlUploadRequest)base.packet;

            // The list is emptied first so a refresh holds exactly seven entries in index order,
            // not a second copy after the first.
            fieldInfoList.Clear();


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


            // Index 1 shows the 16-bit opcode with its decoded name. UpdatePacketFromFieldInfo
            // refuses writes to it.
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


            // Index 2 decodes Status with the EDL error table and puts an "EDL Status Info"
            // heading above that table's description.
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


            // Index 3 is decoded by the upload reply's own SubopcodeInfo table, not the download
            // reply's table.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
                              CommandCompleteForEdlUploadRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
                              8,
                              this.FormatValue(packet.UserFields.Subopcode, 8, false),
                              CommandCompleteForEdlUploadRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForEdlUploadRequest.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
                              "",
                              "",
                              false,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 4 is a 32-bit value, so the parse in the writer accepts up to eight hex digits
            // for it.
            fieldInfoList.Add(new PacketFieldInfo("Address",
                              "",
                              32,
                              this.FormatValue(packet.UserFields.Address, 32, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 5 is stored separately from DataList. Nothing in this class ties DataLength to
            // the number of entries in the list.
            fieldInfoList.Add(new PacketFieldInfo("Data Length",
                              "",
                              8,
                              this.FormatValue(packet.UserFields.DataLength, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 6 is as wide as eight bits times the number of DataList entries; four entries
            // give a 32-bit field.
            fieldInfoList.Add(new PacketFieldInfo("Data",
                              "",
                              packet.UserFields.DataList.Count * 8,
                              this.FormatValue(packet.UserFields.DataList, (int)packet.UserFields.DataList.Count * 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// The counter is incremented before each comparison, so the tests must keep the Add order:
        /// 0 count, 1 opcode, 2 Status, 3 SubOpCode, 4 Address, 5 DataLength, 6 Data. An unmatched
        /// index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlUploadRequest packet = (CommandCompleteForEdlUploadRequest)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // Index 1 throws, leaving the packet unchanged.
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
                // Hex parse: "20000000" stores 0x20000000, and text over eight hex digits
                // overflows UInt32 and throws.
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // The base helper gets the current entry count. The loop below needs the string it
                // returns to have an even length, because each step takes two hex digits for one
                // byte.
                value = base.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);

                UInt32 arrayIndex = 0;

                // Each pass removes the two digits it used, so the loop ends when the string is
                // empty. For example, "0A1B" sets DataList[0] to 10 and DataList[1] to 27. Entries
                // are replaced in place, and the loop never adds any.
                while (value.Length > 0)
                {
                    String arrayByteValue = value.Substring(0, 2);

                    value = value.Remove(0, 2);

                    packet.UserFields.DataList[(int)arrayIndex] = Convert.ToUInt32(arrayByteValue, 16);

                    arrayIndex++;
                }
            }
        }
    }
}
