/*
 * Shows a truncated page complete packet as Status and then BD Address, and writes edited hex
 * values back to those fields by position, 0 and 1. The constructor builds the list once from the
 * packet.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class TruncatedPageCompleteInfo : PacketInfoBase {

		public TruncatedPageCompleteInfo( TruncatedPageComplete packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Truncated Page Complete"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			TruncatedPageComplete p = (TruncatedPageComplete)packet;

			fieldInfoList.Clear();
			// Unlike the command status classes, Status here has no success or range branch: every
			// value, including 0, goes through ErrorCodeInfo.
			fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( p.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status )), "", "" ) );
			fieldInfoList.Add( new PacketFieldInfo( "BD Address", "BD_ADDR of the paged (slave) device.", 48, FormatValue( p.UserFields.BdAddress, 48 ), "", "", "", true, true ) );

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {

			TruncatedPageComplete p = (TruncatedPageComplete)packet;

			// Local element count
			int n = -1;

			if ( index == ++n ) {
				p.UserFields.Status = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// Position 1 takes a 64-bit parse because the address is listed as 48 bits wide;
				// indexes above 1 are ignored.
				p.UserFields.BdAddress = (UInt64) Convert.ToUInt64( value, 16 );
			}
		}

		#endregion
	}
}
