/*
 * Describes a read-BD-ADDR packet that has no parameter fields, so its list is only cleared and
 * edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadBdAddrInfo : PacketInfoBase
    {	
        public ReadBdAddrInfo(ReadBdAddr packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Read Bd Addr"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            ReadBdAddr packet = (ReadBdAddr)this.packet;
			// The cast still runs and throws InvalidCastException if the packet is another type.
			// The list is left empty.
			fieldInfoList.Clear();
		}
		
		/// <summary>
		/// There are no entries, so no index matches and the packet is never changed.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
