/*
 * Shows the LE APCF local name command as five field entries and applies edits back to the packet.
 * UpdateFieldInfoFromPacket clears and rebuilds the list from UserFields, and
 * UpdatePacketFromFieldInfo uses the same order to pick which property to write. The name itself
 * is a list of byte values that is shown and edited as one hex string and written back element by
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
  public class LeApcfLocalNameInfo : PacketInfoBase
  {
    public LeApcfLocalNameInfo(LeApcfLocalName packet) : base(packet)
    {
      // Builds the entries at construction so they reflect the packet from the start.
      this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
      get { return "Le Apcf Local Name"; }
    }

    public override string DisplayGroup
    {
      get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket() 
    {
      var p = (LeApcfLocalName)this.packet;

      fieldInfoList.Clear();
      fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Local Name", 8, base.FormatValue(p.UserFields.ApcfOpcode, 8, false), "", "", "", false, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, base.FormatValue((uint)p.UserFields.ApcfAction, 8, false), LeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfLocalName.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(p.UserFields.ApcfAction)), "", "", true, false, false));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, base.FormatValue(p.UserFields.ApcfFilterIndex, 8, false), "", "", "", true, false, false));
      // The length is kept as a separate number; neither method here resizes ApcfLocalNameList,
      // whose Count alone sets the width of the next entry, so 29 elements give 232 bits.
      fieldInfoList.Add(new PacketFieldInfo("APCF_Local_Name_Length", "Local name length", 8, base.FormatValue(p.UserFields.ApcfLocalNameLength, 8, false), "", "", "", true, false, true));
      fieldInfoList.Add(new PacketFieldInfo("APCF_Local_Name", "A character string for local name. Notes: i) Currently the max number of characters in a local name string is 29, ii) N/A when action = “Clear”", p.UserFields.ApcfLocalNameList.Count * 8, base.FormatValue(p.UserFields.ApcfLocalNameList, p.UserFields.ApcfLocalNameList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.StrictMultibyteEditField));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value) 
    {
      var p = (LeApcfLocalName)this.packet;

      var idx = -1;

      // Index 0 throws because the opcode is fixed; 1 to 3 parse hex into a single property; 4 is
      // the byte string; any other index does nothing.
      if(index == ++idx) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
      else if(index == ++idx) { p.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
      else if(index == ++idx) { p.UserFields.ApcfLocalNameLength = Convert.ToUInt32(value, 16); }
      else if(index == ++idx)
      {
        // Byte array input so using exact number of digits required by packet
        value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.ApcfLocalNameList.Count);
		// Each pass takes two hex digits, so "0A0B" writes 10 to element 0 and 11 to element 1.
		// The loop only overwrites existing elements, so the prepared string must have an even
		// digit count and at most two digits per element.
		var i = 0;
		while (value.Length > 0) 
		{
		  var byteString = value.Substring(0, 2);
		  value = value.Remove(0, 2);
          p.UserFields.ApcfLocalNameList[i] = Convert.ToUInt32(byteString, 16);
		  i++;
		}
      }
    }
  }
}
