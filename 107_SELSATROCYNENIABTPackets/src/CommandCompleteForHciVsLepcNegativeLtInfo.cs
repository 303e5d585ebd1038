 /*
  * Shows a vendor-specific command-complete packet as an ordered list of four editable field
  * entries and writes edited hex text back into that packet. The constructor builds the list at
  * once, UpdateFieldInfoFromPacket rebuilds it, and UpdatePacketFromFieldInfo takes a position in
  * that same order. Only the packet-count and status positions can be written; both opcode
  * positions throw.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForHciVsLepcNegativeLtInfo : PacketInfoBase
  {
    public CommandCompleteForHciVsLepcNegativeLtInfo( CommandCompleteForHciVsLepcNegativeLt packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Hci Vs Lepc Negative Lt"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForHciVsLepcNegativeLt recPacket = (CommandCompleteForHciVsLepcNegativeLt)packet;

      // Clearing first lets a rebuild replace the entries instead of appending a second set.
      fieldInfoList.Clear();

      // The order of these Add calls sets each entry's index, and UpdatePacketFromFieldInfo counts
      // its branches in the same order, so both must change together.
      fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( recPacket.UserFields.NumHciCommandPackets, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( recPacket.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( recPacket.UserFields.CommandOpcode ) ), "", "", false, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( recPacket.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( recPacket.UserFields.Status ) ), "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", CommandCompleteForHciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( recPacket.UserFields.SubOpcode, 8 ), CommandCompleteForHciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( CommandCompleteForHciVsLepcNegativeLt.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( recPacket.UserFields.SubOpcode ) ) ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForHciVsLepcNegativeLt recPacket = (CommandCompleteForHciVsLepcNegativeLt)packet;
      // Starting at -1 and pre-incrementing makes the first test compare with 0. For index 2 the
      // tests at 0 and 1 fail and the Status branch runs. An index above 3 matches no branch and
      // leaves the packet untouched.
      int valueIndex = -1;
      if( index == ++valueIndex ) { recPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field CommandOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Status = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field SubOpcode" ); }
    }
  }
}
