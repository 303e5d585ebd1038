using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the MemoryAccessRsp NCI packet
    /// </summary>
    public class MemoryAccessRspInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the MemoryAccessRspInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public MemoryAccessRspInfo(MemoryAccessRsp packet)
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
            get { return "Memory Access Rsp"; }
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
            MemoryAccessRsp rspPacket = (MemoryAccessRsp)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("Status", StatusCodesInfo.StatusCodesToDescription(), 8, FormatValue(rspPacket.UserFields.Status, 8), StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(rspPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.RadioButtons));
            // Here Item Size is shown as a full 8-bit field with no named values, unlike the 2-bit
            // field in the commands.
            this.fieldInfoList.Add(new PacketFieldInfo("Item Size", "", 8, FormatValue(rspPacket.UserFields.ItemSize, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Number of Items", "The total number of items (not octets) returned. Will always be zero for a POKE command.", 8, FormatValue(rspPacket.UserFields.NumberOfItems, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // Data rows start at index 3, after Status, Item Size and Number of Items.
            for (int i = 0; i < rspPacket.UserFields.DataListOfLists.Count; i++)
            {
                // The row count follows the list itself; Number of Items times Item Size is not
                // checked against the data length here.
                this.fieldInfoList.Add(new PacketFieldInfo("Data[" + i.ToString() + "]", "The data read for a PEEK command. Total data size, in octets, must be equal to Number of Items * Item Size. Items larger than a single octet are in Little Endian format.", rspPacket.UserFields.DataListOfLists[i].Count * 8, FormatValue(rspPacket.UserFields.DataListOfLists[i], rspPacket.UserFields.DataListOfLists[i].Count * 8), "", "", "", true, true, false, DataEntryMode.RadioButtons));
            }
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MemoryAccessRsp rspPacket = (MemoryAccessRsp)this.packet;

            // Compare then decrement: after the three fixed fields index is the offset into
            // DataListOfLists.
            if (index-- == 0)
            {
                rspPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                rspPacket.UserFields.ItemSize = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                rspPacket.UserFields.NumberOfItems = Convert.ToUInt32(value, 16);
                return;
            }
            for (int i = 0; i < rspPacket.UserFields.DataListOfLists.Count; i++)
            {
                if (index-- == 0)
                {
                    // Padding to the inner list's byte count gives two hex digits per byte, e.g.
                    // "123" for two bytes becomes "0123" giving 0x01 and 0x23.
                    value = AddLeadingZerosAndCheckValueStringLength(value, rspPacket.UserFields.DataListOfLists[i].Count);
                    int j = 0;
                    while (value.Length > 0)
                    {
                        //Convert 2 nibbles at a time
                        string tempValue = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        // Bytes are stored in the order typed; no endian swap is made here.
                        rspPacket.UserFields.DataListOfLists[i][j] = Convert.ToUInt32(tempValue, 16);
                        j++;
                    }
                }
            }
        }

    }
}
