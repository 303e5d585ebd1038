/*
 * Shows the LE APCF service solicitation UUID command as five field entries and applies edits back
 * to the wrapped packet. UpdateFieldInfoFromPacket clears and rebuilds the entries from
 * UserFields; UpdatePacketFromFieldInfo uses the same order to map an index to a property. The
 * UUID and its mask share one byte list, shown and edited as a single hex string, while the UUID
 * length is a coded value shown with a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeApcfSolicitationUuidInfo : PacketInfoBase
  {
    public LeApcfSolicitationUuidInfo(LeApcfSolicitationUuid packet) : base(packet)
    {
      // Building entries here means they match the packet as soon as the object exists.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Apcf Solicitation Uuid"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (LeApcfSolicitationUuid)this.packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service Solicitation UUID", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), LeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfSolicitationUuid.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, base.FormatValue(p.UserFields.ApcfFilterIndex, 8, false), "", "", "", true, false, false));
      // The length is decoded into a name through ApcfUuidLengthInfo, but it is not used to size
      // the UUID list that follows.
      fieldInfoList.Add(new PacketFieldInfo("APCF_UUID_Length", LeApcfSolicitationUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ApcfUuidLengthToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfUuidLength, 8, false), LeApcfSolicitationUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ApcfUuidLengthToString(LeApcfSolicitationUuid.UserFieldsWrapper.ApcfUuidLengthInfo.ValueToApcfUuidLength(p.UserFields.ApcfUuidLength)), "", "", true, false, true));
      // One list carries both UUID and mask, so its Count sets the whole entry's width; for
      // example 4 elements show as 32 bits.
      fieldInfoList.Add(new PacketFieldInfo("APCF_UUID_AND_MASK", "The Solicitation UUID and Mask (16-bit, 32-bit, or 128-bit) to add to or delete from the list.", p.UserFields.ApcfUuidAndMaskList.Count * 8, base.FormatValue(p.UserFields.ApcfUuidAndMaskList, p.UserFields.ApcfUuidAndMaskList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (LeApcfSolicitationUuid)this.packet;

      var idx = -1;

      // Index 0 throws for the fixed opcode, 1 to 3 store a parsed hex value, 4 fills the combined
      // UUID and mask list, and other indexes are ignored.
      if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfUuidLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfUuidAndMaskList.Count);
		// Two hex digits fill one element per pass, so "ABCD" writes 171 then 205. Only existing
		// elements are overwritten, so the prepared string must have an even digit count within
		// twice the list's Count.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfUuidAndMaskList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
    }
  }
}
