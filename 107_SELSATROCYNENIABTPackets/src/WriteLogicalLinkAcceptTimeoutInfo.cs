/*
 * Shows the write-logical-link-accept-timeout command as one 16-bit hex field and writes an edit
 * back into the packet. The constructor builds the list, and only position 0 can be set.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class WriteLogicalLinkAcceptTimeoutInfo : PacketInfoBase
    {
        public WriteLogicalLinkAcceptTimeoutInfo(WriteLogicalLinkAcceptTimeout packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Write Logical Link Accept Timeout";
            }
        }

       public override string DisplayGroup
        {
            
            get
            { 
                return @"Host Control and Baseband";
            }
        }

        #endregion
        
        #region Methods
        
        public override void UpdateFieldInfoFromPacket()
        {
            WriteLogicalLinkAcceptTimeout packet = (WriteLogicalLinkAcceptTimeout)this.packet;
            this.fieldInfoList.Clear();
            // In slots of 0.625 ms, the default 0x1FA0 = 8096 gives 5060 ms (the 5.06 s quoted),
            // and 0x00A0 = 160 gives 100 ms.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Logical_Link_Accept_Timeout", @"Logical_Link Accept Timeout measured in Number of BR/EDR Baseband slots. Interval Length = N * 0.625 msec (1 BR/EDR Baseband slot), Range for N: 0x0001 - 0xB540, Time Range: 0.625 msec - 29 seconds. Default: N = 0x1FA0 Time = 5.06 Sec. Mandatory Range for Controller: 0x00A0 to 0xB540",16, FormatValue(packet.UserFields.LogicalLinkAcceptTimeout, 16),@"", @"", @"", true, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteLogicalLinkAcceptTimeout packet = (WriteLogicalLinkAcceptTimeout)this.packet;
            // Only index 0 matches, and others are ignored.
            int fieldIndex = -1;
            
           fieldIndex++;
            // "1FA0" parses to 8096. Values outside the described range are not rejected here.
            if (index == fieldIndex) { packet.UserFields.LogicalLinkAcceptTimeout = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
