/*
 * Presents a packet with nothing to edit: the entry list stays empty after every refresh, and
 * UpdatePacketFromFieldInfo accepts any index without changing the packet.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class ReadInquiryScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public ReadInquiryScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.ReadInquiryScanType packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Read Inquiry Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.ReadInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.ReadInquiryScanType)this.packet;
      this.fieldInfoList.Clear();
    }
    /// <summary>
    /// No entries exist, so no index has a field to write.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value) {
    }
  }
}
