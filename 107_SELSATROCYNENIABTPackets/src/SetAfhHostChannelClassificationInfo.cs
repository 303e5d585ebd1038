/*
 * Exposes a packet's AFH host channel classification byte list as one hexadecimal entry, and
 * splits edited text back into that list byte by byte. The entry's bit width follows the list
 * length. The edit path assigns into existing list positions by index rather than adding entries.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class SetAfhHostChannelClassificationInfo : SELSATRO.Framework.PacketInfoBase {
    public SetAfhHostChannelClassificationInfo(SELSATRO.CYNENIA.BT.Packets.SetAfhHostChannelClassification packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Set Afh Host Channel Classification";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.SetAfhHostChannelClassification packet = (SELSATRO.CYNENIA.BT.Packets.SetAfhHostChannelClassification)this.packet;
      this.fieldInfoList.Clear();
      // The width is Count * 8 bits, so a 10-entry list is shown as one 80-bit value.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AFH Host Channel Classification", "", ((packet.UserFields.AfhHostChannelClassificationList).Count * 8), this.FormatValue(packet.UserFields.AfhHostChannelClassificationList, ((packet.UserFields.AfhHostChannelClassificationList).Count * 8), false), "", "", "", true, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.SetAfhHostChannelClassification packet = (SELSATRO.CYNENIA.BT.Packets.SetAfhHostChannelClassification)this.packet;
      int i = -1;
      if ((index == ++i)) {
        // The helper is passed the list length as the expected count.
        value = AddLeadingZerosAndCheckValueStringLength(value, (packet.UserFields.AfhHostChannelClassificationList).Count);
        int j = 0;
        // Each pass takes two hex digits for the next position: "0A0B" stores 10 at index 0 and 11
        // at index 1; an odd leftover character makes Substring(0, 2) throw.
        while ((value.Length > 0)) {
          string entry = value.Substring(0, 2);
          value = value.Remove(0, 2);
          packet.UserFields.AfhHostChannelClassificationList[j] = Convert.ToUInt32(entry, 16);
          ++j;
        }
      }
    }
  }
}
