/*
 * Shows the enhanced-flush-complete event as a single hex-editable handle and writes an edit back
 * into the packet. The constructor builds the one-entry list. UpdatePacketFromFieldInfo accepts
 * only position 0.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class EnhancedFlushCompleteInfo : PacketInfoBase
    {
        public EnhancedFlushCompleteInfo(EnhancedFlushComplete packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Enhanced Flush Complete";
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
            EnhancedFlushComplete packet = (EnhancedFlushComplete)this.packet;
            this.fieldInfoList.Clear();
            // The strings "0000" and "0EFF" repeat the range given in the description.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Handle", @"Handle of the link for which Controller cannot provide the requested QoS. The Handle is a Connection_Handle for a BR/EDR Controller and a Logical_Link_Handle for an AMP Controlle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)",16, FormatValue(packet.UserFields.Handle, 16),@"", @"0000", @"0EFF", true, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnhancedFlushComplete packet = (EnhancedFlushComplete)this.packet;
            // Only index 0 matches. Any other index returns without a change.
            int fieldIndex = -1;
            
           fieldIndex++;
            // The text is parsed as a uint, so "0F00" (3840) is accepted here even though it lies
            // outside the listed range.
            if (index == fieldIndex) { packet.UserFields.Handle = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
