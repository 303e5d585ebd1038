/*
 * Shows an NvmAccessSetEvent packet as five display fields and writes edited values back. The
 * first two positions, command class and NVM command, are shown as raw values and refuse writes.
 * Positions 2 to 4 hold the tag number, a length byte and the tag value bytes, and all three are
 * editable. UpdateFieldInfoFromPacket rebuilds the list on each call, and
 * UpdatePacketFromFieldInfo addresses fields by position, so their orders must match.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class NvmAccessSetEventInfo : PacketInfoBase
    {
        public NvmAccessSetEventInfo(NvmAccessSetEvent packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Nvm Access Set Event";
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
            NvmAccessSetEvent thisPacket = (NvmAccessSetEvent)this.packet;

            // Rebuilding from an empty list holds the count at five entries, keeping positions
            // aligned with the write branches.
            this.fieldInfoList.Clear();
            
            // Position 0 shows the command class as a raw 8-bit value with no decoded text. Its
            // false first flag matches the branch that throws for this position.
            this.fieldInfoList.Add(new PacketFieldInfo("Command Class",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.CommandClass, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "", // Read only, don't show string value
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   false,
                                   false));

            // Position 1 is handled the same way: it shows only its raw value and throws if
            // written.
            this.fieldInfoList.Add(new PacketFieldInfo("NVM Command",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.NvmCommand, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "", // Read only, don't show string value
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   false,
                                   false));
            
            // Position 2 is an editable 8-bit value with no decoder.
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

            // Position 3 is shown and written independently of the tag value list. Its value does
            // not set the width of the next field.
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

            // The width is derived from the list, not from Length, so a 6-entry list gives 48
            // bits, and an empty one gives 0.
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
            NvmAccessSetEvent thisPacket = (NvmAccessSetEvent)this.packet;

            // Pre-incrementing inside each condition makes the branches test 0 to 4 in order.
            // Other indexes fall through without writing anything.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field CommandClass");
            }
            else if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field NvmCommand");
            }
            else if (index == ++lastIndex)
            {
                // The tag number is parsed from hex ("05" stores 5), and bad input throws before
                // the assignment.
                thisPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // The helper is passed the list length, and its result must split into whole
                // two-digit bytes that fit the list; otherwise Substring or the indexer below
                // throws.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.TagValueList.Count);

                int loopIndex = 0;
                // Each iteration strips the first two characters and writes them as one entry. For
                // example, "0102" on a 2-entry list stores 1 and 2.
                while (value.Length > 0)
                {
                    string auxString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    thisPacket.UserFields.TagValueList[loopIndex] = Convert.ToUInt32(auxString, 16);
                    loopIndex++;
                }	
            }
        
        }

    }  
}
