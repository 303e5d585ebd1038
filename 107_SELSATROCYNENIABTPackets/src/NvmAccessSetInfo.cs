/*
 * Shows an NvmAccessSet packet as four display fields: a read-only NVM command at position 0, then
 * the tag number, a length byte and the tag value bytes. UpdateFieldInfoFromPacket rebuilds the
 * list from the packet on each call, and the constructor runs it once. UpdatePacketFromFieldInfo
 * maps a list position back to the packet field by counting branches, so the Add order and the
 * branch order must stay the same.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class NvmAccessSetInfo : PacketInfoBase
    {
        public NvmAccessSetInfo(NvmAccessSet packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Nvm Access Set";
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
            NvmAccessSet thisPacket = (NvmAccessSet)this.packet;

            // Clearing first keeps exactly four entries after every refresh, so positions 0–3 stay
            // aligned with the branches below.
            this.fieldInfoList.Clear();
            
            // The NVM command is shown only as its raw 8-bit value. Its false first flag matches
            // the branch that throws for position 0.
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

            // Length is an independent 8-bit field. The Tag Value width below is computed from the
            // list, not from this value.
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

            // The width is TagValueList.Count times 8, for example 2 entries give 16 bits, and an
            // empty list gives a 0-bit field.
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
            NvmAccessSet thisPacket = (NvmAccessSet)this.packet;

            // Each branch pre-increments the counter, so the conditions test 0, 1, 2 and 3 in
            // turn. An index outside that range leaves the packet unchanged.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field NvmCommand");
            }
            else if (index == ++lastIndex)
            {
                // The value is parsed as hex, so "10" stores 16.
                thisPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                thisPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++lastIndex)
            {
                // The result of the helper is cut into two-character bytes below. It must have an
                // even length no greater than twice the list length, or Substring or the indexer
                // throws.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.TagValueList.Count);

                int loopIndex = 0;
                while (value.Length > 0)
                {
                    string auxString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Pairs are written from entry 0 upward. For example, "AB" on a 1-entry list
                    // stores 171, and entries beyond the supplied pairs keep their values.
                    thisPacket.UserFields.TagValueList[loopIndex] = Convert.ToUInt32(auxString, 16);
                    loopIndex++;
                }	
            }
        
        }

    }  
}
