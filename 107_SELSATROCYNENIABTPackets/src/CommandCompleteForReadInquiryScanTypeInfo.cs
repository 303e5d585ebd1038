/*
 * Turns a Command Complete reply with a command packet count, a 16-bit opcode, a status byte and
 * an inquiry scan type byte into an editable list of hexadecimal field entries, and back again.
 * UpdateFieldInfoFromPacket writes the entries in a fixed order. UpdatePacketFromFieldInfo counts
 * positions in that same order to choose which packet field a string goes to.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForReadInquiryScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForReadInquiryScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryScanType packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Read Inquiry Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryScanType)this.packet;
      // The list is emptied before it is refilled, so each call leaves exactly four entries.
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // Status appears as its raw byte and as an error code name, derived by mapping the value to
      // an error code and then to text.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Scan Type", InquiryScanTypeInfo.InquiryScanTypeToDescription(), 8, this.FormatValue(packet.UserFields.InquiryScanType, 8, false), InquiryScanTypeInfo.InquiryScanTypeToString(InquiryScanTypeInfo.ValueToInquiryScanType(packet.UserFields.InquiryScanType)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryScanType)this.packet;
      // i steps through 0, 1, 2 and 3 across the chain, because each condition increments it only
      // when the previous conditions failed; indexes beyond 3 are ignored.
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
        // This is a base-16 parse, so "0A" becomes 10; bad hex throws before the field is changed.
        packet.UserFields.InquiryScanType = Convert.ToUInt32(value, 16);
      }
    }
  }
}
