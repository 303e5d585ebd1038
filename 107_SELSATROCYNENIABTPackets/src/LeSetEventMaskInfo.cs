/*
 * Presents the LE set-event-mask command as a single 64-bit LE_Event_Mask field, described and
 * named through info types nested in the packet's UserFieldsWrapper, and writes an edited mask
 * back.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeSetEventMaskInfo:PacketInfoBase
	{
		public LeSetEventMaskInfo(LeSetEventMask packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Set Event Mask";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeSetEventMask packet = (LeSetEventMask)(this.packet);

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("LE_Event_Mask",
				LeSetEventMask.UserFieldsWrapper.LeEventMaskInfo.LeEventMaskToDescription(),
				64,
				FormatValue(packet.UserFields.LeEventMask,64,false),
				LeSetEventMask.UserFieldsWrapper.LeEventMaskInfo.LeEventMaskToString(LeSetEventMask.UserFieldsWrapper.LeEventMaskInfo.ValueToLeEventMask(packet.UserFields.LeEventMask)),
				"","",
				true,true,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			LeSetEventMask packet = (LeSetEventMask)(this.packet);

		    int tempIndex=-1;

	        // Only index 0 exists. The mask is read as hex into a UInt64, so "1F" sets the five
	        // lowest bits, and any other index changes nothing.
	        if(index==++tempIndex)
				packet.UserFields.LeEventMask=Convert.ToUInt64(value,16);

		}
        #endregion

	}
}
