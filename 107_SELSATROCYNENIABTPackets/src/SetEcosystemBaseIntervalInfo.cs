/*
 * Exposes the single interval field of a set-ecosystem-base-interval packet as one 16-bit entry
 * and writes edited hex text back into it. The constructor fills the list. Position 0 in
 * UpdatePacketFromFieldInfo corresponds to the one entry built in UpdateFieldInfoFromPacket.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SetEcosystemBaseIntervalInfo : PacketInfoBase
    {	
        public SetEcosystemBaseIntervalInfo(SetEcosystemBaseInterval packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Set Ecosystem Base Interval"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            SetEcosystemBaseInterval packet = (SetEcosystemBaseInterval)this.packet;
			fieldInfoList.Clear();
			
			// The interval has no lookup text, unlike the enumerated fields elsewhere.
			fieldInfoList.Add(new PacketFieldInfo("Interval", "", 16, FormatValue(packet.UserFields.Interval, 16), "", "", "", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            SetEcosystemBaseInterval packet = (SetEcosystemBaseInterval)this.packet;
            int fieldInfoIndex = -1;
            // Only index 0 matches. Any other index leaves the packet unchanged.
            if (index == ++fieldInfoIndex)
            {
                // The value is parsed as hex, so "0010" stores 16. Non-hex text throws
                // FormatException.
                packet.UserFields.Interval = Convert.ToUInt32(value, 16);
            }
		}
	}
}
