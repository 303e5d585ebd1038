/*
 * Presents the peek command as one count entry followed by one Read Address entry per element of
 * AddressListList, and writes edited hex values back into the command. UpdatePacketFromFieldInfo
 * mirrors that layout: position 0 is the count and position 1 + i is address i.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  Use this command to read data from specified memory addresses.
    //  
    //  Generated from:
    //  Event == Vendor Debug Event
    //  MessageName == PEEK

    //
    //  Packet implementation
    //
    public class PeekInfo : PacketInfoBase
    {

        public PeekInfo(Peek packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Peek";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            Peek p = (Peek)this.packet;

            fieldInfoList.Clear();
            // Position 0. It is built independently of AddressListList, so setting it does not add
            // or remove address entries.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Addresses To Read",
                                                  "Number of addresses to read",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumberOfAddressesToRead, 8),
                                                  "",
                                                  "",
                                                  "1F"));
            // The number of address entries follows AddressListList.Count at rebuild time; an
            // empty list leaves only the count entry.
            for (int i = 0; i < p.UserFields.AddressListList.Count; i += 1)
            {
                fieldInfoList.Add(new PacketFieldInfo("Read Address[" + i.ToString() + "]",
                                                      "",
                                                      32,
                                                      this.FormatValue(p.UserFields.AddressListList[i].ReadAddress, 32),
                                                      "",
                                                      "",
                                                      "",
                                                      true,
                                                      true,
                                                      false));
            }

        }

        /// <summary>
        /// After the count check, j sits at 0, and the loop's ++j makes address i match position i
        /// + 1. With three addresses, index 3 writes AddressListList[2] and index 4 changes
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Peek p = (Peek)this.packet;
            int j = -1;

            if (index == ++j)
            {
                p.UserFields.NumberOfAddressesToRead = Convert.ToUInt32(value, 16);
                return;
            }

            for (int i = 0; i < p.UserFields.AddressListList.Count; i += 1)
            {
                if (index == ++j)
                {
                    // Parsed as hex, so "2000" stores 8192; this write does not refresh the list
                    // text.
                    p.UserFields.AddressListList[i].ReadAddress = Convert.ToUInt32(value, 16);
                    return;
                }
            }

        }

    }
}
