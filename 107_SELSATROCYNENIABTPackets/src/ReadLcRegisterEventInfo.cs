using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.ReadLcRegisterEvent packets
	/// </summary>
	public class ReadLcRegisterEventInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public ReadLcRegisterEventInfo(ReadLcRegisterEvent packet)
			: base(packet)
		{
			// Fields are built at construction so this event is viewable at once.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Read Lc Register Event";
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
			// The cast relies on the constructor's ReadLcRegisterEvent parameter.
			ReadLcRegisterEvent packet = (ReadLcRegisterEvent)(this.packet);

			// Clearing prevents duplicates from shifting the indexes used for edits.
			fieldInfoList.Clear();
			//update Subopcode
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_DEBUG_RMC_REG_READ_CMD", 8, FormatValue(packet.UserFields.Subopcode, 8, false), "", "", "", false));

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
			ReadLcRegisterEvent packet = (ReadLcRegisterEvent)(this.packet);

			// Index order: SubOpCode 0, Offset 1, Value 2.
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
				// Offset is shown as 8 bits wide, but the parsed value is not limited to that
				// width.
				packet.UserFields.Offset = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet Value
			if (index == ++count)
			{
				// Value uses the full 32 bits, so "FFFFFFFF" fits and one more hex digit
				// overflows.
				packet.UserFields.Value = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
