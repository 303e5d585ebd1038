 /*
  * Presents a legacy vendor-group command-complete packet as three field entries and writes hex
  * edits back. UpdateFieldInfoFromPacket, run by the constructor, fills the list.
  * UpdatePacketFromFieldInfo uses the same positions: 0 is the packet count, 1 the opcode, which
  * throws, and 2 the status.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForReceiveTestInfo : PacketInfoBase
  {
    public CommandCompleteForReceiveTestInfo( CommandCompleteForReceiveTest packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Receive Test"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific Legacy Pritebex"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForReceiveTest recPacket = (CommandCompleteForReceiveTest)packet;

      // Rebuilding from an empty list keeps entry positions 0 to 2 aligned with the write branches
      // below.
      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( recPacket.UserFields.NumHciCommandPackets, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( recPacket.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( recPacket.UserFields.CommandOpcode ) ), "", "", false, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( recPacket.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( recPacket.UserFields.Status ) ), "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForReceiveTest recPacket = (CommandCompleteForReceiveTest)packet;
      // Each ++valueIndex moves the compared position on by one, so index 0 hits the first branch;
      // indices above 2 change nothing.
      int valueIndex = -1;
      if( index == ++valueIndex ) { recPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field CommandOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Status = Convert.ToUInt32( value, 16 ); }
    }
  }
}
