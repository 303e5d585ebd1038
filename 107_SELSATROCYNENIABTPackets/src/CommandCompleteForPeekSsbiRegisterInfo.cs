using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.CommandCompleteForPeekSsbiRegister packets
	/// </summary>
	public class CommandCompleteForPeekSsbiRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public CommandCompleteForPeekSsbiRegisterInfo(CommandCompleteForPeekSsbiRegister packet)
			: base(packet)
		{
			// Fields are built at construction so this reply is viewable at once.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Command Complete For Peek Ssbi Register";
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
			// The cast relies on the constructor's CommandCompleteForPeekSsbiRegister parameter.
			CommandCompleteForPeekSsbiRegister packet = (CommandCompleteForPeekSsbiRegister)(this.packet);

			// Clearing prevents duplicate entries from shifting field indexes.
			fieldInfoList.Clear();
			//update NumHciCommandPackets
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));

			//update CommandOpcode
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));

			//update Status
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true));

			//update SubOpcode
			fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "PEEK_SSBI_REGISTER", 8, FormatValue(packet.UserFields.SubOpcode, 8, false), "", "", "", false));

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
			CommandCompleteForPeekSsbiRegister packet = (CommandCompleteForPeekSsbiRegister)(this.packet);

			// Index order matches the list: NumHciCommandPackets 0, CommandOpcode 1, Status 2,
			// SubOpcode 3, Address 4, Value 5.
			int count = -1;
			//update packet NumHciCommandPackets
			if (index == ++count)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet CommandOpcode
			if (index == ++count)
			{
				// Command OpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			

			//update packet Status
			if (index == ++count)
			{
				// Status is parsed as hex with no check against known error codes.
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet SubOpcode
			if (index == ++count)
			{
				// Sub OpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			

			//update packet Address
			if (index == ++count)
			{
				// Address is shown as 16 bits wide, but the parsed value is not limited to that
				// width.
				packet.UserFields.Address = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet Value
			if (index == ++count)
			{
				// Value is shown as 8 bits wide, but "1FF" would parse as 511 and is stored
				// unchanged.
				packet.UserFields.Value = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
