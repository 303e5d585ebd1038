/*
 * Shows the two fields of an APCF enable command as rows and writes an edited row back into the
 * packet. Row 0 is the fixed sub-opcode and row 1 is the enable value. UpdatePacketFromFieldInfo
 * relies on that order by counting indices in the same sequence.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeApcfEnableInfo : PacketInfoBase  
    {
        public LeApcfEnableInfo(LeApcfEnable packet) 
            : base(packet)
        {
            // Filling the rows in the constructor makes both indices valid right away.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Apcf Enable";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
  
        public override void UpdateFieldInfoFromPacket()
        {
            LeApcfEnable pkt = (LeApcfEnable)packet;

            // The rows are rebuilt from empty on each call, so there are always exactly two.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "APCF Enable", 8, FormatValue(pkt.UserFields.ApcfOpcode, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("APCF_enable", LeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ApcfEnableToDescription(), 8, FormatValue(pkt.UserFields.ApcfEnable, 8), 
										LeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ApcfEnableToString(LeApcfEnable.UserFieldsWrapper.ApcfEnableInfo.ValueToApcfEnable(pkt.UserFields.ApcfEnable)), "", "", 
										true, false, false, DataEntryMode.UINT));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // cast packet of base type PacketBase into derived type.
            LeApcfEnable pkt = (LeApcfEnable)packet;

            int baseIndex = -1;
            // Row 0 is display-only, and editing it throws without changing the packet.
            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field ApcfOpcode");
            }

            if (index == ++baseIndex)
            {
                // The text is parsed as hexadecimal, so "1" stores 1. An index other than 0 or 1
                // changes nothing.
                pkt.UserFields.ApcfEnable = Convert.ToUInt32(value, 16);
            }

        }

    }
}
