/*
 * Presents a Write Link Supervision Timeout command as two rows, Handle and
 * Link_Supervision_Timeout, and maps edited hex strings back onto them. The constructor fills the
 * rows through UpdateFieldInfoFromPacket, which clears and rebuilds them.
 * UpdatePacketFromFieldInfo uses the same order, index 0 for Handle and 1 for the timeout.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the WriteLinkSupervisionTimeout packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class WriteLinkSupervisionTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a WriteLinkSupervisionTimeoutInfo for a specific WriteLinkSupervisionTimeout packet
        public WriteLinkSupervisionTimeoutInfo(WriteLinkSupervisionTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Write Link Supervision Timeout"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this WriteLinkSupervisionTimeout packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            WriteLinkSupervisionTimeout p = (WriteLinkSupervisionTimeout)packet;

            fieldInfoList.Clear();


            // Handle passes 0000 and 0EFF as its bounds; the timeout row below passes empty
            // strings instead.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "Specifies which Handle's Link Supervision Timeout value is to be written. The Handle is a Connection Handle for a BR/EDR Controller. On an AMP a Physical Link Handle is used as the lower 8 bits of the Handle. The upper 4 bits are reserved and shall be set to 0. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));


            // Per the description, the value counts 0.625 ms slots: the default 0x7D00 is 32000
            // slots, and 32000 × 0.625 ms = 20 s. A value of 0 means no timeout.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Link_Supervision_Timeout", "0x0000: No Link_Supervision_Timeout. Measured in Number of BR/EDR Baseband slots, Link_Supervision_Timeout = N*0.625 msec (1 Baseband slot), Range for N: 0x0001 – 0xFFFF, Time Range: 0.625ms - 40.9 sec, Default: N = 0x7D00, Link_Supervision_Timeout = 20 sec, Mandatory Range for Controller: 0x0190 to 0xFFFF; plus 0 for infinite timeout.", 16, FormatValue(p.UserFields.LinkSupervisionTimeout, 16, false), "", "", "",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteLinkSupervisionTimeout p = (WriteLinkSupervisionTimeout)packet;

            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                p.UserFields.Handle = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Entering "7D00" stores 32000. Values above FFFF still parse into the uint and
                // are stored unchanged.
                p.UserFields.LinkSupervisionTimeout = Convert.ToUInt32(value, 16);
                
                return;
            }
        }
	}
}
