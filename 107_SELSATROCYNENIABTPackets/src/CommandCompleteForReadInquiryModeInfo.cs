/*
 * Shows a Command Complete reply holding a command packet count, a 16-bit opcode, a status and an
 * inquiry mode as four hexadecimal entries, and parses edited text back into the packet. Entries
 * are built in the constructor and rebuilt by UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo
 * picks the target field by list position, so adding or reordering an entry means changing both
 * methods together.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForReadInquiryModeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForReadInquiryModeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryMode packet) : base(packet) {
      // Filling the list here means it already reflects the packet before any caller reads or
      // edits the fields.
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Read Inquiry Mode";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryMode)this.packet;
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // The inquiry mode byte is shown raw and also as a name, obtained by converting the value to
      // an inquiry mode and then to a string.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Mode", InquiryModeInfo.InquiryModeToDescription(), 8, this.FormatValue(packet.UserFields.InquiryMode, 8, false), InquiryModeInfo.InquiryModeToString(InquiryModeInfo.ValueToInquiryMode(packet.UserFields.InquiryMode)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryMode packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadInquiryMode)this.packet;
      // Each else-if bumps i first, so the positions tested are 0, 1, 2 and 3.
      int i = -1;
      if ((index == ++i)) {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        // Position 1 is the opcode; editing it always throws, so a caller's change to that entry
        // never reaches the packet.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if ((index == ++i)) {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        packet.UserFields.InquiryMode = Convert.ToUInt32(value, 16);
      }
    }
  }
}
