/*
 * Describes a truncated page packet as three editable fields, BD Address,
 * Page_Scan_Repetition_Mode and Clock_Offset, and writes hex input back to them by position 0 to
 * 2. The constructor builds the list from the packet once, and the setter leaves that list as it
 * was.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class TruncatedPageInfo : PacketInfoBase {

		public TruncatedPageInfo( TruncatedPage packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Truncated Page"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			TruncatedPage p = (TruncatedPage)packet;

			fieldInfoList.Clear();
			fieldInfoList.Add( new PacketFieldInfo( "BD Address", "BD_ADDR of the Device to page.", 48, FormatValue( p.UserFields.BdAddress, 48 ), "", "", "", true, true ) );
			// The repetition mode decoder lives on TruncatedPage.UserFieldsWrapper, while
			// Clock_Offset on the next line uses the shared ClockOffsetInfo.
			fieldInfoList.Add( new PacketFieldInfo( "Page_Scan_Repetition_Mode", TruncatedPage.UserFieldsWrapper.PageScanRepetitionModeInfo.PageScanRepetitionModeToDescription(), 8, FormatValue( p.UserFields.PageScanRepetitionMode, 8 ), TruncatedPage.UserFieldsWrapper.PageScanRepetitionModeInfo.PageScanRepetitionModeToString(TruncatedPage.UserFieldsWrapper.PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(p.UserFields.PageScanRepetitionMode )), "", "", true, false ) );
			fieldInfoList.Add( new PacketFieldInfo( "Clock_Offset", ClockOffsetInfo.ClockOffsetToDescription(), 16, FormatValue( p.UserFields.ClockOffset, 16 ), ClockOffsetInfo.ClockOffsetToString( ClockOffsetInfo.ValueToClockOffset(p.UserFields.ClockOffset )), "", "", true, true ) );

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {

			TruncatedPage p = (TruncatedPage)packet;

			// Local element count
			int n = -1;

			// Each ++n moves to the next list position. For example, index 2 fails two tests and
			// lands on ClockOffset, where "1A" stores 26; an index of 3 or more changes nothing.
			if ( index == ++n ) {
				p.UserFields.BdAddress = (UInt64) Convert.ToUInt64( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.PageScanRepetitionMode = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.ClockOffset = (UInt32) Convert.ToUInt32( value, 16 );
			}
		}

		#endregion
	}
}
