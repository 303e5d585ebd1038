/*
 * Lists the four parameters of the Write Location Data command for editing and copies edited hex
 * text back into the packet. UpdateFieldInfoFromPacket rebuilds the list from packet.UserFields
 * and is called once by the constructor. UpdatePacketFromFieldInfo picks the field by the same
 * position, 0 to 3. There is no opcode entry here, so no position throws a read-only error, and
 * reordering the Add calls requires reordering the branches too.
 */
using System;

using SELSATRO.Framework;
#pragma warning disable 219

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class WriteLocationDataInfo : PacketInfoBase
  {
    public WriteLocationDataInfo(WriteLocationData packet)
      : base(packet)
    {
      UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Write Location Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Host Control and Baseband"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
      WriteLocationData packet = (WriteLocationData)this.packet;

      // Clearing keeps repeated rebuilds at four entries instead of appending duplicates.
      fieldInfoList.Clear();

      fieldInfoList.Add(new PacketFieldInfo("Location_Domain_Aware", WriteLocationData.UserFieldsWrapper.LocationDomainAwareInfo.LocationDomainAwareToDescription(), 8, FormatValue(packet.UserFields.LocationDomainAware, 8), WriteLocationData.UserFieldsWrapper.LocationDomainAwareInfo.LocationDomainAwareToString(WriteLocationData.UserFieldsWrapper.LocationDomainAwareInfo.ValueToLocationDomainAware(packet.UserFields.LocationDomainAware)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // The field is 16 bits wide and takes four hex digits; the 5858 named in the description
      // parses to 22616.
      fieldInfoList.Add(new PacketFieldInfo("Location_Domain", @"Shall be set to the character string 'X' (0x5858) for a non-country entity or when Locatio" +
"n_Domain_Aware is set to regulatory domain unknown. When the regulatory domain i" +
"s known, it shall be set according to the two Octet country code as defined in " +
"ISO 3166-1", 16, FormatValue(packet.UserFields.LocationDomain, 16), @"", "", "", true, true, false, DataEntryMode.ByteSequence));

      fieldInfoList.Add(new PacketFieldInfo("Location_Domain_Options", WriteLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.LocationDomainOptionsToDescription(), 8, FormatValue(packet.UserFields.LocationDomainOptions, 8), WriteLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.LocationDomainOptionsToString(WriteLocationData.UserFieldsWrapper.LocationDomainOptionsInfo.ValueToLocationDomainOptions(packet.UserFields.LocationDomainOptions)), @"", @"", true, false, false, DataEntryMode.ByteSequence));

      // The description gives meaning only to bit 0; the setter stores the parsed value without
      // masking.
      fieldInfoList.Add(new PacketFieldInfo("Location_Options", @"Bit 0 = 0: Not mains-powered, Bit 0 = 1: Mains Powered, Bit 1-7: Reserved for future use", 8, FormatValue(packet.UserFields.LocationOptions, 8), @"", "", "", true, false, false, DataEntryMode.ByteSequence));

    }

    /// <summary>
    /// Index 0 sets LocationDomainAware and index 3 sets LocationOptions. Input that is not hex
    /// throws before any assignment, and an index past 3 changes nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
      WriteLocationData packet = (WriteLocationData)this.packet;

      int i = -1;

      i++;
      if ((index == i))
      {
        packet.UserFields.LocationDomainAware = Convert.ToUInt32(value, 16);
        return;
      }

      i++;
      if ((index == i))
      {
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
        packet.UserFields.LocationOptions = Convert.ToUInt32(value, 16);
        return;
      }

    }
  }
}
