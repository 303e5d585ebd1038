/*
 * Pairs each LE PHY and advertising-set random-address packet type with an info class that turns
 * its user fields into an ordered list of display rows and writes edited hex text back. Each
 * constructor fills the list at once by calling UpdateFieldInfoFromPacket, which clears the list
 * and rebuilds it from the packet's current values. UpdatePacketFromFieldInfo takes a row index
 * and hex text. Its counter i starts at -1 and is pre-incremented before each test, so the
 * branches must stay in the same order as the rows are added, or an edit lands in the wrong field.
 * The rows whose first flag is false, the opcode and the subevent code, throw when edited.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Describes the command complete event for LE Read PHY as six rows: packet count, opcode,
	/// status, connection handle, and the transmit and receive PHYs.
	/// </summary>
	public class CommandCompleteForLeReadPhyInfo : PacketInfoBase
	{
		public CommandCompleteForLeReadPhyInfo(CommandCompleteForLeReadPhy packet) : base(packet)
		{
			// Filling the list here means the rows exist before any edit by index arrives.
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// Name and DisplayGroup are fixed strings, and every class here uses the group LE
		/// Controller.
		/// </summary>
		public override string Name
		{
			get
			{
				return "Command Complete For Le Read Phy";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			// The cast relies on the constructor having accepted only a
			// CommandCompleteForLeReadPhy; any other packet type would throw InvalidCastException
			// here.
			CommandCompleteForLeReadPhy packet = (CommandCompleteForLeReadPhy)this.packet;
			
			// Clearing first lets this method run again after an edit without duplicating rows,
			// and a row's position in the list is its edit index.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.EditHex));

			// The opcode row is 16 bits wide and is decoded to a name through CommandOpcodeInfo.
			// Its first flag is false, and the matching setter branch throws.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));

			// The strings 0000 and 0EFF bound the handle, so 0x0040 lies inside the range and
			// 0x0F00 lies past it. UpdatePacketFromFieldInfo itself stores any value that parses.
			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "The Connection_Handle for the Connection for which the LE_Read_PHY is to to be read. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, base.FormatValue(packet.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.EditHex));

			// Both PHY rows put a sentence, then a blank line, then the shared LePhy description,
			// and show the decoded PHY name beside the raw byte.
			fieldInfoList.Add(new PacketFieldInfo("TX_PHY", "The transmitter PHY for the connection\r\n\r\n" + LePhyInfo.LePhyToDescription(), 8, base.FormatValue(packet.UserFields.TxPhy, 8, false), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(packet.UserFields.TxPhy)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("RX_PHY", "The receiver PHY for the connection\r\n\r\n" + LePhyInfo.LePhyToDescription(), 8, base.FormatValue(packet.UserFields.RxPhy, 8, false), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(packet.UserFields.RxPhy)), "", "", true, false, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeReadPhy packet = (CommandCompleteForLeReadPhy)this.packet;
			// Starting at -1 and pre-incrementing makes the first test compare against 0, the
			// second against 1, and so on. For example, index 3 falls through three tests and sets
			// ConnectionHandle.
			int i = -1;
			
			// An index outside 0 to 5 matches no branch, so the call changes nothing.
			if (index == ++i)
			{
				// The text is parsed as base 16, so "1F" stores 31. Non-hex text throws
				// FormatException and values above FFFFFFFF throw OverflowException, but a value
				// wider than the 8-bit field is not rejected here.
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				// Row 1 is read-only, so an edit aborts with an exception and leaves the opcode
				// unchanged.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++i)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.TxPhy = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.RxPhy = Convert.ToUInt32(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the LE Set Default PHY command as three rows, ALL_PHYS, TX_PHYS and RX_PHYS. Each
	/// is an 8-bit value decoded through its own preference table.
	/// </summary>
	public class LeSetDefaultPhyInfo : PacketInfoBase
	{
		public LeSetDefaultPhyInfo(LeSetDefaultPhy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Le Set Default Phy";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			LeSetDefaultPhy packet = (LeSetDefaultPhy)this.packet;
			
			fieldInfoList.Clear();
			
			// Each row shows the raw byte and a label, which is obtained by converting the number
			// to the table's enum value and then to a string.
			fieldInfoList.Add(new PacketFieldInfo("ALL_PHYS", PhyPreferenceUseInfo.PhyPreferenceUseToDescription(), 8, base.FormatValue(packet.UserFields.AllPhys, 8, false), PhyPreferenceUseInfo.PhyPreferenceUseToString(PhyPreferenceUseInfo.ValueToPhyPreferenceUse(packet.UserFields.AllPhys)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("TX_PHYS", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, base.FormatValue(packet.UserFields.TxPhys, 8, false), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.TxPhys)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("RX_PHYS", ReceiverPhyPreferenceInfo.ReceiverPhyPreferenceToDescription(), 8, base.FormatValue(packet.UserFields.RxPhys, 8, false), ReceiverPhyPreferenceInfo.ReceiverPhyPreferenceToString(ReceiverPhyPreferenceInfo.ValueToReceiverPhyPreference(packet.UserFields.RxPhys)), "", "", true, false, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeSetDefaultPhy packet = (LeSetDefaultPhy)this.packet;
			// Indices 0, 1 and 2 map to AllPhys, TxPhys and RxPhys, the same order in which the
			// rows were added.
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.AllPhys = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.TxPhys = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.RxPhys = Convert.ToUInt32(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the command complete event for LE Set Default PHY. It has the same first three
	/// rows as the Read PHY completion, without the handle or PHY rows.
	/// </summary>
	public class CommandCompleteForLeSetDefaultPhyInfo : PacketInfoBase
	{
		public CommandCompleteForLeSetDefaultPhyInfo(CommandCompleteForLeSetDefaultPhy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Le Set Default Phy";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeSetDefaultPhy packet = (CommandCompleteForLeSetDefaultPhy)this.packet;
			
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Status", "The receiver PHY for the connection\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeSetDefaultPhy packet = (CommandCompleteForLeSetDefaultPhy)this.packet;
			// Index 1, the opcode, throws, and any index past 2 is ignored.
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++i)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the LE Set PHY command as five rows: the connection handle, the three PHY
	/// preference bytes and a 16-bit options field.
	/// </summary>
	public class LeSetPhyInfo : PacketInfoBase
	{
		public LeSetPhyInfo(LeSetPhy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Le Set Phy";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			LeSetPhy packet = (LeSetPhy)this.packet;
			
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, base.FormatValue(packet.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("ALL_PHYS", PhyPreferenceUseInfo.PhyPreferenceUseToDescription(), 8, base.FormatValue(packet.UserFields.AllPhys, 8, false), PhyPreferenceUseInfo.PhyPreferenceUseToString(PhyPreferenceUseInfo.ValueToPhyPreferenceUse(packet.UserFields.AllPhys)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("TX_PHYS", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, base.FormatValue(packet.UserFields.TxPhys, 8, false), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.TxPhys)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("RX_PHYS", ReceiverPhyPreferenceInfo.ReceiverPhyPreferenceToDescription(), 8, base.FormatValue(packet.UserFields.RxPhys, 8, false), ReceiverPhyPreferenceInfo.ReceiverPhyPreferenceToString(ReceiverPhyPreferenceInfo.ValueToReceiverPhyPreference(packet.UserFields.RxPhys)), "", "", true, false, false, DataEntryMode.EditHex));

			// PHY_options is decoded through the PhyOptionsInfo nested in
			// LeSetPhy.UserFieldsWrapper, and it is 16 bits wide, unlike the 8-bit preference
			// bytes before it.
			fieldInfoList.Add(new PacketFieldInfo("PHY_options", LeSetPhy.UserFieldsWrapper.PhyOptionsInfo.PhyOptionsToDescription(), 16, base.FormatValue(packet.UserFields.PhyOptions, 16, false), LeSetPhy.UserFieldsWrapper.PhyOptionsInfo.PhyOptionsToString(LeSetPhy.UserFieldsWrapper.PhyOptionsInfo.ValueToPhyOptions(packet.UserFields.PhyOptions)), "", "", true, true, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeSetPhy packet = (LeSetPhy)this.packet;
			// Here index 0 is the handle, unlike the completion classes where index 0 is the
			// packet count, so each class's order has to be kept in step with its own rows.
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.AllPhys = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.TxPhys = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.RxPhys = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.PhyOptions = Convert.ToUInt32(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the command status event for LE Set PHY. Its Status row comes first and is decoded
	/// differently depending on its value.
	/// </summary>
	public class CommandStatusForLeSetPhyInfo : PacketInfoBase
	{
		public CommandStatusForLeSetPhyInfo(CommandStatusForLeSetPhy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Status For Le Set Phy";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForLeSetPhy packet = (CommandStatusForLeSetPhy)this.packet;
			
			fieldInfoList.Clear();
			
			// A status of 0x00 is labelled through CommandStatusInfo, 0x01 to 0xFF through
			// ErrorCodeInfo, and anything larger gets a bare row with no description or label. For
			// example, 0x0C takes the error-code branch and 0x100 takes the bare one.
			if ((packet.UserFields.Status == 0x00))
			{
				fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));
			}
			else if (((packet.UserFields.Status >= 0x01) 
						&& (packet.UserFields.Status <= 0xFF)))
			{
				fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));
			}
			else
			{
				// Each of the three branches adds exactly one row, so Status stays at index 0 and
				// the later rows keep indices 1 and 2.
				fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, base.FormatValue(packet.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.EditHex));
			}

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.EditHex));

			// The opcode row keeps its false first flag, so editing index 2 throws.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForLeSetPhy packet = (CommandStatusForLeSetPhy)this.packet;
			// The order here is status, packet count, opcode. It matches the rows above and
			// differs from the command complete classes.
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}

	/// <summary>
	/// Describes the LE PHY Update Complete event as five rows, beginning with the subevent code.
	/// </summary>
	public class LePhyUpdateCompleteInfo : PacketInfoBase
	{
		public LePhyUpdateCompleteInfo(LePhyUpdateComplete packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Le Phy Update Complete";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			LePhyUpdateComplete packet = (LePhyUpdateComplete)this.packet;
			
			fieldInfoList.Clear();
			
			// Subevent_Code has all three flags false and no decoding table, and editing it throws
			// in UpdatePacketFromFieldInfo.
			fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE PHY Update Complete Event", 8, base.FormatValue(packet.UserFields.SubeventCode, 8, false), "", "", "", false, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "The Connection_Handle for the Connection for which the LE_Read_PHY is to to be read. Range:0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, base.FormatValue(packet.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.EditHex));

			// Unlike in the Read PHY completion, these PHY rows use the LePhy description alone,
			// with no leading sentence.
			fieldInfoList.Add(new PacketFieldInfo("TX_PHY", LePhyInfo.LePhyToDescription(), 8, base.FormatValue(packet.UserFields.TxPhy, 8, false), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(packet.UserFields.TxPhy)), "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("RX_PHY", LePhyInfo.LePhyToDescription(), 8, base.FormatValue(packet.UserFields.RxPhy, 8, false), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(packet.UserFields.RxPhy)), "", "", true, false, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LePhyUpdateComplete packet = (LePhyUpdateComplete)this.packet;
			int i = -1;
			
			if (index == ++i)
			{
				// Row 0 cannot be edited, so the editable fields start at index 1.
				throw new Exception("Tried to set non-settable field SubeventCode");
			}
			else if (index == ++i)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.TxPhy = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				packet.UserFields.RxPhy = Convert.ToUInt32(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the LE Set Advertising Set Random Address command as an 8-bit handle and a 48-bit
	/// address.
	/// </summary>
	public class LeSetAdvertisingSetRandomAddressInfo : PacketInfoBase
	{
		public LeSetAdvertisingSetRandomAddressInfo(LeSetAdvertisingSetRandomAddress packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Le Set Advertising Set Random Address";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			LeSetAdvertisingSetRandomAddress packet = (LeSetAdvertisingSetRandomAddress)this.packet;
			
			fieldInfoList.Clear();
			
			// The handle bounds are given as 00 and EF, so 0xF0 lies past the upper end. The
			// setter stores any value that parses.
			fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify an advertising set", 8, base.FormatValue(packet.UserFields.AdvertisingHandle, 8, false), "", "00", "EF", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Advertising_Random_Address", "Random Device Address as defined by [Vol 6] Part B, Section1.3.2.", 48, base.FormatValue(packet.UserFields.AdvertisingRandomAddress, 48, false), "", "", "", true, true, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeSetAdvertisingSetRandomAddress packet = (LeSetAdvertisingSetRandomAddress)this.packet;
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				// The address is 48 bits, too wide for UInt32, so it is parsed with ToUInt64. Text
				// above FFFFFFFFFFFFFFFF throws OverflowException, and a value using bits above 48
				// is not rejected here.
				packet.UserFields.AdvertisingRandomAddress = Convert.ToUInt64(value, 16);
			}
		}
	}

	/// <summary>
	/// Describes the command complete event for LE Set Advertising Set Random Address, with the
	/// same three rows as the other short completions.
	/// </summary>
	public class CommandCompleteForLeSetAdvertisingSetRandomAddressInfo : PacketInfoBase
	{
		public CommandCompleteForLeSetAdvertisingSetRandomAddressInfo(CommandCompleteForLeSetAdvertisingSetRandomAddress packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Le Set Advertising Set Random Address";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeSetAdvertisingSetRandomAddress packet = (CommandCompleteForLeSetAdvertisingSetRandomAddress)this.packet;
			
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.EditHex));

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.EditHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeSetAdvertisingSetRandomAddress packet = (CommandCompleteForLeSetAdvertisingSetRandomAddress)this.packet;
			int i = -1;
			
			if (index == ++i)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				// Index 1 throws, while indices 0 and 2 parse hex into the packet count and the
				// status.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++i)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}
	}
}
