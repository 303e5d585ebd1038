/*
 * Wraps eight vendor-specific command and command-complete packets so each can be shown and edited
 * as a flat list of named fields. Each wrapper builds its rows in UpdateFieldInfoFromPacket from
 * the packet's UserFields, using FormatValue and per-field lookup helpers for the value and its
 * display text. UpdatePacketFromFieldInfo writes one edited row back, parsing the text as
 * hexadecimal. The two methods must stay in step: the row index passed back follows the order in
 * which rows were added, so the ++fieldIndex chain in each setter mirrors the Add sequence in the
 * matching builder. Opcode rows are shown but throw when edited, and packets with repeated groups
 * add one run of rows per list entry.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Presents the Get command as two rows, the sub-opcode at index 0 and CFG_TYPE at index 1.
	/// </summary>
	public class PersistAccessOtpGetInfo : PacketInfoBase
	{
		/// <summary>
		/// The builder below casts this.packet, so the base constructor must already have stored
		/// the packet; calling it here fills the row list as soon as the wrapper exists.
		/// </summary>
		public PersistAccessOtpGetInfo( PersistAccessOtpGet packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Persist Access Otp Get"; }
		}

		/// <summary>
		/// All eight wrappers return the same group text, which places them together under one
		/// heading.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			// The cast throws InvalidCastException if this.packet is of another type; the
			// constructor's typed parameter keeps the two matched.
			PersistAccessOtpGet persistAccessOtpGet = (PersistAccessOtpGet)this.packet;

			// Clearing first lets this method run again after an edit to refresh the rows without
			// duplicating them, and the Add order below fixes the indices that
			// UpdatePacketFromFieldInfo expects.
			this.fieldInfoList.Clear();
			// In every wrapper here, the rows whose first flag is false are exactly the ones whose
			// setter throws, such as this sub-opcode row.
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub-Opcode", "", 8, FormatValue( persistAccessOtpGet.UserFields.SubOpcode, 8, false ), "", "", "", false, false, false ) );
			// The raw CFG_TYPE number goes through ValueToCfgTypeOtpAccess and then
			// CfgTypeOtpAccessToString to produce its display text, while
			// CfgTypeOtpAccessToDescription supplies the row description.
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_TYPE", CfgTypeOtpAccessInfo.CfgTypeOtpAccessToDescription(), 8, FormatValue( persistAccessOtpGet.UserFields.CfgType, 8, false ), CfgTypeOtpAccessInfo.CfgTypeOtpAccessToString( CfgTypeOtpAccessInfo.ValueToCfgTypeOtpAccess( persistAccessOtpGet.UserFields.CfgType ) ), "", "", true, true, false ) );
		}

		/// <summary>
		/// Maps a row index back to a packet field, with the value read as hex, so "1A" stores 26.
		/// Index 0 throws because the sub-opcode is fixed, and an index past the last row changes
		/// nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			PersistAccessOtpGet persistAccessOtpGet = (PersistAccessOtpGet)this.packet;

			// Starting at -1 and pre-incrementing before each test numbers the checks 0, 1, 2 in
			// the same order the rows were added.
			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Sub-Opcode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			// This test is a separate if rather than else-if, but index 0 has already thrown by
			// then, so only index 1 reaches the assignment.
			if ( index == ++fieldIndex ) // CFG_TYPE
				persistAccessOtpGet.UserFields.CfgType = Convert.ToUInt32( value, 16 );
		}

	}

	/// <summary>
	/// Presents the reply to the Get command as seven rows: packet count, opcode and status, then
	/// the sub-opcode, CFG_TYPE, CFG_LEN and the returned bytes in CFG_DATA at index 6.
	/// </summary>
	public class CommandCompleteForPersistAccessOtpGetInfo : PacketInfoBase
	{
		public CommandCompleteForPersistAccessOtpGetInfo( CommandCompleteForPersistAccessOtpGet packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Persist Access Otp Get"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForPersistAccessOtpGet commandCompleteForPersistAccessOtpGet = (CommandCompleteForPersistAccessOtpGet)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.NumHciCommandPackets, 8, false ), "", "", "", true, false, false ) );
			// Command OpCode is the only 16-bit row, and its display text comes from the
			// CommandOpcodeInfo lookups.
			this.fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.CommandOpcode, 16, false ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( commandCompleteForPersistAccessOtpGet.UserFields.CommandOpcode ) ), "", "", false, true, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.Status, 8, false ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( commandCompleteForPersistAccessOtpGet.UserFields.Status ) ), "", "", true, false, false ) );
			// Here the description is the fixed text PERSIST_ACCESS_OTP_GET rather than a lookup
			// result.
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub-Opcode", "PERSIST_ACCESS_OTP_GET", 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.SubOpcode, 8, false ), "", "", "", false, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_TYPE", CfgTypeOtpAccessInfo.CfgTypeOtpAccessToDescription(), 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.CfgType, 8, false ), CfgTypeOtpAccessInfo.CfgTypeOtpAccessToString( CfgTypeOtpAccessInfo.ValueToCfgTypeOtpAccess( commandCompleteForPersistAccessOtpGet.UserFields.CfgType ) ), "", "", true, false, false ) );
			// CFG_LEN gets its own row and is not recomputed from the byte list here, so its value
			// and CfgDataList.Count are shown independently.
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_LEN", "", 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.CfgLen, 8, false ), "", "", "", true, false, false ) );
			// CFG_DATA is one row covering the whole byte list at 8 bits per entry, so a
			// three-byte list makes a 24-bit field, formatted by the FormatValue overload that
			// takes the list.
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_DATA", "", commandCompleteForPersistAccessOtpGet.UserFields.CfgDataList.Count * 8, FormatValue( commandCompleteForPersistAccessOtpGet.UserFields.CfgDataList, commandCompleteForPersistAccessOtpGet.UserFields.CfgDataList.Count * 8, false ), "", "", "", true, false, false ) );
		}

		/// <summary>
		/// Index walk matching the builder: 0 packet count, 1 opcode (throws), 2 status, 3
		/// sub-opcode (throws), 4 CFG_TYPE, 5 CFG_LEN, 6 CFG_DATA. Convert.ToUInt32 with base 16
		/// throws FormatException on text that is not hex.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			CommandCompleteForPersistAccessOtpGet commandCompleteForPersistAccessOtpGet = (CommandCompleteForPersistAccessOtpGet)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Num HCI Command Packets
				commandCompleteForPersistAccessOtpGet.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Command OpCode
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			else if ( index == ++fieldIndex ) // Status
				commandCompleteForPersistAccessOtpGet.UserFields.Status = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Sub-Opcode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			else if ( index == ++fieldIndex ) // CFG_TYPE
				commandCompleteForPersistAccessOtpGet.UserFields.CfgType = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // CFG_LEN
				commandCompleteForPersistAccessOtpGet.UserFields.CfgLen = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // CFG_DATA
			{
				// The helper receives the current byte count, and the loop below only assigns
				// existing list elements by index and never adds new ones.
				value = AddLeadingZerosAndCheckValueStringLength( value, commandCompleteForPersistAccessOtpGet.UserFields.CfgDataList.Count );

				int listIndex = 0;
				// Consumes the string two hex digits at a time from the left, so "0A1B" writes
				// 0x0A to element 0 and 0x1B to element 1.
				while ( value.Length > 0 )
				{
					string hexNumString = value.Substring( 0, 2 );
					// Removing the consumed pair moves the loop forward and ends it once the
					// string is empty.
					value = value.Remove( 0, 2 );

					commandCompleteForPersistAccessOtpGet.UserFields.CfgDataList[ listIndex++ ] = Convert.ToUInt32( hexNumString, 16 );
				}
			}
		}

	}

	/// <summary>
	/// Presents the Set command as four rows: the sub-opcode, CFG_TYPE, CFG_LEN and the bytes
	/// carried in CFG_DATA.
	/// </summary>
	public class PersistAccessOtpSetInfo : PacketInfoBase
	{
		public PersistAccessOtpSetInfo( PersistAccessOtpSet packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Persist Access Otp Set"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			PersistAccessOtpSet persistAccessOtpSet = (PersistAccessOtpSet)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub-Opcode", "", 8, FormatValue( persistAccessOtpSet.UserFields.SubOpcode, 8, false ), "", "", "", false, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_TYPE", CfgTypeOtpAccessInfo.CfgTypeOtpAccessToDescription(), 8, FormatValue( persistAccessOtpSet.UserFields.CfgType, 8, false ), CfgTypeOtpAccessInfo.CfgTypeOtpAccessToString( CfgTypeOtpAccessInfo.ValueToCfgTypeOtpAccess( persistAccessOtpSet.UserFields.CfgType ) ), "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_LEN", "", 8, FormatValue( persistAccessOtpSet.UserFields.CfgLen, 8, false ), "", "", "", true, false, false ) );
			// Width is 8 bits per list entry, so four bytes make a 32-bit row; CFG_LEN above is
			// not derived from this list.
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_DATA", "", persistAccessOtpSet.UserFields.CfgDataList.Count * 8, FormatValue( persistAccessOtpSet.UserFields.CfgDataList, persistAccessOtpSet.UserFields.CfgDataList.Count * 8, false ), "", "", "", true, true, false ) );
		}

		/// <summary>
		/// Index 0 throws, indices 1 and 2 each parse one hex value, and index 3 rewrites the byte
		/// list in place from one hex string.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			PersistAccessOtpSet persistAccessOtpSet = (PersistAccessOtpSet)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Sub-Opcode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			else if ( index == ++fieldIndex ) // CFG_TYPE
				persistAccessOtpSet.UserFields.CfgType = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // CFG_LEN
				persistAccessOtpSet.UserFields.CfgLen = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // CFG_DATA
			{
				// As in the reply wrapper, the helper gets the current byte count and this code
				// only assigns existing elements, so it does not change the list length.
				value = AddLeadingZerosAndCheckValueStringLength( value, persistAccessOtpSet.UserFields.CfgDataList.Count );

				int listIndex = 0;
				// Two hex characters per byte, left to right: "FF00" sets element 0 to 255 and
				// element 1 to 0.
				while ( value.Length > 0 )
				{
					string hexNumString = value.Substring( 0, 2 );
					value = value.Remove( 0, 2 );

					persistAccessOtpSet.UserFields.CfgDataList[ listIndex++ ] = Convert.ToUInt32( hexNumString, 16 );
				}
			}
		}

	}

	/// <summary>
	/// Presents the reply to the Set command as five rows; unlike the Get reply, it has no CFG_LEN
	/// or CFG_DATA rows.
	/// </summary>
	public class CommandCompleteForPersistAccessOtpSetInfo : PacketInfoBase
	{
		public CommandCompleteForPersistAccessOtpSetInfo( CommandCompleteForPersistAccessOtpSet packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Persist Access Otp Set"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForPersistAccessOtpSet commandCompleteForPersistAccessOtpSet = (CommandCompleteForPersistAccessOtpSet)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( commandCompleteForPersistAccessOtpSet.UserFields.NumHciCommandPackets, 8, false ), "", "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( commandCompleteForPersistAccessOtpSet.UserFields.CommandOpcode, 16, false ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( commandCompleteForPersistAccessOtpSet.UserFields.CommandOpcode ) ), "", "", false, true, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( commandCompleteForPersistAccessOtpSet.UserFields.Status, 8, false ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( commandCompleteForPersistAccessOtpSet.UserFields.Status ) ), "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub-Opcode", "PERSIST_ACCESS_OTP_SET", 8, FormatValue( commandCompleteForPersistAccessOtpSet.UserFields.SubOpcode, 8, false ), "", "", "", false, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "CFG_TYPE", CfgTypeOtpAccessInfo.CfgTypeOtpAccessToDescription(), 8, FormatValue( commandCompleteForPersistAccessOtpSet.UserFields.CfgType, 8, false ), CfgTypeOtpAccessInfo.CfgTypeOtpAccessToString( CfgTypeOtpAccessInfo.ValueToCfgTypeOtpAccess( commandCompleteForPersistAccessOtpSet.UserFields.CfgType ) ), "", "", true, false, false ) );
		}

		/// <summary>
		/// Rows 0, 2 and 4 are editable, while rows 1 and 3 throw because the opcodes are fixed.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			CommandCompleteForPersistAccessOtpSet commandCompleteForPersistAccessOtpSet = (CommandCompleteForPersistAccessOtpSet)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Num HCI Command Packets
				commandCompleteForPersistAccessOtpSet.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Command OpCode
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			else if ( index == ++fieldIndex ) // Status
				commandCompleteForPersistAccessOtpSet.UserFields.Status = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Sub-Opcode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			else if ( index == ++fieldIndex ) // CFG_TYPE
				commandCompleteForPersistAccessOtpSet.UserFields.CfgType = Convert.ToUInt32( value, 16 );
		}

	}

	/// <summary>
	/// Presents the per-technology maximum power command as a fixed sub-opcode row and a Num_Pairs
	/// row, followed by one Technology row and one Power row for each TechFieldList entry.
	/// </summary>
	public class HciVsSetTechBasedMaxRadiatedPowerInfo : PacketInfoBase
	{
		public HciVsSetTechBasedMaxRadiatedPowerInfo( HciVsSetTechBasedMaxRadiatedPower packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Hci Vs Set Tech Based Max Radiated Power"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			HciVsSetTechBasedMaxRadiatedPower hciVsSetTechBasedMaxRadiatedPower = (HciVsSetTechBasedMaxRadiatedPower)this.packet;

			this.fieldInfoList.Clear();
			// The sub-opcode description and text come from the SubOpcodeInfo nested in this
			// packet's own UserFieldsWrapper, so each packet type decodes its sub-opcode with its
			// own table.
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", HciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( hciVsSetTechBasedMaxRadiatedPower.UserFields.SubOpcode, 8, false ), HciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( HciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( hciVsSetTechBasedMaxRadiatedPower.UserFields.SubOpcode ) ), "", "", false, false, false ) );
			// Num_Pairs is the only row in this file given the strings "01" and "06" in the two
			// slots after its value text.
			this.fieldInfoList.Add( new PacketFieldInfo( "Num_Pairs", "", 8, FormatValue( hciVsSetTechBasedMaxRadiatedPower.UserFields.NumPairs, 8, false ), "", "01", "06", true, false, false ) );

			// The number of row pairs follows TechFieldList.Count, not the Num_Pairs value, so a
			// three-entry list gives rows 2 to 7 whatever Num_Pairs holds.
			for ( int tech_fieldIndex = 0; tech_fieldIndex < hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList.Count; tech_fieldIndex++ )
			{
				// Row names carry the entry index, so Technology[0] and Power[0] sit at indices 2
				// and 3.
				this.fieldInfoList.Add( new PacketFieldInfo( "Technology[" + tech_fieldIndex.ToString() + "]", HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.TechnologyInfo.TechnologyToDescription(), 8, FormatValue( hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Technology, 8, false ), HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.TechnologyInfo.TechnologyToString( HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.TechnologyInfo.ValueToTechnology( hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Technology ) ), "", "", true, false, false ) );
				this.fieldInfoList.Add( new PacketFieldInfo( "Power[" + tech_fieldIndex.ToString() + "]", HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.PowerInfo.PowerToDescription(), 8, FormatValue( hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Power, 8, false ), HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.PowerInfo.PowerToString( HciVsSetTechBasedMaxRadiatedPower.TechFieldSubField.PowerInfo.ValueToPower( hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Power ) ), "", "", true, false, false ) );
			}
		}

		/// <summary>
		/// Past the two fixed rows, index 2 + 2k edits Technology[k] and index 3 + 2k edits
		/// Power[k].
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			HciVsSetTechBasedMaxRadiatedPower hciVsSetTechBasedMaxRadiatedPower = (HciVsSetTechBasedMaxRadiatedPower)this.packet;

			int fieldIndex = -1;
			// The sub-opcode is fixed for this command, so editing row 0 throws.
			if ( index == ++fieldIndex ) // Sub OpCode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			else if ( index == ++fieldIndex ) // Num_Pairs
				hciVsSetTechBasedMaxRadiatedPower.UserFields.NumPairs = Convert.ToUInt32( value, 16 );
			else
			{
				// Trace for index 5: the fixed checks leave fieldIndex at 1, entry 0 tests 2 and
				// 3, and entry 1 tests 4 and then 5, which writes Power[1].
				for ( int tech_fieldIndex = 0; tech_fieldIndex < hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList.Count; tech_fieldIndex++ )
				{
					// After a match the counter only climbs past index, so later iterations test
					// but write nothing, and an index beyond the last pair writes nothing at all.
					if ( index == ++fieldIndex ) // Technology
						hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Technology = Convert.ToUInt32( value, 16 );
					else if ( index == ++fieldIndex ) // Power
						hciVsSetTechBasedMaxRadiatedPower.UserFields.TechFieldList[ tech_fieldIndex ].Power = Convert.ToUInt32( value, 16 );
				}
			}
		}
	}

	/// <summary>
	/// Presents the reply to the maximum-power command as four rows, the common header plus a
	/// sub-opcode decoded through this reply type's own SubOpcodeInfo.
	/// </summary>
	public class CommandCompleteForHciVsSetTechBasedMaxRadiatedPowerInfo : PacketInfoBase
	{
		public CommandCompleteForHciVsSetTechBasedMaxRadiatedPowerInfo( CommandCompleteForHciVsSetTechBasedMaxRadiatedPower packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Hci Vs Set Tech Based Max Radiated Power"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForHciVsSetTechBasedMaxRadiatedPower commandCompleteForHciVsSetTechBasedMaxRadiatedPower = (CommandCompleteForHciVsSetTechBasedMaxRadiatedPower)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.NumHciCommandPackets, 8, false ), "", "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.CommandOpcode, 16, false ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.CommandOpcode ) ), "", "", false, true, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.Status, 8, false ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.Status ) ), "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", CommandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.SubOpcode, 8, false ), CommandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( CommandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.SubOpcode ) ), "", "", false, false, false ) );
		}

		/// <summary>
		/// Only rows 0 and 2 are editable, and rows 1 and 3 throw.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			CommandCompleteForHciVsSetTechBasedMaxRadiatedPower commandCompleteForHciVsSetTechBasedMaxRadiatedPower = (CommandCompleteForHciVsSetTechBasedMaxRadiatedPower)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Num HCI Command Packets
				commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Command OpCode
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			else if ( index == ++fieldIndex ) // Status
				commandCompleteForHciVsSetTechBasedMaxRadiatedPower.UserFields.Status = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Sub OpCode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
		}

	}

	/// <summary>
	/// Presents the power-level correction command as the sub-opcode, Flags and Count rows,
	/// followed by three rows per TechFieldList entry for Technology, Power_Level and Offset_value.
	/// </summary>
	public class HciVsSetTechPlMappingCorrectionInfo : PacketInfoBase
	{
		public HciVsSetTechPlMappingCorrectionInfo( HciVsSetTechPlMappingCorrection packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Hci Vs Set Tech Pl Mapping Correction"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			HciVsSetTechPlMappingCorrection hciVsSetTechPlMappingCorrection = (HciVsSetTechPlMappingCorrection)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", HciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.SubOpcode, 8, false ), HciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( HciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( hciVsSetTechPlMappingCorrection.UserFields.SubOpcode ) ), "", "", false, false, false ) );
			// ValueToFlags turns the raw Flags number into the lookup key, and FlagsToString gives
			// its display text.
			this.fieldInfoList.Add( new PacketFieldInfo( "Flags", HciVsSetTechPlMappingCorrection.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.Flags, 8, false ), HciVsSetTechPlMappingCorrection.UserFieldsWrapper.FlagsInfo.FlagsToString( HciVsSetTechPlMappingCorrection.UserFieldsWrapper.FlagsInfo.ValueToFlags( hciVsSetTechPlMappingCorrection.UserFields.Flags ) ), "", "", true, false, false ) );
			// Count has a plain text description, and as with Num_Pairs, the rows added below
			// follow the list length rather than this value.
			this.fieldInfoList.Add( new PacketFieldInfo( "Count", "Number of Technology, PL, Correction pairs.", 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.Count, 8, false ), "", "", "", true, false, false ) );

			for ( int tech_fieldIndex = 0; tech_fieldIndex < hciVsSetTechPlMappingCorrection.UserFields.TechFieldList.Count; tech_fieldIndex++ )
			{
				this.fieldInfoList.Add( new PacketFieldInfo( "Technology[" + tech_fieldIndex.ToString() + "]", HciVsSetTechPlMappingCorrection.TechFieldSubField.TechnologyInfo.TechnologyToDescription(), 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].Technology, 8, false ), HciVsSetTechPlMappingCorrection.TechFieldSubField.TechnologyInfo.TechnologyToString( HciVsSetTechPlMappingCorrection.TechFieldSubField.TechnologyInfo.ValueToTechnology( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].Technology ) ), "", "", true, false, false ) );
				this.fieldInfoList.Add( new PacketFieldInfo( "Power_Level[" + tech_fieldIndex.ToString() + "]", HciVsSetTechPlMappingCorrection.TechFieldSubField.PowerLevelInfo.PowerLevelToDescription(), 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].PowerLevel, 8, false ), HciVsSetTechPlMappingCorrection.TechFieldSubField.PowerLevelInfo.PowerLevelToString( HciVsSetTechPlMappingCorrection.TechFieldSubField.PowerLevelInfo.ValueToPowerLevel( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].PowerLevel ) ), "", "", true, false, false ) );
				// The description puts fixed text on the 6-bit signed format and 0.25 dBm
				// resolution before the lookup description, separated by a blank line.
				this.fieldInfoList.Add( new PacketFieldInfo( "Offset_value[" + tech_fieldIndex.ToString() + "]", string.Format( "6bit signed data with resolution of 0.25 dBm\r\n\r\n{0}", HciVsSetTechPlMappingCorrection.TechFieldSubField.OffsetValueInfo.OffsetValueToDescription() ), 8, FormatValue( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].OffsetValue, 8, false ), HciVsSetTechPlMappingCorrection.TechFieldSubField.OffsetValueInfo.OffsetValueToString( HciVsSetTechPlMappingCorrection.TechFieldSubField.OffsetValueInfo.ValueToOffsetValue( hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].OffsetValue ) ), "", "", true, false, false ) );
			}
		}

		/// <summary>
		/// With three fixed rows, entry k owns indices 3 + 3k, 4 + 3k and 5 + 3k.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			HciVsSetTechPlMappingCorrection hciVsSetTechPlMappingCorrection = (HciVsSetTechPlMappingCorrection)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Sub OpCode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
			else if ( index == ++fieldIndex ) // Flags
				hciVsSetTechPlMappingCorrection.UserFields.Flags = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Count
				hciVsSetTechPlMappingCorrection.UserFields.Count = Convert.ToUInt32( value, 16 );
			else
			{
				// Trace for index 7: the fixed checks leave fieldIndex at 2, entry 0 tests 3, 4
				// and 5, and entry 1 tests 6 and then 7, which writes Power_Level[1].
				for ( int tech_fieldIndex = 0; tech_fieldIndex < hciVsSetTechPlMappingCorrection.UserFields.TechFieldList.Count; tech_fieldIndex++ )
				{
					// No sign handling happens here, so the Offset_value text is parsed as an
					// unsigned hex number like every other field.
					if ( index == ++fieldIndex ) // Technology
						hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].Technology = Convert.ToUInt32( value, 16 );
					else if ( index == ++fieldIndex ) // Power_Level
						hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].PowerLevel = Convert.ToUInt32( value, 16 );
					else if ( index == ++fieldIndex ) // Offset_value
						hciVsSetTechPlMappingCorrection.UserFields.TechFieldList[ tech_fieldIndex ].OffsetValue = Convert.ToUInt32( value, 16 );
				}
			}
		}

	}

	/// <summary>
	/// Presents the reply to the correction command as four rows, the common header plus a
	/// sub-opcode decoded through this reply type's own SubOpcodeInfo.
	/// </summary>
	public class CommandCompleteForHciVsSetTechPlMappingCorrectionInfo : PacketInfoBase
	{
		public CommandCompleteForHciVsSetTechPlMappingCorrectionInfo( CommandCompleteForHciVsSetTechPlMappingCorrection packet ) : base( packet )
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Hci Vs Set Tech Pl Mapping Correction"; }
		}

		public override string DisplayGroup
		{
			get { return "Vendor Specific"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForHciVsSetTechPlMappingCorrection commandCompleteForHciVsSetTechPlMappingCorrection = (CommandCompleteForHciVsSetTechPlMappingCorrection)this.packet;

			this.fieldInfoList.Clear();
			this.fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.NumHciCommandPackets, 8, false ), "", "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.CommandOpcode, 16, false ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.CommandOpcode ) ), "", "", false, true, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.Status, 8, false ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.Status ) ), "", "", true, false, false ) );
			this.fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", CommandCompleteForHciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.SubOpcode, 8, false ), CommandCompleteForHciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( CommandCompleteForHciVsSetTechPlMappingCorrection.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.SubOpcode ) ), "", "", false, false, false ) );
		}

		/// <summary>
		/// Only rows 0 and 2 are editable; rows 1 and 3 hold the fixed opcodes and throw.
		/// </summary>
		public override void UpdatePacketFromFieldInfo( int index, string value )
		{
			CommandCompleteForHciVsSetTechPlMappingCorrection commandCompleteForHciVsSetTechPlMappingCorrection = (CommandCompleteForHciVsSetTechPlMappingCorrection)this.packet;

			int fieldIndex = -1;
			if ( index == ++fieldIndex ) // Num HCI Command Packets
				commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Command OpCode
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			else if ( index == ++fieldIndex ) // Status
				commandCompleteForHciVsSetTechPlMappingCorrection.UserFields.Status = Convert.ToUInt32( value, 16 );
			else if ( index == ++fieldIndex ) // Sub OpCode
				throw new Exception( "Tried to set non-settable field SubOpcode" );
		}

	}



}
