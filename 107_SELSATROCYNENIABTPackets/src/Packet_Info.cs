/*
 * Builds editable field views for the packet classes: each Info class wraps one packet and turns
 * its UserFields into an ordered list of PacketFieldInfo entries. Each entry holds a name,
 * description, bit width, formatted value and decoded text. The constructor fills the list at once
 * by calling UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo goes the other way: it parses an
 * edited hex string back into the field at a given position. Both methods must list fields in the
 * same order, because the setter finds a field only by its position in that list. The setter does
 * not rebuild the list, so the shown text stays old until UpdateFieldInfoFromPacket runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Name and DisplayGroup are fixed strings; all classes here report the group "Link Control".
	/// </summary>
	public class CommandCompleteForRemoteOobDataRequestReplyInfo : PacketInfoBase 
	{
		/// <summary>
		/// Filling the list in the constructor means the entries are ready at once, and any
		/// exception from decoding a field value surfaces here.
		/// </summary>
		public CommandCompleteForRemoteOobDataRequestReplyInfo(CommandCompleteForRemoteOobDataRequestReply packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Command Complete For Remote Oob Data Request Reply"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		/// <summary>
		/// Clearing first makes repeated calls rebuild the list rather than append a second copy.
		/// The Add order defines indexes 0 to 3 for the setter below.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForRemoteOobDataRequestReply p = (CommandCompleteForRemoteOobDataRequestReply)packet;
			fieldInfoList.Clear();
			// The width 8 is passed both as the entry's bit size and to FormatValue, so the shown
			// value is formatted to 8 bits even though the field is a uint.
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
			// Only this entry passes false as its first flag, which matches the setter throwing
			// for this index. The decoded text comes from the shared CommandOpcodeInfo table.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
			// Status is decoded through ErrorCodeInfo, so the entry shows both the raw 8-bit value
			// and its error-code name.
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			// 48 bits matches the ulong storage of the address in the packet class.
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
		}
		
		/// <summary>
		/// Each ++i moves the counter to the next list position, so the branches test index 0, 1,
		/// 2, 3 in order. For index 2 the first two tests fail, the counter reaches 2, and Status
		/// is set. An index outside 0 to 3 matches no branch and changes nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForRemoteOobDataRequestReply p = (CommandCompleteForRemoteOobDataRequestReply)packet;
			int i = -1;
			// Values are parsed as hex, so "1F" sets the field to 31. Text that is not hex makes
			// Convert throw FormatException, and a value too large for the target type throws
			// OverflowException.
			if (index == ++i)
				p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
		}
	}
	
	/// <summary>
	/// A single-field packet: the list has one entry and the setter reacts only to index 0.
	/// </summary>
	public class RemoteOobDataRequestNegativeReplyInfo : PacketInfoBase 
	{
		public RemoteOobDataRequestNegativeReplyInfo(RemoteOobDataRequestNegativeReply packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Remote Oob Data Request Negative Reply"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			RemoteOobDataRequestNegativeReply p = (RemoteOobDataRequestNegativeReply)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device.", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RemoteOobDataRequestNegativeReply p = (RemoteOobDataRequestNegativeReply)packet;
			int i = -1;
			// Any index other than 0 is ignored, and the address is parsed as hex into the ulong.
			if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
		}
	}
	
	/// <summary>
	/// Same four fields, order and settable rules as the Remote OOB Data Request Reply variant
	/// above.
	/// </summary>
	public class CommandCompleteForRemoteOobDataRequestNegativeReplyInfo : PacketInfoBase 
	{
		public CommandCompleteForRemoteOobDataRequestNegativeReplyInfo(CommandCompleteForRemoteOobDataRequestNegativeReply packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Command Complete For Remote Oob Data Request Negative Reply"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForRemoteOobDataRequestNegativeReply p = (CommandCompleteForRemoteOobDataRequestNegativeReply)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			// Index 1 throws for the opcode, so the opcode can only change by writing UserFields
			// directly.
			CommandCompleteForRemoteOobDataRequestNegativeReply p = (CommandCompleteForRemoteOobDataRequestNegativeReply)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
		}
	}
	
	/// <summary>
	/// Two fields: Status at index 0, decoded as an error code, and the address at index 1.
	/// </summary>
	public class SimplePairingCompleteInfo : PacketInfoBase 
	{
		public SimplePairingCompleteInfo(SimplePairingComplete packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Simple Pairing Complete"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			SimplePairingComplete p = (SimplePairingComplete)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the device involved in simple pairing process.", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SimplePairingComplete p = (SimplePairingComplete)packet;
			int i = -1;
			// The branch order must stay Status then BD_ADDR to match the Add order above.
			if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
		}
	}
	
	/// <summary>
	/// Fields are BD_ADDR at index 0, then Reason.
	/// </summary>
	public class IoCapabilityRequestNegativeReplyInfo : PacketInfoBase 
	{
		public IoCapabilityRequestNegativeReplyInfo(IoCapabilityRequestNegativeReply packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Io Capability Request Negative Reply"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			IoCapabilityRequestNegativeReply p = (IoCapabilityRequestNegativeReply)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in the Simple Pairing process.", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
			// Unlike Status elsewhere, Reason gets no decoded text; only the raw 8-bit value is
			// shown.
			fieldInfoList.Add(new PacketFieldInfo("Reason", "Reason that Simple Pairing rejected. See BT Specification document for Error Codes and descriptions.", 8, FormatValue(p.UserFields.Reason, 8), "", "", "", true, false, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			IoCapabilityRequestNegativeReply p = (IoCapabilityRequestNegativeReply)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
			else if (index == ++i)
				p.UserFields.Reason = Convert.ToUInt32(value, 16);
		}
	}
	
	/// <summary>
	/// Mirrors the other Command Complete classes: index 1, the opcode, cannot be set through the
	/// setter.
	/// </summary>
	public class CommandCompleteForIoCapabilityRequestNegativeReplyInfo : PacketInfoBase 
	{
		public CommandCompleteForIoCapabilityRequestNegativeReplyInfo(CommandCompleteForIoCapabilityRequestNegativeReply packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Command Complete For Io Capability Request Negative Reply"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForIoCapabilityRequestNegativeReply p = (CommandCompleteForIoCapabilityRequestNegativeReply)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForIoCapabilityRequestNegativeReply p = (CommandCompleteForIoCapabilityRequestNegativeReply)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				throw new Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
		}
	}
	
	/// <summary>
	/// Fields are the remote address at index 0 and the 32-bit passkey at index 1.
	/// </summary>
	public class UserPasskeyNotificationInfo : PacketInfoBase 
	{
		public UserPasskeyNotificationInfo(UserPasskeyNotification packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "User Passkey Notification"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			UserPasskeyNotification p = (UserPasskeyNotification)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in the Simple Pairing process.", 48, FormatValue(p.UserFields.BdAddr, 48), "", "", "", true, true, false));
			// The bounds are hex strings: 000F423F is 999999 in decimal, matching the stated
			// 000000 to 999999 range.
			fieldInfoList.Add(new PacketFieldInfo("Passkey", "Passkey to be displayed. Valid values are decimal 000000 - 999999.", 32, FormatValue(p.UserFields.Passkey, 32), "", "00000000", "000F423F", true, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			UserPasskeyNotification p = (UserPasskeyNotification)packet;
			int i = -1;
			// Neither branch checks the passkey bounds, so "FFFFFFFF" is stored as given.
			if (index == ++i)
				p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
			else if (index == ++i)
				p.UserFields.Passkey = Convert.ToUInt32(value, 16);
		}
	}
	
	/// <summary>
	/// Four fields, the last sized by how many key bytes the packet already holds.
	/// </summary>
	public class CreatePhysicalLinkInfo : PacketInfoBase 
	{
		public CreatePhysicalLinkInfo(CreatePhysicalLink packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Create Physical Link"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			CreatePhysicalLink p = (CreatePhysicalLink)packet;
			fieldInfoList.Clear();
			// The handle is shown as an 8-bit value even though it is stored in a uint.
			fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical Link Handle identifying the physical link to be created.  (0x00 is Reserved)", 8, FormatValue(p.UserFields.PhysicalLinkHandle, 8), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key_Length", "See Assigned Numbers. 0 and 33-255 are Reserved", 8, FormatValue(p.UserFields.DedicatedAmpKeyLength, 8), "", "", "", true, false, false));
			// Decoding goes through ValueToDedicatedAmpKeyType, which accepts only 0. Any other
			// stored key type makes this call throw, including during construction.
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key_Type", CreatePhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.DedicatedAmpKeyTypeToDescription(), 8, FormatValue(p.UserFields.DedicatedAmpKeyType, 8), CreatePhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.DedicatedAmpKeyTypeToString(CreatePhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.ValueToDedicatedAmpKeyType(p.UserFields.DedicatedAmpKeyType)), "", "", true, false, false));
			// Width is eight bits per list element: 32 elements give a 256-bit field, and an empty
			// list gives a 0-bit field.
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key", "Dedicated AMP Key for the associated AMP. The Dedicated AMP Key is a multi-octet integer.", (p.UserFields.DedicatedAmpKeyList.Count * 8), FormatValue(p.UserFields.DedicatedAmpKeyList, (p.UserFields.DedicatedAmpKeyList.Count * 8)), "", "", "", true, false, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			// Indexes 0 to 2 set single bytes; index 3 rewrites the key list byte by byte.
			CreatePhysicalLink p = (CreatePhysicalLink)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.DedicatedAmpKeyLength = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.DedicatedAmpKeyType = Convert.ToUInt32(value, 16);
			else if (index == ++i)
			{
			 	// The helper is given the current element count, and the loop below then consumes
			 	// the returned string two hex digits at a time.
			 	value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DedicatedAmpKeyList.Count);
			 	// For "0A1B", the first pass stores 0x0A in element 0 and the second stores 0x1B
			 	// in element 1. The loop ends when the string is empty.
			 	for (int j = 0; value.Length > 0; ++j)
			 	{
			 		string byteStr = value.Substring(0, 2);
			 		value = value.Remove(0, 2);
			 		// This assigns by index and never adds, so writing past the list's Count would
			 		// throw ArgumentOutOfRangeException.
			 		p.UserFields.DedicatedAmpKeyList[j] = Convert.ToUInt32(byteStr, 16);
			 	}
			}
		}
	}
	
	/// <summary>
	/// Status is at index 0 here, before the packet count and opcode.
	/// </summary>
	public class CommandStatusForCreatePhysicalLinkInfo : PacketInfoBase 
	{
		public CommandStatusForCreatePhysicalLinkInfo(CommandStatusForCreatePhysicalLink packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Command Status For Create Physical Link"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForCreatePhysicalLink p = (CommandStatusForCreatePhysicalLink)packet;
			fieldInfoList.Clear();
			// Status 0 is decoded with the command-status table and 0x01 to 0xFF with the
			// error-code table. For example 0x0C gets an error-code name, while a larger value
			// such as 0x100 gets a plain entry with no decoded text.
			if (p.UserFields.Status == 0x00) fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(p.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(p.UserFields.Status)), "", "", true, false, false));
			else if (p.UserFields.Status >= 0x01 && p.UserFields.Status <= 0xFF) fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			else fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(p.UserFields.Status, 8), "", "", "", true, false, false));
			// The packet count and opcode follow Status, so they sit at indexes 1 and 2.
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForCreatePhysicalLink p = (CommandStatusForCreatePhysicalLink)packet;
			int i = -1;
			// The branch order Status, packet count, opcode must match the three Add calls above.
			if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				throw new Exception("Tried to set non-settable field CommandOpcode");
		}
	}
	
	public class ChannelSelectedInfo : PacketInfoBase 
	{
		/// <summary>
		/// A single field, the handle, at index 0.
		/// </summary>
		public ChannelSelectedInfo(ChannelSelected packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Channel Selected"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			ChannelSelected p = (ChannelSelected)packet;
			fieldInfoList.Clear();
			// The handle is shown at 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical_Link_Handle to the established physical link.", 8, FormatValue(p.UserFields.PhysicalLinkHandle, 8), "", "", "", true, false, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ChannelSelected p = (ChannelSelected)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
		}
	}
	
	public class PhysicalLinkCompleteInfo : PacketInfoBase 
	{
		/// <summary>
		/// Status at index 0 is decoded as an error code; the handle at index 1 is shown raw.
		/// </summary>
		public PhysicalLinkCompleteInfo(PhysicalLinkComplete packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Physical Link Complete"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			PhysicalLinkComplete p = (PhysicalLinkComplete)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical_Link_Handle identifying the physical link which has been created.", 8, FormatValue(p.UserFields.PhysicalLinkHandle, 8), "", "", "", true, false, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			PhysicalLinkComplete p = (PhysicalLinkComplete)packet;
			int i = -1;
			// Both fields parse hex into uint, so "FF" sets 255.
			if (index == ++i)
				p.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
		}
	}
	
	/// <summary>
	/// Same fields, indexes and key-list handling as CreatePhysicalLinkInfo, but bound to
	/// AcceptPhysicalLink's own nested key-type table.
	/// </summary>
	public class AcceptPhysicalLinkInfo : PacketInfoBase 
	{
		public AcceptPhysicalLinkInfo(AcceptPhysicalLink packet) : base(packet) {UpdateFieldInfoFromPacket();}
		
		public override string Name			{ get { return "Accept Physical Link"; } }
		public override string DisplayGroup	{ get { return "Link Control"; } }
		
		public override void UpdateFieldInfoFromPacket()
		{
			AcceptPhysicalLink p = (AcceptPhysicalLink)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical Link Handle identifying the physical link to be created.", 8, FormatValue(p.UserFields.PhysicalLinkHandle, 8), "", "", "", true, false, false));
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key_Length", "See Assigned Numbers. 0 and 33-255 are Reserved", 8, FormatValue(p.UserFields.DedicatedAmpKeyLength, 8), "", "", "", true, false, false));
			// This uses AcceptPhysicalLink's copy of the key-type conversion, which also throws
			// for any value other than 0.
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key_Type", AcceptPhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.DedicatedAmpKeyTypeToDescription(), 8, FormatValue(p.UserFields.DedicatedAmpKeyType, 8), AcceptPhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.DedicatedAmpKeyTypeToString(AcceptPhysicalLink.UserFieldsWrapper.DedicatedAmpKeyTypeInfo.ValueToDedicatedAmpKeyType(p.UserFields.DedicatedAmpKeyType)), "", "", true, false, false));
			// As above, the width is the element count times 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Dedicated_AMP_Key", "Dedicated AMP Key for the associated AMP. The Dedicated AMP Key is a multi-octet integer.", (p.UserFields.DedicatedAmpKeyList.Count * 8), FormatValue(p.UserFields.DedicatedAmpKeyList, (p.UserFields.DedicatedAmpKeyList.Count * 8)), "", "", "", true, false, false));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			AcceptPhysicalLink p = (AcceptPhysicalLink)packet;
			int i = -1;
			if (index == ++i)
				p.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.DedicatedAmpKeyLength = Convert.ToUInt32(value, 16);
			else if (index == ++i)
				p.UserFields.DedicatedAmpKeyType = Convert.ToUInt32(value, 16);
			else if (index == ++i)
			{
			 	// Each pair of hex digits replaces one existing element in order, so a key list of
			 	// two elements takes input like "0A1B".
			 	value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DedicatedAmpKeyList.Count);
			 	for (int j = 0; value.Length > 0; ++j)
			 	{
			 		string byteStr = value.Substring(0, 2);
			 		value = value.Remove(0, 2);
			 		// Elements are overwritten in place; the list is never grown here.
			 		p.UserFields.DedicatedAmpKeyList[j] = Convert.ToUInt32(byteStr, 16);
			 	}
			}
		}
	}
}
