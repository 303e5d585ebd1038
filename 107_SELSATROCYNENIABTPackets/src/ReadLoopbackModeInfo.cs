/*
 * Represents a read loopback mode packet with no editable fields: rebuilding only empties the
 * list, and every write-back call is ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class ReadLoopbackModeInfo : PacketInfoBase
  {
    public ReadLoopbackModeInfo(ReadLoopbackMode packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Read Loopback Mode"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (ReadLoopbackMode) packet;

      fieldInfoList.Clear();


    }

    /// <summary>
    /// No fields are listed, so no index can name one, and the method leaves the packet unchanged.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
  }
}
