/*
 * Presents a packet's lone inquiry mode byte as a single hexadecimal entry and writes edited text
 * back. The description and name lookups are reached through the InquiryModeInfo type nested in
 * the packet's UserFieldsWrapper.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class WriteInquiryModeInfo : SELSATRO.Framework.PacketInfoBase {
    public WriteInquiryModeInfo(SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Write Inquiry Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode)this.packet;
      // Clearing keeps exactly one entry after each refresh.
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Mode", SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode.UserFieldsWrapper.InquiryModeInfo.InquiryModeToDescription(), 8, this.FormatValue(packet.UserFields.InquiryMode, 8, false), SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode.UserFieldsWrapper.InquiryModeInfo.InquiryModeToString(SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode.UserFieldsWrapper.InquiryModeInfo.ValueToInquiryMode(packet.UserFields.InquiryMode)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.WriteInquiryMode)this.packet;
      int i = -1;
      // Index 0 is the only position; text like "02" parses as hex to 2, and non-hex text throws.
      if ((index == ++i)) {
        packet.UserFields.InquiryMode = Convert.ToUInt32(value, 16);
      }
    }
  }
}
