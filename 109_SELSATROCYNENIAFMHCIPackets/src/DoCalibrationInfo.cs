/*
 * Shows a DoCalibration packet as a single Mode field and writes an edited hex value back into it.
 * The mode's description and decoded name come from the nested
 * DoCalibration.UserFieldsWrapper.ModeInfo helper.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class DoCalibrationInfo : PacketInfoBase
	{
		public		DoCalibrationInfo		(	DoCalibration		packet	):
			base								(	packet	)
		{
			UpdateFieldInfoFromPacket( );
		}

		public override string Name
		{
			get 
			{
				return "Do Calibration";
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
			DoCalibration	doCalibration = ( DoCalibration )packet;

			fieldInfoList.Clear( );
            // The displayed name is derived by turning the raw value into a mode with ValueToMode
            // and then into text with ModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Mode", DoCalibration.UserFieldsWrapper.ModeInfo.ModeToDescription(), 8, FormatValue(doCalibration.UserFields.Mode, 8, false), DoCalibration.UserFieldsWrapper.ModeInfo.ModeToString(DoCalibration.UserFieldsWrapper.ModeInfo.ValueToMode(doCalibration.UserFields.Mode)), "", "3"));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			DoCalibration	doCalibration = ( DoCalibration )packet;

			int		i = 0;

			// Only index 0 exists; any other index leaves Mode unchanged.
			if ( index == i++ ) 
			{
				doCalibration.UserFields.Mode = Convert.ToUInt32( value, 16 );
			}
		}
	}
}
