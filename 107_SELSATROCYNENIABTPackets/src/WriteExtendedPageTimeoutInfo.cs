/*
 * Exposes the single extended-page-timeout field of a write packet as one 16-bit entry and writes
 * edited hex text back into it. The constructor fills the list. Index 0 in
 * UpdatePacketFromFieldInfo is that entry, and other indexes change nothing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteExtendedPageTimeoutInfo : PacketInfoBase
    {	
        public WriteExtendedPageTimeoutInfo(WriteExtendedPageTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Write Extended Page Timeout"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            WriteExtendedPageTimeout packet = (WriteExtendedPageTimeout)this.packet;
			fieldInfoList.Clear();
			
			// The "0000" and "FFFF" strings repeat the range in the description. At 0.625 ms per
			// slot, 0x0640 means 1600 slots, or 1000 ms, and 0xFFFF about 40.96 s.
			fieldInfoList.Add(new PacketFieldInfo("Extended_Page_Timeout", "Extended Page Timeout measured in Number of Baseband slots. Interval Length = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 (default) - 0xFFFF, Time Range: 0 - 40.9 Seconds. Mandatory Range for Controller: 0x0000 to 0xFFFF", 16, FormatValue(packet.UserFields.ExtendedPageTimeout, 16), "", "0000", "FFFF", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WriteExtendedPageTimeout packet = (WriteExtendedPageTimeout)this.packet;
            int fieldInfoIndex = -1;
            // Pre-incrementing from -1 makes the only tested position 0.
            if (index == ++fieldInfoIndex)
            {
                // The text is read as hex, so "0640" stores 1600. Non-hex input throws
                // FormatException.
                packet.UserFields.ExtendedPageTimeout = Convert.ToUInt32(value, 16);
            }
		}
	}
}
