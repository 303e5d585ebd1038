/*
 * Presents a Change Connection Link Key packet as a one-entry editable field list holding its
 * Connection_Handle. The constructor and UpdateFieldInfoFromPacket read the handle out of the
 * packet. UpdatePacketFromFieldInfo writes a hex string back into it when position 0 is edited.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class ChangeConnectionLinkKeyInfo : PacketInfoBase {
      public ChangeConnectionLinkKeyInfo( ChangeConnectionLinkKey packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Change Connection Link Key"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         ChangeConnectionLinkKey p = (ChangeConnectionLinkKey)packet;

         // The list is cleared before the single entry is added, so a refresh never leaves stale
         // entries behind.
         fieldInfoList.Clear();

         fieldInfoList.Add(
             new PacketFieldInfo(
                   "Connection_Handle",
                   "Connection_Handle used to identify a connection.",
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
         ChangeConnectionLinkKey p = (ChangeConnectionLinkKey)packet;
         // Pre-incrementing from -1 makes the only test compare index with 0; other indexes leave
         // the packet untouched.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // For example "0001" parses to 1; the value is not checked against the "0000" and
            // "0EFF" strings here.
            p.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 );
            return;
         }
      }
   }
}
