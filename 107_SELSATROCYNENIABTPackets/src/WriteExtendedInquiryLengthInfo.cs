/*
 * Exposes the single extended-inquiry-length field of a write packet as one 16-bit entry and
 * stores edited hex text back into it. The constructor builds the list. UpdatePacketFromFieldInfo
 * treats index 0 as that entry and ignores every other index.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteExtendedInquiryLengthInfo : PacketInfoBase
    {	
        public WriteExtendedInquiryLengthInfo(WriteExtendedInquiryLength packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Write Extended Inquiry Length"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            WriteExtendedInquiryLength packet = (WriteExtendedInquiryLength)this.packet;
			fieldInfoList.Clear();
			
			// The "0000" and "FFFF" strings mirror the range in the description, where the read
			// reply's entry passes empty strings. Per that description, 0x0010 is 16 slots of
			// 0.625 ms, or 10 ms.
			fieldInfoList.Add(new PacketFieldInfo("Extended_Inquiry_Length", "Extended_Inquiry_Length measured in Number of Baseband slots. Interval Length = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 (default) - 0xFFFF, Time Range: 0 - 40.9 Seconds", 16, FormatValue(packet.UserFields.ExtendedInquiryLength, 16), "", "0000", "FFFF", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WriteExtendedInquiryLength packet = (WriteExtendedInquiryLength)this.packet;
            int fieldInfoIndex = -1;
            // The counter becomes 0 on the first test, so only index 0 is written.
            if (index == ++fieldInfoIndex)
            {
                // Convert parses base 16 and accepts up to eight digits. "0010" stores 16, and
                // text past that size throws OverflowException.
                packet.UserFields.ExtendedInquiryLength = Convert.ToUInt32(value, 16);
            }
		}
	}
}
