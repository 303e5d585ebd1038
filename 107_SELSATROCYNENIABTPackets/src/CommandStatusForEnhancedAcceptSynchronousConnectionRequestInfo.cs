/*
 * Shows a command status packet as three display fields, Status, Num HCI Command Packets and
 * Command OpCode, and writes edited hex text back into the packet's user fields. The constructor
 * fills the field list at once. UpdateFieldInfoFromPacket rebuilds the list, and
 * UpdatePacketFromFieldInfo maps list positions 0 to 2 back to the same fields, so the Add order
 * and the index branches must stay in step.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class CommandStatusForEnhancedAcceptSynchronousConnectionRequestInfo : PacketInfoBase {

		public CommandStatusForEnhancedAcceptSynchronousConnectionRequestInfo( CommandStatusForEnhancedAcceptSynchronousConnectionRequest packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Command Status For Enhanced Accept Synchronous Connection Request"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			CommandStatusForEnhancedAcceptSynchronousConnectionRequest p = (CommandStatusForEnhancedAcceptSynchronousConnectionRequest)packet;

			fieldInfoList.Clear();
			// Status picks its decoder by value: 0 goes to CommandStatusInfo, 1 to 255 go to
			// ErrorCodeInfo, and anything else is listed raw with an empty description and no
			// decoded text. For example, 0x0C (12) takes the error branch.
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
			fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( p.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode (p.UserFields.CommandOpcode )), "", "", false, true, false ) );

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {

			CommandStatusForEnhancedAcceptSynchronousConnectionRequest p = (CommandStatusForEnhancedAcceptSynchronousConnectionRequest)packet;

			// Local element count
			int n = -1;

			// n starts at -1, so this first ++n tests index 0 and each later branch tests the next
			// position. Text is parsed as hex, so "1F" stores 31, and an index above 2 matches no
			// branch.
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
