/*
 * Shows a packet with a single AFH channel assessment mode byte as one hexadecimal entry, and
 * parses edited text back into it. The entry's description and value name come from the
 * AfhChannelAssessmentModeInfo type, reached by full path through the packet's UserFieldsWrapper.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class WriteAfhChannelAssessmentModeInfo : SELSATRO.Framework.PacketInfoBase {
    public WriteAfhChannelAssessmentModeInfo(SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Write Afh Channel Assessment Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode)this.packet;
      this.fieldInfoList.Clear();
      // The display name is found in two steps: the raw value is mapped to a mode value, then the
      // mode to a string.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AFH Channel Assessment Mode", SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode.UserFieldsWrapper.AfhChannelAssessmentModeInfo.AfhChannelAssessmentModeToDescription(), 8, this.FormatValue(packet.UserFields.AfhChannelAssessmentMode, 8, false), SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode.UserFieldsWrapper.AfhChannelAssessmentModeInfo.AfhChannelAssessmentModeToString(SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode.UserFieldsWrapper.AfhChannelAssessmentModeInfo.ValueToAfhChannelAssessmentMode(packet.UserFields.AfhChannelAssessmentMode)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.WriteAfhChannelAssessmentMode)this.packet;
      // Only index 0 exists and matches the single entry; any other index leaves the packet
      // unchanged.
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.AfhChannelAssessmentMode = Convert.ToUInt32(value, 16);
      }
    }
  }
}
