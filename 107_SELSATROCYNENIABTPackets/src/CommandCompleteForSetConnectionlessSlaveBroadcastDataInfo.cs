using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Info object for CommandCompleteForSetConnectionlessSlaveBroadcastData
	/// </summary>
    public class CommandCompleteForSetConnectionlessSlaveBroadcastDataInfo : PacketInfoBase
    {
		/// <summary>
		/// Create a Info.
		/// </summary>
		/// <param name="packet">
		/// The packet that this object is wrapping. This object will be empty.
		/// </param>
		public CommandCompleteForSetConnectionlessSlaveBroadcastDataInfo(CommandCompleteForSetConnectionlessSlaveBroadcastData packet)
			: base(packet)
		{
			// The rows are built when the event is wrapped so they can be shown at once.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name to display for this packet's info object.
		/// </summary>
		public override string Name
		{ get { return "Command Complete For Set Connectionless Slave Broadcast Data"; } }
		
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
            CommandCompleteForSetConnectionlessSlaveBroadcastData ccb = (CommandCompleteForSetConnectionlessSlaveBroadcastData)packet;

			// Clearing lets repeated calls rebuild the rows instead of appending to them.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(ccb.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			// The opcode row is marked differently because it cannot be edited.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(ccb.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(ccb.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(ccb.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(ccb.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", CommandCompleteForSetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(ccb.UserFields.LtAddr, 8, false), CommandCompleteForSetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.LtAddrToString(CommandCompleteForSetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(ccb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
		}

		/// <summary>
		/// Updates the underlying packet from the fieldInfoList.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForSetConnectionlessSlaveBroadcastData ccb = (CommandCompleteForSetConnectionlessSlaveBroadcastData)packet;
			// Row order must match the order of the Add calls above.
			int i = -1;

			if (index == ++i)
			{ ccb.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
			// Editing the opcode throws, so it always names the command that was completed.
			if (index == ++i)
			{ throw new Exception("Tried to set non-settable field CommandOpcode"); }
			if (index == ++i)
			{ ccb.UserFields.Status = Convert.ToUInt32(value, 16); return; }
			// LT_ADDR is row 3; higher indexes change nothing.
			if (index == ++i)
			{ ccb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
		}
	}
}
