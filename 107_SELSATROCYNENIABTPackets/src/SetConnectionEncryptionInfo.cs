/*
 * Wraps a Set Connection Encryption packet as an editable list of two fields, Connection_Handle at
 * 0 and Encryption_Enable at 1. The constructor and UpdateFieldInfoFromPacket read both from the
 * packet. For Encryption_Enable, lookup text comes from helpers nested in the packet type.
 * UpdatePacketFromFieldInfo parses a hex string into the field at the given position, without
 * refreshing the list.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class SetConnectionEncryptionInfo : PacketInfoBase {
      public SetConnectionEncryptionInfo( SetConnectionEncryption packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Set Connection Encryption"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         SetConnectionEncryption p = (SetConnectionEncryption)packet;

         // The list is cleared so every rebuild yields exactly these two positions.
         fieldInfoList.Clear();

         // "0000" and "0EFF" are passed along with the handle, but the setter does not compare
         // edits against them.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Connection_Handle",
                  "Connection_Handle to be used to enable/disable the link layer encryption for all Connection_Handles with the same BR/EDR Controller end-point as the specified Connection_Handle.",
                  16,
                  FormatValue( p.UserFields.ConnectionHandle, 16 ),
                  "",
                  "0000", "0EFF",
                  true,
                  true,
                  false
                  )
                );
         // The raw value is converted by the packet type's own EncryptionEnableInfo helpers before
         // it is turned into text.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Encryption_Enable",
                  SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableInfo.EncryptionEnableToDescription(),
                  8,
                  FormatValue( p.UserFields.EncryptionEnable, 8 ),
                  SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableInfo.EncryptionEnableToString( SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableInfo.ValueToEncryptionEnable( p.UserFields.EncryptionEnable ) ),
                  "", "",
                  true,
                  false,
                  false
                  )
                );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         SetConnectionEncryption p = (SetConnectionEncryption)packet;
         // The counter is pre-incremented, so the tests match index 0 and then 1; any other index
         // leaves the packet unchanged.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            p.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            // For example "01" stores 1; the Encryption_Enable text in the list reflects it only
            // after UpdateFieldInfoFromPacket is called again.
            p.UserFields.EncryptionEnable = Convert.ToUInt32( value, 16 );
            return;
         }
      }
   }
}
