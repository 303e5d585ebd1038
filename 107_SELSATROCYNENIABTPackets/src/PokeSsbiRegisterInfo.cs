using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.PokeSsbiRegister packets
	/// </summary>
	public class PokeSsbiRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public PokeSsbiRegisterInfo(PokeSsbiRegister packet)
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
				return "Poke Ssbi Register";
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
			// The cast depends on the constructor's PokeSsbiRegister parameter.
			PokeSsbiRegister packet = (PokeSsbiRegister)(this.packet);

			// Clearing keeps one entry per field, so indexes stay aligned.
			fieldInfoList.Clear();
			//update SubOpcode
			fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "POKE_SSBI_REGISTER", 8, FormatValue(packet.UserFields.SubOpcode, 8, false), "", "", "", false));

			//update Address
			fieldInfoList.Add(new PacketFieldInfo("Address", "SSBI register address", 16, FormatValue(packet.UserFields.Address, 16, false), "", "", "", true, true));

			//update Value
			fieldInfoList.Add(new PacketFieldInfo("Value", "SSBI register value", 8, FormatValue(packet.UserFields.Value, 8, false), "", "", "", true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			PokeSsbiRegister packet = (PokeSsbiRegister)(this.packet);

			// Index order: Sub OpCode 0, Address 1, Value 2. Anything higher is ignored.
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
				// Hex parse with no width check against the 16-bit display.
				packet.UserFields.Address = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet Value
			if (index == ++count)
			{
				// Value is shown as 8 bits wide, but larger hex inputs up to 32 bits are stored as
				// given.
				packet.UserFields.Value = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
