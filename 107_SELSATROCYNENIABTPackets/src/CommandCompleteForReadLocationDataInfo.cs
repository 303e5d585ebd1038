/*
 * Lists the fields of a Command Complete reply to a location data read: the common header fields,
 * then Location_Domain_Aware, Location_Domain and two option bytes. It also writes edited hex text
 * back into the packet. UpdateFieldInfoFromPacket rebuilds the list from packet.UserFields, and
 * the constructor calls it once so the list is ready on creation. UpdatePacketFromFieldInfo uses
 * the same positions, 0 to 6, to choose which field to set. Adding, removing or reordering an
 * entry in one method needs the same change in the other.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForReadLocationDataInfo : PacketInfoBase
  {
    public CommandCompleteForReadLocationDataInfo(CommandCompleteForReadLocationData packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Command Complete For Read Location Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      CommandCompleteForReadLocationData packet = (CommandCompleteForReadLocationData)this.packet;

      // Clearing keeps repeated calls at seven entries instead of appending duplicates.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Num HCI" +
" Command Packets", @"", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.ByteSequence));

      // The status is shown both as hex and as the name that ErrorCodeInfo decodes from it.
      fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Location_Domain_Aware", CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainAwareInfo.LocationDomainAwareToDescription(), 8, FormatValue(packet.UserFields.LocationDomainAware, 8), CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainAwareInfo.LocationDomainAwareToString(CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainAwareInfo.ValueToLocationDomainAware(packet.UserFields.LocationDomainAware)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // This is the only 16-bit field after the opcode, so it takes up to four hex digits.
      fieldInfoList.Add(new PacketFieldInfo("Location_Domain", @"Shall be set to the character string 'X' (0x5858) for a non-country entity or when Locatio" +
"n_Domain_Aware is set to regulatory domain unknown. When the regulatory domain i" +
"s known, it shall be set according to the two Octet country code as defined in " +
"ISO 3166-1", 16, FormatValue(packet.UserFields.LocationDomain, 16), @"", "", "", true, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Location_Domain_Options", CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.LocationDomainOptionsToDescription(), 8, FormatValue(packet.UserFields.LocationDomainOptions, 8), CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.LocationDomainOptionsToString(CommandCompleteForReadLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.ValueToLocationDomainOptions(packet.UserFields.LocationDomainOptions)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // The description gives meaning only to bit 0; for example, 01 marks mains power.
      fieldInfoList.Add(new PacketFieldInfo("Location_Options", @"Bit 0 = 0: Not mains-powered, Bit 0 = 1: Mains Powered, Bit 1-7: Reserved for future use", 8, FormatValue(packet.UserFields.LocationOptions, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Branch order mirrors the Add calls: index 3 sets LocationDomainAware and index 6 sets
    /// LocationOptions. An index beyond 6 falls through every branch and leaves the packet as it
    /// was.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForReadLocationData packet = (CommandCompleteForReadLocationData)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        // Position 1 is the read-only opcode; the throw stops the method before any field changes.
        throw new Exception("Tried to set non-settable field CommandOpcode");
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.Status = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.LocationDomainAware = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        // Stores the full parsed value; entering 5858 gives 22616.
        packet.UserFields.LocationDomain = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        packet.UserFields.LocationDomainOptions = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
        // Stores all parsed bits without masking them to bit 0.
        packet.UserFields.LocationOptions = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
