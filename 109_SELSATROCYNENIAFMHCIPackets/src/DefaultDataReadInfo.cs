/*
 * Shows a DefaultDataRead packet as four editable fields: mode, length, parameter length and a
 * byte list of parameters. The constructor builds the list. UpdatePacketFromFieldInfo maps indexes
 * 0 to 3 back to the same members, parsing scalars as hex and filling the parameter list two hex
 * digits per entry.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class DefaultDataReadInfo : PacketInfoBase
	{
		public		DefaultDataReadInfo		(	DefaultDataRead		packet	):
			base								(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Default Data Read";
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
			DefaultDataRead	defaultDataRead = ( DefaultDataRead )packet;

			fieldInfoList.Clear( );
            // Mode is shown both as the raw value and as the name DefaultDataModeInfo derives from
            // it; the tooltip appends that helper's mode description.
            fieldInfoList.Add(new PacketFieldInfo("Mode", "Mode for which default data needs to be read\r\n\r\n" + DefaultDataModeInfo.DefaultDataModeToDescription(), 8, FormatValue(defaultDataRead.UserFields.Mode, 8, false), DefaultDataModeInfo.DefaultDataModeToString(DefaultDataModeInfo.ValueToDefaultDataMode(defaultDataRead.UserFields.Mode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Length of the default data to read", 8, FormatValue(defaultDataRead.UserFields.Length, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Parameter Length", "Length of the default data command read parameters in bytes", 8, FormatValue(defaultDataRead.UserFields.ParameterLength, 8, false)));
            // The width follows the list size, so two parameters give 16 bits; ParameterLength is
            // a separate value and is not derived from the list here.
            fieldInfoList.Add(new PacketFieldInfo("Parameter", "", defaultDataRead.UserFields.ParameterList.Count * 8, FormatValue(defaultDataRead.UserFields.ParameterList, defaultDataRead.UserFields.ParameterList.Count * 8, false)));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			DefaultDataRead	defaultDataRead = ( DefaultDataRead )packet;

			int		i = 0;

			// The branches test index 0 to 3 in the same order as the Add calls above.
			if ( index == i++ ) 
			{
				defaultDataRead.UserFields.Mode = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				defaultDataRead.UserFields.Length = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				defaultDataRead.UserFields.ParameterLength = Convert.ToUInt32( value, 16 );
			}
			else if ( index == i++ ) 
			{
				// Pairs of hex digits fill ParameterList by position, so "0102" sets entries 0 and
				// 1 to 1 and 2; the list's Count is not changed.
				value = AddLeadingZerosAndCheckValueStringLength( value, defaultDataRead.UserFields.ParameterList.Count );

				uint hexValue;
				int listCount = 0;
				while ( value.Length > 0 ) 
				{
					String singleByteHexString = value.Substring( 0, 2 );
					value = value.Remove( 0, 2 );					
					hexValue = Convert.ToUInt32( singleByteHexString , 16 );						
					defaultDataRead.UserFields.ParameterList[listCount] = hexValue ; 
					listCount = listCount + 1;
				}
			}
		}
	}
}
