/*
 * Shows the command-complete event for the LE APCF manufacturer data filter as an ordered list of
 * field entries and writes edits back into the packet. The constructor builds the list,
 * UpdateFieldInfoFromPacket rebuilds it from UserFields, and UpdatePacketFromFieldInfo uses the
 * same positions to choose which property to set. Keeping both methods in the same order is what
 * lets a list index address the right field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForLeApcfManfDataInfo : PacketInfoBase
  {
    public CommandCompleteForLeApcfManfDataInfo(CommandCompleteForLeApcfManfData packet) : base(packet)
    {
      // The entries exist from construction on, before any caller asks for them.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Le Apcf Manf Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (CommandCompleteForLeApcfManfData)this.packet;

      // Without this clear, each refresh would add another six entries after the old ones.
      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
      // The 16-bit opcode is shown both as a number and as the name CommandOpcodeInfo gives for
      // it; Status gets the same treatment through ErrorCodeInfo.
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue((uint)p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue((uint)p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Manufacturer Data", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), CommandCompleteForLeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available in the Manufacturer Data table", 8, base.FormatValue(p.UserFields.ApcfAvailablespaces, 8, false), "", "", "", true, false, false));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (CommandCompleteForLeApcfManfData)this.packet;

      var idx = -1;

      // The running idx counter ties positions 0 to 5 to the entries above. The opcode at position
      // 1 and the APCF opcode at position 3 throw rather than accept a value. Other positions
      // parse the text as hex, e.g. "05" stores 5, and an index past 5 or below 0 falls through
      // with no effect.
      if(index == ++idx) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
      else if(index == ++idx) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
    }
  }
}
