/*
 * Describes a read-local-version-information packet that has no parameters. The field list stays
 * empty, and edit requests are ignored.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLocalVersionInformationInfo : PacketInfoBase
    {	
        public ReadLocalVersionInformationInfo(ReadLocalVersionInformation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Read Local Version Information"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            ReadLocalVersionInformation packet = (ReadLocalVersionInformation)this.packet;
			// Apart from the cast, which throws InvalidCastException for a wrong packet type, the
			// only effect is an empty list.
			fieldInfoList.Clear();
		}
		
		/// <summary>
		/// An empty list has no valid index, so nothing is written back.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
