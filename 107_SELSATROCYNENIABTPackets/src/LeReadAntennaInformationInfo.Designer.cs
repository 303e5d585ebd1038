using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeReadAntennaInformationInfo : PacketInfoBase
  {
    public LeReadAntennaInformationInfo(LeReadAntennaInformation packet) : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get
      {
        return "Le Read Antenna Information";
      }
    }

    public override string DisplayGroup
    {
      get
      {
        return "LE Controller";
      }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LeReadAntennaInformation theHciPacket = (LeReadAntennaInformation)packet;

      fieldInfoList.Clear();
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
  }
}
