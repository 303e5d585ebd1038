/*
 * Exposes the single BD Address field of a truncated page cancel packet for display and editing,
 * with the constructor building the one-entry list from the packet.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class TruncatedPageCancelInfo : PacketInfoBase {

		public TruncatedPageCancelInfo( TruncatedPageCancel packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Truncated Page Cancel"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			TruncatedPageCancel p = (TruncatedPageCancel)packet;

			fieldInfoList.Clear();
			fieldInfoList.Add( new PacketFieldInfo( "BD Address", "BD_ADDR of the device to which the Truncated Page command was previously issued and that is the subject of the cancellation request.", 48, FormatValue( p.UserFields.BdAddress, 48 ), "", "", "", true, true ) );

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {

			TruncatedPageCancel p = (TruncatedPageCancel)packet;

			// Local element count
			int n = -1;

			// Only position 0 exists, and any other index does nothing. The hex text is parsed
			// into 64 bits to hold the 48-bit address, so "A" stores 10.
			if ( index == ++n ) {
				p.UserFields.BdAddress = (UInt64) Convert.ToUInt64( value, 16 );
			}
		}

		#endregion
	}
}
