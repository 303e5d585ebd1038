/*
 * Shows the command-complete reply to A2dpStopA2dpMedia as four display fields: the command packet
 * count, the 16-bit command opcode, the status and the sub-opcode. UpdateFieldInfoFromPacket
 * rebuilds the list from the packet on each call and decodes the opcode and status to text through
 * the shared CommandOpcodeInfo and ErrorCodeInfo tables. UpdatePacketFromFieldInfo takes a list
 * position and a hex string: positions 0 and 2 are written, while positions 1 and 3 throw. The Add
 * calls and the branches are matched only by position, so their order must stay in step.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForA2dpStopA2dpMediaInfo : PacketInfoBase
    {
        public CommandCompleteForA2dpStopA2dpMediaInfo(CommandCompleteForA2dpStopA2dpMedia packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For A2dp Stop A2dp Media";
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
            CommandCompleteForA2dpStopA2dpMedia thisPacket = (CommandCompleteForA2dpStopA2dpMedia)this.packet;

            // Rebuilding from an empty list keeps the four positions fixed no matter how often the
            // view is refreshed.
            this.fieldInfoList.Clear();
            
            // Position 0 has no decoder, so its decoded-text slot is empty and only the raw 8-bit
            // value is shown.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Position 1 is 16 bits wide. The raw value is mapped to a CommandOpcode entry and
            // then to text. Its first flag is false, as for the sub-opcode, and both of these
            // positions throw on write.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                   16,
                                   this.FormatValue(thisPacket.UserFields.CommandOpcode, 16, false),
                                   ///////////////////////////////////////////////////////////////
                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   true,
                                   false));

            // Position 2 decodes the status byte through the error-code tables and uses their full
            // description as the field's help text.
            this.fieldInfoList.Add(new PacketFieldInfo("Status",
                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.Status, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));
            
            // Position 3 uses the fixed sub-opcode name as its description and leaves the decoded
            // text empty.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                   "A2DP_STOP_A2DP_MEDIA",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.SubOpcode, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "", // Read only, don't show string value
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false, 
                                   false,
                                   false));
             

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForA2dpStopA2dpMedia thisPacket = (CommandCompleteForA2dpStopA2dpMedia)this.packet;

            // Pre-incrementing inside each condition makes the branches test 0, 1, 2 and 3 in
            // order. Any other index changes nothing.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                // The value is parsed as hexadecimal, so "01" stores 1. Non-hex text throws before
                // the assignment.
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++lastIndex)
            {
                // This is the same hex parse as position 0, so "0C" stores a status of 12, which
                // the error-code table decodes on the next refresh.
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        
        }

    }  
}
