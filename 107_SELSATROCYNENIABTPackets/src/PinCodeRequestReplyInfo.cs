/*
 * Wraps a PIN Code Request Reply packet so its fields can be displayed and edited: BD Address at
 * 0, PIN_Code_Length at 1 and Pin Code at 2. The Pin Code entry's width is derived from the
 * packet's PinCodeList count, at 8 bits per element. Edits to position 2 split a hex string into
 * two-character pairs, one per list element. PIN_Code_Length and the list size are handled
 * separately, so changing the length does not resize the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
   public class PinCodeRequestReplyInfo : PacketInfoBase {
      public PinCodeRequestReplyInfo( PinCodeRequestReply packet )
         : base( packet ) {
         UpdateFieldInfoFromPacket();
      }

      public override string Name {
         get { return "Pin Code Request Reply"; }
      }

      public override string DisplayGroup {
         get { return "Link Control"; }
      }

      public override void UpdateFieldInfoFromPacket() {
         PinCodeRequestReply p = (PinCodeRequestReply)packet;

         // Clearing first keeps the three positions fixed, which the setter's counting relies on.
         fieldInfoList.Clear();

         fieldInfoList.Add(
            new PacketFieldInfo(
                  "BD Address",
                  "BD_ADDR of the Device which the PIN code is for.",
                  48,
                  FormatValue( p.UserFields.BdAddress, 48 ),
                  "",
                  "", "",
                  true,
                  true,
                  false
                  )
                );
         // The strings "01" and "10" travel with this entry, but the setter stores any value that
         // parses.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "PIN_Code_Length",
                  "The PIN code length specifics the length, in octets, of the PIN code to be used.",
                  8,
                  FormatValue( p.UserFields.PinCodeLength, 8 ),
                  "",
                  "01", "10",
                  true,
                  true,
                  false
                  )
                );
         // The width follows the list size; for example a four-element list gives 32 bits, and the
         // whole list is formatted as one value.
         fieldInfoList.Add(
            new PacketFieldInfo(
                  "Pin Code",
                  "PIN Code for the device that is to be connecetd " ,
                  p.UserFields.PinCodeList.Count * 8,
                  FormatValue( p.UserFields.PinCodeList, p.UserFields.PinCodeList.Count * 8 ),
                  "",
                  "", "",
                  true,
                  false,
                  false
                  )
                );
      }

      public override void UpdatePacketFromFieldInfo( int index, string value ) {
         PinCodeRequestReply p = (PinCodeRequestReply)packet;
         int varIndex = -1;
         if ( index == ++varIndex ) {
            p.UserFields.BdAddress = Convert.ToUInt64( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            // Only the stored length number changes; PinCodeList keeps its current count.
            p.UserFields.PinCodeLength = Convert.ToUInt32( value, 16 );
            return;
         }
         if ( index == ++varIndex ) {
            // The edited text is passed through the base helper together with the list count
            // before it is split.
            value = AddLeadingZerosAndCheckValueStringLength( value, p.UserFields.PinCodeList.Count );
            int i = 0;
            // Each pass consumes two characters and writes one element. For example "0A0B" sets
            // element 0 to 0x0A and element 1 to 0x0B. The loop needs an even length no longer
            // than twice the list count, or Substring or the list indexer throws.
            while ( value.Length > 0 ) {
               string byteString = value.Substring( 0, 2 );
               value = value.Remove( 0, 2 );
               p.UserFields.PinCodeList[i] = Convert.ToUInt32( byteString, 16 );
               i++;
            }
            return;
         }
      }
   }
}
