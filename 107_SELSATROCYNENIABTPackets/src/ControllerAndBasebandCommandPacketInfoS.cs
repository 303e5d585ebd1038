/*
 * Wraps command and Command Complete packet objects so their fields can be listed and edited as
 * text, one class per packet type, each derived from PacketInfoBase. Each constructor hands the
 * packet to the base class and then fills fieldInfoList from it. UpdatePacketFromFieldInfo goes
 * the other way: it parses a hex string and writes it into the packet field at a given list
 * position. The two methods share that position scheme, so the order of Add calls in one must
 * match the order of branches in the other. Request packets with no parameters produce an empty
 * list and ignore edits.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Pairs a WriteInquiryScanActivity packet with two editable list entries: the scan interval at
	/// position 0 and the scan window at position 1.
	/// </summary>
	public class WriteInquiryScanActivityInfo : PacketInfoBase
	{
		/// <summary>
		/// Only a WriteInquiryScanActivity can be passed in, which is the type the later `as` casts
		/// look for.
		/// </summary>
		public WriteInquiryScanActivityInfo(WriteInquiryScanActivity packet)
			: base(packet)
		{
			// Builds the entries from the packet's current values before any caller can read or
			// edit them.
			UpdateFieldInfoFromPacket();
		}
		/// <summary>
		/// Fixed display title that does not depend on the packet's contents.
		/// </summary>
		public override string Name
		{
			get { return "Write Inquiry Scan Activity"; }
		}
		/// <summary>
		/// Every class in this file returns this same group string.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			// If packet held any other type, `as` would give null, and the next member access
			// would throw NullReferenceException rather than InvalidCastException.
			WriteInquiryScanActivity castPacket = packet as WriteInquiryScanActivity;
			// Clearing first lets this method run again after edits without leaving stale or
			// duplicated entries.
			fieldInfoList.Clear();
			// The value is formatted at a 16-bit width. The two strings "0012" and "1000" fill
			// slots that every other entry in the file leaves empty.
			fieldInfoList.Add(new PacketFieldInfo("Inquiry Scan Interval", "The Inquiry_Scan_Interval configuration parameter defines the amount of time between consecutive inquiry scans.", 16, FormatValue(castPacket.UserFields.InquiryScanInterval, 16, false), "", "0012", "1000", true, true, false));
			// Same layout as the interval entry, except its first extra string is "0011" rather
			// than "0012". This entry becomes list position 1.
			fieldInfoList.Add(new PacketFieldInfo("Inquiry Scan Window", "The Inquiry_Scan_Window configuration parameter defines the amount of time for the duration of the inquiry scan.", 16, FormatValue(castPacket.UserFields.InquiryScanWindow, 16, false), "", "0011", "1000", true, true, false));
		}
		/// <summary>
		/// Writes one edited value back, where index is the list position built above and value is
		/// hex text.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteInquiryScanActivity castPacket = packet as WriteInquiryScanActivity;
			// index_ starts at -1 and each test pre-increments it, so the first branch checks 0,
			// the second checks 1, and so on. Inserting a branch shifts every later position, and
			// the Add order must then shift with it.
			int index_ = -1;
			// Convert.ToUInt32 with base 16 parses "1A" as 26, and text with non-hex characters
			// throws FormatException. An index past the last branch matches nothing and leaves the
			// packet unchanged.
			if (index == ++index_)
				castPacket.UserFields.InquiryScanInterval = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				castPacket.UserFields.InquiryScanWindow = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Shows the Command Complete reply to the inquiry scan write as three entries: packet count at
	/// 0, opcode at 1 and status at 2. Every write reply class below repeats this three-entry
	/// shape.
	/// </summary>
	public class CommandCompleteForWriteInquiryScanActivityInfo : PacketInfoBase
	{
		public CommandCompleteForWriteInquiryScanActivityInfo(CommandCompleteForWriteInquiryScanActivity packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Write Inquiry Scan Activity"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForWriteInquiryScanActivity castPacket = packet as CommandCompleteForWriteInquiryScanActivity;
			fieldInfoList.Clear();
			// The count entry gets no description and no decoded text, only the raw 8-bit value.
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			// The opcode appears both raw at 16 bits and as text. ValueToCommandOpcode turns the
			// number into an opcode value, and CommandOpcodeToString names it. Its first flag is
			// false, which no other entry kind here has, matching the setter that refuses this
			// position.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			// Status is decoded the same way through ErrorCodeInfo: number to error code, then
			// error code to text. ErrorCodeToDescription supplies a shared description.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
		}
		/// <summary>
		/// Positions follow the Add order above: 0 is the count, 1 the opcode and 2 the status.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForWriteInquiryScanActivity castPacket = packet as CommandCompleteForWriteInquiryScanActivity;
			int index_ = -1;
			// Editing position 1 throws a plain Exception instead of changing the opcode, so a
			// caller that offers edits on every entry must catch it. Positions 0 and 2 parse hex
			// into the packet as usual.
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// A parameterless read request that yields no entries and accepts no edits.
	/// </summary>
	public class ReadAuthenticationEnableInfo : PacketInfoBase
	{
		public ReadAuthenticationEnableInfo(ReadAuthenticationEnable packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Read Authentication Enable"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			ReadAuthenticationEnable castPacket = packet as ReadAuthenticationEnable;
			fieldInfoList.Clear();
		}
		/// <summary>
		/// The body is empty, so any index or value is ignored without parsing or error.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
	/// <summary>
	/// Reply to the authentication read. It has the same three leading entries as the write
	/// replies, plus the read value at position 3.
	/// </summary>
	public class CommandCompleteForReadAuthenticationEnableInfo : PacketInfoBase
	{
		public CommandCompleteForReadAuthenticationEnableInfo(CommandCompleteForReadAuthenticationEnable packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Read Authentication Enable"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForReadAuthenticationEnable castPacket = packet as CommandCompleteForReadAuthenticationEnable;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
			// Unlike the entry in WriteAuthenticationEnableInfo, this value is shown raw, with no
			// description or decoded text, even though the field name is the same.
			fieldInfoList.Add(new PacketFieldInfo("Authentication Enable", "", 8, FormatValue(castPacket.UserFields.AuthenticationEnable, 8, false), "", "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReadAuthenticationEnable castPacket = packet as CommandCompleteForReadAuthenticationEnable;
			int index_ = -1;
			// Position 3 writes AuthenticationEnable, and the opcode at position 1 still throws.
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				castPacket.UserFields.AuthenticationEnable = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Single-field write request whose one entry is decoded through helpers nested in the packet
	/// type.
	/// </summary>
	public class WriteAuthenticationEnableInfo : PacketInfoBase
	{
		public WriteAuthenticationEnableInfo(WriteAuthenticationEnable packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Write Authentication Enable"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			WriteAuthenticationEnable castPacket = packet as WriteAuthenticationEnable;
			fieldInfoList.Clear();
			// Decoding goes through
			// WriteAuthenticationEnable.UserFieldsWrapper.AuthenticationEnableInfo.
			// ValueToAuthenticationEnable turns the number into a value,
			// AuthenticationEnableToString names it, and AuthenticationEnableToDescription
			// supplies the description.
			fieldInfoList.Add(new PacketFieldInfo("Authentication Enable", WriteAuthenticationEnable.UserFieldsWrapper.AuthenticationEnableInfo.AuthenticationEnableToDescription(), 8, FormatValue(castPacket.UserFields.AuthenticationEnable, 8, false), WriteAuthenticationEnable.UserFieldsWrapper.AuthenticationEnableInfo.AuthenticationEnableToString(WriteAuthenticationEnable.UserFieldsWrapper.AuthenticationEnableInfo.ValueToAuthenticationEnable(castPacket.UserFields.AuthenticationEnable)), "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteAuthenticationEnable castPacket = packet as WriteAuthenticationEnable;
			int index_ = -1;
			// Only position 0 exists, and the raw hex number is stored as given. This method does
			// not refresh the list, so the decoded text changes only when
			// UpdateFieldInfoFromPacket runs again.
			if (index == ++index_)
				castPacket.UserFields.AuthenticationEnable = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Three-entry reply to the authentication write, with the same layout as the other write
	/// replies and a non-editable opcode position.
	/// </summary>
	public class CommandCompleteForWriteAuthenticationEnableInfo : PacketInfoBase
	{
		public CommandCompleteForWriteAuthenticationEnableInfo(CommandCompleteForWriteAuthenticationEnable packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Write Authentication Enable"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForWriteAuthenticationEnable castPacket = packet as CommandCompleteForWriteAuthenticationEnable;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForWriteAuthenticationEnable castPacket = packet as CommandCompleteForWriteAuthenticationEnable;
			int index_ = -1;
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Parameterless encryption mode read request with an empty list.
	/// </summary>
	public class ReadEncryptionModeInfo : PacketInfoBase
	{
		public ReadEncryptionModeInfo(ReadEncryptionMode packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Read Encryption Mode"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			ReadEncryptionMode castPacket = packet as ReadEncryptionMode;
			fieldInfoList.Clear();
		}
		/// <summary>
		/// There is nothing to write back, so every call does nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
	/// <summary>
	/// Reply to the encryption mode read, with the shared three entries and the mode value at
	/// position 3.
	/// </summary>
	public class CommandCompleteForReadEncryptionModeInfo : PacketInfoBase
	{
		public CommandCompleteForReadEncryptionModeInfo(CommandCompleteForReadEncryptionMode packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Read Encryption Mode"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForReadEncryptionMode castPacket = packet as CommandCompleteForReadEncryptionMode;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
			// Encryption Mode is shown raw, with no decoding helper, both here and in the write
			// request.
			fieldInfoList.Add(new PacketFieldInfo("Encryption Mode", "", 8, FormatValue(castPacket.UserFields.EncryptionMode, 8, false), "", "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReadEncryptionMode castPacket = packet as CommandCompleteForReadEncryptionMode;
			int index_ = -1;
			// Branch order mirrors the four Add calls. Changing one without the other sends edits
			// into the wrong field.
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				castPacket.UserFields.EncryptionMode = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Write request carrying only the encryption mode, at position 0.
	/// </summary>
	public class WriteEncryptionModeInfo : PacketInfoBase
	{
		public WriteEncryptionModeInfo(WriteEncryptionMode packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Write Encryption Mode"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			WriteEncryptionMode castPacket = packet as WriteEncryptionMode;
			fieldInfoList.Clear();
			// The entry carries the 8-bit width and no description or decoded text.
			fieldInfoList.Add(new PacketFieldInfo("Encryption Mode", "", 8, FormatValue(castPacket.UserFields.EncryptionMode, 8, false), "", "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteEncryptionMode castPacket = packet as WriteEncryptionMode;
			int index_ = -1;
			// Hex text goes straight into EncryptionMode, and any other index is ignored.
			if (index == ++index_)
				castPacket.UserFields.EncryptionMode = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Reply to the encryption mode write, with count, opcode and status only.
	/// </summary>
	public class CommandCompleteForWriteEncryptionModeInfo : PacketInfoBase
	{
		public CommandCompleteForWriteEncryptionModeInfo(CommandCompleteForWriteEncryptionMode packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Write Encryption Mode"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForWriteEncryptionMode castPacket = packet as CommandCompleteForWriteEncryptionMode;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForWriteEncryptionMode castPacket = packet as CommandCompleteForWriteEncryptionMode;
			int index_ = -1;
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Read request for the class of device, with no fields.
	/// </summary>
	public class ReadClassOfDeviceInfo : PacketInfoBase
	{
		public ReadClassOfDeviceInfo(ReadClassOfDevice packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Read Class Of Device"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			ReadClassOfDevice castPacket = packet as ReadClassOfDevice;
			// The list is left empty, which is the whole result for this request type.
			fieldInfoList.Clear();
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
	/// <summary>
	/// Reply to the class of device read, where position 3 holds a 24-bit value.
	/// </summary>
	public class CommandCompleteForReadClassOfDeviceInfo : PacketInfoBase
	{
		public CommandCompleteForReadClassOfDeviceInfo(CommandCompleteForReadClassOfDevice packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Read Class Of Device"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForReadClassOfDevice castPacket = packet as CommandCompleteForReadClassOfDevice;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
			// The 24-bit entry uses the true, true, false flag pattern that the 16-bit value
			// fields also use.
			fieldInfoList.Add(new PacketFieldInfo("Class of Device", "", 24, FormatValue(castPacket.UserFields.ClassOfDevice, 24, false), "", "", "", true, true, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReadClassOfDevice castPacket = packet as CommandCompleteForReadClassOfDevice;
			int index_ = -1;
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				castPacket.UserFields.ClassOfDevice = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Write request whose one entry, at position 0, is the 24-bit class of device.
	/// </summary>
	public class WriteClassOfDeviceInfo : PacketInfoBase
	{
		public WriteClassOfDeviceInfo(WriteClassOfDevice packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Write Class Of Device"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			WriteClassOfDevice castPacket = packet as WriteClassOfDevice;
			fieldInfoList.Clear();
			// Same entry as position 3 of the read reply, so both packets show the value the same
			// way.
			fieldInfoList.Add(new PacketFieldInfo("Class of Device", "", 24, FormatValue(castPacket.UserFields.ClassOfDevice, 24, false), "", "", "", true, true, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteClassOfDevice castPacket = packet as WriteClassOfDevice;
			int index_ = -1;
			// Convert.ToUInt32 accepts up to eight hex digits, so the parse itself does not stop
			// at the 24 bits shown. For example, "200404" parses to 2098180.
			if (index == ++index_)
				castPacket.UserFields.ClassOfDevice = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Three-entry reply to the class of device write.
	/// </summary>
	public class CommandCompleteForWriteClassOfDeviceInfo : PacketInfoBase
	{
		public CommandCompleteForWriteClassOfDeviceInfo(CommandCompleteForWriteClassOfDevice packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Write Class Of Device"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForWriteClassOfDevice castPacket = packet as CommandCompleteForWriteClassOfDevice;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForWriteClassOfDevice castPacket = packet as CommandCompleteForWriteClassOfDevice;
			int index_ = -1;
			// Position 1 throws, as in every other Command Complete class here, while positions 0
			// and 2 write the count and status.
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Parameterless voice setting read with no entries, and edits are ignored.
	/// </summary>
	public class ReadVoiceSettingInfo : PacketInfoBase
	{
		public ReadVoiceSettingInfo(ReadVoiceSetting packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Read Voice Setting"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			ReadVoiceSetting castPacket = packet as ReadVoiceSetting;
			fieldInfoList.Clear();
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
	/// <summary>
	/// Reply to the voice setting read, with a 16-bit value at position 3.
	/// </summary>
	public class CommandCompleteForReadVoiceSettingInfo : PacketInfoBase
	{
		public CommandCompleteForReadVoiceSettingInfo(CommandCompleteForReadVoiceSetting packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Command Complete For Read Voice Setting"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForReadVoiceSetting castPacket = packet as CommandCompleteForReadVoiceSetting;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(castPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(castPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(castPacket.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(castPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(castPacket.UserFields.Status)), "", "", true, false, false));
			// Shown raw at 16 bits, with no description or decoded text.
			fieldInfoList.Add(new PacketFieldInfo("Voice Setting", "", 16, FormatValue(castPacket.UserFields.VoiceSetting, 16, false), "", "", "", true, true, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReadVoiceSetting castPacket = packet as CommandCompleteForReadVoiceSetting;
			int index_ = -1;
			// There are four positions: 0 count, 1 opcode (which throws), 2 status and 3 voice
			// setting.
			if (index == ++index_)
				castPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++index_)
				castPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++index_)
				castPacket.UserFields.VoiceSetting = Convert.ToUInt32(value, 16);
		}
	}
	/// <summary>
	/// Write request with the 16-bit voice setting as its only entry.
	/// </summary>
	public class WriteVoiceSettingInfo : PacketInfoBase
	{
		public WriteVoiceSettingInfo(WriteVoiceSetting packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		public override string Name
		{
			get { return "Write Voice Setting"; }
		}
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		// Updates the fieldInfoList based on the contents of the packet
		public override void UpdateFieldInfoFromPacket()
		{
			WriteVoiceSetting castPacket = packet as WriteVoiceSetting;
			fieldInfoList.Clear();
			// Same entry shape as position 3 of the read reply.
			fieldInfoList.Add(new PacketFieldInfo("Voice Setting", "", 16, FormatValue(castPacket.UserFields.VoiceSetting, 16, false), "", "", "", true, true, false));
		}
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			WriteVoiceSetting castPacket = packet as WriteVoiceSetting;
			int index_ = -1;
			// Position 0 stores the parsed hex, so "0060" becomes 96. Other positions do nothing.
			if (index == ++index_)
				castPacket.UserFields.VoiceSetting = Convert.ToUInt32(value, 16);
		}
	}
}
