/*
 * Wraps a packet that exposes no fields: its entry list is cleared and left empty, and edit
 * requests for any index do nothing.
 */
namespace SELSATRO.CYNENIA.BT.Packets {
  public class ReadInquiryModeInfo : SELSATRO.Framework.PacketInfoBase {
    public ReadInquiryModeInfo(SELSATRO.CYNENIA.BT.Packets.ReadInquiryMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Read Inquiry Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.ReadInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.ReadInquiryMode)this.packet;
      // Because this only clears, repeated refreshes always leave the list empty.
      this.fieldInfoList.Clear();
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
    }
  }
}
