/*
 * Shows a TuneStation packet as one 32-bit Tune Frequency field, in kHz according to its
 * description, and writes an edited value back into the packet.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class TuneStationInfo : PacketInfoBase
	{
		public		TuneStationInfo		(	TuneStation		packet	):
			base						(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Tune Station";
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
			TuneStation	tuneStation = ( TuneStation )packet;

			fieldInfoList.Clear( );
            // The field is 32 bits wide and carries the DataEntryMode.DecimalInHex entry mode
            // alongside the formatted value.
            fieldInfoList.Add(new PacketFieldInfo("Tune Frequency", "Frequency to tune in kHz", 32, FormatValue(tuneStation.UserFields.TuneFrequency, 32, false), "", "", "", true, true, false, DataEntryMode.DecimalInHex));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			TuneStation	tuneStation = ( TuneStation )packet;

			int		i = 0;

			if ( index == i++ ) 
			{
				// The text is parsed as hex, so "186A0" stores 100000, which the field description
				// reads as 100000 kHz.
				tuneStation.UserFields.TuneFrequency = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
