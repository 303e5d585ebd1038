/*
 * Shows a packet that has no editable fields; refreshing clears the entry list and leaves it
 * empty, and edits are discarded for every index.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets {
  public class ReadPageScanTypeInfo : SELSATRO.Framework.PacketInfoBase {
    public ReadPageScanTypeInfo(SELSATRO.CYNENIA.BT.Packets.ReadPageScanType packet) : base(packet) {
      // The constructor's refresh leaves the inherited entry list empty from the start.
      this.UpdateFieldInfoFromPacket();
    }
    public override string Name { get {
      return "Read Page Scan Type";
    } }
    public override string DisplayGroup { get {
      return "Host Control and Baseband";
    } }
    public override void UpdateFieldInfoFromPacket() {
      SELSATRO.CYNENIA.BT.Packets.ReadPageScanType packet = (SELSATRO.CYNENIA.BT.Packets.ReadPageScanType)this.packet;
      this.fieldInfoList.Clear();
    }
    public override void UpdatePacketFromFieldInfo(int index, string value) {
    }
  }
}
