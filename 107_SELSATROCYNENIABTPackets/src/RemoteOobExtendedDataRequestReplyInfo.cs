/*
 * Builds the editable field list for a Remote OOB Extended Data Request Reply command, holding a
 * device address and four pairing values, and writes edited hex text back into the packet. BD_ADDR
 * is a single 48-bit number, while C_192, R_192, C_256 and R_256 are lists with one byte per
 * element, so their widths come from each list's length. UpdatePacketFromFieldInfo handles
 * positions 0 to 4 in the order the entries are added. It splits the text of a list field into
 * two-character pieces that overwrite the existing elements.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class RemoteOobExtendedDataRequestReplyInfo : SELSATRO.Framework.PacketInfoBase
    {
        public RemoteOobExtendedDataRequestReplyInfo(RemoteOobExtendedDataRequestReply packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Remote Oob Extended Data Request Reply"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            RemoteOobExtendedDataRequestReply thisPacket = (RemoteOobExtendedDataRequestReply)(this.packet);

            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device from which the C and R values were received.", 48, FormatValue((ulong)thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // Count * 8 gives the bit width, so a 16-element list is shown as a 128-bit field; the
            // three list entries that follow use the same rule.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("C_192", "Simple Pairing Hash C derived from the P-192 public key.", thisPacket.UserFields.C192List.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.C192List, thisPacket.UserFields.C192List.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("R_192", "Simple Pairing Randomizer associated with the P-192 public key.", thisPacket.UserFields.R192List.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.R192List, thisPacket.UserFields.R192List.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("C_256", "Simple Pairing Hash C derived from the P-256 public key.", thisPacket.UserFields.C256List.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.C256List, thisPacket.UserFields.C256List.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("R_256", "Simple Pairing Randomizer associated with the P-256 public key.", thisPacket.UserFields.R256List.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.R256List, thisPacket.UserFields.R256List.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            int fieldIndex = -1;
            
            RemoteOobExtendedDataRequestReply thisPacket = (RemoteOobExtendedDataRequestReply)(this.packet);

            if(index == ++fieldIndex)
            {
                // Convert.ToUInt64 takes up to 16 hex digits, so the 48-bit width shown in the
                // list is not enforced by this parse.
                thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
				// Passing the element count ties the accepted text length to the list's size; the
				// list is only overwritten, never grown or shrunk.
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.C192List.Count);
				int c192ListSequenceIdx = 0;
				// The leftmost two characters go to element 0, the next two to element 1, and so
				// on: for "A1B2" with two elements, C192List becomes [0xA1, 0xB2]. An odd-length
				// remainder makes Substring throw, and more pairs than elements make the indexer
				// throw; either way the elements before it have already been written.
				while(value.Length > 0)
				{
					string tempC192ListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.C192List[c192ListSequenceIdx] = Convert.ToUInt32(tempC192ListEntry, 16);
					c192ListSequenceIdx++;
				}
                return;
            }
            if(index == ++fieldIndex)
            {
				// R_192 at position 2 uses the same two-characters-per-element split as C_192.
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.R192List.Count);
				int r192ListSequenceIdx = 0;
				while(value.Length > 0)
				{
					string tempR192ListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.R192List[r192ListSequenceIdx] = Convert.ToUInt32(tempR192ListEntry, 16);
					r192ListSequenceIdx++;
				}
                return;
            }
            if(index == ++fieldIndex)
            {
				// C_256 and R_256 at positions 3 and 4 repeat the split, each sized by its own
				// list count.
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.C256List.Count);
				int c256ListSequenceIdx = 0;
				while(value.Length > 0)
				{
					string tempC256ListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.C256List[c256ListSequenceIdx] = Convert.ToUInt32(tempC256ListEntry, 16);
					c256ListSequenceIdx++;
				}
                return;
            }
            if(index == ++fieldIndex)
            {
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.R256List.Count);
				int r256ListSequenceIdx = 0;
				while(value.Length > 0)
				{
					string tempR256ListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.R256List[r256ListSequenceIdx] = Convert.ToUInt32(tempR256ListEntry, 16);
					r256ListSequenceIdx++;
				}
                return;
            }

        }
    }
}
