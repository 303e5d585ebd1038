/*
 * Turns the status packet for the enhanced setup command into an ordered list of three display
 * fields and applies edits from that list back to the packet. Both directions share one order:
 * Status at 0, Num HCI Command Packets at 1 and Command OpCode at 2. The constructor builds the
 * list once, and UpdatePacketFromFieldInfo itself leaves fieldInfoList untouched.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
	public class CommandStatusForEnhancedSetupSynchronousConnectionInfo : PacketInfoBase {

		public CommandStatusForEnhancedSetupSynchronousConnectionInfo( CommandStatusForEnhancedSetupSynchronousConnection packet ) : base(packet) {

			UpdateFieldInfoFromPacket();
		}



		#region Packet Members
		public override string Name { get { return "Command Status For Enhanced Setup Synchronous Connection"; } }
		public override string DisplayGroup { get { return "Link Control";} }
		#endregion

		#region PacketInfoBase Members


		public override void UpdateFieldInfoFromPacket() {

			CommandStatusForEnhancedSetupSynchronousConnection p = (CommandStatusForEnhancedSetupSynchronousConnection)packet;

			fieldInfoList.Clear();
			// Zero is decoded as a command status and 1 to 255 as an error code. Any other value,
			// such as 0x100 set through index 0, falls to the last branch and shows only its
			// formatted number.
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

			CommandStatusForEnhancedSetupSynchronousConnection p = (CommandStatusForEnhancedSetupSynchronousConnection)packet;

			// Local element count
			int n = -1;

			if ( index == ++n ) {
				// Parsed as base 16 into 32 bits, so this accepts values wider than the 8 bits
				// listed for Status; non-hex text makes Convert throw.
				p.UserFields.Status = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				p.UserFields.NumHciCommandPackets = (UInt32) Convert.ToUInt32( value, 16 );
			}
			else if ( index == ++n ) {
				// Command OpCode is read-only here, so editing position 2 always throws.
				throw new Exception( "Tried to set non-settable field CommandOpcode" );
			}
		}

		#endregion
	}
}
