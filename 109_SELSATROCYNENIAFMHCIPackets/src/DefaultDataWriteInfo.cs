/*
 * Shows a DefaultDataWrite packet as three editable fields: mode, data length and a byte list of
 * data. Scalars are parsed as hex. The data list is filled two hex digits per entry into its
 * existing slots. Indexes 0 to 2 in UpdatePacketFromFieldInfo follow the Add order in
 * UpdateFieldInfoFromPacket.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class DefaultDataWriteInfo : PacketInfoBase
	{
		public		DefaultDataWriteInfo		(	DefaultDataWrite		packet	):
			base									(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Default Data Write";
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
			DefaultDataWrite	defaultDataWrite = ( DefaultDataWrite )packet;

			fieldInfoList.Clear( );
            // The raw mode byte is paired with the name that DefaultDataModeInfo decodes from it.
            fieldInfoList.Add(new PacketFieldInfo("Mode", "Mode for which default data needs to be read\r\n\r\n" + DefaultDataModeInfo.DefaultDataModeToDescription(), 8, FormatValue(defaultDataWrite.UserFields.Mode, 8, false), DefaultDataModeInfo.DefaultDataModeToString(DefaultDataModeInfo.ValueToDefaultDataMode(defaultDataWrite.UserFields.Mode))));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data field", 8, FormatValue(defaultDataWrite.UserFields.DataLength, 8, false), "", "", "F9"));
            // The bit width is the list Count times 8, so four data bytes display as 32 bits
            // whatever DataLength holds.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data to write", defaultDataWrite.UserFields.DataList.Count * 8, FormatValue(defaultDataWrite.UserFields.DataList, defaultDataWrite.UserFields.DataList.Count * 8, false)));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			DefaultDataWrite	defaultDataWrite = ( DefaultDataWrite )packet;

			int		i = 0;

			// Index 0 is Mode, 1 is DataLength and 2 is the data list; any other index changes
			// nothing.
			if ( index == i++ ) 
			{
				defaultDataWrite.UserFields.Mode = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				defaultDataWrite.UserFields.DataLength = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// The string is consumed two hex digits per list entry, so "FF00" sets DataList[0]
				// to 255 and DataList[1] to 0; no entries are added or removed.
				value = AddLeadingZerosAndCheckValueStringLength( value, defaultDataWrite.UserFields.DataList.Count );

				uint hexValue;
				int listCount = 0;
				while ( value.Length > 0 ) 
				{
					String singleByteHexString = value.Substring( 0, 2 );
					value = value.Remove( 0, 2 );					
					hexValue = Convert.ToUInt32( singleByteHexString , 16 );						
					defaultDataWrite.UserFields.DataList[listCount] = hexValue ; 
					listCount = listCount + 1;
				}
			}
		}
	}
}
