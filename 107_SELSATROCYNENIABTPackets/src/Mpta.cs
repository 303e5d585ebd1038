namespace SELSATRO.CYNENIA.BT.Packets
{
  using System;
  using SELSATRO.Framework;

  /// <summary>
  /// Command Complete For Read Mpta Debug Info
  /// Vendor Specific
  /// </summary>
  public class CommandCompleteForReadMptaDebugInfoInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public CommandCompleteForReadMptaDebugInfoInfo(CommandCompleteForReadMptaDebugInfo packet) :
      base(packet)
    {
      // The field list is built right away, so a new instance can be shown without first calling
      // UpdateFieldInfoFromPacket.
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Command Complete For Read Mpta Debug Info";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      // This cast throws InvalidCastException if the base packet is not this command's packet
      // type. The constructor only accepts that type.
      CommandCompleteForReadMptaDebugInfo specificPacket = (CommandCompleteForReadMptaDebugInfo)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      // The order of these Add calls fixes the index that UpdatePacketFromFieldInfo expects for
      // each field. Num HCI Command Packets is 0 and Ext_Deny_Cnt is 10.
      this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((UInt64)specificPacket.UserFields.NumHciCommandPackets, 8)));
      // This call passes two flag arguments where the Status and Sub OpCode entries pass three.
      // The same pattern is used for Command OpCode in every completion event in this file.
      this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((UInt64)specificPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.CommandOpcode)), "", "", false, true));
      // The raw Status value is also decoded through ErrorCodeInfo, so a value with no matching
      // error code still shows its hexadecimal number.
      this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(specificPacket.UserFields.Status)), "", "", true, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), CommandCompleteForReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
      // The counters are 32 bits wide, so FormatValue is given 32 and each can hold up to
      // FFFFFFFF. That is the largest value Convert.ToUInt32 accepts on the way back.
      this.fieldInfoList.Add(new PacketFieldInfo("High_Req_Cnt", "Counter of high-priority requests from external PP", 32, FormatValue((UInt64)specificPacket.UserFields.HighReqCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("Low_Req_Cnt", "Counter of low-priority requests from external PP", 32, FormatValue((UInt64)specificPacket.UserFields.LowReqCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("High_Wlan_Deny_Cnt", "Counter of WLAN denial to external PP high-priority requests", 32, FormatValue((UInt64)specificPacket.UserFields.HighWlanDenyCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("Low_Wlan_Deny_Cnt", "Counter of WLAN denial to external PP low-priority requests", 32, FormatValue((UInt64)specificPacket.UserFields.LowWlanDenyCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("High_Bt_Deny_Cnt", "Counter of local arbitration denial to external PP high-priority requests", 32, FormatValue((UInt64)specificPacket.UserFields.HighBtDenyCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("Low_Bt_Deny_Cnt", "Counter of local arbitration denial to external PP low-priority requests", 32, FormatValue((UInt64)specificPacket.UserFields.LowBtDenyCnt, 32)));
      this.fieldInfoList.Add(new PacketFieldInfo("Ext_Deny_Cnt", "Counter of external WLAN denial to internal PP", 32, FormatValue((UInt64)specificPacket.UserFields.ExtDenyCnt, 32)));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      CommandCompleteForReadMptaDebugInfo specificPacket = (CommandCompleteForReadMptaDebugInfo)this.packet;

      // fieldIndex starts at -1 so the first "++fieldIndex" test compares against 0. Each later
      // branch adds one, so branch n matches list position n from UpdateFieldInfoFromPacket.
      // Reordering the Add calls without reordering these branches would write a value into the
      // wrong field.
      Int32 fieldIndex = -1;

      // An index past the last branch, or a negative one, matches nothing and the packet is left
      // as it was, with no exception.
      if (index == ++fieldIndex)
      {
        // The value is parsed as hexadecimal, so "1A" sets 26. Convert.ToUInt32 throws
        // FormatException on a non-hex string and OverflowException above FFFFFFFF. A null string
        // gives 0. Nothing here limits the result to the 8-bit width shown for this field.
        specificPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // The opcode position takes part in the index count even though it is read-only. Removing
        // this branch would shift every later field down by one.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // The sub opcode is read-only here, but the branch must stay so that the counters that
        // follow keep indexes 4 to 10.
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.HighReqCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.LowReqCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.HighWlanDenyCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.LowWlanDenyCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.HighBtDenyCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.LowBtDenyCnt = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.ExtDenyCnt = Convert.ToUInt32(value, 16);
      }
    }
  } // public class CommandCompleteForReadMptaDebugInfoInfo

  /// <summary>
  /// Set Mpta Device Status
  /// Vendor Specific
  /// </summary>
  public class SetMptaDeviceStatusInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public SetMptaDeviceStatusInfo(SetMptaDeviceStatus packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Set Mpta Device Status";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      SetMptaDeviceStatus specificPacket = (SetMptaDeviceStatus)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      // Sub OpCode is position 0 and read-only. Status is position 1, the only settable field of
      // this command.
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), SetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
      // The fixed sentence comes before the enum description and is separated by a blank line. The
      // decoded name of the raw Status value is passed as the display text.
      this.fieldInfoList.Add(new PacketFieldInfo("Status", "The external device status\r\n\r\n" + SetMptaDeviceStatus.UserFieldsWrapper.StatusInfo.StatusToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), SetMptaDeviceStatus.UserFieldsWrapper.StatusInfo.StatusToString(SetMptaDeviceStatus.UserFieldsWrapper.StatusInfo.ValueToStatus(specificPacket.UserFields.Status)), "", "", true, false, false));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      SetMptaDeviceStatus specificPacket = (SetMptaDeviceStatus)this.packet;

      Int32 fieldIndex = -1;

      // Position 0 is the sub opcode. Trying to set it throws instead of being ignored, so the
      // caller sees the refusal.
      if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
      else if (index == ++fieldIndex)
      {
        // Status is shown 8 bits wide, but any hexadecimal value up to FFFFFFFF is stored without
        // being trimmed.
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
    }
  } // public class SetMptaDeviceStatusInfo

  /// <summary>
  /// Command Complete For Set Mpta Device Status
  /// Vendor Specific
  /// </summary>
  public class CommandCompleteForSetMptaDeviceStatusInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public CommandCompleteForSetMptaDeviceStatusInfo(CommandCompleteForSetMptaDeviceStatus packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Command Complete For Set Mpta Device Status";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForSetMptaDeviceStatus specificPacket = (CommandCompleteForSetMptaDeviceStatus)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      // The completion events in this file share the same four-field layout, so indexes 0 to 3
      // mean the same fields in each of them.
      this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((UInt64)specificPacket.UserFields.NumHciCommandPackets, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((UInt64)specificPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.CommandOpcode)), "", "", false, true));
      this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(specificPacket.UserFields.Status)), "", "", true, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), CommandCompleteForSetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaDeviceStatus.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      CommandCompleteForSetMptaDeviceStatus specificPacket = (CommandCompleteForSetMptaDeviceStatus)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        // Hex input: "01" allows one command packet. The same parse rules as the other settable
        // fields apply.
        specificPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
    }
  } // public class CommandCompleteForSetMptaDeviceStatusInfo

  /// <summary>
  /// Set Mpta Cont Rx Info
  /// Vendor Specific
  /// </summary>
  public class SetMptaContRxInfoInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public SetMptaContRxInfoInfo(SetMptaContRxInfo packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Set Mpta Cont Rx Info";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      SetMptaContRxInfo specificPacket = (SetMptaContRxInfo)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      // Positions are Sub OpCode 0, Link Id 1, Rssi 2 and Channel 3. The switch in
      // UpdatePacketFromFieldInfo depends on this order.
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), SetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Link Id", "Link id", 8, FormatValue((UInt64)specificPacket.UserFields.LinkId, 8)));
      // Rssi is shown as an unsigned 8-bit value. Any sign it may carry is not decoded here.
      this.fieldInfoList.Add(new PacketFieldInfo("Rssi", "Rx Rssi", 8, FormatValue((UInt64)specificPacket.UserFields.Rssi, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Channel", "Rx Channel", 8, FormatValue((UInt64)specificPacket.UserFields.Channel, 8)));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      SetMptaContRxInfo specificPacket = (SetMptaContRxInfo)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.LinkId = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // Rssi is entered as unsigned hexadecimal, for example "C4" stores 196.
        specificPacket.UserFields.Rssi = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
      }
    }
  } // public class SetMptaContRxInfoInfo

  /// <summary>
  /// Command Complete For Set Mpta Cont Rx Info
  /// Vendor Specific
  /// </summary>
  public class CommandCompleteForSetMptaContRxInfoInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public CommandCompleteForSetMptaContRxInfoInfo(CommandCompleteForSetMptaContRxInfo packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Command Complete For Set Mpta Cont Rx Info";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForSetMptaContRxInfo specificPacket = (CommandCompleteForSetMptaContRxInfo)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((UInt64)specificPacket.UserFields.NumHciCommandPackets, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((UInt64)specificPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.CommandOpcode)), "", "", false, true));
      this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(specificPacket.UserFields.Status)), "", "", true, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), CommandCompleteForSetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaContRxInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      CommandCompleteForSetMptaContRxInfo specificPacket = (CommandCompleteForSetMptaContRxInfo)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        specificPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
    }
  } // public class CommandCompleteForSetMptaContRxInfoInfo

  /// <summary>
  /// Set Mpta Cont Tx Info
  /// Vendor Specific
  /// </summary>
  public class SetMptaContTxInfoInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public SetMptaContTxInfoInfo(SetMptaContTxInfo packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Set Mpta Cont Tx Info";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      SetMptaContTxInfo specificPacket = (SetMptaContTxInfo)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), SetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Link Id", "Link id", 8, FormatValue((UInt64)specificPacket.UserFields.LinkId, 8)));
      // Tx Power takes position 2 here, where the receive command has Rssi. The index count is the
      // same.
      this.fieldInfoList.Add(new PacketFieldInfo("Tx Power", "Tx Power", 8, FormatValue((UInt64)specificPacket.UserFields.TxPower, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Channel", "Rx Channel", 8, FormatValue((UInt64)specificPacket.UserFields.Channel, 8)));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      SetMptaContTxInfo specificPacket = (SetMptaContTxInfo)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.LinkId = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // As with every settable field, the text is parsed as base 16, so "10" stores 16, not 10.
        specificPacket.UserFields.TxPower = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
      }
    }
  } // public class SetMptaContTxInfoInfo

  /// <summary>
  /// Command Complete For Set Mpta Cont Tx Info
  /// Vendor Specific
  /// </summary>
  public class CommandCompleteForSetMptaContTxInfoInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public CommandCompleteForSetMptaContTxInfoInfo(CommandCompleteForSetMptaContTxInfo packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Command Complete For Set Mpta Cont Tx Info";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForSetMptaContTxInfo specificPacket = (CommandCompleteForSetMptaContTxInfo)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((UInt64)specificPacket.UserFields.NumHciCommandPackets, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((UInt64)specificPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.CommandOpcode)), "", "", false, true));
      this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(specificPacket.UserFields.Status)), "", "", true, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), CommandCompleteForSetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaContTxInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      CommandCompleteForSetMptaContTxInfo specificPacket = (CommandCompleteForSetMptaContTxInfo)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        specificPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
    }
  } // public class CommandCompleteForSetMptaContTxInfoInfo

  /// <summary>
  /// Set Mpta Continuous Tx Gap
  /// Vendor Specific
  /// </summary>
  public class SetMptaContinuousTxGapInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public SetMptaContinuousTxGapInfo(SetMptaContinuousTxGap packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Set Mpta Continuous Tx Gap";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      SetMptaContinuousTxGap specificPacket = (SetMptaContinuousTxGap)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), SetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
      // Enable is decoded through EnableInfo for display. Editing still takes a raw hexadecimal
      // number, not the decoded name.
      this.fieldInfoList.Add(new PacketFieldInfo("Enable", "Enable the continues Tx gap\r\n\r\n" + SetMptaContinuousTxGap.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Enable, 8), SetMptaContinuousTxGap.UserFieldsWrapper.EnableInfo.EnableToString(SetMptaContinuousTxGap.UserFieldsWrapper.EnableInfo.ValueToEnable(specificPacket.UserFields.Enable)), "", "", true, false, false));
      // The interval is 32 bits wide and the gap is 16 bits wide. An interval of "3E8" is 1000 ms.
      this.fieldInfoList.Add(new PacketFieldInfo("Continues Interval", "Interval for continuous Tx (ms)", 32, FormatValue((UInt64)specificPacket.UserFields.ContinuesInterval, 32)));
      // Continues Gap is shown 16 bits wide, but input up to FFFFFFFF is accepted by the parse
      // below.
      this.fieldInfoList.Add(new PacketFieldInfo("Continues Gap", "Gap for continuous Tx (ms)", 16, FormatValue((UInt64)specificPacket.UserFields.ContinuesGap, 16)));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      SetMptaContinuousTxGap specificPacket = (SetMptaContinuousTxGap)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
      else if (index == ++fieldIndex)
      {
        // Values outside those known to EnableInfo are stored as entered. Only their display
        // depends on the decoding.
        specificPacket.UserFields.Enable = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // "3E8" stores an interval of 1000 ms.
        specificPacket.UserFields.ContinuesInterval = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        // "64" stores a gap of 100 ms.
        specificPacket.UserFields.ContinuesGap = Convert.ToUInt32(value, 16);
      }
    }
  } // public class SetMptaContinuousTxGapInfo

  /// <summary>
  /// Command Complete For Set Mpta Continuous Tx Gap
  /// Vendor Specific
  /// </summary>
  public class CommandCompleteForSetMptaContinuousTxGapInfo : PacketInfoBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="packet">Packet to use as contents</param>
    public CommandCompleteForSetMptaContinuousTxGapInfo(CommandCompleteForSetMptaContinuousTxGap packet) :
      base(packet)
    {
      this.UpdateFieldInfoFromPacket();
    }
    
    /// <summary>
    /// Name property
    /// </summary>
    override public string Name
    {
      get
      {
        return "Command Complete For Set Mpta Continuous Tx Gap";
      }
    }

    /// <summary>
    /// Display group
    /// </summary>
    override public string DisplayGroup
    {
      get
      {
        return "Vendor Specific";
      }
    }

    /// <summary>
    /// Update the member fields of a FieldInfoList based on the contents of packet
    /// </summary>
    override public void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForSetMptaContinuousTxGap specificPacket = (CommandCompleteForSetMptaContinuousTxGap)this.packet;

      // Clear any old data
      this.fieldInfoList.Clear();

      this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((UInt64)specificPacket.UserFields.NumHciCommandPackets, 8)));
      this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((UInt64)specificPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(specificPacket.UserFields.CommandOpcode)), "", "", false, true));
      this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(specificPacket.UserFields.Status)), "", "", true, false, false));
      this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue((UInt64)specificPacket.UserFields.SubOpcode, 8), CommandCompleteForSetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaContinuousTxGap.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(specificPacket.UserFields.SubOpcode)), "", "", false, false, false));
    }

    /// <summary>
    /// Update the packet based on a member field
    /// </summary>
    /// <param name="index">Field index to set</param>
    /// <param name="value">Field value to set</param>
    override public void UpdatePacketFromFieldInfo(Int32 index, String value)
    {
      CommandCompleteForSetMptaContinuousTxGap specificPacket = (CommandCompleteForSetMptaContinuousTxGap)this.packet;

      Int32 fieldIndex = -1;

      if (index == ++fieldIndex)
      {
        specificPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }
      else if (index == ++fieldIndex)
      {
        specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
      }
      else if (index == ++fieldIndex)
      {
        throw new Exception("Tried to set non-settable field SubOpcode");
      }
    }
  } // public class CommandCompleteForSetMptaContinuousTxGapInfo

}
