/*
 * Shows the SSBI peek-register command as a single Address row and parses edited hex text back
 * into Address.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SsbiPeekRegisterInfo : PacketInfoBase
    {
        public SsbiPeekRegisterInfo(SsbiPeekRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Ssbi Peek Register";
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
	        SsbiPeekRegister packet = (SsbiPeekRegister)base.packet;

            fieldInfoList.Clear();
        	
            // The address is formatted 16 bits wide. The "3FF" argument is 1023, the largest
            // 10-bit number, matching the description.
            fieldInfoList.Add(new PacketFieldInfo("Address", "Register address, 10 bit", 16, FormatValue(packet.UserFields.Address, 16, false), "", "", "3FF", true, true, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        SsbiPeekRegister packet = (SsbiPeekRegister)base.packet;

            int mutableField = -1;
            if (index == ++mutableField) {
                // Parsing allows up to 32 bits, so this line does not check the 10-bit limit.
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
            }
        }
    }
}
