 /*
  * Turns a vendor-specific command-complete packet into four field entries and writes hex text
  * from one entry back into the packet. The constructor builds the entries and
  * UpdateFieldInfoFromPacket rebuilds them. The entries and the write branches share one
  * positional order: packet count, opcode, status, sub opcode. The opcode and sub opcode positions
  * reject writes with an exception.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForLePowerControlReqLtInfo : PacketInfoBase
  {
    public CommandCompleteForLePowerControlReqLtInfo( CommandCompleteForLePowerControlReqLt packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Le Power Control Req Lt"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForLePowerControlReqLt recPacket = (CommandCompleteForLePowerControlReqLt)packet;

      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Num HCI Command Packets", "", 8, FormatValue( recPacket.UserFields.NumHciCommandPackets, 8 ), "", "", "", true ) );
      // Coded fields show the raw value formatted to its bit width, next to text made by
      // converting the value to its enum and then to a string.
      fieldInfoList.Add( new PacketFieldInfo( "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue( recPacket.UserFields.CommandOpcode, 16 ), CommandOpcodeInfo.CommandOpcodeToString( CommandOpcodeInfo.ValueToCommandOpcode( recPacket.UserFields.CommandOpcode ) ), "", "", false, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue( recPacket.UserFields.Status, 8 ), ErrorCodeInfo.ErrorCodeToString( ErrorCodeInfo.ValueToErrorCode( recPacket.UserFields.Status ) ), "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Sub OpCode", CommandCompleteForLePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue( recPacket.UserFields.SubOpcode, 8 ), CommandCompleteForLePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString( CommandCompleteForLePowerControlReqLt.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode( recPacket.UserFields.SubOpcode ) ) ) );
    }

    /// <summary>
    /// Writing index 1 or 3 throws System.Exception and leaves the packet as it was.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForLePowerControlReqLt recPacket = (CommandCompleteForLePowerControlReqLt)packet;
      int valueIndex = -1;
      // value is parsed as base 16, so "0A" stores 10. Non-hex text raises FormatException and
      // anything beyond 32 bits raises OverflowException, both before the field changes.
      if( index == ++valueIndex ) { recPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field CommandOpcode" ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.Status = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { throw new Exception( "Tried to set non-settable field SubOpcode" ); }
    }
  }
}
