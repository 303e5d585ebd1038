using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the MemoryAccessPokeCmd NCI packet
    /// </summary>
    public class MemoryAccessPokeCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the MemoryAccessPokeCmdInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public MemoryAccessPokeCmdInfo(MemoryAccessPokeCmd packet)
            : base(packet)
        {
            //Misc initialization.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the packet name.
        /// </summary>
        public override string Name
        {
            get { return "Memory Access Poke Cmd"; }
        }

        /// <summary>
        /// Gets the packet group name.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Proprietary/Test"; }
        }

        /// <summary>
        /// Pulls all of the fields from the packets and stores them as strings. This method is run whenever a packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the base holds a packet of another type.
            MemoryAccessPokeCmd cmdPacket = (MemoryAccessPokeCmd)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("Access Type", "", 1, FormatValue(cmdPacket.UserFields.AccessType, 1), "", "", "", false, false, false, DataEntryMode.RadioButtons));
            // Access Type and RFU2 are not editable, matching the throws for indices 0 and 1
            // below.
            this.fieldInfoList.Add(new PacketFieldInfo("RFU2", "", 5, FormatValue(cmdPacket.UserFields.Rfu2, 5), "", "", "", false, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Item Size", MemoryAccessItemSizeInfo.MemoryAccessItemSizeToDescription(), 2, FormatValue(cmdPacket.UserFields.ItemSize, 2), MemoryAccessItemSizeInfo.MemoryAccessItemSizeToString(MemoryAccessItemSizeInfo.ValueToMemoryAccessItemSize(cmdPacket.UserFields.ItemSize)), "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Start Address", "The physical address of the start of the first item to be accessed. This must be correctly aligned for the Item Size.", 32, FormatValue(cmdPacket.UserFields.StartAddress, 32), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Number Of Items", "The total number of items (not octets) to access. The size of each item, in octets, is defined in the Access Flags field.", 8, FormatValue(cmdPacket.UserFields.NumberOfItems, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Address Delta", "The change to be applied to the Physical Address between successive item accesses, expressed as items (not octets). The size of each item, in octets, is defined in the Access Flags field.", 8, FormatValue(cmdPacket.UserFields.AddressDelta, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Access Delay", "The delay between successive item accesses. Nominally milliseconds, but accuracy and granularity depends on underlying operating system and hardware.", 16, FormatValue(cmdPacket.UserFields.AccessDelay, 16), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            // Data rows start at index 7, after the seven fixed fields; one row per inner list.
            for (int i = 0; i < cmdPacket.UserFields.DataListOfLists.Count; i++)
            {
                // Each data row is as wide as its inner list, e.g. four bytes give a 32-bit field.
                this.fieldInfoList.Add(new PacketFieldInfo("Data[" + i.ToString() + "]", "", cmdPacket.UserFields.DataListOfLists[i].Count * 8, FormatValue(cmdPacket.UserFields.DataListOfLists[i], cmdPacket.UserFields.DataListOfLists[i].Count * 8), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            }
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MemoryAccessPokeCmd cmdPacket = (MemoryAccessPokeCmd)this.packet;

            // Each test compares then decrements, so after the seven fixed fields index is the
            // offset into DataListOfLists.
            if (index-- == 0)
            {
                // Indices 0 and 1 throw, so callers must keep users off these rows.
                throw new Exception("Tried to set non-settable field AccessType");
            }
            else if (index-- == 0)
            {
                throw new Exception("Tried to set non-settable field Rfu2");
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.ItemSize = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.StartAddress = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.NumberOfItems = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.AddressDelta = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.AccessDelay = Convert.ToUInt32(value, 16);
                return;
            }
            // Reaching here means index counts from the first data row; an index past the last row
            // changes nothing.
            for (int i = 0; i < cmdPacket.UserFields.DataListOfLists.Count; i++)
            {
                if (index-- == 0)
                {
                    // Padding to the inner list's byte count makes the text an even length, so
                    // every slice below is two hex digits, e.g. "F" for one byte becomes "0F".
                    value = AddLeadingZerosAndCheckValueStringLength(value, cmdPacket.UserFields.DataListOfLists[i].Count);
                    int j = 0;
                    while (value.Length > 0)
                    {
                        //Convert 2 nibbles at a time
                        string tempValue = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        // Writes in place by position; the inner list is never resized, so the row
                        // keeps its byte count.
                        cmdPacket.UserFields.DataListOfLists[i][j] = Convert.ToUInt32(tempValue, 16);
                        j++;
                    }
                }
            }
        }

    }
}
