/*
 * Shows the LE APCF manufacturer data command as seven field entries and applies edits back to the
 * wrapped packet. UpdateFieldInfoFromPacket clears and rebuilds the entries from UserFields, and
 * UpdatePacketFromFieldInfo walks the same order to decide which property a given index writes.
 * Two byte lists, the data and its mask, are each shown and edited as one hex string, with their
 * lengths held as separate single-byte values beside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeApcfManfDataInfo : PacketInfoBase
  {
    public LeApcfManfDataInfo(LeApcfManfData packet) : base(packet)
    {
      // The entries are built immediately, so they match the packet from construction.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Apcf Manf Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (LeApcfManfData)this.packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Manufacturer Data", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), LeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfManfData.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, base.FormatValue(p.UserFields.ApcfFilterIndex, 8, false), "", "", "", true, false, false));
      // Storing this length does not resize ApcfManufacturerDataList; the list's Count alone gives
      // the data entry its width, for example 4 elements shown as 32 bits.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Manufacturer_Data_Length", "Manufacturer data length.", 8, base.FormatValue(p.UserFields.ApcfManufacturerDataLength, 8, false), "", "", "", true, false, true));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Manufacturer_Data", "A character string for manufacturer data. Notes: i) Currently the max number of characters in a manufacturer data string is 29, ii) N/A when action = “Clear”", p.UserFields.ApcfManufacturerDataList.Count * 8, base.FormatValue(p.UserFields.ApcfManufacturerDataList, p.UserFields.ApcfManufacturerDataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
      // Nothing here makes the mask length equal the data length; the match is only advised in the
      // description text.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Manufacturer_Data_Mask_Length", "This should be set to the same value as APCF_Manufacturer_Data_Length.", 8, base.FormatValue(p.UserFields.ApcfManufacturerDataMaskLength, 8, false), "", "", "", true, false, true));
      // The mask list sizes its own entry, so it can differ in width from the data entry when the
      // two lists differ in Count.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Manufacturer_Data_Mask", "The manufacture data mask to add to the list. It should have the same length as APCF_Manufacturer_Data.", p.UserFields.ApcfManufacturerDataMaskList.Count * 8, base.FormatValue(p.UserFields.ApcfManufacturerDataMaskList, p.UserFields.ApcfManufacturerDataMaskList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (LeApcfManfData)this.packet;

      var idx = -1;

      // Positions follow the entry order: 0 throws for the fixed opcode, 1 to 3 and 5 parse hex
      // into single values, 4 and 6 fill the two byte lists, and any other index changes nothing.
      if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfManufacturerDataLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfManufacturerDataList.Count);
		// Two hex digits become one element per pass, so "1020" writes 16 and 32 to elements 0 and
		// 1. Only existing elements are overwritten, so the prepared string needs an even digit
		// count no larger than twice the list's Count.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfManufacturerDataList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
      else if(index == ++idx) { p.UserFields.ApcfManufacturerDataMaskLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfManufacturerDataMaskList.Count);
		// Same two-digits-per-element loop as for the data, but it fills the mask list, whose own
		// Count bounds how many elements may be written.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfManufacturerDataMaskList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
    }
  }
}
