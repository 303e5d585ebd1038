/*
 * Describes a read-extended-inquiry-length packet that has no parameters. The field list is only
 * cleared, and edits have no effect.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadExtendedInquiryLengthInfo : PacketInfoBase
    {	
        public ReadExtendedInquiryLengthInfo(ReadExtendedInquiryLength packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Read Extended Inquiry Length"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            ReadExtendedInquiryLength packet = (ReadExtendedInquiryLength)this.packet;
			// The cast throws InvalidCastException for another packet type. Otherwise the list
			// just ends up empty.
			fieldInfoList.Clear();
		}
		
		/// <summary>
		/// No fields exist, so every index is ignored.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
