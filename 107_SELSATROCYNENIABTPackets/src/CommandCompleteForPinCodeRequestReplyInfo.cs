/*
 * Wraps the Command Complete packet for a PIN Code Request Reply for display and editing. It
 * builds a four-entry list: Num HCI Command Packets at 0, Command OpCode at 1, Status at 2 and
 * BD_ADDR at 3. UpdatePacketFromFieldInfo uses the same positions to write edited hex strings back
 * into the packet. The list is not refreshed by an edit, so UpdateFieldInfoFromPacket has to be
 * called again to see derived text such as the Status description change.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class CommandCompleteForPinCodeRequestReplyInfo : PacketInfoBase {
      public CommandCompleteForPinCodeRequestReplyInfo( CommandCompleteForPinCodeRequestReply packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Command Complete For Pin Code Request Reply"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         CommandCompleteForPinCodeRequestReply p = (CommandCompleteForPinCodeRequestReply)packet;

         // Clearing before adding keeps the positions fixed at 0 to 3 across repeated rebuilds.
         fieldInfoList.Clear();

         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Num HCI Command Packets",
                  "",
                  8,
                  FormatValue( p.UserFields.NumHciCommandPackets, 8 ),
                  "",
                  "", "",
                  true,
                  false,
                  false
                  ) );
         // The opcode text comes from CommandOpcodeInfo. Position 1 cannot be edited, so this
         // entry only reflects the packet.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Command OpCode",
                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                  16,
                  FormatValue( p.UserFields.CommandOpcode, 16 ),
                  CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( p.UserFields.CommandOpcode ) ),
                  "", "",
                  false,
                  true,
                  false
                  ) );
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Status",
                  ErrorCodeInfo.ErrorCodeToDescription(),
                  8,
                  FormatValue( p.UserFields.Status, 8 ),
                  ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( p.UserFields.Status ) ),
                  "", "",
                  true,
                  false,
                  false
                  ) );
         // The 48-bit width matches the ToUInt64 parse in the setter, since a 32-bit parse cannot
         // hold six bytes.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "BD_ADDR",
                  "",
                  48,
                  FormatValue( p.UserFields.BdAddr, 48 ),
                  "",
                  "", "",
                  true,
                  true,
                  false
                  ) );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         CommandCompleteForPinCodeRequestReply p = (CommandCompleteForPinCodeRequestReply)packet;
         // Each test pre-increments the counter, so the tests compare index with 0, 1, 2 and 3 in
         // list order; any other index changes nothing.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            p.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
            return;
         }
         // The opcode is read-only here, so editing position 1 throws an exception instead of
         // being ignored.
         if ( index == ++varIndex ) {
            throw new Exception( "Tried to set non-settable field CommandOpcode" );
         }
         if ( index == ++varIndex ) {
            // Only the stored number changes; the Status text shown in the list keeps its old
            // lookup until the list is rebuilt.
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            p.UserFields.BdAddr = Convert.ToUInt64( value, 16 );
            return;
         }
      }
   }
}
