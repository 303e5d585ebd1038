/*
 * Lists the Status, Num HCI Command Packets and Command OpCode of the truncated page command
 * status packet as display fields and copies edited values back by position. Positions 0, 1 and 2
 * in UpdatePacketFromFieldInfo match the three Add calls in UpdateFieldInfoFromPacket. The
 * constructor runs UpdateFieldInfoFromPacket, so the list is ready on creation.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class CommandStatusForTruncatedPageInfo : PacketInfoBase {

		public CommandStatusForTruncatedPageInfo( CommandStatusForTruncatedPage packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Command Status For Truncated Page"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			CommandStatusForTruncatedPage p = (CommandStatusForTruncatedPage)packet;

			// Clearing first means repeated calls rebuild the list rather than append to it.
			fieldInfoList.Clear();
			if ( p.UserFields.Status == 0 ) {
				// Success
				fieldInfoList.Add( new PacketFieldInfo( "Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue( p.UserFields.Status, 8 ), CommandStatusInfo.CommandStatusToString( CommandStatusInfo.ValueToCommandStatus( p.UserFields.Status )), "", "" ) );
			}
			else if ( ( p.UserFields.Status >= 1 ) && ( p.UserFields.Status <= 255 ) ) {
				// Error
				fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( p.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status )), "", "" ) );
			}
			else {
				// Undefined
				fieldInfoList.Add( new PacketFieldInfo( "Status", "", 8, FormatValue( p.UserFields.Status, 8 ), "", "", "" ) );
			};
			fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( p.UserFields.NumHciCommandPackets, 8 ), "", "", "" ) );
			// The opcode entry is the only one of the three built with extra flags, and the setter
			// rejects its position.
			fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( p.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode (p.UserFields.CommandOpcode )), "", "", false, true, false ) );

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {

			CommandStatusForTruncatedPage p = (CommandStatusForTruncatedPage)packet;

			// Local element count
			int n = -1;

			// With n at -1, the first ++n compares against 0. An index of 3 or more falls through
			// every branch without effect.
			if ( index == ++n ) {
				p.UserFields.Status = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.NumHciCommandPackets = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
		}

		#endregion
	}
}
