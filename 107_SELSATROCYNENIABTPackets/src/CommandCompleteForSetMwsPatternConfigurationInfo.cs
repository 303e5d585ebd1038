using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Info object for CommandCompleteForSetMwsPatternConfiguration
	/// </summary>
    public class CommandCompleteForSetMwsPatternConfigurationInfo : PacketInfoBase
    {
		/// <summary>
		/// Create a Info.
		/// </summary>
		/// <param name="packet">
		/// The packet that this object is wrapping. This object will be empty.
		/// </param>
		public CommandCompleteForSetMwsPatternConfigurationInfo(CommandCompleteForSetMwsPatternConfiguration packet)
			: base(packet)
		{
			// Building the rows here lets the completion event show fields right after it is
			// wrapped.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name to display for this packet's info object.
		/// </summary>
		public override string Name
		{ get { return "Command Complete For Set Mws Pattern Configuration"; } }
		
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
            // The cast relies on the wrapped packet being the type given to the constructor.
            CommandCompleteForSetMwsPatternConfiguration ccb = (CommandCompleteForSetMwsPatternConfiguration)packet;

			fieldInfoList.Clear();
			// Clearing first lets the rows be rebuilt after the packet changes.
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(ccb.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			// The opcode row is built with a different flag than the other rows, matching the
			// update method, which refuses edits to it.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(ccb.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(ccb.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(ccb.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(ccb.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
		}

		/// <summary>
		/// Updates the underlying packet from the fieldInfoList.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForSetMwsPatternConfiguration ccb = (CommandCompleteForSetMwsPatternConfiguration)packet;
			int i = -1;

			// Row indexes must match the order in which rows are added above.
			if (index == ++i)
			{ ccb.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
			// Row 1 is the opcode; the exception stops a user edit from changing which command
			// this event completes.
			if (index == ++i)
			{ throw new Exception("Tried to set non-settable field CommandOpcode"); }
			if (index == ++i)
			{ ccb.UserFields.Status = Convert.ToUInt32(value, 16); return; }
		}
	}
}
