/*
 * Wraps a PIN Code Request Negative Reply packet as a one-entry field list holding its BD Address.
 * UpdateFieldInfoFromPacket formats the 48-bit address from the packet. UpdatePacketFromFieldInfo
 * parses edited hex text for position 0 back into it.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class PinCodeRequestNegativeReplyInfo : PacketInfoBase {
      public PinCodeRequestNegativeReplyInfo( PinCodeRequestNegativeReply packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Pin Code Request Negative Reply"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         PinCodeRequestNegativeReply p = (PinCodeRequestNegativeReply)packet;

         // The list is rebuilt from scratch so it never holds more than this one entry.
         fieldInfoList.Clear();

         fieldInfoList.Add(
            new PacketFieldInfo(
                  "BD Address",
                  "BD_ADDR of the Device which this command is responding to.",
                  48,
                  FormatValue( p.UserFields.BdAddress, 48 ),
                  "",
                  "", "",
                  true,
                  true,
                  false
                     )
                  );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         PinCodeRequestNegativeReply p = (PinCodeRequestNegativeReply)packet;
         // Starting at -1 and pre-incrementing means only index 0 matches; other indexes return
         // without writing.
         int varIndex = -1;
         if ( index == ++varIndex ) {
            // ToUInt64 is used because the address is wider than 32 bits; for example
            // "0000000000FF" stores 255.
            p.UserFields.BdAddress = Convert.ToUInt64( value, 16 );
            return;
         }
      }
   }
}
