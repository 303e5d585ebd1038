/*
 * Builds the editable field list for the command-complete packet of the debug-log enable command
 * (NumHciCommandPackets, CommandOpcode, Status, Subid) and writes edited hex text back into
 * UserFields. The constructor fills the list at once. UpdatePacketFromFieldInfo picks a field by
 * its position in fieldInfoList, so the add order here is part of the edit contract.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForRenvotixDebugLogEnbaleInfo : PacketInfoBase
	{	
		public CommandCompleteForRenvotixDebugLogEnbaleInfo(CommandCompleteForRenvotixDebugLogEnbale packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Renvotix Debug Log Enbale";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForRenvotixDebugLogEnbale packetObj = (CommandCompleteForRenvotixDebugLogEnbale)this.packet;
			
			this.fieldInfoList.Clear();

			// Only this count entry and subid carry a fixed description string. The opcode and
			// status descriptions come from their Info helpers.
			this.fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// Subid is listed as 16 bits wide, the only 16-bit entry besides the opcode.
			this.fieldInfoList.Add(new PacketFieldInfo("subid", "Sub Id", 16, FormatValue(packetObj.UserFields.Subid, 16), "", "", "", true, true, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForRenvotixDebugLogEnbale packetObj = (CommandCompleteForRenvotixDebugLogEnbale)this.packet;

			int tempIndex = -1;

			// Each test pre-increments tempIndex from -1, so index 3 reaches the Subid branch
			// after three failed compares.
			if (index == ++tempIndex)
				packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++tempIndex)
				packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
                packetObj.UserFields.Subid = Convert.ToUInt32(value, 16);
			
			// Convert.ToUInt32 with base 16 throws on non-hex characters and on values above 32
			// bits, and those exceptions pass straight to the caller.
			return;
		}
	}
}
