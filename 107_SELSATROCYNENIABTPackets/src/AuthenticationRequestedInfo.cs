/*
 * Wraps an Authentication Requested packet for display and editing. Its field list holds one
 * entry, Connection_Handle, which is rebuilt from the packet on construction and on each refresh.
 * Editing position 0 parses a hex string into the packet's handle.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class AuthenticationRequestedInfo : PacketInfoBase {
      public AuthenticationRequestedInfo( AuthenticationRequested packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Authentication Requested"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         AuthenticationRequested p = (AuthenticationRequested)packet;

         // The list is cleared first so repeated refreshes keep exactly one entry.
         fieldInfoList.Clear();

         fieldInfoList.Add(
             new PacketFieldInfo(
                   "Connection_Handle",
                   "Connection_Handle to be used to set up authentication for all Connection Handles with the same BR/EDR Controller end-point as the specified Connection_Handle.",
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
         AuthenticationRequested p = (AuthenticationRequested)packet;
         // varIndex is pre-incremented, so only index 0 matches; any other index returns without
         // touching the packet.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // The hex string is parsed as a 32-bit value and stored without being compared against
            // the "0000" and "0EFF" strings given to the list entry.
            p.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 );
            return;
         }
      }
   }
}
