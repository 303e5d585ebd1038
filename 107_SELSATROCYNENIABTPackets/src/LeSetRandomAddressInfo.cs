/*
 * Presents the LE set-random-address command as one 48-bit Random_Address field, and stores an
 * edited value back into the packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeSetRandomAddressInfo:PacketInfoBase
	{
		public LeSetRandomAddressInfo(LeSetRandomAddress packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Set Random Address";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeSetRandomAddress packet = (LeSetRandomAddress)(this.packet);

			fieldInfoList.Clear();

			// The field is formatted as 48 bits and carries no named value, only fixed description
			// text.
			fieldInfoList.Add(new PacketFieldInfo("Random_Address",
				"Random Device Address as defined by BT Specification (DEVICE ADDRESS section)",
				48,
				FormatValue(packet.UserFields.RandomAddress,48,false),
				"","","",
				true,true,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			LeSetRandomAddress packet = (LeSetRandomAddress)(this.packet);

		    int tempIndex=-1;

	        // Index 0 is the only field. The hex text is parsed as UInt64 because a 48-bit address
	        // does not fit in 32 bits, and other indexes are ignored.
	        if(index==++tempIndex)
				packet.UserFields.RandomAddress=Convert.ToUInt64(value,16);

		}
        #endregion

	}
}
