 /*
  * Presents a vendor-specific request as four field entries (sub opcode, connection handle, PHY
  * and scenario) and writes hex edits back into the packet. The constructor fills the entries at
  * once. UpdatePacketFromFieldInfo reads a position in the same order the entries are added. The
  * sub opcode at position 0 rejects writes, while the other three accept them.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class HciVsLepcNegativeLtInfo : PacketInfoBase
  {
    public HciVsLepcNegativeLtInfo( HciVsLepcNegativeLt packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Hci Vs Lepc Negative Lt"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      HciVsLepcNegativeLt recPacket = (HciVsLepcNegativeLt)packet;

      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", HciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( recPacket.UserFields.SubOpcode, 8 ), HciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( HciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( recPacket.UserFields.SubOpcode ) ) ) );
      // The handle is the only 16-bit field here; the other entries use 8.
      fieldInfoList.Add( new PacketFieldInfo( "Connection_Handle", "Connection_Handle", 16, FormatValue( recPacket.UserFields.ConnectionHandle, 16 ), "", "", "0EFF", true, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "PHY", HciVsLepcNegativeLt.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue( recPacket.UserFields.Phy, 8 ), HciVsLepcNegativeLt.UserFieldsWrapper.PhyInfo.PhyToString( HciVsLepcNegativeLt.UserFieldsWrapper.PhyInfo.ValueToPhy( recPacket.UserFields.Phy ) ), "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Scenario", HciVsLepcNegativeLt.UserFieldsWrapper.ScenarioInfo.ScenarioToDescription(), 8, FormatValue( recPacket.UserFields.Scenario, 8 ), HciVsLepcNegativeLt.UserFieldsWrapper.ScenarioInfo.ScenarioToString( HciVsLepcNegativeLt.UserFieldsWrapper.ScenarioInfo.ValueToScenario( recPacket.UserFields.Scenario ) ), "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      // The constructor accepts only a HciVsLepcNegativeLt, so this cast holds for the instance as
      // constructed.
      HciVsLepcNegativeLt recPacket = (HciVsLepcNegativeLt)packet;
      // With the pre-increment, index 1 is the handle, 2 the PHY and 3 the scenario. Index 0
      // throws System.Exception.
      int valueIndex = -1;
      if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field SubOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.ConnectionHandle = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Phy = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Scenario = Convert.ToUInt32( value, 16 ); }
    }
  }
}
