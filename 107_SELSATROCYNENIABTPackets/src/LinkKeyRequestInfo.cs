/*
 * Wraps a Link Key Request packet as a one-entry editable field list holding its 48-bit BD_ADDR.
 * The constructor and UpdateFieldInfoFromPacket read the address, and editing position 0 writes a
 * parsed hex string back into the packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class LinkKeyRequestInfo : PacketInfoBase {
      public LinkKeyRequestInfo( LinkKeyRequest packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Link Key Request"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         LinkKeyRequest p = (LinkKeyRequest)packet;

         // The list is cleared so a rebuild still holds a single entry.
         fieldInfoList.Clear();

         fieldInfoList.Add(
            new PacketFieldInfo(
                  "BD_ADDR",
                  "BD_ADDR of the Device which a stored link key is being requested.",
                  48,
                  FormatValue( p.UserFields.BdAddr, 48 ),
                  "",
                  "", "",
                  true,
                  true,
                  false
                  )
                );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         LinkKeyRequest p = (LinkKeyRequest)packet;
         // Only index 0 matches after the pre-increment; other indexes leave the packet unchanged.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // A 64-bit parse is used because six bytes do not fit in 32 bits; for example
            // "AABBCCDDEEFF" stores 0xAABBCCDDEEFF.
            p.UserFields.BdAddr = Convert.ToUInt64( value, 16 );
            return;
         }
      }
   }
}
