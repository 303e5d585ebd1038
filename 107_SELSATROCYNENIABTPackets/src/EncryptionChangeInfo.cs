/*
 * Presents an Encryption Change packet as an editable list of three fields: Status at 0,
 * Connection Handle at 1 and Encryption_Enabled at 2. The constructor and
 * UpdateFieldInfoFromPacket read these from the packet, attaching lookup text for Status and
 * Encryption_Enabled. UpdatePacketFromFieldInfo parses a hex string into the field at the given
 * position. Lookup text refreshes only when the list is rebuilt.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class EncryptionChangeInfo : PacketInfoBase {
      public EncryptionChangeInfo( EncryptionChange packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Encryption Change"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         EncryptionChange p = (EncryptionChange)packet;

         // Clearing first keeps the three positions stable across rebuilds, which the setter's
         // position counting depends on.
         fieldInfoList.Clear();

         // Status is always described through ErrorCodeInfo here, with no separate branch for
         // zero.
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
         // The handle is stored as read from the packet; "0000" and "0EFF" are passed with it but
         // are not enforced by the setter.
         fieldInfoList.Add(
             new PacketFieldInfo(
                   "Connection Handle",
                   "Connection_Handle for which the link layer encryption has been enabled/ disabled for all Connection_Handles with the same BR/EDR Controller endpoint as the specified Connection_Handle.",
                   16,
                   FormatValue( p.UserFields.ConnectionHandle, 16 ),
                   "",
                   "0000", "0EFF",
                   true,
                   true,
                   false
                   )
                 );
         // The description and text for Encryption_Enabled come from lookup helpers nested in the
         // packet type, converting the raw value before it is turned into a string.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Encryption_Enabled",
                  EncryptionChange.UserFieldsWrapper.EncryptionEnabledInfo.EncryptionEnabledToDescription(),
                  8,
                  FormatValue( p.UserFields.EncryptionEnabled, 8 ),
                  EncryptionChange.UserFieldsWrapper.EncryptionEnabledInfo.EncryptionEnabledToString( EncryptionChange.UserFieldsWrapper.EncryptionEnabledInfo.ValueToEncryptionEnabled( p.UserFields.EncryptionEnabled ) ),
                  "", "",
                  true,
                  false,
                  false
                  )
                );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         EncryptionChange p = (EncryptionChange)packet;
         // Pre-incrementing from -1 makes the tests match positions 0, 1 and 2 in list order; any
         // other index changes nothing.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            p.UserFields.Status = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            p.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            // For example "01" stores 1, but the displayed Encryption_Enabled text keeps its
            // previous lookup until UpdateFieldInfoFromPacket runs again.
            p.UserFields.EncryptionEnabled = Convert.ToUInt32( value, 16 );
            return;
         }
      }
   }
}
