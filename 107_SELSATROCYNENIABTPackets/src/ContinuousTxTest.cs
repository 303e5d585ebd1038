/*
 * Models a host command packet that is serialized to and parsed from a bit stream: a 16-bit opcode
 * fixed at 0xFC23 written little-endian, an 8-bit payload length, then nine payload fields held in
 * UserFields. ToBitString writes this layout and back-fills the length. FromBitBuilder checks the
 * opcode and the declared length and fills UserFields in the same order. ExpectedResponseTypes
 * names CommandCompleteForContinuousTxTest, which carries the same opcode. The Info class exposes
 * the nine fields by index in wire order for display and hex editing, and GetWarnings flags test
 * mode and packet type values that fit their field but exceed their allowed limits.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class ContinuousTxTest:PacketBase
  {
    /// <summary>
    /// Links this command to the complete event defined alongside it, whose CommandOpcode has the
    /// same 0xFC23 value.
    /// </summary>
    private System.Type[] expectedResponseTypes = new Type[]{typeof(Packets.CommandCompleteForContinuousTxTest)};
    
    private PacketInfoBase info = null;
    
    
    /// <summary>
    /// The response's CommandOpcode must equal this same value for its parse to succeed.
    /// </summary>
    private const uint _Opcode = 0xFC23u;
    
    private uint _PayloadLength;
    
    public override  SELSATRO.Framework.PacketType  Type
    {
      get {return PacketType.HCI;}
    }
    
    public override  System.Type[]  ExpectedResponseTypes
    {
      get {return expectedResponseTypes;}
    }
    
    public override  SELSATRO.Framework.PacketInfoBase  Info
    {
      get 
      {
        if (info == null) info = new ContinuousTxTestInfo(this);
        return info;
      }
    }
    
    public uint Opcode
    {
      get { return _Opcode;}
    }
    
    public uint PayloadLength
    {
      // Rebuilds the whole packet just to recompute the length; since every field has a fixed
      // width, the result is always 15.
      get { ToBitString(); return _PayloadLength;}
    }
    
    public UserFieldsWrapper UserFields
    {
      get { return _UserFields;}
    }
    
    public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
    
    
    /// <summary>
    /// Each setter bounds its value to the width ToBitString uses for it: 0xFF for the 8-bit fields
    /// and 0xFFFF for DataLength. BluetoothDeviceAddress, written as 48 bits, has no such check.
    /// </summary>
    public class UserFieldsWrapper
    {
      private uint _TestMode;
      private uint _PacketType;
      private uint _DataLength;
      private uint _HopMode;
      private uint _TxFrequency;
      private uint _TxPower;
      private uint _RxFrequency;
      private ulong _BluetoothDeviceAddress;
      private uint _SkipRxSlot;
      public uint TestMode
      {
        get {return _TestMode;}
        set
        { 
          // Accepts values up to 0xFF even though GetWarnings treats values above 0xB as not
          // allowed; this limit only guards the field width.
          if (value>255) throw new Exception("Maximum possible value for TestMode is 0xFF");
          _TestMode = value;
        }
      }
      
      public Ar3002TestModeEnum GetTestModeAsAr3002TestModeEnum()
      {
        return Ar3002TestModeInfo.ValueToAr3002TestMode(_TestMode);
      }
      
      
      /// <summary>
      /// Goes through the TestMode setter, so the enum's numeric value is range-checked like any
      /// other input.
      /// </summary>
      public void SetTestModeAsAr3002TestModeEnum(Ar3002TestModeEnum enumItem)
      {
        TestMode = Ar3002TestModeInfo.Ar3002TestModeToValue(enumItem);
      }
      
      
      public uint PacketType
      {
        get {return _PacketType;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for PacketType is 0xFF");
          _PacketType = value;
        }
      }
      
      public Ar3002PacketTypeEnum GetPacketTypeAsAr3002PacketTypeEnum()
      {
        return Ar3002PacketTypeInfo.ValueToAr3002PacketType(_PacketType);
      }
      
      
      public void SetPacketTypeAsAr3002PacketTypeEnum(Ar3002PacketTypeEnum enumItem)
      {
        PacketType = Ar3002PacketTypeInfo.Ar3002PacketTypeToValue(enumItem);
      }
      
      
      public uint DataLength
      {
        get {return _DataLength;}
        set
        { 
          // DataLength is the only 16-bit field, hence the 0xFFFF limit; it is written and read
          // with the little-endian calls.
          if (value>65535) throw new Exception("Maximum possible value for DataLength is 0xFFFF");
          _DataLength = value;
        }
      }
      public uint HopMode
      {
        get {return _HopMode;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for HopMode is 0xFF");
          _HopMode = value;
        }
      }
      public uint TxFrequency
      {
        get {return _TxFrequency;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for TxFrequency is 0xFF");
          _TxFrequency = value;
        }
      }
      public uint TxPower
      {
        get {return _TxPower;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for TxPower is 0xFF");
          _TxPower = value;
        }
      }
      public uint RxFrequency
      {
        get {return _RxFrequency;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for RxFrequency is 0xFF");
          _RxFrequency = value;
        }
      }
      public ulong BluetoothDeviceAddress
      {
        get {return _BluetoothDeviceAddress;}
        set
        { 
          // No range check here; ToBitString and FromBitBuilder both handle this value as a 48-bit
          // field.
          _BluetoothDeviceAddress = value;
        }
      }
      public uint SkipRxSlot
      {
        get {return _SkipRxSlot;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for SkipRxSlot is 0xFF");
          _SkipRxSlot = value;
        }
      }
    }
    
    protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
    {
      // Parsing order mirrors ToBitString exactly; an opcode other than 0xFC23 makes the bits fail
      // to match this command.
      if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
      _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
      // The remaining bits must lie between the declared length in bits and that value plus 7; a
      // declared length of 15 accepts 120 to 127 bits.
      int startOfPayload = bitBuilder.GetNumberOfBits();
      if (startOfPayload > _PayloadLength * 8 + 7) return false; 
      if (startOfPayload < _PayloadLength * 8) return false;
      UserFields.TestMode = bitBuilder.RemoveBitsAsUint(8);
      UserFields.PacketType = bitBuilder.RemoveBitsAsUint(8);
      UserFields.DataLength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
      UserFields.HopMode = bitBuilder.RemoveBitsAsUint(8);
      UserFields.TxFrequency = bitBuilder.RemoveBitsAsUint(8);
      UserFields.TxPower = bitBuilder.RemoveBitsAsUint(8);
      UserFields.RxFrequency = bitBuilder.RemoveBitsAsUint(8);
      // The address uses the ulong reader because its 48 bits exceed a uint.
      UserFields.BluetoothDeviceAddress = bitBuilder.RemoveBitsAsUlongLittleEndian(48);
      UserFields.SkipRxSlot = bitBuilder.RemoveBitsAsUint(8);
      // More than 7 leftover bits means trailing data, so the packet does not match.
      if (bitBuilder.GetNumberOfBits() > 7) return false;
      return true;
    }
    
    public override string ToBitString()
    {
      BitBuilder bitBuilder = new BitBuilder();
      bitBuilder.AddBitsAsUintLittleEndian(Opcode,16);
      int payloadLengthLocation = bitBuilder.GetNumberOfBits();
      // Placeholder length byte, overwritten below once the payload has been written.
      bitBuilder.AddBitsAsUint(0,8);
      bitBuilder.AddBitsAsUint(UserFields.TestMode,8);
      bitBuilder.AddBitsAsUint(UserFields.PacketType,8);
      bitBuilder.AddBitsAsUintLittleEndian(UserFields.DataLength,16);
      bitBuilder.AddBitsAsUint(UserFields.HopMode,8);
      bitBuilder.AddBitsAsUint(UserFields.TxFrequency,8);
      bitBuilder.AddBitsAsUint(UserFields.TxPower,8);
      bitBuilder.AddBitsAsUint(UserFields.RxFrequency,8);
      bitBuilder.AddBitsAsUlongLittleEndian(UserFields.BluetoothDeviceAddress,48);
      bitBuilder.AddBitsAsUint(UserFields.SkipRxSlot,8);
      // Payload bits are counted from just after the length byte: 8+8+16+8+8+8+8+48+8 = 120 bits,
      // so the length is 15; a partial byte would round up.
      _PayloadLength = (uint)(bitBuilder.GetNumberOfBits() - payloadLengthLocation -8)/8;
      if ((bitBuilder.GetNumberOfBits() - payloadLengthLocation -8) %8 != 0) _PayloadLength++;
      // Patches the placeholder in place, so the length always follows the current field widths.
      bitBuilder.ChangeBitsAsUint(payloadLengthLocation, _PayloadLength ,8);
      return bitBuilder.ToString();
    }
    
    /// <summary>
    /// Returns messages instead of throwing, so out-of-range values still serialize. An empty list
    /// means both fields are within their limits.
    /// </summary>
    public override List<string> GetWarnings()
    {
      List<string> warnings = new List<string>();
      if (UserFields.TestMode > 0xB) warnings.Add("Maximum allowed value for Test Mode is 0xB");
      if (UserFields.PacketType > 0xD) warnings.Add("Maximum allowed value for Packet Type is 0xD");
      return warnings;
    }
  }
  
  public class ContinuousTxTestInfo : PacketInfoBase
  {
    public ContinuousTxTestInfo(ContinuousTxTest packet):base(packet)
    {
      UpdateFieldInfoFromPacket();
    }
    
    public override string Name
    {
      get {return "Continuous Tx Test";}
    }
    
    public override string DisplayGroup
    {
      get {return "Vendor Specific AR3002"; }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
      ContinuousTxTest myPacket = (ContinuousTxTest)packet;
      // Cleared and refilled on every call; the order of the Add calls sets the indices that
      // UpdatePacketFromFieldInfo expects.
      fieldInfoList.Clear();
      // The "0B" argument equals the 0xB limit that GetWarnings applies to Test Mode, and the "0D"
      // for Packet Type below equals its 0xD limit.
      fieldInfoList.Add(new PacketFieldInfo("Test Mode",
          Ar3002TestModeInfo.Ar3002TestModeToDescription(),
          8,
          FormatValue(myPacket.UserFields.TestMode, 8),
          Ar3002TestModeInfo.ValueToAr3002TestMode(myPacket.UserFields.TestMode).ToString(),
          "",
          "0B",
          true));
      fieldInfoList.Add(new PacketFieldInfo("Packet Type",
          Ar3002PacketTypeInfo.Ar3002PacketTypeToDescription(),
          8,
          FormatValue(myPacket.UserFields.PacketType, 8),
          Ar3002PacketTypeInfo.ValueToAr3002PacketType(myPacket.UserFields.PacketType).ToString(),
          "",
          "0D",
          true));
      fieldInfoList.Add(new PacketFieldInfo("Data Length",
          "",
          16,
          FormatValue(myPacket.UserFields.DataLength, 16),
          "",
          "",
          "",
          true,
          true));
      fieldInfoList.Add(new PacketFieldInfo("Hop Mode",
          "0x00 = disable hop; 0x01-0xFF = enable hop",
          8,
          FormatValue(myPacket.UserFields.HopMode, 8),
          "",
          "",
          "",
          true));
      fieldInfoList.Add(new PacketFieldInfo("TX Frequency",
          "",
          8,
          FormatValue(myPacket.UserFields.TxFrequency, 8),
          "",
          "",
          "",
          true));
      fieldInfoList.Add(new PacketFieldInfo("TX Power",
          "",
          8,
          FormatValue(myPacket.UserFields.TxPower, 8),
          "",
          "",
          "",
          true));
      fieldInfoList.Add(new PacketFieldInfo("RX Frequency",
          "",
          8,
          FormatValue(myPacket.UserFields.RxFrequency, 8),
          "",
          "",
          "",
          true));
      fieldInfoList.Add(new PacketFieldInfo("Bluetooth Device Address",
          "",
          48,
          FormatValue(myPacket.UserFields.BluetoothDeviceAddress, 48),
          "",
          "",
          "",
          true,
          true));
      fieldInfoList.Add(new PacketFieldInfo("Skip RX Slot",
          "",
          8,
          FormatValue(myPacket.UserFields.SkipRxSlot, 8),
          "",
          "",
          "",
          true));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      ContinuousTxTest myPacket = (ContinuousTxTest)packet;
      // Each test pre-increments i, so the branches match indices 0 to 8 in the order the fields
      // were added; an index outside that range changes nothing.
      int i = -1;
      if (index == ++i)
      {
        // Values arrive as hex text. Convert throws on invalid hex or overflow, and the setter
        // throws above its field's limit, leaving the field unchanged in both cases.
        myPacket.UserFields.TestMode = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.PacketType = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.HopMode = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.TxFrequency = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.TxPower = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.RxFrequency = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        // Parsed as a 64-bit hex value, with no width check because the setter has none.
        myPacket.UserFields.BluetoothDeviceAddress = Convert.ToUInt64(value, 16);
      }
      else if (index == ++i)
      {
        myPacket.UserFields.SkipRxSlot = Convert.ToUInt32(value, 16);
      }
    }
  }
}
