/*
 * Maps a packet holding one inquiry scan type byte to a single hexadecimal entry and back. The
 * entry's description and value name come from the InquiryScanTypeInfo type nested in the packet's
 * UserFieldsWrapper.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class WriteInquiryScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public WriteInquiryScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType packet) : base(packet) {
      // Running the refresh here means the entry reflects the packet as soon as the object is
      // built.
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Write Inquiry Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType)this.packet;
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Scan Type", SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType.UserFieldsWrapper.InquiryScanTypeInfo.InquiryScanTypeToDescription(), 8, this.FormatValue(packet.UserFields.InquiryScanType, 8, false), SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType.UserFieldsWrapper.InquiryScanTypeInfo.InquiryScanTypeToString(SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType.UserFieldsWrapper.InquiryScanTypeInfo.ValueToInquiryScanType(packet.UserFields.InquiryScanType)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.WriteInquiryScanType)this.packet;
      // The chain has one branch, for index 0, and other indexes do nothing; the text is parsed as
      // base 16, so "01" stores 1.
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.InquiryScanType = Convert.ToUInt32(value, 16);
      }
    }
  }
}
