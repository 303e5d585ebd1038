/*
 * Renders a Command Complete reply with a command packet count, a 16-bit opcode and a status as
 * hexadecimal field entries, and applies edits back to the packet. The constructor runs
 * UpdateFieldInfoFromPacket once. After that, entry positions 0 to 2 tie each displayed field to
 * the branch in UpdatePacketFromFieldInfo that writes it.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForWriteInquiryScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForWriteInquiryScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryScanType packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Write Inquiry Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      // A packet of another type here makes the cast throw InvalidCastException.
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryScanType)this.packet;
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // The opcode is shown 16 bits wide with a name from two lookups: raw value to opcode, then
      // opcode to string.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryScanType)this.packet;
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        // Editing position 1 always throws, since the opcode is not writable through this method.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if ((index == ++i)) {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  }
}
