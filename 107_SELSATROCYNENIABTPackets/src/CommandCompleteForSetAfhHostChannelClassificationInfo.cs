/*
 * Shows a Command Complete reply with a command packet count, a 16-bit opcode and a status as
 * three hexadecimal field entries, and writes edits back. The entry list holds positions 0 to 2.
 * UpdatePacketFromFieldInfo reproduces those positions by counting through its else-if chain, so
 * the two methods must stay in step.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForSetAfhHostChannelClassificationInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForSetAfhHostChannelClassificationInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForSetAfhHostChannelClassification packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Set Afh Host Channel Classification";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForSetAfhHostChannelClassification packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForSetAfhHostChannelClassification)this.packet;
      // Clearing before adding keeps repeated refreshes from stacking duplicate entries.
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // Status is the last entry here; its text form comes from mapping the raw value to an error
      // code and then to a string.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForSetAfhHostChannelClassification packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForSetAfhHostChannelClassification)this.packet;
      // With i starting at -1, the chain checks positions 0, 1 and 2; an index of 3 or more falls
      // through and leaves the packet untouched.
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
    }
  }
}
