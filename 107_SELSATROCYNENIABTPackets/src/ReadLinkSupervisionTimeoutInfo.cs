using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the ReadLinkSupervisionTimeout packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class ReadLinkSupervisionTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a ReadLinkSupervisionTimeoutInfo for a specific ReadLinkSupervisionTimeout packet
        public ReadLinkSupervisionTimeoutInfo(ReadLinkSupervisionTimeout packet) : base(packet)
        {
            // Field info is built here so the list is filled as soon as the info object exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read Link Supervision Timeout"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this ReadLinkSupervisionTimeout packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            ReadLinkSupervisionTimeout p = (ReadLinkSupervisionTimeout)packet;

            // This packet has a single Handle row at index 0.
            fieldInfoList.Clear();


            // The min and max strings "0000" and "0EFF" are hex without a prefix, matching the
            // range given in the description.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "Specifies which Connection Handle's Link Supervision Timeout value is to be read.  On an AMP, a Physical Link Handle is used as the lower 8 bits of the Handle. The upper 4 bits are reserved and shall be set to 0. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadLinkSupervisionTimeout p = (ReadLinkSupervisionTimeout)packet;

            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // Hex is parsed into the full 32-bit field. Neither the 0EFF limit nor the
                // reserved upper bits are enforced here.
                p.UserFields.Handle = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
