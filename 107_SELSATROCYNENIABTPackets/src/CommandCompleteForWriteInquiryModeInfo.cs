/*
 * Maps a Command Complete reply holding a command packet count, a 16-bit opcode and a status to
 * three hexadecimal entries, and maps edited strings back. UpdateFieldInfoFromPacket sets the
 * positions and UpdatePacketFromFieldInfo relies on them. Reordering the Add calls without also
 * changing the else-if chain would route edits to the wrong field.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForWriteInquiryModeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForWriteInquiryModeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryMode packet) : base(packet) {
      // Populating here ensures the entries match the packet from the moment the object exists.
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Write Inquiry Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryMode)this.packet;
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForWriteInquiryMode)this.packet;
      // The chain tests index 0, 1 and 2 in turn; any other index is ignored.
      int i = -1;
      if ((index == ++i)) {
        // The text is parsed as base 16 into a 32-bit value, so "FF" stores 255; non-hex text
        // throws from Convert.ToUInt32.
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
