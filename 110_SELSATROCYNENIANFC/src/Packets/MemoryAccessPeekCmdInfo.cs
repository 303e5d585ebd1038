using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the MemoryAccessPeekCmd NCI packet
    /// </summary>
    public class MemoryAccessPeekCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the MemoryAccessPeekCmdInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public MemoryAccessPeekCmdInfo(MemoryAccessPeekCmd packet)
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
            get { return "Memory Access Peek Cmd"; }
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
            MemoryAccessPeekCmd cmdPacket = (MemoryAccessPeekCmd)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("Access Type", "", 1, FormatValue(cmdPacket.UserFields.AccessType, 1), "", "", "", false, false, false, DataEntryMode.RadioButtons));
            // Access Type and RFU2 are listed with the editable flag false, matching the throws in
            // UpdatePacketFromFieldInfo for indices 0 and 1.
            this.fieldInfoList.Add(new PacketFieldInfo("RFU2", "", 5, FormatValue(cmdPacket.UserFields.Rfu2, 5), "", "", "", false, false, false, DataEntryMode.RadioButtons));
            // Access Type (1 bit), RFU2 (5 bits) and Item Size (2 bits) together fill one octet: 1
            // + 5 + 2 = 8.
            this.fieldInfoList.Add(new PacketFieldInfo("Item Size", MemoryAccessItemSizeInfo.MemoryAccessItemSizeToDescription(), 2, FormatValue(cmdPacket.UserFields.ItemSize, 2), MemoryAccessItemSizeInfo.MemoryAccessItemSizeToString(MemoryAccessItemSizeInfo.ValueToMemoryAccessItemSize(cmdPacket.UserFields.ItemSize)), "", "", true, false, false, DataEntryMode.RadioButtons));
            // Start Address is 32 bits wide, so its hex text can be up to 8 digits.
            this.fieldInfoList.Add(new PacketFieldInfo("Start Address", "The physical address of the start of the first item to be accessed. This must be correctly aligned for the Item Size.", 32, FormatValue(cmdPacket.UserFields.StartAddress, 32), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Number Of Items", "The total number of items (not octets) to access. The size of each item, in octets, is defined in the Access Flags field.", 8, FormatValue(cmdPacket.UserFields.NumberOfItems, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Address Delta", "The change to be applied to the Physical Address between successive item accesses, expressed as items (not octets). The size of each item, in octets, is defined in the Access Flags field.", 8, FormatValue(cmdPacket.UserFields.AddressDelta, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Access Delay", "The delay between successive item accesses. Nominally milliseconds, but accuracy and granularity depends on underlying operating system and hardware.", 16, FormatValue(cmdPacket.UserFields.AccessDelay, 16), "", "", "", true, true, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MemoryAccessPeekCmd cmdPacket = (MemoryAccessPeekCmd)this.packet;

            // Indices 0 and 1 throw rather than return, so a caller must keep users off the
            // read-only Access Type and RFU2 rows.
            if (index-- == 0)
            {
                throw new Exception("Tried to set non-settable field AccessType");
            }
            else if (index-- == 0)
            {
                throw new Exception("Tried to set non-settable field Rfu2");
            }
            else if (index-- == 0)
            {
                // Item Size is shown as 2 bits, but any 32-bit hex value is accepted here without
                // a range check.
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
                // Index 6 is the last field; higher indices change nothing.
                cmdPacket.UserFields.AccessDelay = Convert.ToUInt32(value, 16);
                return;
            }
        }

    }
}
