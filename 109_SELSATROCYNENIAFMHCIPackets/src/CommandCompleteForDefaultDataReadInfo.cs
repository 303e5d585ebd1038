/*
 * Shows a CommandCompleteForDefaultDataRead packet as an ordered list of display fields and writes
 * edited field values back into the packet's UserFields. The constructor fills fieldInfoList
 * through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo maps a field index back to a
 * UserFields member, so the order of the Add calls and the order of the index tests must match.
 * Scalar fields are parsed as hex numbers, and the Data and Zero Padding byte lists are filled two
 * hex digits per entry into their existing slots.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForDefaultDataReadInfo : PacketInfoBase
	{
		public		CommandCompleteForDefaultDataReadInfo		(	CommandCompleteForDefaultDataRead	packet	):
			base														(	packet	)
		{
			// Building the field list here means a new instance is ready to display without a
			// separate refresh call.
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Command Complete For Default Data Read";
			}
		}

		public override string DisplayGroup
		{
			get 
			{
				return "Common Control";
			}
		}

		public override void UpdateFieldInfoFromPacket( )
		{
			CommandCompleteForDefaultDataRead	commandCompleteForDefaultDataRead = ( CommandCompleteForDefaultDataRead )packet;

			// Clearing first stops repeated refreshes from appending duplicate entries, so each
			// call rebuilds the list from the packet's current values.
			fieldInfoList.Clear( );
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.NumHciCommandPackets, 8, false)));
            // The opcode is shown twice: as the raw 16-bit value and as the command name that
            // CommandOpcodeInfo decodes from it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForDefaultDataRead.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForDefaultDataRead.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForDefaultDataRead.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data field", 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.DataLength, 8, false), "", "", "F9"));
            // The bit width comes from the list size, so a three-entry DataList gives 24 bits; the
            // displayed width follows the list, not DataLength.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Default data read for the required mode; all data after Data Length is zero padded", commandCompleteForDefaultDataRead.UserFields.DataList.Count * 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.DataList, commandCompleteForDefaultDataRead.UserFields.DataList.Count * 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Zero Padding Length", "Length of zero padding after data", 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.ZeroPaddingLength, 8, false), "", "1", "", true, false, true));
            fieldInfoList.Add(new PacketFieldInfo("Zero Padding", "Zero padding", commandCompleteForDefaultDataRead.UserFields.ZeroPaddingList.Count * 8, FormatValue(commandCompleteForDefaultDataRead.UserFields.ZeroPaddingList, commandCompleteForDefaultDataRead.UserFields.ZeroPaddingList.Count * 8, false)));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForDefaultDataRead	commandCompleteForDefaultDataRead = ( CommandCompleteForDefaultDataRead )packet;

			// Each i++ runs only when the test before it fails, so the branches compare index
			// against 0, 1, 2 and so on in turn; index 4 reaches the Data branch after four failed
			// tests.
			int		i = 0;

			if ( index == i++ ) 
			{
				// Convert.ToUInt32 with base 16 reads the text as hex, so "1F" stores 31; text
				// that is not hex, or that does not fit in 32 bits, throws.
				commandCompleteForDefaultDataRead.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Index 1 is the opcode entry, and this method refuses to change it.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
			else if ( index == i++ ) 
			{
				commandCompleteForDefaultDataRead.UserFields.Status = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				commandCompleteForDefaultDataRead.UserFields.DataLength = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// The padded string is consumed two characters at a time, one list entry per pair:
				// "0A1B" sets DataList[0] to 0x0A and DataList[1] to 0x1B. Entries are assigned by
				// position, so the list keeps its existing Count.
				value = AddLeadingZerosAndCheckValueStringLength( value, commandCompleteForDefaultDataRead.UserFields.DataList.Count );
			
				uint hexValue;
				int listCount = 0;
				while ( value.Length > 0 ) 
				{
					String singleByteHexString = value.Substring( 0, 2 );
					value = value.Remove( 0, 2 );					
					hexValue = Convert.ToUInt32( singleByteHexString , 16 );						
					commandCompleteForDefaultDataRead.UserFields.DataList[listCount] = hexValue ; 
					listCount = listCount + 1;
				}
			}
			else if ( index == i++ ) 
			{
				commandCompleteForDefaultDataRead.UserFields.ZeroPaddingLength = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// This uses the same pairwise hex parsing as Data, but writes into ZeroPaddingList
				// by position.
				value = AddLeadingZerosAndCheckValueStringLength( value, commandCompleteForDefaultDataRead.UserFields.ZeroPaddingList.Count );

				uint hexValue;
				int listCount = 0;
				while ( value.Length > 0 ) 
				{
					String singleByteHexString = value.Substring( 0, 2 );
					value = value.Remove( 0, 2 );					
					hexValue = Convert.ToUInt32( singleByteHexString , 16 );						
					commandCompleteForDefaultDataRead.UserFields.ZeroPaddingList[listCount] = hexValue ; 
					listCount = listCount + 1;
				}
			}
		}
	}
}
