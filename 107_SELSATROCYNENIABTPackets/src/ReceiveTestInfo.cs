 /*
  * Presents a legacy vendor-group test request as nine editable field entries and writes hex text
  * back into any of them by position. The constructor fills the entries at once, and
  * UpdateFieldInfoFromPacket rebuilds them. The add order (test mode, packet type, data length,
  * hop mode, TX frequency, TX power, RX frequency, device address, skip slot) matches the write
  * branches. No field here is read-only.
  */
 using System;
 using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class ReceiveTestInfo : PacketInfoBase
  {
    public ReceiveTestInfo( ReceiveTest packet ) : base( packet )
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Receive Test"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific Legacy Pritebex"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      ReceiveTest recPacket = (ReceiveTest)packet;

      fieldInfoList.Clear();

      // Test mode and packet type get name text through enum lookups; the remaining fields show
      // only their formatted raw values.
      fieldInfoList.Add( new PacketFieldInfo( "Test Mode", Ar3002TestModeInfo.Ar3002TestModeToDescription(), 8, FormatValue( recPacket.UserFields.TestMode, 8 ), Ar3002TestModeInfo.Ar3002TestModeToString( Ar3002TestModeInfo.ValueToAr3002TestMode( recPacket.UserFields.TestMode ) ), "", "0B", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Packet Type", Ar3002PacketTypeInfo.Ar3002PacketTypeToDescription(), 8, FormatValue( recPacket.UserFields.PacketType, 8 ), Ar3002PacketTypeInfo.Ar3002PacketTypeToString( Ar3002PacketTypeInfo.ValueToAr3002PacketType( recPacket.UserFields.PacketType ) ), "", "0D", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Data Length", "", 16, FormatValue( recPacket.UserFields.DataLength, 16 ), "", "", "", true, true ) );
      // Hop mode's description gives its meaning: 0x00 turns hopping off, and any value from 0x01
      // to 0xFF turns it on.
      fieldInfoList.Add( new PacketFieldInfo( "Hop Mode", "0x00 = disable hop; 0x01-0xFF = enable hop", 8, FormatValue( recPacket.UserFields.HopMode, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "TX Frequency", "", 8, FormatValue( recPacket.UserFields.TxFrequency, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "TX Power", "", 8, FormatValue( recPacket.UserFields.TxPower, 8 ), "", "", "", true ) );
      fieldInfoList.Add( new PacketFieldInfo( "RX Frequency", "", 8, FormatValue( recPacket.UserFields.RxFrequency, 8 ), "", "", "", true ) );
      // The address is 48 bits wide, so its write branch parses with Convert.ToUInt64; a 32-bit
      // parse would overflow for any address above 0xFFFFFFFF.
      fieldInfoList.Add( new PacketFieldInfo( "Bluetooth Device Address", "", 48, FormatValue( recPacket.UserFields.BluetoothDeviceAddress, 48 ), "", "", "", true, true ) );
      fieldInfoList.Add( new PacketFieldInfo( "Skip RX Slot", "", 8, FormatValue( recPacket.UserFields.SkipRxSlot, 8 ), "", "", "", true ) );
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      ReceiveTest recPacket = (ReceiveTest)packet;
      // Index 7 selects the address branch, so hex "001122334455" stores 0x001122334455. Indices 0
      // to 8 map one-to-one to the entries, and higher ones change nothing.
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
