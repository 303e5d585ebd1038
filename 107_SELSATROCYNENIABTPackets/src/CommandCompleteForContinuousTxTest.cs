/*
 * Models a received event that is parsed from and serialized to a bit stream: an 8-bit event code
 * fixed at 0x0E, an 8-bit payload length, then a payload of NumHciCommandPackets, the fixed opcode
 * 0xFC23 and Status. FromBitBuilder checks the fixed fields and the declared length while filling
 * UserFields. ToBitString rebuilds the same layout from UserFields and computes the length. The
 * companion Info class, created lazily by the Info property, presents the three payload fields by
 * index for display and editing, and writes edits back through the same range-checked setters.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForContinuousTxTest:PacketBase
  {
    
    public override void SetDefaultValues()
    {
      // One is the only non-zero default; Status stays 0 until it is set or parsed.
      UserFields.NumHciCommandPackets = 1;
    }
    
    /// <summary>
    /// Empty because a received event has no reply packet to wait for.
    /// </summary>
    private System.Type[] expectedResponseTypes = new Type[]{};
    
    private PacketInfoBase info = null;
    
    
    private const uint _EventCode = 0x0Eu;
    
    private uint _PayloadLength;
    
    public override  SELSATRO.Framework.PacketType  Type
    {
      get {return PacketType.ReceivedEvent;}
    }
    
    public override  System.Type[]  ExpectedResponseTypes
    {
      get {return expectedResponseTypes;}
    }
    
    public override  SELSATRO.Framework.PacketInfoBase  Info
    {
      get 
      {
        // Created on first access and then reused, so every caller shares one Info object bound to
        // this packet.
        if (info == null) info = new CommandCompleteForContinuousTxTestInfo(this);
        return info;
      }
    }
    
    public uint EventCode
    {
      get { return _EventCode;}
    }
    
    public uint PayloadLength
    {
      // Serializes the whole packet just to refresh _PayloadLength, so the value follows the
      // current fields rather than whatever the last parse read.
      get { ToBitString(); return _PayloadLength;}
    }
    
    public UserFieldsWrapper UserFields
    {
      get { return _UserFields;}
    }
    
    public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
    
    
    public class UserFieldsWrapper
    {
      public uint NumHciCommandPackets
      {
        get {return _NumHciCommandPackets;}
        set
        { 
          // Values above 0xFF are rejected, so anything stored here fits the 8 bits that
          // ToBitString writes.
          if (value>255) throw new Exception("Maximum possible value for NumHciCommandPackets is 0xFF");
          _NumHciCommandPackets = value;
        }
      }
      public uint CommandOpcode {
        get { return _CommandOpcode;}
      }
      /// <summary>
      /// Read-only: FromBitBuilder compares the received opcode against this constant instead of
      /// storing it.
      /// </summary>
      private const uint _CommandOpcode = 0xFC23u;
      public CommandOpcodeEnum GetCommandOpcodeAsCommandOpcodeEnum()
      {
        return CommandOpcodeInfo.ValueToCommandOpcode(_CommandOpcode);
      }
      public uint Status
      {
        get {return _Status;}
        set
        { 
          if (value>255) throw new Exception("Maximum possible value for Status is 0xFF");
          _Status = value;
        }
      }
      
      public ErrorCodeEnum GetStatusAsErrorCodeEnum()
      {
        return ErrorCodeInfo.ValueToErrorCode(_Status);
      }
      
      
      public void SetStatusAsErrorCodeEnum(ErrorCodeEnum enumItem)
      {
        Status = ErrorCodeInfo.ErrorCodeToValue(enumItem);
      }
      
      private uint _NumHciCommandPackets;
      private uint _Status;
    }
    
    protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
    {
      // Fields are read in wire order, and each false return means the bits do not match this
      // packet type.
      if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
      _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
      // The bits left after the two header bytes must cover the declared length and may exceed it
      // by at most 7; a length of 4 accepts 32 to 39 remaining bits.
      int startOfPayload = bitBuilder.GetNumberOfBits();
      if (startOfPayload > _PayloadLength * 8 + 7) return false; 
      if (startOfPayload < _PayloadLength * 8) return false;
      UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
      // A different opcode makes the bits fail to match this type.
      if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != UserFields.CommandOpcode) return false;
      UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
      // More than a partial byte left over means trailing data, so the match fails.
      if (bitBuilder.GetNumberOfBits() > 7) return false;
      return true;
    }
    
    public override string ToBitString()
    {
      BitBuilder bitBuilder = new BitBuilder();
      bitBuilder.AddBitsAsUint(EventCode,8);
      // The length byte is written as 0 first and patched once the payload size is known.
      int payloadLengthLocation = bitBuilder.GetNumberOfBits();
      bitBuilder.AddBitsAsUint(0,8);
      bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets,8);
      bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode,16);
      bitBuilder.AddBitsAsUint(UserFields.Status,8);
      // Bits written after the length byte are rounded up to whole bytes: 8+16+8 = 32 bits gives
      // 4.
      _PayloadLength = (uint)(bitBuilder.GetNumberOfBits() - payloadLengthLocation -8)/8;
      if ((bitBuilder.GetNumberOfBits() - payloadLengthLocation -8) %8 != 0) _PayloadLength++;
      bitBuilder.ChangeBitsAsUint(payloadLengthLocation, _PayloadLength ,8);
      return bitBuilder.ToString();
    }
  }
  
  public class CommandCompleteForContinuousTxTestInfo : PacketInfoBase
  {
    public CommandCompleteForContinuousTxTestInfo(CommandCompleteForContinuousTxTest packet):base(packet)
    {
      // Fills the field list at construction, so the Info object can be displayed right away.
      UpdateFieldInfoFromPacket();
    }
    
    public override string Name
    {
      get {return "Command Complete For Continuous Tx Test";}
    }
    
    public override string DisplayGroup
    {
      get {return "Vendor Specific AR3002"; }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForContinuousTxTest myPacket = (CommandCompleteForContinuousTxTest)packet;
      // Cleared and rebuilt on every call, so the list mirrors the packet's current values and the
      // order of Add calls fixes the indices.
      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
          "",
          8,
          FormatValue(myPacket.UserFields.NumHciCommandPackets, 8),
          "",
          "",
          "",
          true));
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
          CommandOpcodeInfo.CommandOpcodeToDescription(),
          16,
          FormatValue(myPacket.UserFields.CommandOpcode, 16),
          CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode).ToString(),
          "",
          "",
          false,
          true));
      fieldInfoList.Add(new PacketFieldInfo("Status",
          ErrorCodeInfo.ErrorCodeToDescription(),
          8,
          FormatValue(myPacket.UserFields.Status, 8),
          ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status).ToString(),
          "",
          "",
          true));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForContinuousTxTest myPacket = (CommandCompleteForContinuousTxTest)packet;
      // i is pre-incremented in each test, so the branches match indices 0, 1 and 2 in the order
      // the fields were added; any other index changes nothing.
      int i = -1;
      if (index == ++i)
      {
        // Input is read as hexadecimal; Convert throws on text that is not valid hex, and the
        // setter throws above 0xFF.
        myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++i)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++i)
      {
        myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  }
}
