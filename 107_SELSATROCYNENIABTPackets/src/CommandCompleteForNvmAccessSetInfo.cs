/*
 * Shows the command-complete reply to NvmAccessSet as seven display fields and writes edited
 * values back. The first four positions (command packet count, opcode, status and sub-opcode)
 * follow the common command-complete layout, with the opcode and status decoded through the shared
 * tables. Positions 4 to 6 carry the tag number, a length byte and the tag value bytes.
 * UpdateFieldInfoFromPacket rebuilds the list each time, and UpdatePacketFromFieldInfo identifies
 * a field only by its position, so both must list the fields in the same order. The opcode and
 * sub-opcode positions throw on write, and the tag value bytes are written two hex digits per list
 * entry.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForNvmAccessSetInfo : PacketInfoBase
    {
        public CommandCompleteForNvmAccessSetInfo(CommandCompleteForNvmAccessSet packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Nvm Access Set";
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
            CommandCompleteForNvmAccessSet thisPacket = (CommandCompleteForNvmAccessSet)this.packet;

            // Starting from an empty list keeps exactly seven entries, so positions 0–6 line up
            // with the branches in UpdatePacketFromFieldInfo.
            this.fieldInfoList.Clear();
            
            // Position 0 is a raw 8-bit count with no decoder.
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

            // Position 1 is 16 bits wide and is decoded via CommandOpcodeInfo. Its first flag is
            // false, matching the branch that throws for this position.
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

            // Position 2 decodes the status through ErrorCodeInfo for both the help text and the
            // decoded column.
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
            
            // Position 3 shows the fixed sub-opcode name as help text. Like the opcode, it has a
            // false first flag and refuses writes.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub-Opcode",
                                   "NVM_ACCESS_SET",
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

            // Positions 4 and 5 are plain 8-bit values with no decoder.
            this.fieldInfoList.Add(new PacketFieldInfo("Tag Number",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.TagNumber, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // Length is shown and written as its own 8-bit value. The Tag Value width below comes
            // from TagValueList.Count, and this class never compares the two.
            this.fieldInfoList.Add(new PacketFieldInfo("Length",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.Length, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

            // The width is the list length times 8, so 4 entries give 32 bits, and an empty list
            // yields a 0-bit field.
            this.fieldInfoList.Add(new PacketFieldInfo("Tag Value",
                                   "",
                                   thisPacket.UserFields.TagValueList.Count * 8,
                                   this.FormatValue(thisPacket.UserFields.TagValueList, thisPacket.UserFields.TagValueList.Count * 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true, 
                                   false,
                                   false));
             

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForNvmAccessSet thisPacket = (CommandCompleteForNvmAccessSet)this.packet;

            // Each condition pre-increments lastIndex before testing, so the seven branches check
            // 0 through 6 in order. An index outside that range matches nothing and nothing is
            // written.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // Position 3 is display-only and, like position 1, reports an edit attempt by
                // throwing.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++lastIndex)
            {
                // The value is parsed as base 16 ("1F" stores 31), and invalid hex throws before
                // the assignment.
                thisPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // This branch assigns only Length and does not touch TagValueList.
                thisPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // The helper receives the list length, and its result is split into two-character
                // bytes below. The split expects an even length of at most twice
                // TagValueList.Count; otherwise Substring or the list indexer throws.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.TagValueList.Count);

                int loopIndex = 0;
                // Each pass removes two characters, so the loop ends once the string is used up.
                // For example, a 2-entry list given "FF00" sets entries 0 and 1 to 255 and 0, and
                // a shorter string leaves later entries as they were.
                while (value.Length > 0)
                {
                    string auxString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Each two-digit pair is parsed as hex and stored at the next list position,
                    // starting from entry 0.
                    thisPacket.UserFields.TagValueList[loopIndex] = Convert.ToUInt32(auxString, 16);
                    loopIndex++;
                }	
            }
        
        }

    }  
}
