using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Info object for CommandCompleteForDeleteReservedLtAddr
	/// </summary>
    public class CommandCompleteForDeleteReservedLtAddrInfo : PacketInfoBase
    {
		/// <summary>
		/// Create a Info.
		/// </summary>
		/// <param name="packet">
		/// The packet that this object is wrapping. This object will be empty.
		/// </param>
		public CommandCompleteForDeleteReservedLtAddrInfo(CommandCompleteForDeleteReservedLtAddr packet)
			: base(packet)
		{
			// Rows are built when the event is wrapped so they can be displayed immediately.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name to display for this packet's info object.
		/// </summary>
		public override string Name
		{ get { return "Command Complete For Delete Reserved Lt Addr"; } }
		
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
            // The cast relies on the wrapped packet being this completion event type.
            CommandCompleteForDeleteReservedLtAddr ccb = (CommandCompleteForDeleteReservedLtAddr)packet;

			// Clearing lets the four rows be rebuilt after the packet changes.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(ccb.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			// The opcode row is marked differently because the update method refuses edits to it.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(ccb.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(ccb.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(ccb.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(ccb.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// LT_ADDR follows the common fields as row 3.
			fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", CommandCompleteForDeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(ccb.UserFields.LtAddr, 8, false), CommandCompleteForDeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.LtAddrToString(CommandCompleteForDeleteReservedLtAddr.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(ccb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
		}

		/// <summary>
		/// Updates the underlying packet from the fieldInfoList.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForDeleteReservedLtAddr ccb = (CommandCompleteForDeleteReservedLtAddr)packet;
			// The row order here must match the order of the Add calls above.
			int i = -1;

			if (index == ++i)
			{ ccb.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
			// The opcode names the completed command, so editing it throws instead of silently
			// changing it.
			if (index == ++i)
			{ throw new Exception("Tried to set non-settable field CommandOpcode"); }
			if (index == ++i)
			{ ccb.UserFields.Status = Convert.ToUInt32(value, 16); return; }
			// Indexes beyond 3 match no row and leave the packet unchanged.
			if (index == ++i)
			{ ccb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
		}
	}
}
