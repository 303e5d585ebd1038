using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeSetHostChannelClassificationInfo
	///</Summary>
	public class LeSetHostChannelClassificationInfo : PacketInfoBase
	{
		public LeSetHostChannelClassificationInfo(LeSetHostChannelClassification packet) :
			base((PacketBase) packet)
		{
			UpdateFieldInfoFromPacket();
		}

	#region IPacketInfo Members
		/// <summary>
		/// Gets the name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Le Set Host Channel Classification";
			}
		}

		/// <summary>
		/// Gets the subsystem or group that the packet is included in for display purposes.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "LE Controller"; }
		}

		/// <summary>
		/// Updates the packet information that is shown in the packet packetContents (fieldInfoList) from the 
		/// values defined in the underlying packet object
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			LeSetHostChannelClassification myPacket = (LeSetHostChannelClassification) packet;

            fieldInfoList.Clear();
				 
				 // The 37 channel bits are shown in a 40-bit field, the five whole bytes that hold
				 // them. Bits 37 to 39 are the reserved high bits.
				 fieldInfoList.Add(new PacketFieldInfo("Channel_Map", 
					 "This parameter contains 37 1-bit fields. The nth such field (in the range 0 to 36) contains the value for the link layer channel index n.  Channel n is bad = 0. Channel n is unknown = 1.  The most significant bits are reserved and shall be set to 0. At least one channel shall be marked as unknown",
                    40,
                    FormatValue(myPacket.UserFields.ChannelMap, 40, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeSetHostChannelClassification myPacket = (LeSetHostChannelClassification) packet;

			// There is only one row, so only index 0 writes; any other index is ignored.
			int fieldIndex = -1;

			// ToUInt64 takes up to 16 hex digits, which is more than the 40-bit field. This call
			// does not limit the width.
			if (index == ++fieldIndex)
				myPacket.UserFields.ChannelMap = System.Convert.ToUInt64(value, 16);
		}
		#endregion
	}
}
