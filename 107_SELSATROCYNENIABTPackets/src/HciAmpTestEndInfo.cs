/*
 * Represents an HCI AMP test end packet that has no editable fields: the list is cleared and left
 * empty, and a write to any index does nothing.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class HciAmpTestEndInfo : PacketInfoBase
  {
    public HciAmpTestEndInfo(HciAmpTestEnd packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Hci Amp Test End"; } }
    public override string DisplayGroup { get { return "Testing"; } }

    public override void UpdateFieldInfoFromPacket()
    {
      var typedPacket = (HciAmpTestEnd) packet;

      fieldInfoList.Clear();


    }

    /// <summary>
    /// With no entries there is no index to map, so every call leaves the packet as it is.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
  }
}
