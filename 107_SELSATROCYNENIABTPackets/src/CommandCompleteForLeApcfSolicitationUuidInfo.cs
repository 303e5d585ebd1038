/*
 * Shows the command-complete event for the LE APCF service solicitation UUID filter as field
 * entries and writes edited values back into the wrapped packet. The constructor fills the
 * entries, UpdateFieldInfoFromPacket rebuilds them from the packet's UserFields, and
 * UpdatePacketFromFieldInfo maps an entry's position to the property it came from. Because the
 * setter counts positions in the same order the entries are added, reordering one method requires
 * reordering the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForLeApcfSolicitationUuidInfo : PacketInfoBase
  {
    public CommandCompleteForLeApcfSolicitationUuidInfo(CommandCompleteForLeApcfSolicitationUuid packet) : base(packet)
    {
      // Populates the entries once so they match the packet as soon as the object exists.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Le Apcf Solicitation Uuid"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (CommandCompleteForLeApcfSolicitationUuid)this.packet;

      // Clearing keeps the list at exactly six entries however often it is rebuilt.
      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
      // Only the opcode is 16 bits; its number is also turned into a name via CommandOpcodeInfo,
      // and Status into a name via ErrorCodeInfo.
      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue((uint)p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue((uint)p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service Solicitation UUID", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), CommandCompleteForLeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available in the Solicitation UUID table", 8, base.FormatValue(p.UserFields.ApcfAvailablespaces, 8, false), "", "", "", true, false, false));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (CommandCompleteForLeApcfSolicitationUuid)this.packet;

      var idx = -1;

      // Pre-incrementing from -1 makes the first branch test 0, the next 1, and so on through 5.
      // Positions 1 and 3 throw because the opcode fields are not settable. The remaining
      // positions read hex text, so "FF" stores 255; any other index leaves the packet unchanged.
      if(index == ++idx) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
      else if(index == ++idx) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
    }
  }
}
