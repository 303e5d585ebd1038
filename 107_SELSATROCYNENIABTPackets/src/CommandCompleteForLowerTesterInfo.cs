/*
 * Lists the four header fields of a lower-tester reply (count, opcode, status and sub-opcode) and
 * writes hex edits back into the packet by position. UpdateFieldInfoFromPacket and
 * UpdatePacketFromFieldInfo must list the fields in the same order, because the index is simply
 * that position. Only Command OpCode refuses edits, by throwing.
 */
using System;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLowerTesterInfo : PacketInfoBase
    {
        //------------
        public CommandCompleteForLowerTesterInfo(CommandCompleteForLowerTester packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Command Complete For Lower Tester";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLowerTester pkt = (CommandCompleteForLowerTester)packet;
            
            // Clearing before adding keeps repeated calls from duplicating the four entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString((CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode))), "", "", false, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString((ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status))), "", "", true, false, false, DataEntryMode.Byte));
            // Sub OpCode is decoded through the SubOpcodeInfo helpers nested in this packet's
            // UserFieldsWrapper, first to a typed value and then to text. Unlike the plain
            // sub-opcode entries elsewhere in this document, its first flag is true and it can be
            // set.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForLowerTester.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8), CommandCompleteForLowerTester.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString((CommandCompleteForLowerTester.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode))), "", "", true, false, false, DataEntryMode.Byte));
        }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            CommandCompleteForLowerTester pkt = (CommandCompleteForLowerTester)packet;

            // Pre-incrementing from -1 makes the checks compare 0, 1, 2 and 3 in turn: index 3
            // reaches SubOpcode, index 1 throws, and anything else outside 0 to 3 changes nothing.
            int i = -1;

            if (index == ++i)
            {
                // NumHciCommandPackets
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // CommandOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                // Status
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // SubOpcode
                pkt.UserFields.SubOpcode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
