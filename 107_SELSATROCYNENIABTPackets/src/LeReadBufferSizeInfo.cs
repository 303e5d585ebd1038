/*
 * Gives the LE read-buffer-size command a name and the LE Controller display group but no fields,
 * since the field list is only cleared.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeReadBufferSizeInfo:PacketInfoBase
	{
		public LeReadBufferSizeInfo(LeReadBufferSize packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Read Buffer Size";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeReadBufferSize packet = (LeReadBufferSize)(this.packet);

			fieldInfoList.Clear();

		}

	    /// <summary>
	    /// Any index and value are ignored, since the list never holds an entry to edit.
	    /// </summary>
	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
		}
        #endregion

	}
}
