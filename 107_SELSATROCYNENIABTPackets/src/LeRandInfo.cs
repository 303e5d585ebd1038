using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeRandInfo
	///</Summary>
	public class LeRandInfo : PacketInfoBase
	{
		public LeRandInfo(LeRand packet) :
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
				return "Le Rand";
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
			LeRand myPacket = (LeRand) packet;

            // This command has no parameters, so the field list is left empty after clearing.
            fieldInfoList.Clear();
				 
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
		#endregion
	}
}
