/*
 * Describes a packet with no user fields: UpdateFieldInfoFromPacket leaves the entry list empty,
 * and UpdatePacketFromFieldInfo ignores every index and value.
 */
namespace SELSATRO.CYNENIA.BT.Packets {
  public class ReadAfhChannelAssessmentModeInfo : SELSATRO.Framework.PacketInfoBase {
    public ReadAfhChannelAssessmentModeInfo(SELSATRO.CYNENIA.BT.Packets.ReadAfhChannelAssessmentMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Read Afh Channel Assessment Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      // The cast still runs, so a packet of another type throws InvalidCastException.
      SELSATRO.CYNENIA.BT.Packets.ReadAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.ReadAfhChannelAssessmentMode)this.packet;
      this.fieldInfoList.Clear();
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
    }
  }
}
