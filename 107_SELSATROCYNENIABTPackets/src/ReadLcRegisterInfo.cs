using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.ReadLcRegister packets
	/// </summary>
	public class ReadLcRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public ReadLcRegisterInfo(ReadLcRegister packet)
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
				return "Read Lc Register";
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
			// The cast depends on the constructor's ReadLcRegister parameter.
			ReadLcRegister packet = (ReadLcRegister)(this.packet);

			// Clearing keeps list positions aligned with the indexes handled below.
			fieldInfoList.Clear();
			//update Subopcode
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_DEBUG_RMC_REG_READ_CMD", 8, FormatValue(packet.UserFields.Subopcode, 8, false), "", "", "", false));

			//update Offset
			fieldInfoList.Add(new PacketFieldInfo("Offset", "The offset of based LC Register address", 8, FormatValue(packet.UserFields.Offset, 8, false), "", "", "", true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ReadLcRegister packet = (ReadLcRegister)(this.packet);

			// Index order: SubOpCode 0, Offset 1. Anything higher is ignored.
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
				// Offset is shown as 8 bits wide, but the hex parse accepts up to 32 bits with no
				// check.
				packet.UserFields.Offset = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
