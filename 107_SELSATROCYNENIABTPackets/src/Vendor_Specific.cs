/*
 * Adapts vendor-specific WSIM packets, and the Command Complete replies to them, into lists of
 * display and edit fields for the SELSATRO packet framework, with every class placed in the
 * "Vendor Specific" group. Each class takes its packet in the constructor and fills the inherited
 * fieldInfoList from the packet's UserFields right away. UpdateFieldInfoFromPacket rebuilds that
 * list in a fixed order. UpdatePacketFromFieldInfo takes an index into the same order plus a hex
 * string, and writes the parsed value back into the packet. Both methods must list the fields in
 * the same order, or edits land in the wrong field.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>*
	///
	///HCI_VS_DEBUG_WSIM_CMD
	///* 
	///*/
	public class CommandCompleteForVsWsimInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// The base constructor stores the packet; the field list is filled here so the object can
        /// be shown as soon as it is built, with no separate refresh call.
        /// </summary>
        public CommandCompleteForVsWsimInfo(CommandCompleteForVsWsim packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Vs Wsim";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		/// <summary>
		/// Reads the packet's current UserFields and rebuilds the four field descriptors: packet
		/// count, opcode, status, sub-opcode. The position of each Add is the index
		/// UpdatePacketFromFieldInfo later receives, so new fields must go in the same place in
		/// both methods.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForVsWsim packet = (CommandCompleteForVsWsim)this.packet;
			// Clearing first lets this method run again after an edit without piling up duplicate
			// entries.
			fieldInfoList.Clear();
			
				// In this file the first boolean argument is true for exactly the fields that
				// UpdatePacketFromFieldInfo writes, and false for each one it rejects with an
				// exception.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Num_HCI_Command_Packets",
					 "The Number of HCI command packets which are allowed to be sent to the Controller from the Host",
					 8,
					 FormatValue(packet.UserFields.NumHciCommandPackets, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// The raw 16-bit opcode is mapped to an enum by ValueToCommandOpcode, and
				// CommandOpcodeToString turns that into the text shown next to the number. In this
				// file the second boolean is true for every field of 16 or 32 bits and false for
				// the 8-bit ones and the byte list.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Command OpCode",
					 CommandOpcodeInfo.CommandOpcodeToDescription(),
					 16,
					 FormatValue(packet.UserFields.CommandOpcode, 16),
					 CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
					 "",
					 "",
					 false,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// Status is decoded to text through ErrorCodeInfo in the same two steps as the
				// opcode, but unlike the opcode it can still be written back at index 2.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Status",
					 ErrorCodeInfo.ErrorCodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Status, 8),
					 ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// The command name is put in front of the shared sub-opcode description, with a
				// blank line between them, so this reply's tooltip names the command it answers.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 "HCI_VS_DEBUG_WSIM_CMD\r\n\r\n" + CommandCompleteForVsWsim.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 CommandCompleteForVsWsim.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForVsWsim.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// Walks a counter through the same order used by UpdateFieldInfoFromPacket: index 0 is
		/// Num_HCI_Command_Packets, 1 is the opcode, 2 is Status, 3 is the sub-opcode. For example,
		/// index 2 with "1F" sets Status to 31 and returns.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForVsWsim packet = (CommandCompleteForVsWsim)this.packet;
            // Starting at -1 means the first ++i compares against 0; each later block moves the
            // counter up by one, so the blocks must stay in field order.
            int i = -1;
			
			if (index == ++i)
			{
				// The text is always read as hexadecimal. "0A" gives 10, and a leading "0x" is
				// accepted. Letters outside 0-F raise FormatException, and more than 32 bits
				// raises OverflowException. The result is not checked against the 8-bit width
				// here, so "1FF" stores 511.
				packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				// Fields that are read-only raise a plain exception, so the caller must stop edits
				// to them instead of expecting them to be ignored.
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			// Any index past 3 matches no block, and the method returns with the packet unchanged.
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///WSIM GPM 
	///* 
	///*/
	public class WsimGpmInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// Shows a WSIM GPM command as a fixed sub-opcode followed by a payload of bytes of varying
        /// length.
        /// </summary>
        public WsimGpmInfo(WsimGpm packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Wsim Gpm";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		/// <summary>
		/// Rebuilds two entries: the sub-opcode at index 0 and the whole GPM byte list as one field
		/// at index 1.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
            WsimGpm packet = (WsimGpm)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 WsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 WsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(WsimGpm.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// The width follows the list size, eight bits per entry. A list of 4 entries
				// becomes a single 32-bit field, and an empty list gives a width of 0.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("GPM_Data",
					 "Fake WSI GPM data",
					 packet.UserFields.GpmDataList.Count*8,
					 FormatValue(packet.UserFields.GpmDataList, packet.UserFields.GpmDataList.Count*8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// Index 0 always throws. Index 1 splits the hex text into bytes and overwrites the
		/// existing list entries in place.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WsimGpm packet = (WsimGpm)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
			if (index == ++i)
			{
				// The helper gets the list's entry count, not a bit count. The string it returns
				// is then used two hex digits per entry.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.GpmDataList.Count);
                int j = 0;
                // For example, with 3 entries and "0A0B0C", the loop writes 0x0A to entry 0, 0x0B
                // to entry 1 and 0x0C to entry 2, so the first characters go to the lowest index.
                while( value.Length > 0 )
                {
                    // Each pass takes the first two characters and cuts them off the front, so the
                    // loop stops once the string is empty.
                    string byteString = value.Substring(0,2);
                    value = value.Remove(0,2);
                    // Entries are replaced by index and never added, so the list keeps its length.
                    // A string with more than two digits per existing entry would index past the
                    // end.
                    packet.UserFields.GpmDataList[j] = System.Convert.ToUInt32(byteString,16);
                    j++;
                }
				return;
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///CommandCompleteForWsimGpm
	///* 
	///*/
	public class CommandCompleteForWsimGpmInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// Same four-field reply layout as the first class: packet count, opcode, status,
        /// sub-opcode. Here the sub-opcode description carries no command-name prefix.
        /// </summary>
        public CommandCompleteForWsimGpmInfo(CommandCompleteForWsimGpm packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Wsim Gpm";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWsimGpm packet = (CommandCompleteForWsimGpm)this.packet;
			fieldInfoList.Clear();
			
				// The packet-count field has an empty description here, while the first class
				// gives it a full sentence.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Num HCI Command Packets",
					 "",
					 8,
					 FormatValue(packet.UserFields.NumHciCommandPackets, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Command OpCode",
					 CommandOpcodeInfo.CommandOpcodeToDescription(),
					 16,
					 FormatValue(packet.UserFields.CommandOpcode, 16),
					 CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
					 "",
					 "",
					 false,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Status",
					 ErrorCodeInfo.ErrorCodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Status, 8),
					 ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 CommandCompleteForWsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 CommandCompleteForWsimGpm.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForWsimGpm.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// The index map is 0 count, 1 opcode (throws), 2 status, 3 sub-opcode (throws). An index
		/// of 4 or more changes nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWsimGpm packet = (CommandCompleteForWsimGpm)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				// Parsed as hex like every scalar field in this file, so "05" allows five command
				// packets.
				packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///in order to support NACK continuous generation feature in response to
	///management commands from the FM 
	///* 
	///*/
	public class WsimContNackGenConfigInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// Builds the configuration command as one fixed sub-opcode followed by five settable
        /// scalars.
        /// </summary>
        public WsimContNackGenConfigInfo(WsimContNackGenConfig packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Wsim Cont Nack Gen Config";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            WsimContNackGenConfig packet = (WsimContNackGenConfig)this.packet;
			fieldInfoList.Clear();
			
				// Only the sub-opcode is decoded to text. The five values that follow are shown as
				// plain numbers with no decoded label.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 WsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 WsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(WsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// Both interval fields and Delay are 32 bits wide, and the two priorities are 8
				// bits. The widths passed to FormatValue must match the first width argument of
				// each entry.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("BT_Interval",
					 "",
					 32,
					 FormatValue(packet.UserFields.BtInterval, 32),
					 "",
					 "",
					 "",
					 true,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("WLAN_Interval",
					 "",
					 32,
					 FormatValue(packet.UserFields.WlanInterval, 32),
					 "",
					 "",
					 "",
					 true,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("BT_Priority",
					 "",
					 8,
					 FormatValue(packet.UserFields.BtPriority, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("WLAN_Priority",
					 "",
					 8,
					 FormatValue(packet.UserFields.WlanPriority, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Delay",
					 "",
					 32,
					 FormatValue(packet.UserFields.Delay, 32),
					 "",
					 "",
					 "",
					 true,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// Six indices: 0 sub-opcode (throws), 1 BT interval, 2 WLAN interval, 3 BT priority, 4
		/// WLAN priority, 5 Delay. For example, index 4 with "3" sets WlanPriority to 3.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WsimContNackGenConfig packet = (WsimContNackGenConfig)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.BtInterval = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				packet.UserFields.WlanInterval = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				packet.UserFields.BtPriority = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				packet.UserFields.WlanPriority = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				// Delay is the last index. Anything above 5 falls through and leaves the packet as
				// it was.
				packet.UserFields.Delay = System.Convert.ToUInt32(value, 16);
				return;
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///in order to support NACK continuous generation feature in response to
	///management commands from the FM 
	///* 
	///*/
	public class CommandCompleteForWsimContNackGenConfigInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// The reply to the configuration command. Its field list and index map match the other
        /// Command Complete wrappers in this file.
        /// </summary>
        public CommandCompleteForWsimContNackGenConfigInfo(CommandCompleteForWsimContNackGenConfig packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Wsim Cont Nack Gen Config";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWsimContNackGenConfig packet = (CommandCompleteForWsimContNackGenConfig)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Num HCI Command Packets",
					 "",
					 8,
					 FormatValue(packet.UserFields.NumHciCommandPackets, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Command OpCode",
					 CommandOpcodeInfo.CommandOpcodeToDescription(),
					 16,
					 FormatValue(packet.UserFields.CommandOpcode, 16),
					 CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
					 "",
					 "",
					 false,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Status",
					 ErrorCodeInfo.ErrorCodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Status, 8),
					 ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 CommandCompleteForWsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 CommandCompleteForWsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForWsimContNackGenConfig.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWsimContNackGenConfig packet = (CommandCompleteForWsimContNackGenConfig)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				// Only indices 0 and 2 change the packet. Indices 1 and 3 raise an exception, and
				// higher ones do nothing.
				packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///in order to support NACK continuous generation feature in response to
	///management commands from the FM 
	///* 
	///*/
	public class WsimContNackGenSetInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// Wraps the command that switches generation with a single Control byte after the
        /// sub-opcode.
        /// </summary>
        public WsimContNackGenSetInfo(WsimContNackGenSet packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Wsim Cont Nack Gen Set";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            WsimContNackGenSet packet = (WsimContNackGenSet)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 WsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 WsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(WsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// Control is decoded through its own ControlInfo table in two steps, raw value to
				// enum and enum to text, and is the only editable field here.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Control",
					 WsimContNackGenSet.UserFieldsWrapper.ControlInfo.ControlToDescription(),
					 8,
					 FormatValue(packet.UserFields.Control, 8),
					 WsimContNackGenSet.UserFieldsWrapper.ControlInfo.ControlToString(WsimContNackGenSet.UserFieldsWrapper.ControlInfo.ValueToControl(packet.UserFields.Control)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// Index 0 throws. Index 1 stores the hex value in Control without checking it against
		/// ControlInfo's values.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WsimContNackGenSet packet = (WsimContNackGenSet)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Control = System.Convert.ToUInt32(value, 16);
				return;
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///in order to support NACK continuous generation feature in response to
	///management commands from the FM 
	///* 
	///*/
	public class CommandCompleteForWsimContNackGenSetInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// The reply to the Control command. It uses the same four reply fields, with the
        /// sub-opcode decoded through this packet type's own SubopcodeInfo.
        /// </summary>
        public CommandCompleteForWsimContNackGenSetInfo(CommandCompleteForWsimContNackGenSet packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Wsim Cont Nack Gen Set";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWsimContNackGenSet packet = (CommandCompleteForWsimContNackGenSet)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Num HCI Command Packets",
					 "",
					 8,
					 FormatValue(packet.UserFields.NumHciCommandPackets, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Command OpCode",
					 CommandOpcodeInfo.CommandOpcodeToDescription(),
					 16,
					 FormatValue(packet.UserFields.CommandOpcode, 16),
					 CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
					 "",
					 "",
					 false,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Status",
					 ErrorCodeInfo.ErrorCodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Status, 8),
					 ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 CommandCompleteForWsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 CommandCompleteForWsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForWsimContNackGenSet.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWsimContNackGenSet packet = (CommandCompleteForWsimContNackGenSet)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				// Writing the count back goes through the same hex parse, so "10" means 16, not
				// ten.
				packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
	/// <summary>
	/// Shows the corrupt-ADC-data command as a sub-opcode plus three selection values. Each
	/// selection is decoded through its own nested info table.
	/// </summary>
	public class WsimGenCorruptAdcDataInfo : SELSATRO.Framework.PacketInfoBase
	{
        public WsimGenCorruptAdcDataInfo(WsimGenCorruptAdcData packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Wsim Gen Corrupt Adc Data";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            WsimGenCorruptAdcData packet = (WsimGenCorruptAdcData)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 WsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 WsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(WsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// Channel and scenario selections are 8 bits wide. Each goes value to enum to text
				// through its own info class, so new enum values need to be added to those tables
				// for a label to appear.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Channel_Selection",
					 WsimGenCorruptAdcData.UserFieldsWrapper.ChannelSelectionInfo.ChannelSelectionToDescription(),
					 8,
					 FormatValue(packet.UserFields.ChannelSelection, 8),
					 WsimGenCorruptAdcData.UserFieldsWrapper.ChannelSelectionInfo.ChannelSelectionToString(WsimGenCorruptAdcData.UserFieldsWrapper.ChannelSelectionInfo.ValueToChannelSelection(packet.UserFields.ChannelSelection)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				// Signal_Selection is the one 32-bit field here. Its second boolean is true, like
				// the other wide fields in this file.
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Signal_Selection",
					 WsimGenCorruptAdcData.UserFieldsWrapper.SignalSelectionInfo.SignalSelectionToDescription(),
					 32,
					 FormatValue(packet.UserFields.SignalSelection, 32),
					 WsimGenCorruptAdcData.UserFieldsWrapper.SignalSelectionInfo.SignalSelectionToString(WsimGenCorruptAdcData.UserFieldsWrapper.SignalSelectionInfo.ValueToSignalSelection(packet.UserFields.SignalSelection)),
					 "",
					 "",
					 true,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Scenario_Selection",
					 WsimGenCorruptAdcData.UserFieldsWrapper.ScenarioSelectionInfo.ScenarioSelectionToDescription(),
					 8,
					 FormatValue(packet.UserFields.ScenarioSelection, 8),
					 WsimGenCorruptAdcData.UserFieldsWrapper.ScenarioSelectionInfo.ScenarioSelectionToString(WsimGenCorruptAdcData.UserFieldsWrapper.ScenarioSelectionInfo.ValueToScenarioSelection(packet.UserFields.ScenarioSelection)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// Index 0 throws. Indices 1 to 3 store channel, signal and scenario in that order, and
		/// "20" at index 2 sets SignalSelection to 32.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            WsimGenCorruptAdcData packet = (WsimGenCorruptAdcData)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.ChannelSelection = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				packet.UserFields.SignalSelection = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				packet.UserFields.ScenarioSelection = System.Convert.ToUInt32(value, 16);
				return;
			}
			
		}
		
	}
	
	/// <summary>*
	///
	///CommandCompleteForWsimGenCorruptAdcData
	///* 
	///*/
	public class CommandCompleteForWsimGenCorruptAdcDataInfo : SELSATRO.Framework.PacketInfoBase
	{
        /// <summary>
        /// The reply to the corrupt-ADC command. It has the same four fields and index map as the
        /// other replies, so edits behave alike across them.
        /// </summary>
        public CommandCompleteForWsimGenCorruptAdcDataInfo(CommandCompleteForWsimGenCorruptAdcData packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Wsim Gen Corrupt Adc Data";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForWsimGenCorruptAdcData packet = (CommandCompleteForWsimGenCorruptAdcData)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Num HCI Command Packets",
					 "",
					 8,
					 FormatValue(packet.UserFields.NumHciCommandPackets, 8),
					 "",
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Command OpCode",
					 CommandOpcodeInfo.CommandOpcodeToDescription(),
					 16,
					 FormatValue(packet.UserFields.CommandOpcode, 16),
					 CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
					 "",
					 "",
					 false,
					 true,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("Status",
					 ErrorCodeInfo.ErrorCodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Status, 8),
					 ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
					 "",
					 "",
					 true,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 CommandCompleteForWsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 CommandCompleteForWsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForWsimGenCorruptAdcData.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForWsimGenCorruptAdcData packet = (CommandCompleteForWsimGenCorruptAdcData)this.packet;
            int i = -1;
			
			if (index == ++i)
			{
				// Index 0 writes the packet count and returns; the status at index 2 is handled
				// the same way.
				packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			}
			
			if (index == ++i)
			{
				packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
				return;
			}
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
	/// <summary>
	/// Wraps a command whose only field is its sub-opcode, so nothing in it can be edited.
	/// </summary>
	public class WsimResetFakeMasterInfo : SELSATRO.Framework.PacketInfoBase
	{
        public WsimResetFakeMasterInfo(WsimResetFakeMaster packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Wsim Reset Fake Master";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		/// <summary>
		/// The list holds a single entry, so index 0 is the only valid position for edits.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
            WsimResetFakeMaster packet = (WsimResetFakeMaster)this.packet;
			fieldInfoList.Clear();
			
				fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo
					("SubOpCode",
					 WsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),
					 8,
					 FormatValue(packet.UserFields.Subopcode, 8),
					 WsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(WsimResetFakeMaster.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)),
					 "",
					 "",
					 false,
					 false,
					 false,
					 SELSATRO.Framework.DataEntryMode.Default));
			
		}

		/// <summary>
		/// This setter never casts or reads the packet. Index 0 throws like the other sub-opcode
		/// fields, and any other index returns without effect.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            int i = -1;
			
			if (index == ++i)
			{
				throw new System.Exception("Tried to set non-settable field Subopcode");
			}
			
		}
		
	}
	
}
