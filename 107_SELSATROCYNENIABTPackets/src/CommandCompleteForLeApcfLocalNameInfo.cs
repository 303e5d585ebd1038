/*
 * Shows a vendor-specific command-complete event for the LE APCF local name filter as a list of
 * field entries, and writes edited values back into the wrapped packet. The constructor fills the
 * list at once, UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields, and
 * UpdatePacketFromFieldInfo maps a list position back to a UserFields property. Both methods
 * follow one order, so an entry's index in fieldInfoList is the index the setter expects.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForLeApcfLocalNameInfo : PacketInfoBase
  {
    public CommandCompleteForLeApcfLocalNameInfo(CommandCompleteForLeApcfLocalName packet) : base(packet)
    {
      // Filling the entries here means the object can be read without a separate refresh call.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Le Apcf Local Name"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (CommandCompleteForLeApcfLocalName)this.packet;

      // Clearing first makes repeated calls replace the six entries rather than append duplicates.
      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
      // The opcode is 16 bits wide, the rest 8. Its raw value is turned into a name through
      // CommandOpcodeInfo, as Status is through ErrorCodeInfo on the next line.
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue((uint)p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue((uint)p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Local Name", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), CommandCompleteForLeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available in the Local name table", 8, base.FormatValue(p.UserFields.ApcfAvailablespaces, 8, false), "", "", "", true, false, false));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (CommandCompleteForLeApcfLocalName)this.packet;

      var idx = -1;

      // Each ++idx steps to the next position, so the branches line up with entries 0 to 5 built
      // above. An index outside that range matches no branch and changes nothing. Values are read
      // as hexadecimal, so "1A" stores 26. Positions 1 and 3, whose entries were built with false
      // as their first flag, throw instead of storing.
      if(index == ++idx) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
      else if(index == ++idx) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
    }
  }
}
