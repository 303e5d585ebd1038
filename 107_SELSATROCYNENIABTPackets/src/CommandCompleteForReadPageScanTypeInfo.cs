/*
 * Exposes a Command Complete reply carrying a command packet count, a 16-bit opcode, a status and
 * a page scan type as hexadecimal field entries, and copies edited values back. The constructor
 * populates the entries. Both update methods depend on the same fixed field order, positions 0
 * through 3.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class CommandCompleteForReadPageScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public CommandCompleteForReadPageScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadPageScanType packet) : base(packet) {
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Command Complete For Read Page Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      // The cast throws InvalidCastException if the base holds a packet of another type.
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadPageScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadPageScanType)this.packet;
      this.fieldInfoList.Clear();
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      // The opcode entry uses a 16-bit width and a flag pattern unlike the other three entries,
      // matching the one field that editing rejects.
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
      this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Scan Type", PageScanTypeInfo.PageScanTypeToDescription(), 8, this.FormatValue(packet.UserFields.PageScanType, 8, false), PageScanTypeInfo.PageScanTypeToString(PageScanTypeInfo.ValueToPageScanType(packet.UserFields.PageScanType)), "", "", true, false, false, global::SELSATRO.Framework.DataEntryMode.Hexadecimal));
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
      SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadPageScanType packet = (SELSATRO.CYNENIA.BT.Packets.CommandCompleteForReadPageScanType)this.packet;
      // Pre-incrementing i inside each condition numbers the branches 0 to 3 without hard-coded
      // constants.
      int i = -1;
      if ((index == ++i)) {
        // Input is read as hexadecimal: "05" yields 5, while text such as "G1" makes
        // Convert.ToUInt32 throw.
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if ((index == ++i)) {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if ((index == ++i)) {
        packet.UserFields.PageScanType = Convert.ToUInt32(value, 16);
      }
    }
  }
}
