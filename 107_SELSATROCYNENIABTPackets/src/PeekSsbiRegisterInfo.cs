using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.PeekSsbiRegister packets
	/// </summary>
	public class PeekSsbiRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public PeekSsbiRegisterInfo(PeekSsbiRegister packet)
			: base(packet)
		{
			// Fields are built at construction so the list matches the packet.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Peek Ssbi Register";
			}
		}

		
		/// <summary>
		/// Name of group to display packet under
		/// </summary>
		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}


		/// <summary>
		/// Function that updates all of the packet field information with the latest data in the packet
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast relies on the constructor taking a PeekSsbiRegister.
			PeekSsbiRegister packet = (PeekSsbiRegister)(this.packet);

			// Clearing keeps list positions aligned with the indexes handled below.
			fieldInfoList.Clear();
			//update SubOpcode
			fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "PEEK_SSBI_REGISTER", 8, FormatValue(packet.UserFields.SubOpcode, 8, false), "", "", "", false));

			//update Address
			fieldInfoList.Add(new PacketFieldInfo("Address", "SSBI register address", 16, FormatValue(packet.UserFields.Address, 16, false), "", "", "", true, true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			PeekSsbiRegister packet = (PeekSsbiRegister)(this.packet);

			// Index order: Sub OpCode 0, Address 1. Anything higher is ignored.
			int count = -1;
			//update packet SubOpcode
			if (index == ++count)
			{
				// Sub OpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			

			//update packet Address
			if (index == ++count)
			{
				// Address is a 16-bit field, but the hex parse accepts up to 32 bits and nothing
				// trims it here.
				packet.UserFields.Address = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
