/*
 * Describes the Read Location Data command, which lists no user fields here, so its field list
 * stays empty and edits have no effect.
 */
using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class ReadLocationDataInfo : PacketInfoBase
  {
    public ReadLocationDataInfo(ReadLocationData packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Read Location Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      // The cast still throws InvalidCastException if the packet is of another type.
      ReadLocationData packet = (ReadLocationData)this.packet;

      fieldInfoList.Clear();

    }

    /// <summary>
    /// With no fields listed, every call returns without changing anything.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
  }
}
