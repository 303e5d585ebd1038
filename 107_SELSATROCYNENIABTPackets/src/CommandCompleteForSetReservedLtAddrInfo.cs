using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Info object for CommandCompleteForSetReservedLtAddr
	/// </summary>
    public class CommandCompleteForSetReservedLtAddrInfo : PacketInfoBase
    {
		/// <summary>
		/// Create a Info.
		/// </summary>
		/// <param name="packet">
		/// The packet that this object is wrapping. This object will be empty.
		/// </param>
		public CommandCompleteForSetReservedLtAddrInfo(CommandCompleteForSetReservedLtAddr packet)
			: base(packet)
		{
			// The rows are built when the event is wrapped so they can be shown without a separate
			// refresh.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name to display for this packet's info object.
		/// </summary>
		public override string Name
		{ get { return "Command Complete For Set Reserved Lt Addr"; } }
		
		/// <summary>
		/// The group display for this packet's info object.
		/// </summary>
		public override string DisplayGroup
		{ get { return "Host Control and Baseband"; } }

		/// <summary>
		/// Populates or updates the fieldInfoList based on the state of the contained packet object.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
            // The cast relies on the wrapped packet being this event type.
            CommandCompleteForSetReservedLtAddr ccb = (CommandCompleteForSetReservedLtAddr)packet;

			// Clearing lets repeated calls rebuild the four rows in place instead of appending
			// copies.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(ccb.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			// The opcode row is marked differently from the others, and the update method rejects
			// edits to it.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(ccb.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(ccb.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(ccb.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(ccb.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// LT_ADDR is row 3, after the three common completion fields.
			fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", CommandCompleteForSetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(ccb.UserFields.LtAddr, 8, false), CommandCompleteForSetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToString(CommandCompleteForSetReservedLtAddr.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(ccb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
		}

		/// <summary>
		/// Updates the underlying packet from the fieldInfoList.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForSetReservedLtAddr ccb = (CommandCompleteForSetReservedLtAddr)packet;
			// Each pre-increment moves to the next row, so the checks must keep the order the rows
			// were added.
			int i = -1;

			if (index == ++i)
			{ ccb.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
			// Row 1 is read-only; throwing keeps the opcode tied to the command being completed.
			if (index == ++i)
			{ throw new Exception("Tried to set non-settable field CommandOpcode"); }
			if (index == ++i)
			{ ccb.UserFields.Status = Convert.ToUInt32(value, 16); return; }
			// Any index past row 3 matches nothing and is ignored.
			if (index == ++i)
			{ ccb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
		}
	}
}
