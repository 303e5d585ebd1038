/*
 * Wraps an Authentication Complete packet so its fields can be shown and edited as text. The
 * constructor fills the inherited field list from the packet. UpdateFieldInfoFromPacket rebuilds
 * that list, and UpdatePacketFromFieldInfo parses a hex string for one list position back into the
 * packet. The two methods share the order of the list: Status is position 0 and Connection Handle
 * is position 1.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class AuthenticationCompleteInfo : PacketInfoBase {
      public AuthenticationCompleteInfo( AuthenticationComplete packet )
         : base( packet ) {
         // The list is filled at construction, so a new instance already reflects the packet's
         // values without a separate call.
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Authentication Complete"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         AuthenticationComplete p = (AuthenticationComplete)packet;

         // The list is rebuilt from scratch on every call, so calling it again after an edit
         // replaces entries instead of appending duplicates.
         fieldInfoList.Clear();

         // The Status description and text come from ErrorCodeInfo, so the shown meaning follows
         // the numeric value; for example 0x05 is looked up as an error code.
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
         fieldInfoList.Add(
             new PacketFieldInfo(
                   "Connection Handle",
                   "Connection_Handle.",
                   16,
                   FormatValue( p.UserFields.ConnectionHandle, 16 ),
                   "",
                   "0000", "0EFF",
                   true,
                   true,
                   false
                   )
                 );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         AuthenticationComplete p = (AuthenticationComplete)packet;
         // varIndex starts at -1 and is pre-incremented before each test, so the tests match index
         // 0, then 1, in the order the entries were added. An index outside that range falls
         // through and changes nothing.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // Input is read as base 16, so "1F" stores 31; text that is not hex makes Convert
            // throw, and the packet is left unchanged.
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            p.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 );
            return;
         }
      }
   }
}
