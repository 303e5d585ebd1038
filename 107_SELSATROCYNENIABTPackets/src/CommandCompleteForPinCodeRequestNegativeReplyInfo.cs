/*
 * Wraps the Command Complete packet for a PIN Code Request Negative Reply so it can be shown and
 * edited as a field list. The list has four entries in a fixed order: Num HCI Command Packets at
 * 0, Command OpCode at 1, Status at 2 and BD_ADDR at 3. UpdatePacketFromFieldInfo relies on that
 * same order when it maps an edited position back to a packet field. Edits do not rebuild the
 * list, so displayed lookups such as the Status text refresh only when UpdateFieldInfoFromPacket
 * runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class CommandCompleteForPinCodeRequestNegativeReplyInfo : PacketInfoBase {
      public CommandCompleteForPinCodeRequestNegativeReplyInfo( CommandCompleteForPinCodeRequestNegativeReply packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Command Complete For Pin Code Request Negative Reply"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         CommandCompleteForPinCodeRequestNegativeReply p = (CommandCompleteForPinCodeRequestNegativeReply)packet;

         // The list is cleared so each rebuild yields the same four positions that the setter
         // counts on.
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
         // The opcode's description and text are resolved through CommandOpcodeInfo from the
         // packet's current value. This entry cannot be written back, as the setter shows.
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
         // The Status text is always looked up through ErrorCodeInfo here, with no separate
         // handling for a zero value.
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
         // BD_ADDR is 48 bits wide, too wide for a 32-bit value, which is why its setter parses
         // with ToUInt64.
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
         CommandCompleteForPinCodeRequestNegativeReply p = (CommandCompleteForPinCodeRequestNegativeReply)packet;
         // The counter advances once per test, so the tests line up with list positions 0 to 3; an
         // index beyond 3 matches nothing and returns silently.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            p.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
            return;
         }
         // Position 1 is the opcode, so an edit there throws an exception rather than quietly
         // leaving the packet unchanged.
         if ( index == ++varIndex ) {
            throw new Exception( "Tried to set non-settable field CommandOpcode" );
         }
         if ( index == ++varIndex ) {
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            // For example "001122334455" parses to 0x001122334455; anything longer than 16 hex
            // digits overflows and throws.
            p.UserFields.BdAddr = Convert.ToUInt64( value, 16 );
            return;
         }
      }
   }
}
