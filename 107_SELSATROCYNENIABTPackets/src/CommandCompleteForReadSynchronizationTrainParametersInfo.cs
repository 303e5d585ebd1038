/*
 * Wraps the reply packet for reading synchronization train parameters so its values can be shown
 * and edited as a list of hex fields. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet's UserFields, and UpdatePacketFromFieldInfo writes one edited value back into the packet.
 * The two methods share a single ordering: the position of each Add call is the index the setter
 * matches, so adding or reordering a field means changing both methods in step.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Info object for CommandCompleteForReadSynchronizationTrainParameters
	/// </summary>
    public class CommandCompleteForReadSynchronizationTrainParametersInfo : PacketInfoBase
    {
		/// <summary>
		/// Create a Info.
		/// </summary>
		/// <param name="packet">
		/// The packet that this object is wrapping. This object will be empty.
		/// </param>
		public CommandCompleteForReadSynchronizationTrainParametersInfo(CommandCompleteForReadSynchronizationTrainParameters packet)
			: base(packet)
		{
			// Fills fieldInfoList at construction, so a new wrapper already lists the packet's
			// current values without a separate refresh call.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name to display for this packet's info object.
		/// </summary>
		public override string Name
		{ get { return "Command Complete For Read Synchronization Train Parameters"; } }
		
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
            CommandCompleteForReadSynchronizationTrainParameters ccb = (CommandCompleteForReadSynchronizationTrainParameters)packet;

			// Clearing first makes repeated calls rebuild the list rather than append duplicate
			// entries.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(ccb.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			// Index 1 shows the opcode with a decoded name, but the setter below rejects edits at
			// this index.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(ccb.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(ccb.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(ccb.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(ccb.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// The bounds are hex strings with one digit per 4 bits of the field width, so 16 bits
			// gives 4 digits. The even-value rule appears only in the description text.
			fieldInfoList.Add(new PacketFieldInfo("Sync_Train_Interval", "Interval in slots between consecutive Synchronization Train events on the same channel. Range: 0x0020-0xFFFE; only even values are valid", 16, FormatValue(ccb.UserFields.SyncTrainInterval, 16, false), "", "0020", "FFFE", true, true, false, DataEntryMode.Default));
			// At 32 bits the bounds take 8 hex digits.
			fieldInfoList.Add(new PacketFieldInfo("synchronization_trainTO", "Duration in slots to continue sending the synchronization train. Range: 0x00000002 - 0x07FFFFFE; only even values are valid", 32, FormatValue(ccb.UserFields.SynchronizationTrainto, 32, false), "", "00000002", "07FFFFFE", true, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Service_Data", "Host provided value included in Synchronization Train packet, octet 27; see BT Specification (Synchronization Train Substate section, Table: Synchronization Train Packet Payload Body).", 8, FormatValue(ccb.UserFields.ServiceData, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
		}

		/// <summary>
		/// Updates the underlying packet from the fieldInfoList.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForReadSynchronizationTrainParameters ccb = (CommandCompleteForReadSynchronizationTrainParameters)packet;
			// Starting at -1 makes the first ++i compare index with 0, and each later test
			// compares with the next integer. For example, index 3 fails the tests for 0, 1 and 2,
			// then sets SyncTrainInterval.
			int i = -1;

			// Every settable value is parsed as hex, so "0A" becomes 10. An index above 5 matches
			// no test, and the packet is left unchanged.
			if (index == ++i)
			{ ccb.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
			// This test throws instead of returning, so the opcode cannot be changed through this
			// path.
			if (index == ++i)
			{ throw new Exception("Tried to set non-settable field CommandOpcode"); }
			if (index == ++i)
			{ ccb.UserFields.Status = Convert.ToUInt32(value, 16); return; }
			if (index == ++i)
			{ ccb.UserFields.SyncTrainInterval = Convert.ToUInt32(value, 16); return; }
			if (index == ++i)
			{ ccb.UserFields.SynchronizationTrainto = Convert.ToUInt32(value, 16); return; }
			if (index == ++i)
			{ ccb.UserFields.ServiceData = Convert.ToUInt32(value, 16); return; }
		}
	}
}
