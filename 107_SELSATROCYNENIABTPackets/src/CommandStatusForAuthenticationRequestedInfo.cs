/*
 * Wraps the Command Status packet for Authentication Requested so it can be shown and edited as a
 * field list. The list holds Status at 0, Num HCI Command Packets at 1 and Command OpCode at 2.
 * UpdatePacketFromFieldInfo maps positions back to fields in that same order. The Status entry's
 * description and text depend on the value itself: zero is described through CommandStatusInfo,
 * values 1 to 255 through ErrorCodeInfo, and anything larger gets no description. Because edits do
 * not rebuild the list, a changed Status switches lookup tables only after
 * UpdateFieldInfoFromPacket runs again.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class CommandStatusForAuthenticationRequestedInfo : PacketInfoBase {
      public CommandStatusForAuthenticationRequestedInfo( CommandStatusForAuthenticationRequested packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Command Status For Authentication Requested"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         CommandStatusForAuthenticationRequested p = (CommandStatusForAuthenticationRequested)packet;

         // The list is cleared so the same three positions are produced on every rebuild,
         // whichever Status branch is taken.
         fieldInfoList.Clear();

         // A zero Status is described as a command status rather than an error code.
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
            // Values 1 to 255 are treated as error codes; for example 0x0C takes this branch and
            // gets its text from ErrorCodeInfo.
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
            // This branch covers any value above 255, such as 0x100, which neither lookup is asked
            // to describe, so the entry shows only the formatted number.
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
         // The opcode text comes from CommandOpcodeInfo; this entry is read-only, as the setter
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
         CommandStatusForAuthenticationRequested p = (CommandStatusForAuthenticationRequested)packet;
         // Pre-incrementing from -1 lines the tests up with positions 0, 1 and 2; any other index
         // returns without a change.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // Setting Status here does not move the entry between the three description branches
            // until the list is rebuilt.
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            p.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 );
            return;
         }
         // Position 2 is the opcode, and an edit there throws an exception rather than silently
         // doing nothing.
         if ( index == ++varIndex ) {
            throw new Exception( "Tried to set non-settable field CommandOpcode" );
         }
      }
   }
}
