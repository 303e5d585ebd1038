/*
 * Five PacketInfoBase subclasses turn an enhanced-logging packet into an ordered list of editable
 * fields and write edits back into the packet. Each constructor stores the packet through the base
 * and fills fieldInfoList right away. UpdateFieldInfoFromPacket rebuilds the list from the
 * packet's UserFields. UpdatePacketFromFieldInfo takes a row index into that list plus hex text
 * and sets the matching UserFields property. The two methods stay consistent only because the
 * order of the Add calls matches the order of the index checks, so both must change together.
 */
using System;
using System.Windows.Forms;


using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Wraps one SlcLogIdSchedClock packet. Its nine rows are the eight common rows (Seq_Num
	/// through SLC_Log_ID) plus Sched_Clock at index 8.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SlcLogIdSchedClockInfo : PacketInfoBase
	{
		/// <summary>
		/// The packet is passed to the base, and the list is filled here, so the field rows can be
		/// read straight after construction without a separate refresh call.
		/// </summary>
		public SlcLogIdSchedClockInfo(SlcLogIdSchedClock packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string Name
		{
			// Fixed display name. All five classes in this file return "Enhanced Logging" from
			// DisplayGroup, so they are grouped together.
			get	{ return "Slc Log Id Sched Clock"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string DisplayGroup
		{
			get	{ return "Enhanced Logging"; }
		}
		/// <summary>
		/// Rebuilds the rows in a fixed order; a row's position is the index that
		/// UpdatePacketFromFieldInfo expects back.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast relies on the base's packet being the SlcLogIdSchedClock given to the
			// constructor. Any other type would raise InvalidCastException here.
			SlcLogIdSchedClock p = (SlcLogIdSchedClock)packet;
			// Clearing first lets repeated calls replace the rows instead of appending a second
			// set.
			fieldInfoList.Clear();
			// In each row the same number appears as the third argument and as the width given to
			// FormatValue. Keep the two in step when changing a width.
			fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			// Log_Id is the only row here that also gets text from the LogIdInfo helpers. The
			// second argument is a fixed description, and the fifth is the name found by passing
			// the raw value through ValueToLogId and then LogIdToString.
			fieldInfoList.Add(new PacketFieldInfo("Log_Id", SlcLogIdSchedClock.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLogIdSchedClock.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdSchedClock.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			// Timestamp is 32 wide. Like Log_Id and Sched_Clock, its ninth argument is true.
			fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.Separate));
			// SLC_Fmt_Specifier (2) and SLC_Log_ID (6) add up to 8, the same width as the single
			// 8-wide rows around them.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2, FormatValue(p.UserFields.SlcFmtSpecifier, 2), "", "", "", true, false, false, DataEntryMode.Separate));
			// This is the only row whose eighth argument is false. It sits at index 7, which is
			// the index UpdatePacketFromFieldInfo refuses to set.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID", "", 6, FormatValue(p.UserFields.SlcLogId, 6), "", "", "", false, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Sched_Clock", "", 32, FormatValue(p.UserFields.SchedClock, 32), "", "", "", true, true, false, DataEntryMode.Separate));
		}
		/// <summary>
		/// Writes one edited row back into the packet. value is read as base-16 text, and index
		/// selects the field in the same order as the rows above.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SlcLogIdSchedClock p = (SlcLogIdSchedClock)packet;
			// i starts at -1 and every check increments it before comparing, so the first check
			// matches index 0, the second index 1, and so on. For example, index 8 with "1A2B"
			// passes eight failed checks and stores 0x1A2B = 6699 in SchedClock.
			int i = -1;
			// Convert.ToUInt32 with base 16 throws FormatException for non-hex text and
			// OverflowException above FFFFFFFF. In both cases the exception propagates before the
			// assignment, so the packet is left unchanged.
			if (index == ++i) { p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.ProdId = System.Convert.ToUInt32(value, 16); return; }
			// The new LogId is stored as a raw number. The Log_Id row's decoded name is not
			// updated until UpdateFieldInfoFromPacket runs again.
			if (index == ++i) { p.UserFields.LogId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.SlcFmtSpecifier = System.Convert.ToUInt32(value, 16); return; }
			// Index 7 (SLC_Log_ID) always throws, before any property is touched. Because the
			// throw still increments i, the indices of the later fields stay aligned with their
			// rows.
			if (index == ++i) { throw new Exception("Tried to set non-settable field SlcLogId"); }
			// The last check matches index 8. Any index outside 0 to 8 matches nothing, and the
			// method returns without changing the packet or raising an error.
			if (index == ++i) { p.UserFields.SchedClock = System.Convert.ToUInt32(value, 16); return; }
		}
	}

	/// <summary>
	/// Wraps one SlcLogIdPollmgrResult packet. It has the same first eight rows as the sched-clock
	/// class, followed by HCI_Handle at index 8 and Poll_Mgr_Priority at index 9.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SlcLogIdPollmgrResultInfo : PacketInfoBase
	{
		/// <summary>
		/// The list is filled at construction, as in the other classes.
		/// </summary>
		public SlcLogIdPollmgrResultInfo(SlcLogIdPollmgrResult packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string Name
		{
			get	{ return "Slc Log Id Pollmgr Result"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string DisplayGroup
		{
			get	{ return "Enhanced Logging"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdateFieldInfoFromPacket()
		{
			// Like the other classes, this cast depends on the base holding the packet passed to
			// this constructor.
			SlcLogIdPollmgrResult p = (SlcLogIdPollmgrResult)packet;
			// Clearing keeps the list at exactly ten rows after each rebuild.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			// Log_Id's description and decoded name come from this packet type's own nested
			// LogIdInfo, not from another class's.
			fieldInfoList.Add(new PacketFieldInfo("Log_Id", SlcLogIdPollmgrResult.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLogIdPollmgrResult.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdPollmgrResult.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2, FormatValue(p.UserFields.SlcFmtSpecifier, 2), "", "", "", true, false, false, DataEntryMode.Separate));
			// SLC_Log_ID gets empty description and name text here. The three dispatch classes
			// below decode it through SlcLogIdInfo instead.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID", "", 6, FormatValue(p.UserFields.SlcLogId, 6), "", "", "", false, false, false, DataEntryMode.Separate));
			// HCI_Handle and Poll_Mgr_Priority are each 8 wide. Their ninth argument is false,
			// whereas Timestamp's is true.
			fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "", 8, FormatValue(p.UserFields.HciHandle, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Poll_Mgr_Priority", "", 8, FormatValue(p.UserFields.PollMgrPriority, 8), "", "", "", true, false, false, DataEntryMode.Separate));
		}
		/// <summary>
		/// Takes an index and hex text in the same row order used to build the list.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SlcLogIdPollmgrResult p = (SlcLogIdPollmgrResult)packet;
			// The same pre-increment counter scheme applies: check k compares against index k,
			// counting from 0.
			int i = -1;
			if (index == ++i) { p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.ProdId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.SlcFmtSpecifier = System.Convert.ToUInt32(value, 16); return; }
			// Index 7 throws for SLC_Log_ID, which matches the row flagged false at that position.
			if (index == ++i) { throw new Exception("Tried to set non-settable field SlcLogId"); }
			// Index 8 sets HciHandle. For example, "0C" is stored as 12.
			if (index == ++i) { p.UserFields.HciHandle = System.Convert.ToUInt32(value, 16); return; }
			// Index 9 is the last one handled. Index 10 or above, or a negative index, returns
			// with no change.
			if (index == ++i) { p.UserFields.PollMgrPriority = System.Convert.ToUInt32(value, 16); return; }
		}
	}

	/// <summary>
	/// Wraps one SlcLogIdDispatchConsumed packet. It has fifteen rows: the eight common rows, then
	/// Opcode, Priority, Reserved, Blackout, Slots and Piconet at indices 8 to 14. The two dispatch
	/// classes that follow use the same layout with their own packet types.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SlcLogIdDispatchConsumedInfo : PacketInfoBase
	{
		/// <summary>
		/// Building the rows here means the packet fields can be shown as soon as the object
		/// exists.
		/// </summary>
		public SlcLogIdDispatchConsumedInfo(SlcLogIdDispatchConsumed packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string Name
		{
			get	{ return "Slc Log Id Dispatch Consumed"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string DisplayGroup
		{
			get	{ return "Enhanced Logging"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast targets SlcLogIdDispatchConsumed, so each dispatch class must be given its
			// own packet type even though the layouts are identical.
			SlcLogIdDispatchConsumed p = (SlcLogIdDispatchConsumed)packet;
			// Clearing the list before adding keeps the row count at fifteen after each rebuild.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Id", SlcLogIdDispatchConsumed.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLogIdDispatchConsumed.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchConsumed.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2, FormatValue(p.UserFields.SlcFmtSpecifier, 2), "", "", "", true, false, false, DataEntryMode.Separate));
			// Here SLC_Log_ID gets a description and a decoded name from SlcLogIdInfo: the raw
			// value goes through ValueToSlcLogId and then SlcLogIdToString. The row is still
			// flagged false and cannot be set.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID", SlcLogIdDispatchConsumed.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(), 6, FormatValue(p.UserFields.SlcLogId, 6), SlcLogIdDispatchConsumed.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchConsumed.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false, DataEntryMode.Separate));
			// Opcode is decoded the same way through OpcodeInfo: ValueToOpcode, then
			// OpcodeToString, with OpcodeToDescription as the fixed text.
			fieldInfoList.Add(new PacketFieldInfo("Opcode", SlcLogIdDispatchConsumed.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), SlcLogIdDispatchConsumed.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchConsumed.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Priority", "", 8, FormatValue(p.UserFields.Priority, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Reserved", "", 8, FormatValue(p.UserFields.Reserved, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			// Blackout (1), Slots (4) and Piconet (3) add up to 8, matching the width of the
			// 8-wide rows before them.
			fieldInfoList.Add(new PacketFieldInfo("Blackout", "", 1, FormatValue(p.UserFields.Blackout, 1), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Slots", "", 4, FormatValue(p.UserFields.Slots, 4), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Piconet", "", 3, FormatValue(p.UserFields.Piconet, 3), "", "", "", true, false, false, DataEntryMode.Separate));
		}
		/// <summary>
		/// Maps indices 0 to 14 onto the fifteen rows above. Index 7 is refused, and indices
		/// outside that range do nothing.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SlcLogIdDispatchConsumed p = (SlcLogIdDispatchConsumed)packet;
			// Check k compares against index k because i is incremented before each comparison.
			int i = -1;
			if (index == ++i) { p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.ProdId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.SlcFmtSpecifier = System.Convert.ToUInt32(value, 16); return; }
			// The throw at index 7 happens before any write, so a rejected edit leaves the packet
			// as it was.
			if (index == ++i) { throw new Exception("Tried to set non-settable field SlcLogId"); }
			// A new Opcode is stored as a number only. Its decoded name in the list stays stale
			// until UpdateFieldInfoFromPacket runs.
			if (index == ++i) { p.UserFields.Opcode = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Priority = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Reserved = System.Convert.ToUInt32(value, 16); return; }
			// The parsed value is passed straight to the property, with no check against the row's
			// width. For example, "FF" reaches Blackout as 255 even though its row is 1 wide.
			if (index == ++i) { p.UserFields.Blackout = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Slots = System.Convert.ToUInt32(value, 16); return; }
			// Index 14 is the last handled index. Index 15 or above returns silently.
			if (index == ++i) { p.UserFields.Piconet = System.Convert.ToUInt32(value, 16); return; }
		}
	}

	/// <summary>
	/// Wraps one SlcLogIdDispatchNotConsumed packet with the same fifteen-row layout and index
	/// order as the consumed variant.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SlcLogIdDispatchNotConsumedInfo : PacketInfoBase
	{
		/// <summary>
		/// Fills the rows at construction, like the other classes.
		/// </summary>
		public SlcLogIdDispatchNotConsumedInfo(SlcLogIdDispatchNotConsumed packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string Name
		{
			get	{ return "Slc Log Id Dispatch Not Consumed"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string DisplayGroup
		{
			get	{ return "Enhanced Logging"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdateFieldInfoFromPacket()
		{
			// Like the other classes, this cast requires the base to hold the
			// SlcLogIdDispatchNotConsumed packet passed to the constructor.
			SlcLogIdDispatchNotConsumed p = (SlcLogIdDispatchNotConsumed)packet;
			// Clearing the list before adding prevents rows from piling up across refreshes.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Id", SlcLogIdDispatchNotConsumed.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLogIdDispatchNotConsumed.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchNotConsumed.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2, FormatValue(p.UserFields.SlcFmtSpecifier, 2), "", "", "", true, false, false, DataEntryMode.Separate));
			// SLC_Log_ID is decoded through this type's own SlcLogIdInfo helpers, but it stays
			// non-settable, as its false flag shows.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID", SlcLogIdDispatchNotConsumed.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(), 6, FormatValue(p.UserFields.SlcLogId, 6), SlcLogIdDispatchNotConsumed.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchNotConsumed.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false, DataEntryMode.Separate));
			// Opcode's description and name come from this type's OpcodeInfo, using the ValueTo
			// step followed by the ToString step.
			fieldInfoList.Add(new PacketFieldInfo("Opcode", SlcLogIdDispatchNotConsumed.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), SlcLogIdDispatchNotConsumed.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchNotConsumed.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Priority", "", 8, FormatValue(p.UserFields.Priority, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Reserved", "", 8, FormatValue(p.UserFields.Reserved, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Blackout", "", 1, FormatValue(p.UserFields.Blackout, 1), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Slots", "", 4, FormatValue(p.UserFields.Slots, 4), "", "", "", true, false, false, DataEntryMode.Separate));
			// Piconet is the fifteenth row, at index 14. It is 3 wide, completing the 1 + 4 + 3 =
			// 8 group.
			fieldInfoList.Add(new PacketFieldInfo("Piconet", "", 3, FormatValue(p.UserFields.Piconet, 3), "", "", "", true, false, false, DataEntryMode.Separate));
		}
		/// <summary>
		/// Applies one hex edit by row index, using the same order as the rows built above.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SlcLogIdDispatchNotConsumed p = (SlcLogIdDispatchNotConsumed)packet;
			// The counter starts at -1, so the first comparison is against index 0.
			int i = -1;
			if (index == ++i) { p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.ProdId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.SlcFmtSpecifier = System.Convert.ToUInt32(value, 16); return; }
			// Index 7 throws for SLC_Log_ID, and the packet is not changed.
			if (index == ++i) { throw new Exception("Tried to set non-settable field SlcLogId"); }
			if (index == ++i) { p.UserFields.Opcode = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Priority = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Reserved = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Blackout = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Slots = System.Convert.ToUInt32(value, 16); return; }
			// Piconet is set at index 14. Any index past this falls through with no effect.
			if (index == ++i) { p.UserFields.Piconet = System.Convert.ToUInt32(value, 16); return; }
		}
	}

	/// <summary>
	/// Wraps one SlcLogIdDispatchLate packet with the same fifteen-row layout as the other two
	/// dispatch classes.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class SlcLogIdDispatchLateInfo : PacketInfoBase
	{
		/// <summary>
		/// Rows are built as soon as the object is created.
		/// </summary>
		public SlcLogIdDispatchLateInfo(SlcLogIdDispatchLate packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string Name
		{
			get	{ return "Slc Log Id Dispatch Late"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override string DisplayGroup
		{
			get	{ return "Enhanced Logging"; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast requires the base's packet to be the SlcLogIdDispatchLate passed to the
			// constructor.
			SlcLogIdDispatchLate p = (SlcLogIdDispatchLate)packet;
			// The list is rebuilt from empty, so its row count stays at fifteen.
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Id", SlcLogIdDispatchLate.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLogIdDispatchLate.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchLate.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier", "", 2, FormatValue(p.UserFields.SlcFmtSpecifier, 2), "", "", "", true, false, false, DataEntryMode.Separate));
			// SLC_Log_ID shows its decoded name through SlcLogIdInfo but is flagged false,
			// matching the refusal at index 7 in the setter.
			fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID", SlcLogIdDispatchLate.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(), 6, FormatValue(p.UserFields.SlcLogId, 6), SlcLogIdDispatchLate.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchLate.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(p.UserFields.SlcLogId)), "", "", false, false, false, DataEntryMode.Separate));
			// Opcode's text is derived from the raw value on each rebuild, so it reflects the
			// packet at the moment of the call.
			fieldInfoList.Add(new PacketFieldInfo("Opcode", SlcLogIdDispatchLate.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), SlcLogIdDispatchLate.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchLate.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Priority", "", 8, FormatValue(p.UserFields.Priority, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Reserved", "", 8, FormatValue(p.UserFields.Reserved, 8), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Blackout", "", 1, FormatValue(p.UserFields.Blackout, 1), "", "", "", true, false, false, DataEntryMode.Separate));
			fieldInfoList.Add(new PacketFieldInfo("Slots", "", 4, FormatValue(p.UserFields.Slots, 4), "", "", "", true, false, false, DataEntryMode.Separate));
			// The last row, Piconet at index 14, completes the 1 + 4 + 3 group after Reserved.
			fieldInfoList.Add(new PacketFieldInfo("Piconet", "", 3, FormatValue(p.UserFields.Piconet, 3), "", "", "", true, false, false, DataEntryMode.Separate));
		}
		/// <summary>
		/// Writes a hex edit into the packet field chosen by row index.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SlcLogIdDispatchLate p = (SlcLogIdDispatchLate)packet;
			// Each check increments i first, so check k tests index k.
			int i = -1;
			if (index == ++i) { p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.ProdId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogId = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.SlcFmtSpecifier = System.Convert.ToUInt32(value, 16); return; }
			// Index 7 always throws, and no field is written.
			if (index == ++i) { throw new Exception("Tried to set non-settable field SlcLogId"); }
			if (index == ++i) { p.UserFields.Opcode = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Priority = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Reserved = System.Convert.ToUInt32(value, 16); return; }
			// The text is converted as base 16 with no masking to the 1-wide row, so "2" arrives
			// at Blackout as 2.
			if (index == ++i) { p.UserFields.Blackout = System.Convert.ToUInt32(value, 16); return; }
			if (index == ++i) { p.UserFields.Slots = System.Convert.ToUInt32(value, 16); return; }
			// Index 14 is the final case. A larger or negative index leaves the packet unchanged.
			if (index == ++i) { p.UserFields.Piconet = System.Convert.ToUInt32(value, 16); return; }
		}
	}
}
