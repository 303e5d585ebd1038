 /*
  * Turns a vendor-specific power control request into five field entries and writes hex edits back
  * to the packet by position. The constructor builds the entries, and they can be rebuilt on
  * demand. Their order (sub opcode, connection handle, PHY, delta, count) is also the order of the
  * write branches. Every field except the sub opcode can be edited.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LePowerControlReqLtInfo : PacketInfoBase
  {
    public LePowerControlReqLtInfo( LePowerControlReqLt packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Power Control Req Lt"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      LePowerControlReqLt recPacket = (LePowerControlReqLt)packet;

      // Clearing keeps the list at five entries after each rebuild.
      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", LePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( recPacket.UserFields.SubOpcode, 8 ), LePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( LePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( recPacket.UserFields.SubOpcode ) ) ) );
      fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Connection_Handle", 16, FormatValue( recPacket.UserFields.ConnectionHandle, 16 ), "", "", "0EFF", true, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "PHY", LePowerControlReqLt.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue( recPacket.UserFields.Phy, 8 ), LePowerControlReqLt.UserFieldsWrapper.PhyInfo.PhyToString( LePowerControlReqLt.UserFieldsWrapper.PhyInfo.ValueToPhy( recPacket.UserFields.Phy ) ), "", "", true ) );
      // Delta is shown as a raw 8-bit value plus the text from its own enum lookup in the packet's
      // wrapper.
      fieldInfoList.Add( new PacketFieldInfo( "Delta", LePowerControlReqLt.UserFieldsWrapper.DeltaInfo.DeltaToDescription(), 8, FormatValue( recPacket.UserFields.Delta, 8 ), LePowerControlReqLt.UserFieldsWrapper.DeltaInfo.DeltaToString( LePowerControlReqLt.UserFieldsWrapper.DeltaInfo.ValueToDelta( recPacket.UserFields.Delta ) ), "", "", true ) );
      // Count has no enum lookup, so only its formatted raw value and the fixed description text
      // are shown.
      fieldInfoList.Add( new PacketFieldInfo( "Count", "The count value specifies after how many PDUs the controller will exit this mode.", 8, FormatValue( recPacket.UserFields.Count, 8 ), "", "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      LePowerControlReqLt recPacket = (LePowerControlReqLt)packet;
      // Position 4 is reached after five pre-increments and sets Count. Index 0 throws, and values
      // above 4 leave the packet unchanged.
      int valueIndex = -1;
      if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field SubOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Phy = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Delta = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Count = Convert.ToUInt32( value, 16 ); }
    }
  }
}
