/*
 * Shows the LE APCF service data command as seven field entries and applies edits back to the
 * wrapped packet. UpdateFieldInfoFromPacket rebuilds the entries from UserFields after clearing
 * them, and UpdatePacketFromFieldInfo follows the same order to pick the property an index refers
 * to. The service data and its mask are byte lists, each shown and edited as a single hex string,
 * with their lengths stored as separate single-byte fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeApcfServiceDataInfo : PacketInfoBase
  {
    public LeApcfServiceDataInfo(LeApcfServiceData packet) : base(packet)
    {
      // Fills the entries right away so the object reflects the packet from the start.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Apcf Service Data"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (LeApcfServiceData)this.packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service Data", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), LeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, base.FormatValue(p.UserFields.ApcfFilterIndex, 8, false), "", "", "", true, false, false));
      // Setting this length leaves ApcfServiceDataList untouched; the list's Count, not this
      // value, sets the data entry's width, so 6 elements give 48 bits.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Service_Data_Length", "Service data length.", 8, base.FormatValue(p.UserFields.ApcfServiceDataLength, 8, false), "", "", "", true, false, true));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Service_Data", "A character string for service data. Notes: i) Currently the max number of characters in a service data string is 29, ii) N/A when action = “Clear”", p.UserFields.ApcfServiceDataList.Count * 8, base.FormatValue(p.UserFields.ApcfServiceDataList, p.UserFields.ApcfServiceDataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
      // The equality with the data length is only advised in the description; neither method here
      // checks or enforces it.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Service_Data_Mask_Length", "This should be set to the same value as APCF_Service_Data_Length.", 8, base.FormatValue(p.UserFields.ApcfServiceDataMaskLength, 8, false), "", "", "", true, false, true));
      // Its width comes from the mask list's own Count, independent of the data list above.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Service_Data_Mask", "The service data mask to add to the list. It should have the same length as APCF_Service_Data.", p.UserFields.ApcfServiceDataMaskList.Count * 8, base.FormatValue(p.UserFields.ApcfServiceDataMaskList, p.UserFields.ApcfServiceDataMaskList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (LeApcfServiceData)this.packet;

      var idx = -1;

      // Index 0 throws because the opcode is fixed; 1, 2, 3 and 5 take one hex value each; 4 and 6
      // are the byte lists; indexes outside 0 to 6 do nothing.
      if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfServiceDataLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfServiceDataList.Count);
		// Each pass turns two hex digits into one element, so "7F01" writes 127 then 1. Since
		// existing elements are only overwritten, the prepared string must hold an even number of
		// digits and no more than two per element.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfServiceDataList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
      else if(index == ++idx) { p.UserFields.ApcfServiceDataMaskLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfServiceDataMaskList.Count);
		// Repeats the byte loop for the mask list, bounded by that list's own Count.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfServiceDataMaskList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
    }
  }
}
