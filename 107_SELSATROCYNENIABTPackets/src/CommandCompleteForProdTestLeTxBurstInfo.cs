using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.CommandCompleteForProdTestLeTxBurst packets
	/// </summary>
	public class CommandCompleteForProdTestLeTxBurstInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public CommandCompleteForProdTestLeTxBurstInfo(CommandCompleteForProdTestLeTxBurst packet)
			: base(packet)
		{
			// The list is built at construction so this reply's fields can be shown straight away.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Command Complete For Prod Test Le Tx Burst";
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
			// The cast throws if the stored packet is a different type.
			CommandCompleteForProdTestLeTxBurst packet = (CommandCompleteForProdTestLeTxBurst)(this.packet);

			// Clearing prevents stale or duplicate entries from shifting the indexes used below.
			fieldInfoList.Clear();
			//update NumHciCommandPackets
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true));

			//update CommandOpcode
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));

			//update Status
			fieldInfoList.Add(new PacketFieldInfo("Status", "PROD_TEST_LE_TX_BURST Status Info", 8, FormatValue(packet.UserFields.Status, 8, false), "", "", "", true));

			//update SubOpcode
			fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForProdTestLeTxBurst.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packet.UserFields.SubOpcode, 8, false), CommandCompleteForProdTestLeTxBurst.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForProdTestLeTxBurst.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packet.UserFields.SubOpcode)), "", ""));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForProdTestLeTxBurst packet = (CommandCompleteForProdTestLeTxBurst)(this.packet);

			// Index order matches the list: NumHciCommandPackets 0, CommandOpcode 1, Status 2,
			// SubOpcode 3.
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
				// Status is parsed as hex; "0C" stores 12. Empty or non-hex text throws.
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet SubOpcode
			if (index == ++count)
			{
				// Sub OpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			
		}


	}
}
