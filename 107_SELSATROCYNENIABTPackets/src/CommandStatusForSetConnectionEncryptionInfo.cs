/*
 * Wraps the Command Status packet for Set Connection Encryption so it can be displayed and edited.
 * Its list holds Status at 0, Num HCI Command Packets at 1 and Command OpCode at 2, and
 * UpdatePacketFromFieldInfo uses the same positions to write edits back. Status text is chosen by
 * value: zero through CommandStatusInfo, 1 to 255 through ErrorCodeInfo, and larger values without
 * a description. Writing a new Status does not refresh the list, so the text follows the new value
 * only after UpdateFieldInfoFromPacket is called again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class CommandStatusForSetConnectionEncryptionInfo : PacketInfoBase {
      public CommandStatusForSetConnectionEncryptionInfo( CommandStatusForSetConnectionEncryption packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Command Status For Set Connection Encryption"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         CommandStatusForSetConnectionEncryption p = (CommandStatusForSetConnectionEncryption)packet;

         // The list is cleared first, which keeps exactly three entries in fixed positions on each
         // rebuild.
         fieldInfoList.Clear();

         // Zero is reported as a command status, not as an error code.
         if ( p.UserFields.Status == 0 ) {
            fieldInfoList.Add(
               new PacketFieldInfo(
                     "Status",
                     CommandStatusInfo.CommandStatusToDescription(),
                     8,
                     FormatValue( p.UserFields.Status, 8 ),
                     CommandStatusInfo.CommandStatusToString( CommandStatusInfo.ValueToCommandStatus( p.UserFields.Status ) ),
                     "", "",
                     true,
                     false,
                     false
                     )
                  );
         }
         else if ( p.UserFields.Status >= 1 && p.UserFields.Status <= 255 ) {
            // Nonzero values up to 255 are error codes; for example 0x12 gets its text from
            // ErrorCodeInfo.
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
                     )
                  );
         }
         else {
            // Values above 255 fall through to here and show only the formatted number with no
            // lookup text.
            fieldInfoList.Add(
               new PacketFieldInfo(
                     "Status",
                     "",
                     8,
                     FormatValue( p.UserFields.Status, 8 ),
                     "",
                     "", "",
                     true,
                     false,
                     false
                     )
                  );
         }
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
         // The opcode is shown with text from CommandOpcodeInfo but cannot be set, as the setter
         // shows.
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
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         CommandStatusForSetConnectionEncryption p = (CommandStatusForSetConnectionEncryption)packet;
         // Starting at -1 and pre-incrementing makes the tests compare index with 0, 1 and 2;
         // other indexes fall through unchanged.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // Only the number is stored, and the Status branch used for display is chosen again on
            // the next rebuild.
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            p.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
            return;
         }
         // The opcode position is read-only, and editing it throws an exception.
         if ( index == ++varIndex ) {
            throw new Exception( "Tried to set non-settable field CommandOpcode" );
         }
      }
   }
}
