/*
 * Shows the SSBI poke-register command as an Address row and a Data row, and parses edited hex
 * text back into whichever field the row index names.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SsbiPokeRegisterInfo : PacketInfoBase
    {
        public SsbiPokeRegisterInfo(SsbiPokeRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Ssbi Poke Register";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        SsbiPokeRegister packet = (SsbiPokeRegister)base.packet;

            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Address", "Register address, 10 bit", 16, FormatValue(packet.UserFields.Address, 16, false), "", "", "3FF", true, true, false, DataEntryMode.Normal));
            // Data follows Address, so its edit index is 1.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Register data to write", 8, FormatValue(packet.UserFields.Data, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        SsbiPokeRegister packet = (SsbiPokeRegister)base.packet;

            // Index 0 sets Address and index 1 sets Data. For example, index 1 with "7F" stores
            // 127, and any other index changes nothing.
            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.Data = Convert.ToUInt32(value, 16);
            }
        }
    }
}
