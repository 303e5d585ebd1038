/*
 * Presents the Command Complete packet for reading the resolving list size as four editable fields
 * and writes edits back into its UserFields. The first three fields are a header of command packet
 * count, opcode and status, followed by the list size. UpdateFieldInfoFromPacket fixes the order
 * of the entries. UpdatePacketFromFieldInfo relies on that same order, so a field's index in the
 * list decides which UserFields member an edit lands in.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadResolvingListSizeInfo : PacketInfoBase
    {
        /// <summary>
        /// The field list is built here so that a freshly made object already describes its packet.
        /// </summary>
        public CommandCompleteForLeReadResolvingListSizeInfo(CommandCompleteForLeReadResolvingListSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Read Resolving List Size";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadResolvingListSize myPacket = (CommandCompleteForLeReadResolvingListSize)packet;

            // The list is rebuilt from scratch on every call, so the displayed entries always
            // match the packet's current values.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(myPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true));
            // The resolving list size is the only field after the shared header trio, and it is
            // index 3 in the edit method below.
            fieldInfoList.Add(new PacketFieldInfo("Resolving_List_Size", @"Number of address translation entries in the resolving list", 8, FormatValue(myPacket.UserFields.ResolvingListSize, 8), "", "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadResolvingListSize myPacket = (CommandCompleteForLeReadResolvingListSize)packet;
            // Pre-incrementing from -1 gives the comparisons the indexes 0 to 3. An index of 4 or
            // more, or a negative one, falls through every branch and is ignored.
            int index_now = 0 - 1;

            // Every settable field here is parsed as hexadecimal: "10" stores 16, and "FF" stores
            // 255.
            if (index == ++index_now)
            {
                // NumHciCommandPackets
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // CommandOpcode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            else if (index == ++index_now)
            {
                // Status
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // ResolvingListSize
                myPacket.UserFields.ResolvingListSize = Convert.ToUInt32(value, 16);
            }
        }
    }
}
