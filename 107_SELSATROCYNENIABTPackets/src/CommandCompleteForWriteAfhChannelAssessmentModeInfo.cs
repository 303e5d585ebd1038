/*
 * Presents a Command Complete reply made of a command packet count, a 16-bit opcode and a status
 * as editable hexadecimal entries, and parses edits back into packet.UserFields. Construction
 * triggers the first build of the entries. The update methods share one field order: the count at
 * 0, the opcode at 1 and the status at 2.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForWriteAfhChannelAssessmentModeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForWriteAfhChannelAssessmentModeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteAfhChannelAssessmentMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Write Afh Channel Assessment Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteAfhChannelAssessmentMode)this.packet;
      // Rebuilding from empty keeps the entry count at three however often this runs.
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteAfhChannelAssessmentMode)this.packet;
      // i is incremented inside each condition, and only when the earlier conditions failed, so it
      // equals that branch's position when the comparison is made.
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        // The opcode cannot be edited here: a change at position 1 raises an exception and the
        // packet stays as it was.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if ((index == ++i)) {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  }
}
