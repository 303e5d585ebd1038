using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.WriteLcRegister packets
	/// </summary>
	public class WriteLcRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public WriteLcRegisterInfo(WriteLcRegister packet)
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
				return "Write Lc Register";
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
			// The cast depends on the constructor's WriteLcRegister parameter.
			WriteLcRegister packet = (WriteLcRegister)(this.packet);

			// Clearing keeps one entry per field, so indexes stay aligned.
			fieldInfoList.Clear();
			//update Subopcode
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_DEBUG_RMC_REG_WRITE_CMD", 8, FormatValue(packet.UserFields.Subopcode, 8, false), "", "", "", false));

			//update Offset
			fieldInfoList.Add(new PacketFieldInfo("Offset", "The offset of based LC Register address", 8, FormatValue(packet.UserFields.Offset, 8, false), "", "", "", true));

			//update Value
			fieldInfoList.Add(new PacketFieldInfo("Value", "Register value", 32, FormatValue(packet.UserFields.Value, 32, false), "", "", "", true, true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteLcRegister packet = (WriteLcRegister)(this.packet);

			// Index order: SubOpCode 0, Offset 1, Value 2. Anything higher is ignored.
			int count = -1;
			//update packet Subopcode
			if (index == ++count)
			{
				// SubOpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field Subopcode");
			}
			

			//update packet Offset
			if (index == ++count)
			{
				// Offset is shown as 8 bits wide, but the parse accepts up to 32 bits with no
				// check.
				packet.UserFields.Offset = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet Value
			if (index == ++count)
			{
				// Value is a full 32-bit register word; hex text longer than 8 digits overflows
				// and throws.
				packet.UserFields.Value = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
