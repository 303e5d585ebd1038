 /*
  * Builds three field entries (packet count, opcode and status) from a legacy vendor-group
  * command-complete packet and applies hex edits back by entry position. The constructor fills the
  * entries immediately, so a new instance is ready for display. The opcode entry is read-only, and
  * writing position 1 throws.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForTransmitTestInfo : PacketInfoBase
  {
    public CommandCompleteForTransmitTestInfo( CommandCompleteForTransmitTest packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Transmit Test"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific Legacy Pritebex"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForTransmitTest recPacket = (CommandCompleteForTransmitTest)packet;

      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( recPacket.UserFields.NumHciCommandPackets, 8 ), "", "", "", true ) );
      // The opcode is formatted as 16 bits and the other two fields as 8. Each field's name text
      // comes from converting its raw value through an enum lookup.
      fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( recPacket.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( recPacket.UserFields.CommandOpcode ) ), "", "", false, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( recPacket.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( recPacket.UserFields.Status ) ), "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForTransmitTest recPacket = (CommandCompleteForTransmitTest)packet;
      int valueIndex = -1;
      // Convert.ToUInt32 with base 16 accepts an optional 0x prefix, so "0x01" and "01" both store
      // 1.
      if( index == ++valueIndex ) { recPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field CommandOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Status = Convert.ToUInt32( value, 16 ); }
    }
  }
}
