/*
 * Shows the fields of a command-complete event for an APCF enable operation as an ordered list of
 * rows, and writes edited row text back into the packet. The constructor builds the rows straight
 * from the wrapped packet. UpdatePacketFromFieldInfo maps a row index back to a packet field, so
 * the order of the Add calls in UpdateFieldInfoFromPacket is the index scheme that both methods
 * share.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeApcfEnableInfo : PacketInfoBase  
    {
        public CommandCompleteForLeApcfEnableInfo(CommandCompleteForLeApcfEnable packet) 
            : base(packet)
        {
            // The rows are built during construction, so the list can be read without calling an
            // update method first.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Apcf Enable";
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
            CommandCompleteForLeApcfEnable pkt = (CommandCompleteForLeApcfEnable)packet;

            // Clearing first makes each call rebuild the list instead of appending to it. Without
            // the clear, a second call would leave ten rows and shift every index after the first
            // five.
            fieldInfoList.Clear();
            // Each row passes its bit width twice, as the row size and to FormatValue: 8 for the
            // one-byte fields and 16 for the opcode. The first flag is false on exactly the rows
            // whose branch in UpdatePacketFromFieldInfo throws.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), 
										CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", 
										false, true, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), 
										ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", 
										true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "APCF Enable", 8, FormatValue(pkt.UserFields.ApcfOpcode, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("APCF_enable", CommandCompleteForLeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ApcfEnableToDescription(), 8, FormatValue(pkt.UserFields.ApcfEnable, 8), 
										CommandCompleteForLeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ApcfEnableToString(CommandCompleteForLeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ValueToApcfEnable(pkt.UserFields.ApcfEnable)), "", "", 
										true, false, false, DataEntryMode.UINT));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // cast packet of base type PacketBase into derived type.
            CommandCompleteForLeApcfEnable pkt = (CommandCompleteForLeApcfEnable)packet;

            // Starting at -1 and pre-incrementing before each test makes index 0 match the first
            // row, 1 the second, and so on, in the same order as the Add calls. An index of 5 or
            // more matches no branch and returns without changing anything.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                // The text is parsed as hexadecimal, so "1A" stores 26. Nothing here checks the
                // value against the field's 8-bit width.
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                // Throwing leaves the packet unchanged and passes the refused edit back to the
                // caller.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++baseIndex)
            {
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field ApcfOpcode");
            }

            if (index == ++baseIndex)
            {
                // This only updates the packet; the row text stays as it was until
                // UpdateFieldInfoFromPacket runs again.
                pkt.UserFields.ApcfEnable = Convert.ToUInt32(value, 16);
            }

        }

    }
}
