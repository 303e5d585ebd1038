 /*
  * Builds nine field entries from a legacy vendor-group test request and applies edited hex text
  * back to the matching packet field. The entries follow the same layout as the receive-test view:
  * test mode, packet type, data length, hop mode, TX frequency, TX power, RX frequency, device
  * address, skip slot. UpdateFieldInfoFromPacket runs from the constructor and can be called again
  * to refresh. UpdatePacketFromFieldInfo counts positions in that same order.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class TransmitTestInfo : PacketInfoBase
  {
    public TransmitTestInfo( TransmitTest packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Transmit Test"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific Legacy Pritebex"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      TransmitTest recPacket = (TransmitTest)packet;

      // Clearing first means a refresh leaves nine entries instead of appending a second set.
      fieldInfoList.Clear();

      fieldInfoList.Add( new PacketFieldInfo( "Test Mode", Ar3002TestModeInfo.Ar3002TestModeToDescription(), 8, FormatValue( recPacket.UserFields.TestMode, 8 ), Ar3002TestModeInfo.Ar3002TestModeToString( Ar3002TestModeInfo.ValueToAr3002TestMode( recPacket.UserFields.TestMode ) ), "", "0B", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Packet Type", Ar3002PacketTypeInfo.Ar3002PacketTypeToDescription(), 8, FormatValue( recPacket.UserFields.PacketType, 8 ), Ar3002PacketTypeInfo.Ar3002PacketTypeToString( Ar3002PacketTypeInfo.ValueToAr3002PacketType( recPacket.UserFields.PacketType ) ), "", "0D", true ) );
      // Data length and the device address are the only entries formatted wider than 8 bits, at 16
      // and 48 bits.
      fieldInfoList.Add( new PacketFieldInfo( "Data Length", "", 16, FormatValue( recPacket.UserFields.DataLength, 16 ), "", "", "", true, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Hop Mode", "0x00 = disable hop; 0x01-0xFF = enable hop", 8, FormatValue( recPacket.UserFields.HopMode, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "TX Frequency", "", 8, FormatValue( recPacket.UserFields.TxFrequency, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "TX Power", "", 8, FormatValue( recPacket.UserFields.TxPower, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "RX Frequency", "", 8, FormatValue( recPacket.UserFields.RxFrequency, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Bluetooth Device Address", "", 48, FormatValue( recPacket.UserFields.BluetoothDeviceAddress, 48 ), "", "", "", true, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Skip RX Slot", "", 8, FormatValue( recPacket.UserFields.SkipRxSlot, 8 ), "", "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      // The constructor takes only a TransmitTest, so this cast holds for the instance it built.
      TransmitTest recPacket = (TransmitTest)packet;
      // Each else-if pre-increments before comparing, so index 5 is tested against 0 to 5 and sets
      // TxPower. Values parse as base 16, so "1F" stores 31. Text that is not hex throws
      // FormatException, and an index above 8 changes nothing.
      int valueIndex = -1;
      if( index == ++valueIndex ) { recPacket.UserFields.TestMode = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.PacketType = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.DataLength = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.HopMode = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.TxFrequency = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.TxPower = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.RxFrequency = Convert.ToUInt32( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.BluetoothDeviceAddress = Convert.ToUInt64( value, 16 ); }
      else if( index == ++valueIndex ) { recPacket.UserFields.SkipRxSlot = Convert.ToUInt32( value, 16 ); }
    }
  }
}
