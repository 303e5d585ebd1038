using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeReadRemoteFeaturesInfo
	///</Summary>
	public class LeReadRemoteFeaturesInfo : PacketInfoBase
	{
		public LeReadRemoteFeaturesInfo(LeReadRemoteFeatures packet) :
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
				return "Le Read Remote Features";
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
			LeReadRemoteFeatures myPacket = (LeReadRemoteFeatures) packet;

            fieldInfoList.Clear();
				 
				 // The handle is limited to 0000 to 0EFF in hex, and values above that are
				 // reserved.
				 fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", 
					 "Connection_Handle. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)",
                    16,
                    FormatValue(myPacket.UserFields.ConnectionHandle, 16, false),
                    string.Empty,
					 "0000", 
					 "0EFF", 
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
			LeReadRemoteFeatures myPacket = (LeReadRemoteFeatures) packet;

			// There is one row. A non-hex value makes Convert throw before the handle changes.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
				myPacket.UserFields.ConnectionHandle = System.Convert.ToUInt32(value, 16);
		}
		#endregion
	}
}
