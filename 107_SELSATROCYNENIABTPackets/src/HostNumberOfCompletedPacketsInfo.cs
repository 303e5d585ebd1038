/*
 * Presents a Host Number Of Completed Packets command as a count row followed by a pair of rows
 * for each entry in NHandlesList, and writes edited hex values back into the packet.
 * UpdateFieldInfoFromPacket rebuilds every row from the packet. UpdatePacketFromFieldInfo walks
 * the same sequence, so the two methods share one row layout. Index 0 is the count; for entry x,
 * index 2x+1 is its Connection_Handle and 2x+2 its completed packet count.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the HostNumberOfCompletedPackets packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class HostNumberOfCompletedPacketsInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a HostNumberOfCompletedPacketsInfo for a specific HostNumberOfCompletedPackets packet
		public HostNumberOfCompletedPacketsInfo(HostNumberOfCompletedPackets packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
        public override string Name { get { return "Host Number Of Completed Packets"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this HostNumberOfCompletedPackets packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            HostNumberOfCompletedPackets p = (HostNumberOfCompletedPackets)packet;

            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number_Of_Handles", "The number of Connection Handles and Host_Num_Of_Completed_Packets parameters pairs contained in this command. Range: 0-255", 8, FormatValue(p.UserFields.NumberOfHandles, 8, false), "", "", "",
                                                                    true, false, false));
            // The number of pairs shown comes from NHandlesList.Count, not from Number_Of_Handles,
            // so the two can disagree. An empty list yields only the count row.
            for(int x = 0; x < p.UserFields.NHandlesList.Count; x++)
            {
                // The entry index goes into the row name, as in Connection_Handle[0], to tell the
                // pairs apart.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle[" + x + "]", "Connection Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.NHandlesList[x].ConnectionHandle, 16, false), "", "0000", "0EFF",
                                                                        true, true, false));
                // Bounds 0000 and FFFF cover the whole 16-bit width.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Host_Num_Of_Completed_Packets[" + x + "]", "The number of HCI Data Packets that have been completed for the associated Connection Handle since the previous time the event was returned. Range for N: 0x0000-0xFFFF", 16, FormatValue(p.UserFields.NHandlesList[x].HostNumOfCompletedPackets, 16, false), "", "0000", "FFFF",
                                                                        true, true, false));
            }
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HostNumberOfCompletedPackets p = (HostNumberOfCompletedPackets)packet;

            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // Changing the count only stores the number; it adds or removes no entries in
                // NHandlesList.
                p.UserFields.NumberOfHandles = Convert.ToUInt32(value, 16);

                return;
            }

            // Each pass advances the counter twice, once per row of the pair. For index 4 the loop
            // reaches x = 1 and sets that entry's HostNumOfCompletedPackets.
            for(int x = 0 ; x < p.UserFields.NHandlesList.Count ; x++)
            {
                if (index == ++currentIndex)
                {
                    p.UserFields.NHandlesList[x].ConnectionHandle = Convert.ToUInt32(value, 16);

                    return;
                }

                if (index == ++currentIndex)
                {
                    // An index above 2 × Count matches nothing, and the loop ends with the packet
                    // unchanged.
                    p.UserFields.NHandlesList[x].HostNumOfCompletedPackets = Convert.ToUInt32(value, 16);

                    return;
                }
            }
        }
	}
}
