/*
 * Shows a Command Complete reply carrying a command packet count, a 16-bit opcode, a status and an
 * AFH channel assessment mode as four hexadecimal field entries, and writes edited text back into
 * the packet. The constructor builds the list. UpdateFieldInfoFromPacket rebuilds it from
 * packet.UserFields, and UpdatePacketFromFieldInfo maps each list position back to a field, so
 * both methods must keep the same order.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForReadAfhChannelAssessmentModeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForReadAfhChannelAssessmentModeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadAfhChannelAssessmentMode packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Read Afh Channel Assessment Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadAfhChannelAssessmentMode)this.packet;
      // Clearing first lets repeated calls rebuild the list instead of appending to it, which
      // keeps the positions at 0 to 3.
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // The opcode is shown 16 bits wide together with its name, which is found by mapping the raw
      // value to an opcode and then to a string.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AFH Channel Assessment Mode", AfhChannelAssessmentModeInfo.AfhChannelAssessmentModeToDescription(), 8, this.FormatValue(packet.UserFields.AfhChannelAssessmentMode, 8, false), AfhChannelAssessmentModeInfo.AfhChannelAssessmentModeToString(AfhChannelAssessmentModeInfo.ValueToAfhChannelAssessmentMode(packet.UserFields.AfhChannelAssessmentMode)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadAfhChannelAssessmentMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadAfhChannelAssessmentMode)this.packet;
      // From -1, each else-if increments i before comparing, so the branches test index 0, 1, 2
      // and 3 in order; any other index matches none and changes nothing.
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if ((index == ++i)) {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        // The text is parsed as base 16, so "03" stores 3; text that is not hexadecimal makes
        // Convert.ToUInt32 throw before the field changes.
        packet.UserFields.AfhChannelAssessmentMode = Convert.ToUInt32(value, 16);
      }
    }
  }
}
