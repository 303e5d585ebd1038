 /*
  * Exposes the single mode field of a legacy vendor-group request as one editable entry, built on
  * construction and written back from hex text.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class GetPerInfo : PacketInfoBase
  {
    public GetPerInfo( GetPer packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Get Per"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific Legacy Pritebex"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      GetPer recPacket = (GetPer)packet;

      fieldInfoList.Clear();

      // The packet-type lookup is reused here to name the mode value.
      fieldInfoList.Add( new PacketFieldInfo( "PER Mode", Ar3002PacketTypeInfo.Ar3002PacketTypeToDescription(), 8, FormatValue( recPacket.UserFields.PerMode, 8 ), Ar3002PacketTypeInfo.Ar3002PacketTypeToString( Ar3002PacketTypeInfo.ValueToAr3002PacketType( recPacket.UserFields.PerMode ) ), "", "0D", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      GetPer recPacket = (GetPer)packet;
      int valueIndex = -1;
      // Only position 0 exists, so any other index leaves PerMode unchanged; non-hex text throws
      // FormatException.
      if( index == ++valueIndex ) { recPacket.UserFields.PerMode = Convert.ToUInt32( value, 16 ); }
    }
  }
}
